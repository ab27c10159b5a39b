using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SharpDX.DirectInput;

namespace TALVAZA
{
    public partial class MAIN : Form
    {
        /// <summary>
        /// Last known pressed state of each 1-based button number, kept by UpdateButtonState.
        /// </summary>
        private Dictionary<int, bool> buttonStates = new Dictionary<int, bool>();
        /// <summary>
        /// The panels acquired by DetectDevices.
        /// </summary>
        private List<Joystick> joysticks = new List<Joystick>();
        /// <summary>
        /// True while the test button's next click turns the EXEC light on.
        /// </summary>
        private bool execteston = true;
        /// <summary>
        /// The device notification registration, unregistered when the form is disposed.
        /// </summary>
        private IntPtr deviceNotificationHandle;

        public MAIN()
        {
            InitializeComponent();
            directInput = new DirectInput();
        }

        /// <summary>
        /// The window exists here: device notifications, the panels, the serial port search off
        /// the UI thread, and the simulator.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            RegisterDeviceNotification();
            DetectDevices();
            Task.Run(() => RunDeviceSearch());
            ConnectSimConnect();
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_USER_SIMCONNECT)
            {
                simconnect?.ReceiveMessage();
            }
            else if (m.Msg == WM_DEVICECHANGE && ((int)m.WParam == DBT_DEVICEARRIVAL || (int)m.WParam == DBT_DEVICEREMOVECOMPLETE))
            {
                DetectDevices();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Appends a line to the input log. Called from the polling tasks, so it goes through Invoke.
        /// </summary>
        private void inputlog(string text)
        {
            this.Invoke((MethodInvoker)(() => richTextBox1.AppendText(text + Environment.NewLine)));
        }

        /// <summary>
        /// Appends a line to the system log, through Invoke like inputlog.
        /// </summary>
        private void systemlog(string text)
        {
            this.Invoke((MethodInvoker)(() => richTextBox2.AppendText(text + Environment.NewLine)));
        }

        /// <summary>
        /// Routes a CDU key press to the keypad table of the aircraft shown in loadedplanelabel;
        /// aircraft without a table send nothing. Holding CLR (72) on a CDUFBW320 aircraft for a
        /// second also sends the long-press clear, and releasing it before then cancels that.
        /// </summary>
        public void PerformActionCDUV2(string deviceName, int buttonIndex, bool isPressed)
        {
            if (!isPressed)
            {
                if (buttonIndex == 72)
                {
                    buttonHoldTimer.Cancel();
                }
                return;
            }

            var cduTables = new Dictionary<string, Action<int>>
            {
                { "FBW320", CDUFBW320 },
                { "ASOBO320", CDUFBW320 },
                { "HEADWIND330", CDUFBW320 },
                { "FNX320", CDUFNX320 },
                { "FNX319", CDUFNX320 },
                { "FNX321", CDUFNX320 },
                { "PMDG737", CDUPMDG777 },
                { "PMDG777", CDUPMDG777 },
                { "SALTY747", CDUSALTY747 },
                { "INI310", CDUINI310 },
                { "INI320", CDUINI320 },
                { "ASOBO737M", CDUASOBO737M }
            };

            if (cduTables.TryGetValue(loadedplanelabel.Text, out var cduTable))
            {
                cduTable(buttonIndex);
                if (buttonIndex == 72 && cduTable == (Action<int>)CDUFBW320)
                {
                    buttonHoldTimer.Cancel();
                    buttonHoldTimer = new CancellationTokenSource();
                    Task.Delay(1000, buttonHoldTimer.Token).ContinueWith(t => FBWclrlongpress(), TaskContinuationOptions.OnlyOnRanToCompletion);
                }
            }
        }
    }
}
