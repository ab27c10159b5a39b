/*
 * Checks startup and connection handling: which panels the form shows as detected, that a
 * device-arrival window message runs detection again, and that commands stop while the simulator
 * file is gone and registrations are sent again once it returns.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace TALVAZA.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsAttachedPanelsAndConnects()
        {
            using (var cockpit = new Cockpit(new[] { "TITLE=FlyByWire A320neo" }, Cockpit.CDU, Cockpit.ADDON))
            {
                Assert.Equal(Color.GreenYellow, cockpit.Colour("detectcdu"));
                Assert.Equal(Color.GreenYellow, cockpit.Colour("label3"));
                // Only CDU and ADDON are attached here, so the detectapmain label stays red.
                Assert.Equal(Color.Red, cockpit.Colour("detectapmain"));
                Assert.Contains("Device detected: PU CDU V2", cockpit.SystemLog);
                Assert.Contains("Device detected: PU AUTOPILOT ADDON", cockpit.SystemLog);
                Assert.Equal("SimConnect connected", cockpit.Control<Label>("simconnectstatus").Text);
                Assert.Equal("EXEC ON", cockpit.Control<Button>("testexec").Text);
            }
        }

        [Fact]
        public void DeviceArrivalDetectsPanelsAgain()
        {
            using (var cockpit = new Cockpit(new[] { "TITLE=FlyByWire A320neo" }, Cockpit.CDU))
            {
                cockpit.Attach(Cockpit.AP);
                cockpit.Attach("PU MCDU");
                cockpit.Message(0x0219, 0x0007); // DBT_DEVNODES_CHANGED: no detection
                // Attach only appends to the panels file; nothing is detected until a message with
                // the arrival code is delivered.
                Assert.Equal(Color.Red, cockpit.Colour("detectapmain"));

                cockpit.Message(0x0219, 0x8000); // DBT_DEVICEARRIVAL
                Assert.Equal(Color.GreenYellow, cockpit.Colour("detectapmain"));
                Assert.Contains("Device detected: PU AUTOPILOT", cockpit.SystemLog);

                // The panel found before is polled once, not once per detection, and the MCDU
                // reaches the CDU table.
                int before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.CDU, 43);
                cockpit.Press("PU MCDU", 44);
                Cockpit.Pump(500);
                // Exactly two lines are expected: if the CDU were polled once per detection, key A
                // would appear twice.
                Assert.Equal(new[] { "HW.Exe.(>H:A320_Neo_CDU_1_BTN_A)", "HW.Exe.(>H:A320_Neo_CDU_1_BTN_B)" }, cockpit.SentSince(before));
            }
        }

        [Fact]
        public void NothingIsSentWhileDisconnectedAndReconnectRegistersAgain()
        {
            using (var cockpit = new Cockpit("TITLE=FlyByWire A320neo"))
            {
                cockpit.StopSimulator();
                Assert.Equal("SimConnect not connected", cockpit.Control<Label>("simconnectstatus").Text);
                int before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.ADDON, 3);
                // The press is still logged, but nothing reaches the output while disconnected.
                Assert.Contains("FBW320, STROBE ON", cockpit.InputLog);
                Assert.Empty(cockpit.SentSince(before));

                cockpit.Simulator("TITLE=FlyByWire A320neo");
                // The wait allows 8 s instead of the default 5 s for both registration lines to
                // appear.
                cockpit.WaitFor(() => cockpit.SentSince(before).Length == 2, 8000);
                Assert.Equal(new[] { "HW.Reg.L:A32NX_EFIS_L_ND_MODE, number", "HW.Reg.L:A32NX_EFIS_L_ND_RANGE, number" }, cockpit.SentSince(before));
            }
        }
    }
}
