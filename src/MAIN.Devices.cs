/*
 * Finds the cockpit panels through DirectInput, reads their buttons and routes each press or
 * release to a handler. DetectDevices disposes the joysticks of the previous pass, then acquires
 * every panel it recognises by instance name and starts a PollJoystick task for it. Those tasks
 * run until disposal and dispatch by device name; addon panel events first update buttonStates and
 * then go to the handler chosen by the loaded aircraft label. RunDeviceSearch separately uses WMI
 * to find a HID by vendor and product id and opens the matching COM port as MCDUserial. The EXEC
 * light methods write to that port and share the isRunning and isLightOn flags.
 */
using SharpDX.DirectInput;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace TALVAZA
{
    public partial class MAIN : Form
    {
        /// <summary>
        /// Called on a polling task, not the UI thread. Routing needs an exact match on
        /// loadedplanelabel.Text; for any other label only the button state is recorded. The state
        /// is updated before dispatch so handlers that read buttonStates, such as the INI350
        /// release table, see this event.
        /// </summary>
        public void PerformActionAPADDON(string deviceName, int buttonIndex, bool isPressed)        
        {

            UpdateButtonState(buttonIndex, isPressed);

           if  (loadedplanelabel.Text == "MSFS Planes")
            {
                if (isPressed)
                {
                    APADDONMSFS(buttonIndex);
                }
                else
                {
                    APADDOFFMSFS(buttonIndex);
                }
            }
           else if (loadedplanelabel.Text == "FBW320" || loadedplanelabel.Text == "ASOBO320")
            {
                if (isPressed)
                {
                    APADDONFBW320(buttonIndex);
                }
                else
                {
                    APADDOFFFBW320(buttonIndex);
                }
            }
           else if (loadedplanelabel.Text == "FBW380" || loadedplanelabel.Text == "ASOBO380")
            {
                if (isPressed)
                {
                    APADDONFBW380(buttonIndex);
                }
                else
                {
                    APADDOFFFBW380(buttonIndex);
                }
            }
            else if (loadedplanelabel.Text == "HEADWIND330")
            {
                if (isPressed)
                {
                    APADDONHEAD330(buttonIndex);
                }
                else
                {
                    APADDOFFHEAD330(buttonIndex);
                }
            }
            else if (loadedplanelabel.Text == "FNX320" || loadedplanelabel.Text == "FNX319" || loadedplanelabel.Text == "FNX321")
            {
                if (isPressed)
                {
                    APADDONFNX320(buttonIndex);
                }
                else
                {
                    APADDOFFFNX320(buttonIndex);
                }
            }
            else if (loadedplanelabel.Text == "PMDG737")
            {
                if (isPressed)
                {
                    APADDONPMDG737(buttonIndex);
                }
                else
                {
                    APADDOFFPMDG737(buttonIndex);
                }
            }
            else if (loadedplanelabel.Text == "PMDG777")
            {
                if (isPressed)
                {
                    APADDONPMDG777(buttonIndex);
                }
                else
                {
                    APADDOFFPMDG777(buttonIndex);
                }
            }
            else if (loadedplanelabel.Text == "SALTY747")
            {
                if (isPressed)
                {
                    APADDONSALTY747(buttonIndex);
                }
                else
                {
                    APADDOFFSALTY747(buttonIndex);
                }
            }
            else if (loadedplanelabel.Text == "INI310")
            {
                if (isPressed)
                {
                    APADDONINI310(buttonIndex);
                }
                else
                {
                    APADDOFFINI310(buttonIndex);
                }
            }
            else if (loadedplanelabel.Text == "INI320")
            {
                if (isPressed)
                {
                    APADDONINI320(buttonIndex);
                }
                else
                {
                    APADDOFFINI320(buttonIndex);
                }
            }
            else if (loadedplanelabel.Text == "INI350")
            {
                if (isPressed)
                {
                    APADDONINI350(buttonIndex);
                }
                else
                {
                    APADDOFFINI350(buttonIndex);
                }
            }
        }




        /// <summary>
        /// Keys are the 1-based button numbers of the addon panel, the only caller shown. Either
        /// branch leaves the latest pressed or released value for the key.
        /// </summary>
        private void UpdateButtonState(int buttonIndex, bool isPressed)
        {
            if (buttonStates.ContainsKey(buttonIndex))
            {
                buttonStates[buttonIndex] = isPressed;
            }
            else
            {
                buttonStates.Add(buttonIndex, isPressed); // Add new key if it doesn't exist
            }
        }

        public void PerformActionAPMAIN(string deviceName, int buttonIndex, bool isPressed)
        {
            switch (buttonIndex)
            {
            }
        }

        /// <summary>
        /// Asks Windows to send device-interface arrival and removal messages to this form's
        /// window.
        /// </summary>
        private void RegisterDeviceNotification()
        {
            DEV_BROADCAST_DEVICEINTERFACE dbi = new DEV_BROADCAST_DEVICEINTERFACE();
            // Windows checks dbcc_size against the structure it reads, so it must be the
            // marshalled size rather than a managed size.
            dbi.dbcc_size = Marshal.SizeOf(dbi);
            // 5 selects device-interface broadcasts. Flags 4 (DEVICE_NOTIFY_ALL_INTERFACE_CLASSES) send
            // those of every class, which the empty class needs, to a window handle.
            dbi.dbcc_devicetype = 5; // DBT_DEVTYP_DEVICEINTERFACE
            dbi.dbcc_classguid = Guid.Empty;  // Empty GUID means we're interested in all device interface changes

            // Windows copies the filter, so the unmanaged buffer is freed after the call.
            IntPtr buffer = Marshal.AllocHGlobal(Marshal.SizeOf(dbi));
            Marshal.StructureToPtr(dbi, buffer, true);

            // The returned handle is kept in deviceNotificationHandle. IntPtr.Zero means
            // registration failed and no messages will arrive.
            deviceNotificationHandle = RegisterDeviceNotification(this.Handle, buffer, 4);
            Marshal.FreeHGlobal(buffer);
            if (deviceNotificationHandle == IntPtr.Zero)
            {
                MessageBox.Show("Failed to register for device notifications.");
            }
        }

        /// <summary>
        /// Safe to call repeatedly. Each pass starts from an empty list. Label colours go through
        /// Invoke so the change runs on the UI thread whichever thread calls this.
        /// </summary>
        private void DetectDevices()
        {
            // Release the panels of the last detection, which ends their polling, and clear the
            // list before detecting devices to avoid duplicates
            foreach (var joystick in joysticks)
            {
                // Disposing makes IsDisposed true, which ends the PollJoystick loop for that
                // device at its next check.
                joystick.Unacquire();
                joystick.Dispose();
            }
            joysticks.Clear();

            // Get all devices connected to the system
            var devices = directInput.GetDevices(SharpDX.DirectInput.DeviceClass.GameControl, DeviceEnumerationFlags.AttachedOnly);
            // Three panel instance names share one flag and one status label. Any of them turns
            // the label green, and a label stays red only if none of its devices appear in this
            // pass.
            bool foundCDUorFlightOrMCDU = false; // Flag to check if PU CDU V2, PU FLIGHT COMPUTER or PU MCDU is found
            bool foundAUTOPILOT = false; // Flag to check if PU AUTOPILOT is found
            bool foundAUTOPILOTADDON = false; // Flag to check if PU AUTOPILOT ADDON is found
                                              // Loop through the devices and check for our specific device

            foreach (var device in devices)
            {
                systemlog("Device detected: " + device.InstanceName);

                // Specific device name
                if (device.InstanceName == "PU CDU V2" || device.InstanceName == "PU FLIGHT COMPUTER" || device.InstanceName == "PU MCDU")
                {
                    // Found the device, set flag to true
                    foundCDUorFlightOrMCDU = true;
                    this.Invoke((MethodInvoker)(() => detectcdu.ForeColor = Color.GreenYellow));

                    // Create a new joystick for the device
                    var PUCDUV2 = new Joystick(directInput, device.InstanceGuid);
                    // Sets how many input events DirectInput holds between GetBufferedData calls.
                    // Each panel type gets its own size: 72 here, 30 for the autopilot and 22 for
                    // the addon.
                    PUCDUV2.Properties.BufferSize = 72;
                    PUCDUV2.Acquire();

                    // The joystick is added to the list so the next detection pass can unacquire
                    // and dispose it.
                    joysticks.Add(PUCDUV2);

                    // Start a background task to poll for events
                    Task.Run(() => PollJoystick(PUCDUV2));


                }

                if (device.InstanceName == "PU AUTOPILOT")
                {
                    // Found the device, set flag to true
                    foundAUTOPILOT = true;
                    this.Invoke((MethodInvoker)(() => detectapmain.ForeColor = Color.GreenYellow));



                    // Create a new joystick for PU AUTOPILOT
                    var APMAIN = new Joystick(directInput, device.InstanceGuid);
                    APMAIN.Properties.BufferSize = 30;
                    APMAIN.Acquire();

                    // Add it to the list of joysticks
                    joysticks.Add(APMAIN);

                    // Start a background task to poll for events
                    Task.Run(() => PollJoystick(APMAIN));
                }

                if (device.InstanceName == "PU AUTOPILOT ADDON")
                {
                    // Found the device, set flag to true
                    foundAUTOPILOTADDON = true;
                    // label3 is the status label for the addon panel.
                    this.Invoke((MethodInvoker)(() => label3.ForeColor = Color.GreenYellow));
                    
                    // Create a new joystick for PU AUTOPILOT ADDON
                    var APADDON = new Joystick(directInput, device.InstanceGuid);
                    APADDON.Properties.BufferSize = 22;
                    APADDON.Acquire();

                    // Add it to the list of joysticks
                    joysticks.Add(APADDON);

                    // Start a background task to poll for events
                    Task.Run(() => PollJoystick(APADDON));

                }

                }

                // If a device is not found, mark its label red
                if (!foundCDUorFlightOrMCDU)
            {
                // Runs once after the loop, so a panel that was found earlier but has since been
                // unplugged turns red here.
                this.Invoke((MethodInvoker)(() => detectcdu.ForeColor = Color.Red));
            }

                if (!foundAUTOPILOT)
            {
                this.Invoke((MethodInvoker)(() => detectapmain.ForeColor = Color.Red));
            }

            if (!foundAUTOPILOTADDON)
            {
                this.Invoke((MethodInvoker)(() => label3.ForeColor = Color.Red));
            }
        }

        /// <summary>
        /// Reads buffered events from one device every 200 ms until the next detection disposes it.
        /// Handlers run on this background task, not the UI thread.
        /// </summary>
        private async Task PollJoystick(Joystick joystick)
        {
            // Runs as a fire-and-forget task started by DetectDevices. Handlers run on this task,
            // so UI changes inside them need Invoke.
            while (!joystick.IsDisposed)
            {
                var state = joystick.GetBufferedData();
                if (state.Length > 0)
                {
                    // This foreach has no braces, so its body is the single if statement below.
                    // Packets with other offsets, such as axis changes, are skipped.
                    foreach (var packet in state)

                    // Check for button presses
                    if ((int)packet.Offset >= (int)JoystickOffset.Buttons0 && (int)packet.Offset <= (int)JoystickOffset.Buttons127)
                    {
                        // Button offsets in JoystickOffset are consecutive, so the difference
                        // gives the zero-based button number. Buttons0 + 5 gives 5, which becomes
                        // button 6 for the handlers, whose tables are keyed from 1.
                        int buttonIndex = (int)packet.Offset - (int)JoystickOffset.Buttons0;
                        // DirectInput reports a non-zero value for a pressed button and zero for a
                        // released one.
                        bool isPressed = packet.Value != 0; // Check if the button is pressed
                        systemlog($"Device: {joystick.Information.InstanceName}, Button: {buttonIndex + 1}, Pressed: {isPressed}");

                        // Matches the same instance names DetectDevices used, so every acquired
                        // device reaches a handler.
                        switch (joystick.Information.InstanceName)
                        {
                            case "PU CDU V2":
                            case "PU MCDU":
                            case "PU FLIGHT COMPUTER":
                                // The device name is passed along, so the CDU handler can tell the
                                // three CDU-type panels apart.
                                PerformActionCDUV2(joystick.Information.InstanceName, buttonIndex + 1, isPressed);
                                break;
                            case "PU AUTOPILOT ADDON":
                                PerformActionAPADDON(joystick.Information.InstanceName, buttonIndex + 1, isPressed);
                                break;
                            case "PU AUTOPILOT":
                                PerformActionAPMAIN(joystick.Information.InstanceName, buttonIndex + 1, isPressed);
                                break;
                            default:
                                inputlog("action button not found");
                                break;
                        }
                    }
                }


                // Simulate event polling
                await Task.Delay(200); // Adjust the delay based on desired polling rate
            }
        }

        /// <summary>
        /// Finds a HID device with vendor id 3625 and product id 8625, then opens the first serial
        /// port whose PnP id carries the same pair.
        /// </summary>
        private void RunDeviceSearch()
        {
            // Query for devices with VID and PID
            var mosQuery = new ManagementObjectSearcher(@"SELECT * FROM Win32_PnPEntity WHERE DeviceID LIKE 'HID%'");
            foreach (ManagementObject mo in mosQuery.Get())
            {
                string deviceId = mo["DeviceID"]?.ToString();
                string deviceName = mo["Name"]?.ToString();
                if (!string.IsNullOrEmpty(deviceId) && !string.IsNullOrEmpty(deviceName))
                {
                    // A DeviceID such as "HID\VID_3625&PID_8625&MI_00\..." splits on backslash.
                    // The second part then splits on '&' into "VID_3625", "PID_8625" and "MI_00",
                    // and the four-character prefixes are removed.
                    var idParts = deviceId.Split('\\');
                    if (idParts.Length > 1)
                    {
                        var deviceDetails = idParts[1].Split('&');
                        string vid = null;
                        string pid = null;
                        foreach (var part in deviceDetails)
                        {
                            if (part.StartsWith("VID_"))
                            {
                                vid = part.Substring(4);
                            }
                            else if (part.StartsWith("PID_"))
                            {
                                pid = part.Substring(4);
                            }
                        }
                        // Check for specific VID and PID
                        if (vid != null && pid != null)
                            if (vid == "3625" && pid == "8625")
                            {
                                // Open the connection to the serial port
                                ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(@"SELECT * FROM Win32_SerialPort");
                                // This scan runs again for each matching HID entry, so the same
                                // port can be tried more than once.
                                foreach (ManagementObject port in searcher2.Get())
                                {
                                    string pnpDeviceId = port["PNPDeviceID"]?.ToString();
                                    if (!string.IsNullOrEmpty(pnpDeviceId) && pnpDeviceId.Contains("VID_3625&PID_8625"))
                                    {
                                        string portName = port["DeviceID"]?.ToString();
                                        systemlog("CDU V2 found on " + portName);

                                        try
                                        {
                                            MCDUserial.PortName = portName; // Set the COM port
                                            MCDUserial.BaudRate = 9600;     // Set baud rate
                                            MCDUserial.DataBits = 8;        // Set data bits
                                            MCDUserial.StopBits = StopBits.One; // Set stop bits
                                            MCDUserial.Parity = Parity.None; // Set parity
                                            MCDUserial.Open();       // Open the port
                                            // Returning ends both searches at the first port that
                                            // opens. If Open throws, the error is logged and the
                                            // search goes on to the next port and the next HID
                                            // entry.
                                            return;
                                        }
                                        catch (Exception ex)
                                        {
                                            systemlog($"Error opening serial port: {ex.Message}");

                                        }
                                    }
                                }
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Writes "1" every 500 ms while isRunning and isLightOn are both true. execlightoff clears
        /// both flags, so the loop stops after the current delay.
        /// </summary>
        private async Task StartExecLightControlAsync()
        {
            isRunning = true;
            while (isRunning && isLightOn)
            {
                execlighton();
                await Task.Delay(500);
            }
        }
        private void execlighton()
        {
            // Writes are skipped while the port is closed, for example when RunDeviceSearch found
            // no device.
            if (MCDUserial.IsOpen)
            {
                MCDUserial.Write("1");
            }
        }

        /// <summary>
        /// Clears both flags even if the port is closed, so the write loop stops in every case.
        /// </summary>
        private void execlightoff()
        {
            if (MCDUserial.IsOpen)
            {
                MCDUserial.Write("0");
            }
            systemlog("EXEC light off");
            isRunning = false;
            isLightOn = false;
        }

        private void StartLight()
        {
            // The isLightOn guard keeps a second write loop from starting while one is already
            // running.
            if (!isLightOn)
            {
                systemlog("EXEC light on");
                isLightOn = true;
                StartExecLightControlAsync();
            }
        }

        private void StopLight()
        {
            execlightoff();
        }

        /// <summary>
        /// execteston holds which action the next click performs. The button text names that
        /// action, so after turning the light on the button reads EXEC OFF.
        /// </summary>
        private void testexec_Click(object sender, EventArgs e)
        {
            if (execteston)
            {
                StartLight();
                testexec.Text = "EXEC OFF";
                execteston = false;
            }
            else
            {
                execlightoff();
                testexec.Text = "EXEC ON";
                execteston = true;
            }
        }




        /// <summary>
        /// Stores the name it receives in LVarName and does nothing else.
        /// </summary>
        private void Result_Type(object sender, string name)
        {
            LVarName = name;
        }
    }
}
