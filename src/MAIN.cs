/*
 * Turns numbered hardware button presses into simulator calculator-code strings, which go to
 * ExecuteCalculatorCode, and logs each press through inputlog. Each APADD* method builds a fresh
 * index-to-(code, label) dictionary per call, then looks up the pressed index. Some entries are
 * added, replaced or blanked at call time from cached aircraft fields (seatbelt, wing anti-ice, ND
 * mode and range) or from the buttonStates entry for button 10, so those values must be current
 * before a press is handled. An index with no entry is logged as invalid; an entry holding an
 * empty code string is still passed to ExecuteCalculatorCode and logged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using SharpDX.DirectInput;
using Microsoft.FlightSimulator.SimConnect;

namespace TALVAZA
{
    public partial class MAIN : Form
    {

        // Device change detection constants
        private const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// Standard wParam values that arrive with WM_DEVICECHANGE: one marks a device that has
        /// just been attached, the other a device whose removal is complete.
        /// </summary>
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        // Device notification APIs
        [DllImport("user32.dll", SetLastError = true)]
        static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr notificationFilter, uint flags);

        /// <summary>
        /// Releases a handle returned by RegisterDeviceNotification; once it is released the window
        /// no longer receives device-change messages for that filter.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool UnregisterDeviceNotification(IntPtr handle);
        /// <summary>
        /// SharpDX DirectInput instance used to reach the input devices whose buttons feed the
        /// APADD* methods.
        /// </summary>
        private DirectInput directInput;
        private bool isRunning;
        private bool isLightOn;
        private string LVarName;
        /// <summary>
        /// Cached FBW A320 left ND mode. APADDONFBW320 treats 0 as the lowest and 4 as the highest
        /// position, so the value must be refreshed after each knob step or the next step will be
        /// computed from a stale base.
        /// </summary>
        private int FBW320NDmode = 0;
        /// <summary>
        /// Cached left ND range. APADDONFBW320 allows 0 to 5, while APADDONFBW380 reuses this same
        /// field with an upper limit of 7.
        /// </summary>
        private int FBW320NDrange = 0;
        private int FBW320Logolight = 0;
        private int FBW320Rwylight = 0;
        private int FBW320Taxilight = 0;
        /// <summary>
        /// Read by both FBW320 methods: only 0 gives the ON handler a seatbelt toggle, and only 1
        /// gives the OFF handler one. Any other value leaves index 11 as an empty entry in both.
        /// </summary>
        private int FBW320Seatbelt = 0;
        /// <summary>
        /// APADDONFBW380 enables its seatbelt ON entry only when this is 1 or 2.
        /// </summary>
        private int FBW380Seatbelt = 0;
        /// <summary>
        /// Only 0 makes index 13 in APADDONFBW380 send the structural de-ice toggle. Any other
        /// value blanks the entry.
        /// </summary>
        private int FBW380AIWing = 0;
        private int HEAD330Seatbelt = 0;
        private int HEAD330AIWing = 0;
        private int HEAD330NDmode = 0;
        private int HEAD330NDrange = 0;
        private int S_CDU1_KEY_LSK1L = 0;
        private int S_CDU1_KEY_LSK2L = 0;
        private int S_CDU1_KEY_LSK3L = 0;
        private int S_CDU1_KEY_LSK4L = 0;
        private int S_CDU1_KEY_LSK5L = 0;
        private int S_CDU1_KEY_LSK6L = 0;
        private int S_CDU1_KEY_LSK1R = 0;
        private int S_CDU1_KEY_LSK2R = 0;
        private int S_CDU1_KEY_LSK3R = 0;
        private int S_CDU1_KEY_LSK4R = 0;
        private int S_CDU1_KEY_LSK5R = 0;
        private int S_CDU1_KEY_LSK6R = 0;
        private int S_CDU1_KEY_DIR = 0;
        private int S_CDU1_KEY_PROG = 0;
        private int S_CDU1_KEY_PERF = 0;
        private int S_CDU1_KEY_INIT = 0;
        private int S_CDU1_KEY_DATA = 0;
        private int S_CDU1_KEY_FPLN = 0;
        private int S_CDU1_KEY_RAD_NAV = 0;
        private int S_CDU1_KEY_FUEL_PRED = 0;
        private int S_CDU1_KEY_SEC_FPLN = 0;
        private int S_CDU1_KEY_ATC_COM = 0;
        private int S_CDU1_KEY_MENU = 0;
        private int S_CDU1_KEY_AIRPORT = 0;
        private int S_CDU1_KEY_ARROW_LEFT = 0;
        private int S_CDU1_KEY_ARROW_UP = 0;
        private int S_CDU1_KEY_ARROW_RIGHT = 0;
        private int S_CDU1_KEY_ARROW_DOWN = 0;
        private int S_CDU1_KEY_1 = 0;
        private int S_CDU1_KEY_2 = 0;
        private int S_CDU1_KEY_3 = 0;
        private int S_CDU1_KEY_4 = 0;
        private int S_CDU1_KEY_5 = 0;
        private int S_CDU1_KEY_6 = 0;
        private int S_CDU1_KEY_7 = 0;
        private int S_CDU1_KEY_8 = 0;
        private int S_CDU1_KEY_9 = 0;
        private int S_CDU1_KEY_DOT = 0;
        private int S_CDU1_KEY_0 = 0;
        private int S_CDU1_KEY_MINUS = 0;
        private int S_CDU1_KEY_A = 0;
        private int S_CDU1_KEY_B = 0;
        private int S_CDU1_KEY_C = 0;
        private int S_CDU1_KEY_D = 0;
        private int S_CDU1_KEY_E = 0;
        private int S_CDU1_KEY_F = 0;
        private int S_CDU1_KEY_G = 0;
        private int S_CDU1_KEY_H = 0;
        private int S_CDU1_KEY_I = 0;
        private int S_CDU1_KEY_J = 0;
        private int S_CDU1_KEY_K = 0;
        private int S_CDU1_KEY_L = 0;
        private int S_CDU1_KEY_M = 0;
        private int S_CDU1_KEY_N = 0;
        private int S_CDU1_KEY_O = 0;
        private int S_CDU1_KEY_P = 0;
        private int S_CDU1_KEY_Q = 0;
        private int S_CDU1_KEY_R = 0;
        private int S_CDU1_KEY_S = 0;
        private int S_CDU1_KEY_T = 0;
        private int S_CDU1_KEY_U = 0;
        private int S_CDU1_KEY_V = 0;
        private int S_CDU1_KEY_W = 0;
        private int S_CDU1_KEY_X = 0;
        private int S_CDU1_KEY_Y = 0;
        private int S_CDU1_KEY_Z = 0;
        private int S_CDU1_KEY_SLASH = 0;
        private int S_CDU1_KEY_SPACE = 0;
        private int S_CDU1_KEY_OVFY = 0;
        private int S_CDU1_KEY_CLEAR = 0;
        private int FNX320NDmode = 0;
        private int FNX320NDRange = 0;
        private int FNX320Toconfig = 0;
        private int FNX320Calls = 0;
        private int PMDG737Logo = 0;
        private int PMDG737Beacon = 0;
        private int PMDG737Wing = 0;
        private int PMDG737LandingL = 0;
        private int PMDG737LandingR = 0;
        private int PMDG737RwyL = 0;
        private int PMDG737RwyR = 0;
        private int PMDG737Taxi = 0;
        private int PMDG737AIEngL = 0;
        private int PMDG737AIEngR = 0;
        private int PMDG737AIWing = 0;
        private int PMDG737AIProbeL = 0;
        private int PMDG737AIProbeR = 0;
        private int PMDG737AIWindow = 0;
        private int PMDG777Strobe = 0;
        private int PMDG777Beacon = 0;
        private int PMDG777Nav = 0;
        private int PMDG777Wing = 0;
        private int PMDG777Logo = 0;
        private int PMDG777Taxi = 0;
        private int PMDG777RwyL = 0;
        private int PMDG777RwyR = 0;
        private int PMDG777Land = 0;
        private int PMDG777AIWindow = 0;
        private int SALTY747AIWing = 0;
        private int SALTY747NDRange = 0;
        private int SALTY747NDMode = 0;
        private int INI320NDMode = 0;
        private int INI320NDRange = 0;
        private int INI350NDMode = 0;
        private int INI350NDRange = 0;
        private int INI350NDRangeminus = 0;
        private int INI350NDRangeplus = 0;
        private CancellationTokenSource buttonHoldTimer = new CancellationTokenSource();
        private string oldplane;
        private bool getlvarcount = false;
        /// <summary>
        /// Member named cc.
        /// </summary>
        int cc = 0;
        private Point mousePoint;
        private System.ComponentModel.IContainer components = null;


        private Button spabutton;
        private Label label4;
        private RichTextBox richTextBox1;
        private Label label3;
        private Label detectapmain;
        private Label detectcdu;
        private NotifyIcon notifyIcon1;
        private ContextMenuStrip contextMenuStrip1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private Button testexec;
        private Label simconnectstatus;
        private Label simstatelabel;
        private Label loadedplanelabel;
        private TextBox textResult;
        private TextBox textBoxExecCalcCodeString;
        private TextBox textBoxExecCalcCodeInt;
        private TextBox textBoxExecCalcCodeFloat;
        private GroupBox spaexecutegb;
        private Button executegbclose;
        private Label label34;
        private Button spaexecute;
        private RichTextBox richTextBox2;
        private Label label1;
        private Label label2;
        private Button debugonoff;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem quitToolStripMenuItem;
        private Button Minimizewindow;
        private Label label5;
        private Label wasmwarning;
        private GroupBox wasmwarninggb;
        private Label msfs2024wasm;
        private Label msfs2020wasm;
        private Label wasmstatus2020;
        private Label wasmstatus2024;
        private Button comfolder2020;
        private Button comfolder2024;
        private Label label6;
        private Label label8;
        private Label label7;
        private Label label9;
        private Button wasmfolder;
        private Button wasmcheck;
        private Label label11;
        private Button button1;
        private Label label10;
        private Button button2;
        private Label label12;
        private ToolStripMenuItem updateToolStripMenuItem;
        private GroupBox updategb;
        private Button updategbclose;
        private Label updatelog;
        private Button Updatebutton;
        private Label label13;
        private Label Latestversion;
        private Label currentversion;
        private ToolStripMenuItem supportAircraftToolStripMenuItem;
        private Label label14;
        private Button wasminstall2020;
        private Button wasminstall2024;
        private GroupBox supportgb;
        private Label label16;
        private Label label15;
        private Button supportclosebtn;
        private Label label17;


        /// <summary>
        /// Window-message number above WM_USER (0x0400), which keeps it clear of the system message
        /// range.
        /// </summary>
        public const int WM_USER_SIMCONNECT = 0x0402;

        // Simconnect client
        SimConnect simconnect = null;

        /// <summary>
        /// Connection flag for the SimConnect client held in simconnect.
        /// </summary>
        private Boolean _bConnected = false;

        string loadedplane;
        int length;
        /// <summary>
        /// Names of SimConnect client data areas. Each client that maps an area must use exactly
        /// the same string, so renaming one here breaks the exchange.
        /// </summary>
        private const string CLIENT_DATA_NAME_LVARS = "PU_WASM.LVars";
        private const string CLIENT_DATA_NAME_COMMAND = "PU_WASM.Command";
        private const string CLIENT_DATA_NAME_ACKNOWLEDGE = "PU_WASM.Acknowledge";
        private const string CLIENT_DATA_NAME_RESULT = "PU_WASM.Result";
        /// <summary>
        /// Shared size constant for the client-data messages. Buffers sized from it on both sides
        /// must agree.
        /// </summary>
        private const int MESSAGE_SIZE = 256;
        string simstate;
        bool mainmenucount=false;


        /// <summary>
        /// SetWindowPos flags: keep the current Z order and do not activate the window being moved
        /// or resized.
        /// </summary>
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOACTIVATE = 0x0010;
        /// <summary>
        /// Passed as the mode number to EnumDisplaySettings to read the display's current mode
        /// rather than a mode from its list.
        /// </summary>
        private const int ENUM_CURRENT_SETTINGS = -1;
        /// <summary>
        /// Index passed to GetWindowLong/SetWindowLong to read or write the window style bits, such
        /// as WS_OVERLAPPEDWINDOW and WS_POPUP.
        /// </summary>
        private const int GWL_STYLE = -16;
        private const uint WS_OVERLAPPEDWINDOW = 0x00CF0000;
        private const uint WS_POPUP = 0x80000000;

        /// <summary>
        /// Calls the EnumWindowsProc callback once for each top-level window. The callback
        /// returning false stops the enumeration early.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool EnumWindows(EnumWindowsProc lpEnumFunc, IntPtr lParam);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool IsWindowVisible(IntPtr hWnd);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowText(IntPtr hWnd, System.Text.StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetClassName(IntPtr hWnd, System.Text.StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// Declared with CharSet.Ansi, so the DISPLAY_DEVICE and DEVMODE structures passed by ref
        /// must use the ANSI field layout to marshal correctly.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        static extern bool EnumDisplayDevices(string lpDevice, uint iDevNum, ref DISPLAY_DEVICE lpDisplayDevice, uint dwFlags);

        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        static extern bool EnumDisplaySettings(string deviceName, int modeNum, ref DEVMODE devMode);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Screen width and height in pixels, kept as form state.
        /// </summary>
        private int screensizeW;
        private int screensizeH;

        // Delegate
        private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Style words are handled as uint here, so high bits such as WS_POPUP (0x80000000) can be
        /// OR-ed or masked without sign problems.
        /// </summary>
        [DllImport("user32.dll")]
        static extern uint GetWindowLong(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll")]
        static extern uint SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        #region Keyboard simulation
        /// <summary>
        /// Message IDs for posting key-down and key-up messages directly to a window, as an
        /// alternative to keybd_event, which injects input into the system input stream.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Virtual-key codes; VK_MENU is the Alt key.
        /// </summary>
        private const int VK_MENU = 0x12; // Alt key
        private const int VK_RETURN = 0x0D; // Enter key

        [DllImport("user32.dll", SetLastError = true)]
        static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);

        /// <summary>
        /// Flag for keybd_event that makes the call a key release. Without it the call is a key
        /// press, so every press needs a matching release or the key stays down.
        /// </summary>
        private const int KEYEVENTF_KEYUP = 0x2;
        #endregion

        /// <summary>
        /// Community folder locations for the 2020 and 2024 simulators, with the matching
        /// destination paths and a single source path.
        /// </summary>
        private string communityPath2020;
        private string communityPath2024;
        private string destPath2020;
        private string destPath2024;
        private string sourcePath;

        /// <summary>
        /// Generic MSFS ON handler. Every index from 1 to 22 has an entry, so only indexes outside
        /// that range are logged as invalid.
        /// </summary>
        public void APADDONMSFS(int buttonIndex)
            {
                // Rebuilt on every call. Unassigned indexes map to an empty code string, which is
                // still sent to ExecuteCalculatorCode.
                var buttonEvents = new Dictionary<int, (string events, string evetnsname)>
                {
                    { 1, ("", "Not Assigned") },
                    { 2, ("", "Not Assigned") },
                    { 3, ("(>K:STROBES_ON)", "STROBE ON") },
                    { 4, ("(>K:BEACON_ON)", "BEACON ON") },
                    { 5, ("(>K:NAV_LIGHTS_ON)", "NAV ON") },
                    { 6, ("1 (>K:WING_LIGHTS_ON)", "WING ON") },
                    { 7, ("1 (>K:LOGO_LIGHTS_ON)", "LOGO ON") },
                    { 8, ("", "Not Assigned") },
                    { 9, ("1 (>K:LANDING_LIGHTS_ON)", "LANDING ON") },
                    { 10, ("1 (>K:TAXI_LIGHTS_ON)", "TAXI ON") },
                    { 11, ("(>K:CABIN_SEATBELTS_ALERT_SWITCH_TOGGLE)", "SEAT BELTS ON") },
                    { 12, ("", "Not Assigned") },
                    { 13, ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING ON") },
                    { 14, ("1 (>K:ANTI_ICE_SET_ENG1) 1 (>K:ANTI_ICE_SET_ENG2)", "Anti ice ENGINE ON") },
                    { 15, ("", "Not assigned") },
                    { 16, ("1 (>K:PITOT_HEAT_ON) 2 (>K:PITOT_HEAT_ON)", "Anti ice PROBE ON") },
                    { 17, ("", "Not Assigned") },
                    { 18, ("", "Not Assigned") },
                    { 19, ("", "Not Assigned") },
                    { 20, ("", "Not Assigned") },
                    { 21, ("", "Not Assigned") },
                    { 22, ("", "Not Assigned") }
                };

                // Example: index 9 sends "1 (>K:LANDING_LIGHTS_ON)" and logs "MSFS GENERAL,
                // LANDING ON".
                if (buttonEvents.TryGetValue(buttonIndex, out var result))
                {
                    string compositecalc = result.events;
                    string evetnsname = result.evetnsname;
                    ExecuteCalculatorCode(compositecalc);
                    // The label is logged even for "Not Assigned" entries, so the log shows
                    // presses that did nothing.
                    inputlog("MSFS GENERAL, " + evetnsname);

                }
                else
                {
                    // Reached only when the index has no dictionary entry.
                    inputlog("Invalid button index or no command associated.");
                }
            }

        /// <summary>
        /// Generic MSFS OFF handler. It only covers indexes 3 to 16, so releasing 1, 2 or 17 to 22
        /// logs an invalid index.
        /// </summary>
        public void APADDOFFMSFS(int buttonIndex)
        {
            // Entries 11 and 13 send the same toggle events as the ON handler, so their effect
            // depends on the simulator's current switch state, not on this handler.
            var buttonEvents = new Dictionary<int, (string events, string evetnsname)>
                {

                    { 3, ("(>K:STROBES_OFF)", "STROBE OFF") },
                    { 4, ("(>K:BEACON_OFF)", "BEACON OFF") },
                    { 5, ("(>K:NAV_LIGHTS_OFF)", "NAV OFF") },
                    { 6, ("1 (>K:WING_LIGHTS_OFF)", "WING OFF") },
                    { 7, ("1 (>K:LOGO_LIGHTS_OFF)", "LOGO OFF") },
                    { 8, ("", "Not Assigned") },
                    { 9, ("1 (>K:LANDING_LIGHTS_OFF)", "LANDING OFF") },
                    { 10, ("1 (>K:TAXI_LIGHTS_OFF)", "TAXI OFF") },
                    { 11, ("(>K:CABIN_SEATBELTS_ALERT_SWITCH_TOGGLE)", "SEAT BELTS OFF") },
                    { 12, ("", "Not Assigned") },
                    { 13, ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING OFF") },
                    { 14, ("0 (>K:ANTI_ICE_SET_ENG1) 0 (>K:ANTI_ICE_SET_ENG2)", "Anti ice ENGINE OFF") },
                    { 15, ("", "Not assigned") },
                    { 16, ("1 (>K:PITOT_HEAT_OFF) 2 (>K:PITOT_HEAT_OFF)", "Anti ice PROBE OFF") }
                };

            // An empty entry such as 8, 12 or 15 still runs ExecuteCalculatorCode with "" and is
            // logged by its label.
            if (buttonEvents.TryGetValue(buttonIndex, out var result))
            {
                string compositecalc = result.events;
                string evetnsname = result.evetnsname;
                ExecuteCalculatorCode(compositecalc);
                inputlog("MSFS GENERAL, " + evetnsname);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// FBW A320 ON handler. Indexes 11, 18, 19, 21 and 22 are decided at call time from the
        /// cached seatbelt and ND fields, so the same index can act differently, or be logged as
        /// invalid, from one press to the next.
        /// </summary>
        public void APADDONFBW320(int buttonIndex)
        {
            // Index 9 first writes 0 to the landing retracted and lighting L-vars, then fires
            // LANDING_LIGHTS_ON. Indexes 8 and 10 write circuit switches 21/22 and 20 directly as
            // A-vars.
            var buttonEvents = new Dictionary<int, (string events, string evetnsname)>
                {
                    { 1, ("", "Not Assigned") },
                    { 2, ("", "Not Assigned") },
                    { 3, ("1 (>K:STROBES_ON)", "STROBE ON") },
                    { 4, ("(>K:BEACON_LIGHTS_ON)", "BEACON ON") },
                    { 5, ("1 (>K:NAV_LIGHTS_SET)", "NAV ON") },
                    { 6, ("(>K:WING_LIGHTS_ON)", "WING ON") },
                    { 7, ("1 (>K:LOGO_LIGHTS_SET)", "LOGO ON") },
                    { 8, ("1 (>A:CIRCUIT SWITCH ON:21, Bool) 1 (>A:CIRCUIT SWITCH ON:22, Bool)", "RWY ON") },
                    { 9, ("0 (>L:LANDING_2_RETRACTED,bool) 0 (>L:LANDING_3_RETRACTED,bool) 0 (>L:LIGHTING_LANDING_2,bool) 0 (>L:LIGHTING_LANDING_3,bool) 0 (>L:LIGHTING_LANDING_1,bool) 0 (>K:LANDING_LIGHTS_ON)", "LANDING ON") },
                    { 10, ("1 (>A:CIRCUIT SWITCH ON:20, Bool)", "TAXI ON") },
                    { 12, ("0 (>L:XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_POSITION)", "NO SMOKING ON") },
                    { 13, ("1 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_WING_POSITION, Bool)", "Anti ice WING ON") },
                    { 14, ("1 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_1_POSITION, Bool) 1 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_2_POSITION, Bool)", "Anti ice ENGINE ON") },
                    { 15, ("", "Not assigned") },
                    { 16, ("1 (>L:A32NX_MAN_PITOT_HEAT, Bool)", "Anti ice PROBE ON") },
                    { 17, ("", "Not Assigned") },
                    { 20, ("", "Not Assigned") }
                };

            // The toggle is offered only while the cached state is 0. This keeps a press from
            // flipping an already-on seatbelt sign off; otherwise index 11 runs an empty string.
            if (FBW320Seatbelt == 0)
            {
                buttonEvents[11] = ("(>K:CABIN_SEATBELTS_ALERT_SWITCH_TOGGLE)", "Seatbelt ON");
            }
            else
            {
                buttonEvents[11] = ("", "");
            }

            // ND knob steps are built as RPN from the cached value. With FBW320NDmode = 2, index
            // 18 sends "2 1 - (>L:A32NX_EFIS_L_ND_MODE, Number)", which writes 1. At 0 there is no
            // entry, so the knob cannot go below the first mode and the press is logged as
            // invalid.
            if (FBW320NDmode != 0)
            {
                buttonEvents[18] = (FBW320NDmode.ToString() + " 1 - (>L:A32NX_EFIS_L_ND_MODE, Number)", "LEFT KNOB LEFT");
            }

            // The upper limit for mode is 4. At 4 there is no index 19 entry, so turning right
            // past the end logs an invalid press.
            if (FBW320NDmode != 4)
            {
                buttonEvents[19] = (FBW320NDmode.ToString() + " 1 + (>L:A32NX_EFIS_L_ND_MODE, Number)", "LEFT KNOB RIGHT");
            }

            // Example: with FBW320NDrange = 3, index 21 sends "3 1 - (>L:A32NX_EFIS_L_ND_RANGE,
            // Number)", writing 2. At 0, index 21 has no entry.
            if (FBW320NDrange != 0)
            {
                buttonEvents[21] = (FBW320NDrange.ToString() + " 1 - (>L:A32NX_EFIS_L_ND_RANGE, Number)", "RIGHT KNOB LEFT");
            }
            
            // The upper limit for range on this aircraft is 5; the FBW380 handler uses 7 for the
            // same field.
            if (FBW320NDrange != 5)
            {
                buttonEvents[22] = (FBW320NDrange.ToString() + " 1 + (>L:A32NX_EFIS_L_ND_RANGE, Number)", "RIGHT KNOB RIGHT");
            }

            // The log prefix names the aircraft so presses from different handlers can be told
            // apart.
            if (buttonEvents.TryGetValue(buttonIndex, out var result))
            {
                string compositecalc = result.events;
                string evetnsname = result.evetnsname;
                ExecuteCalculatorCode(compositecalc);
                inputlog("FBW320, " + evetnsname);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// FBW A320 OFF handler. Index 13 has no entry, so releasing the wing anti-ice button logs
        /// an invalid index here.
        /// </summary>
        public void APADDOFFFBW320(int buttonIndex)
        {
            var buttonEvents = new Dictionary<int, (string events, string evetnsname)>
            {
                { 3, ("0 (>K:STROBES_OFF)", "STROBE OFF") },
                { 4, ("(>K:BEACON_LIGHTS_OFF)", "BEACON OFF") },
                { 5, ("0 (>K:NAV_LIGHTS_SET)", "NAV OFF") },
                { 6, ("(>K:WING_LIGHTS_OFF)", "WING OFF") },
                { 7, ("0 (>K:LOGO_LIGHTS_SET)", "LOGO OFF") },
                { 8, ("0 (>A:CIRCUIT SWITCH ON:21, Bool) 0 (>A:CIRCUIT SWITCH ON:22, Bool)", "RWY OFF") },
                { 10, ("0 (>A:CIRCUIT SWITCH ON:20, Bool)", "TAXI OFF") },
                { 12, ("2 (>L:XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_POSITION)", "NO SMOKING OFF") },
                { 14, ("0 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_1_POSITION, Bool) 0 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_2_POSITION, Bool)", "Anti ice ENGINE OFF") },
                { 15, ("", "Not Assigned") },
                { 16, ("0 (>L:A32NX_MAN_PITOT_HEAT, Bool)", "Anti ice PROBE OFF") }
            };

            // Button 10 counts as pressed only if buttonStates has an entry for it that is true. A
            // missing key is treated as not pressed.
            if (buttonStates.ContainsKey(10) && buttonStates[10])
            {
                // Both landing-off variants write 2 to the retracted and landing 2/3 L-vars and
                // fire LANDING_LIGHTS_OFF. They differ only in the value written to
                // LIGHTING_LANDING_1: 1 here while taxi is held, 2 otherwise.
                buttonEvents[9] = ("2 (>L:LANDING_2_RETRACTED,bool) 2 (>L:LANDING_3_RETRACTED,bool) 2 (>L:LIGHTING_LANDING_2,bool) 2 (>L:LIGHTING_LANDING_3,bool) 0 (>K:LANDING_LIGHTS_OFF) 1 (>L:LIGHTING_LANDING_1,bool)", "LANDING OFF - Taxi Light ON");
            }
            else
            {
                buttonEvents[9] = ("2 (>L:LANDING_2_RETRACTED,bool) 2 (>L:LANDING_3_RETRACTED,bool) 2 (>L:LIGHTING_LANDING_2,bool) 2 (>L:LIGHTING_LANDING_3,bool) 0 (>K:LANDING_LIGHTS_OFF) 2 (>L:LIGHTING_LANDING_1,bool)", "LANDING OFF - Taxi Light OFF");
            }

            // Mirror of the ON handler: the toggle is offered only while the cached seatbelt state
            // is 1, so an OFF press cannot turn the sign on.
            if (FBW320Seatbelt == 1)
            {
                buttonEvents[11] = ("(>K:CABIN_SEATBELTS_ALERT_SWITCH_TOGGLE)", "Seatbelt OFF");
            }
            else
            {
                buttonEvents[11] = ("", "");
            }

            // Indexes 1, 2, 13 and 17 to 22 have no entry in this handler and fall through to the
            // invalid-index log.
            if (buttonEvents.TryGetValue(buttonIndex, out var result))
            {
                string compositecalc = result.events;
                string evetnsname = result.evetnsname;
                ExecuteCalculatorCode(compositecalc);
                inputlog("FBW320, " + evetnsname);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

        /// <summary>
        /// FBW A380 ON handler. It reads the FBW320NDmode and FBW320NDrange fields for its ND
        /// knobs, so those caches must hold the A380's values while this aircraft is active.
        /// </summary>
        public void APADDONFBW380(int buttonIndex)
        {
            // The entry for index 13 in this initializer is always overwritten further down by the
            // FBW380AIWing check.
            var buttonEvents = new Dictionary<int, (string events, string evetnsname)>
                {
                    { 1, ("", "Not Assigned") },
                    { 2, ("", "Not Assigned") },
                    { 3, ("1 (>K:STROBES_ON)", "STROBE ON") },
                    { 4, ("(>K:BEACON_LIGHTS_ON)", "BEACON ON") },
                    { 5, ("1 (>K:NAV_LIGHTS_SET)", "NAV ON") },
                    { 6, ("(>K:WING_LIGHTS_ON)", "WING ON") },
                    { 7, ("", "Not Assigned") },
                    { 8, ("1 (>A:CIRCUIT SWITCH ON:21, Bool) 1 (>A:CIRCUIT SWITCH ON:22, Bool)", "RWY ON") },
                    { 9, ("0 (>L:LANDING_2_RETRACTED,bool) 0 (>L:LANDING_3_RETRACTED,bool) 0 (>L:LIGHTING_LANDING_2,bool) 0 (>L:LIGHTING_LANDING_3,bool) 0 (>L:LIGHTING_LANDING_1,bool) 0 (>K:LANDING_LIGHTS_ON)", "LANDING ON") },
                    { 10, ("1 (>A:CIRCUIT SWITCH ON:20, Bool)", "TAXI ON") },
                    { 12, ("0 (>L:XMLVAR_SWITCH_OVHD_INTLT_NOSMOKING_POSITION)", "NO MOBILE ON") },
                    { 13, ("1 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_WING_POSITION, Bool)", "Anti ice WING ON") },
                    { 14, ("1 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_1_POSITION, Bool) 1 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_2_POSITION, Bool) 1 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_3_POSITION, Bool) 1 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_ENG_4_POSITION, Bool)", "Anti ice ENGINE ON") },
                    { 15, ("", "Not assigned") },
                    { 16, ("", "Not Assigned") },
                    { 17, ("", "Not Assigned") },
                    { 20, ("", "Not Assigned") }
                };

            // Example: with FBW380Seatbelt = 2, index 11 writes 0 to the seatbelt position L-var
            // and then fires the seatbelt toggle. With 0 it runs an empty string.
            if (FBW380Seatbelt == 2 || FBW380Seatbelt == 1)
            {
                buttonEvents[11] = ("0 (>L:XMLVAR_SWITCH_OVHD_INTLT_SEATBELT_Position, Number) 1 (>K:CABIN_SEATBELTS_ALERT_SWITCH_TOGGLE)", "Seatbelt ON");
            }
            else
            {
                buttonEvents[11] = ("", "");
            }

            // The mode steps are the same as on the A320: no index 18 entry at 0 and no index 19
            // entry at 4.
            if (FBW320NDmode != 0)
            {
                buttonEvents[18] = (FBW320NDmode.ToString() + " 1 - (>L:A32NX_EFIS_L_ND_MODE, Number)", "LEFT KNOB LEFT");
            }

            if (FBW320NDmode != 4)
            {
                buttonEvents[19] = (FBW320NDmode.ToString() + " 1 + (>L:A32NX_EFIS_L_ND_MODE, Number)", "LEFT KNOB RIGHT");
            }

            if (FBW320NDrange != 0)
            {
                buttonEvents[21] = (FBW320NDrange.ToString() + " 1 - (>L:A32NX_EFIS_L_ND_RANGE, Number)", "RIGHT KNOB LEFT");
            }

            // The range limit is 7 here. Example: with range 7, index 22 is absent, while index 21
            // writes 6.
            if (FBW320NDrange != 7)
            {
                buttonEvents[22] = (FBW320NDrange.ToString() + " 1 + (>L:A32NX_EFIS_L_ND_RANGE, Number)", "RIGHT KNOB RIGHT");
            }
            
            
            // This replaces the initializer's L-var write for index 13. When FBW380AIWing is
            // non-zero, the press runs "" and logs an empty label.
            if (FBW380AIWing == 0)
            {
                buttonEvents[13] = ("(>K:TOGGLE_STRUCTURAL_DEICE)", "Anti ice WING ON");
            }
            else
            {
                buttonEvents[13] = ("", "");
            }

            // Indexes 16, 17 and 20 map to empty code, so pressing them only produces a log line.
            if (buttonEvents.TryGetValue(buttonIndex, out var result))
            {
                string compositecalc = result.events;
                string evetnsname = result.evetnsname;
                ExecuteCalculatorCode(compositecalc);
                inputlog("FBW380, " + evetnsname);
            }
            else
            {
                inputlog("Invalid button index or no command associated.");
            }
        }

    }   // End of class MAIN
}   // End of the namespace
