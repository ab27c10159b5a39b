using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.FlightSimulator.SimConnect;

namespace TALVAZA
{
    public partial class MAIN : Form
    {
        private enum ClientData { Command, Acknowledge, LVars }
        /// <summary>
        /// Data definitions and requests. Each registered variable gets LVar + the id the module
        /// acknowledged.
        /// </summary>
        private enum Definition { Command, Acknowledge, Aircraft, LVar = 100 }
        private enum Request { Acknowledge, Aircraft, LVar = 100 }

        /// <summary>
        /// One message on PU_WASM.Command: HW.Exe.&lt;code&gt;, HW.Reg.&lt;var&gt; or HW.Del.&lt;var&gt;.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        private struct WasmCommand
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MESSAGE_SIZE)]
            public string text;
        }

        /// <summary>
        /// The module's answer to HW.Reg. on PU_WASM.Acknowledge: the variable's id and the offset
        /// of its value in PU_WASM.LVars.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        private struct WasmAcknowledge
        {
            public int id;
            public int offset;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MESSAGE_SIZE - 8)]
            public string name;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct WasmValue
        {
            public double value;
        }

        /// <summary>
        /// The user aircraft's data definition: TITLE and the two A: switches.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        private struct AircraftData
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string title;
            public double seatbelts;
            public double structuralDeice;
        }

        /// <summary>
        /// Registered variables and what each received value is written to, and the module's ids
        /// for them.
        /// </summary>
        private Dictionary<string, Action<int>> lvarHandlers = new Dictionary<string, Action<int>>();
        private Dictionary<int, string> lvarIds = new Dictionary<int, string>();

        private void ConnectSimConnect()
        {
            try
            {
                simconnect = new SimConnect("TALVAZA", this.Handle, WM_USER_SIMCONNECT, null, 0);
                simconnect.OnRecvOpen += simconnect_OnRecvOpen;
                simconnect.OnRecvQuit += simconnect_OnRecvQuit;
                simconnect.OnRecvClientData += simconnect_OnRecvClientData;
                simconnect.OnRecvSimobjectData += simconnect_OnRecvSimobjectData;
                simconnecttimer.Stop();
            }
            catch (COMException)
            {
                Disconnect();
            }
        }

        private void simconnecttimer_Tick(object sender, EventArgs e)
        {
            if (simconnect == null)
            {
                ConnectSimConnect();
            }
        }

        /// <summary>
        /// Shows the simulator as gone and retries on the timer. The next connection registers
        /// the loaded aircraft's variables again.
        /// </summary>
        private void Disconnect()
        {
            _bConnected = false;
            simconnect?.Dispose();
            simconnect = null;
            lvarHandlers.Clear();
            lvarIds.Clear();
            oldplane = null;
            simconnectstatus.Text = "SimConnect not connected";
            simconnectstatus.ForeColor = Color.Red;
            simconnecttimer.Start();
        }

        private void simconnect_OnRecvQuit(SimConnect sender, SIMCONNECT_RECV data)
        {
            systemlog("Simulator closed");
            Disconnect();
        }

        private void simconnect_OnRecvOpen(SimConnect sender, SIMCONNECT_RECV_OPEN data)
        {
            sender.MapClientDataNameToID(CLIENT_DATA_NAME_COMMAND, ClientData.Command);
            sender.MapClientDataNameToID(CLIENT_DATA_NAME_ACKNOWLEDGE, ClientData.Acknowledge);
            sender.MapClientDataNameToID(CLIENT_DATA_NAME_LVARS, ClientData.LVars);
            sender.AddToClientDataDefinition(Definition.Command, 0, MESSAGE_SIZE, 0, 0);
            sender.AddToClientDataDefinition(Definition.Acknowledge, 0, MESSAGE_SIZE, 0, 0);
            sender.RegisterStruct<SIMCONNECT_RECV_CLIENT_DATA, WasmAcknowledge>(Definition.Acknowledge);
            sender.RequestClientData(ClientData.Acknowledge, Request.Acknowledge, Definition.Acknowledge,
                SIMCONNECT_CLIENT_DATA_PERIOD.ON_SET, SIMCONNECT_CLIENT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);

            sender.AddToDataDefinition(Definition.Aircraft, "TITLE", null, SIMCONNECT_DATATYPE.STRING256, 0, 0);
            sender.AddToDataDefinition(Definition.Aircraft, "CABIN SEATBELTS ALERT SWITCH", "Bool", SIMCONNECT_DATATYPE.FLOAT64, 0, 0);
            sender.AddToDataDefinition(Definition.Aircraft, "STRUCTURAL DEICE SWITCH", "Bool", SIMCONNECT_DATATYPE.FLOAT64, 0, 0);
            sender.RegisterDataDefineStruct<AircraftData>(Definition.Aircraft);

            _bConnected = true;
            simconnectstatus.Text = "SimConnect connected";
            simconnectstatus.ForeColor = Color.GreenYellow;
            systemlog("SimConnect connected");
            sender.RequestDataOnSimObject(Request.Aircraft, Definition.Aircraft, SimConnect.SIMCONNECT_OBJECT_ID_USER,
                SIMCONNECT_PERIOD.SECOND, SIMCONNECT_DATA_REQUEST_FLAG.CHANGED, 0, 0, 0);
        }

        /// <summary>
        /// The loaded aircraft: its title picks the label, and a new label swaps the tracked
        /// variables of the old aircraft for those of the new one.
        /// </summary>
        private void simconnect_OnRecvSimobjectData(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data)
        {
            var aircraft = (AircraftData)data.dwData[0];
            FBW320Seatbelt = HEAD330Seatbelt = (int)aircraft.seatbelts;
            FBW380AIWing = HEAD330AIWing = (int)aircraft.structuralDeice;
            loadedplane = aircraft.title;
            loadedplanelabel.Text = PlaneLabel(loadedplane);

            if (loadedplanelabel.Text != oldplane)
            {
                var lvarData = new Dictionary<string, (Action add, Action remove)>
                {
                    { "FBW320", (addFBW320LvarData, removeFBW320LvarData) },
                    { "ASOBO320", (addFBW320LvarData, removeFBW320LvarData) },
                    { "FBW380", (addFBW380LvarData, removeFBW380LvarData) },
                    { "ASOBO380", (addFBW380LvarData, removeFBW380LvarData) },
                    { "HEADWIND330", (addHEAD330LvarData, removeHEAD330LvarData) },
                    { "FNX320", (addFNXLvarData, removeFNXLvarData) },
                    { "FNX319", (addFNXLvarData, removeFNXLvarData) },
                    { "FNX321", (addFNXLvarData, removeFNXLvarData) },
                    { "PMDG737", (addPMDG737LvarData, removePMDG737LvarData) },
                    { "PMDG777", (addPMDG777LvarData, removePMDG777LvarData) },
                    { "SALTY747", (addSALTY747LvarData, removeSALTY747LvarData) },
                    { "INI310", (null, removeINI310LvarData) },
                    { "INI320", (addINI320LvarData, removeINI320LvarData) },
                    { "INI350", (addINI350LvarData, removeINI350LvarData) },
                    { "LVFR340", (null, removeLVFR340LvarData) }
                };
                if (oldplane != null && lvarData.TryGetValue(oldplane, out var old))
                {
                    old.remove();
                }
                if (lvarData.TryGetValue(loadedplanelabel.Text, out var current))
                {
                    current.add?.Invoke();
                }
                oldplane = loadedplanelabel.Text;
            }
        }

        /// <summary>
        /// The label of the first row whose fragment the title contains; the order matters, as
        /// "A380X" must win over "A380" and "Fenix A319" over "Fenix".
        /// </summary>
        private static string PlaneLabel(string title)
        {
            var planeLabels = new[]
            {
                ("A380X", "FBW380"),
                ("A380", "ASOBO380"),
                ("Headwind", "HEADWIND330"),
                ("FlyByWire", "FBW320"),
                ("Fenix A319", "FNX319"),
                ("Fenix A321", "FNX321"),
                ("Fenix", "FNX320"),
                ("PMDG 737", "PMDG737"),
                ("PMDG 777", "PMDG777"),
                ("Salty", "SALTY747"),
                ("A310", "INI310"),
                ("A350", "INI350"),
                ("A320neo V2", "INI320"),
                ("A340", "LVFR340"),
                ("737 MAX", "ASOBO737M"),
                ("A320 Neo", "ASOBO320")
            };
            foreach (var (fragment, label) in planeLabels)
            {
                if (title.IndexOf(fragment, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return label;
                }
            }
            return "MSFS Planes";
        }

        /// <summary>
        /// An acknowledge gives a registered variable's id and offset, and the value at that
        /// offset is then requested whenever it changes; a value goes to its variable's field.
        /// </summary>
        private void simconnect_OnRecvClientData(SimConnect sender, SIMCONNECT_RECV_CLIENT_DATA data)
        {
            if (data.dwRequestID == (uint)Request.Acknowledge)
            {
                var ack = (WasmAcknowledge)data.dwData[0];
                if (!lvarHandlers.ContainsKey(ack.name) || lvarIds.ContainsKey(ack.id))
                {
                    return;
                }
                lvarIds[ack.id] = ack.name;
                var definition = (Definition)((int)Definition.LVar + ack.id);
                sender.AddToClientDataDefinition(definition, (uint)ack.offset, sizeof(double), 0, 0);
                sender.RegisterStruct<SIMCONNECT_RECV_CLIENT_DATA, WasmValue>(definition);
                sender.RequestClientData(ClientData.LVars, (Request)((int)Request.LVar + ack.id), definition,
                    SIMCONNECT_CLIENT_DATA_PERIOD.ON_SET, SIMCONNECT_CLIENT_DATA_REQUEST_FLAG.CHANGED, 0, 0, 0);
            }
            else if (lvarIds.TryGetValue((int)data.dwRequestID - (int)Request.LVar, out string name)
                && lvarHandlers.TryGetValue(name, out var onValue))
            {
                onValue((int)((WasmValue)data.dwData[0]).value);
            }
        }

        /// <summary>
        /// Runs calculator code in the simulator. Empty codes (unassigned or gated buttons) send
        /// nothing.
        /// </summary>
        private void ExecuteCalculatorCode(string code)
        {
            if (!string.IsNullOrWhiteSpace(code))
            {
                SendWasmCommand("HW.Exe." + code);
            }
        }

        /// <summary>
        /// Registers a variable; each value received for it is handed to onValue.
        /// </summary>
        private void AddVariable(string name, Action<int> onValue)
        {
            lvarHandlers[name] = onValue;
            SendWasmCommand("HW.Reg." + name);
        }

        private void RemoveVariable(string name)
        {
            lvarHandlers.Remove(name);
            foreach (int id in lvarIds.Where(v => v.Value == name).Select(v => v.Key).ToList())
            {
                lvarIds.Remove(id);
            }
            SendWasmCommand("HW.Del." + name);
        }

        /// <summary>
        /// Sends one command on PU_WASM.Command; while no simulator is connected nothing is sent.
        /// </summary>
        private void SendWasmCommand(string text)
        {
            var connection = simconnect;
            if (_bConnected && connection != null)
            {
                connection.SetClientData(ClientData.Command, Definition.Command, SIMCONNECT_CLIENT_DATA_SET_FLAG.DEFAULT, 0,
                    new WasmCommand { text = text });
            }
        }

        /// <summary>
        /// An EXEC variable's value: above 0 the CDU's EXEC light goes on, at 0 it goes off.
        /// </summary>
        private void ExecLight(int value)
        {
            if (value > 0)
            {
                StartLight();
            }
            else
            {
                StopLight();
            }
        }
    }
}
