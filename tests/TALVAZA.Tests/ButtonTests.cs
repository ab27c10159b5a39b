/*
 * Checks what panel buttons send and log for the loaded aircraft: addon light switches, CDU keys
 * looked up per aircraft, a held versus a tapped CLR key, and corrected entries for the general
 * and INI310 tables. Each test compares the lines printed after a saved Sent.Length, and often the
 * InputLog text.
 */
using Xunit;

namespace TALVAZA.Tests
{
    public class ButtonTests
    {
        [Fact]
        public void AddonPressAndReleaseReachTheSimulator()
        {
            using (var cockpit = new Cockpit("TITLE=FlyByWire A320neo"))
            {
                int before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.ADDON, 3);
                cockpit.Release(Cockpit.ADDON, 3);
                cockpit.Press(Cockpit.ADDON, 13);
                cockpit.Press(Cockpit.ADDON, 30);
                // Four actions yield three commands: button 30 sends nothing and instead leaves
                // the invalid-button message as the last log line.
                Assert.Equal(new[] { "HW.Exe.1 (>K:STROBES_ON)", "HW.Exe.0 (>K:STROBES_OFF)", "HW.Exe.1 (>L:A32NX_BUTTON_OVHD_ANTI_ICE_WING_POSITION, Bool)" },
                    cockpit.SentSince(before));
                Assert.Contains("FBW320, STROBE ON", cockpit.InputLog);
                Assert.Contains("FBW320, STROBE OFF", cockpit.InputLog);
                Assert.EndsWith("Invalid button index or no command associated.\n", cockpit.InputLog);
            }
        }

        [Fact]
        public void CduKeyUsesTheLoadedAircraftsTable()
        {
            using (var cockpit = new Cockpit("TITLE=FlyByWire A320neo"))
            {
                int before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.CDU, 43);
                Assert.Equal(new[] { "HW.Exe.(>H:A320_Neo_CDU_1_BTN_A)" }, cockpit.SentSince(before));

                // The Fenix entry sends 6 for key A while the received value is 4, so the sent
                // text does not echo the received variable.
                cockpit.Simulator("TITLE=Fenix A320", "L:S_CDU1_KEY_A=4");
                cockpit.WaitFor(() => cockpit.Label == "FNX320");
                before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.CDU, 43);
                Assert.Equal(new[] { "HW.Exe.6 (>L:S_CDU1_KEY_A)" }, cockpit.SentSince(before));

                cockpit.Simulator("TITLE=iniBuilds A350");
                cockpit.WaitFor(() => cockpit.Label == "INI350");
                before = cockpit.Sent.Length;
                string log = cockpit.InputLog;
                cockpit.Press(Cockpit.CDU, 43);
                Assert.Empty(cockpit.SentSince(before));
                // The INI350 table has no entry for key 43, so nothing is sent and, unlike an
                // invalid addon button, nothing is logged either.
                Assert.Equal(log, cockpit.InputLog);
            }
        }

        [Fact]
        public void HeldClrClearsTheScratchpadAndAShortPressDoesNot()
        {
            using (var cockpit = new Cockpit("TITLE=FlyByWire A320neo"))
            {
                int before = cockpit.Sent.Length;
                // Tap writes press and release in one append, so the form sees a short press; the
                // 1.5 s pump leaves time for any held action, and only the plain CLR event may
                // appear.
                cockpit.Tap(Cockpit.CDU, 72);
                Cockpit.Pump(1500);
                Assert.Equal(new[] { "HW.Exe.(>H:A320_Neo_CDU_1_BTN_CLR)" }, cockpit.SentSince(before));

                cockpit.Press(Cockpit.CDU, 72);
                cockpit.WaitFor(() => cockpit.InputLog.Contains("Clear scratchpad"));
                // Removing \r lets the \n ending match whatever line break the console writer
                // uses.
                Assert.EndsWith("HW.Exe.1 (>L:A32NX_MCDU_CLR_Pressed)\n", cockpit.Sent.Replace("\r", ""));
            }
        }

        [Fact]
        public void MendedEntriesSendAndLogTheRightText()
        {
            using (var cockpit = new Cockpit("TITLE=Cessna 172"))
            {
                int before = cockpit.Sent.Length;
                cockpit.Release(Cockpit.ADDON, 4);
                Assert.Equal(new[] { "HW.Exe.(>K:BEACON_OFF)" }, cockpit.SentSince(before));
                // The log names the general table MSFS GENERAL, although the label reads MSFS
                // Planes.
                Assert.Contains("MSFS GENERAL, BEACON OFF", cockpit.InputLog);

                cockpit.Simulator("TITLE=iniBuilds A310");
                cockpit.WaitFor(() => cockpit.Label == "INI310");
                before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.CDU, 26);
                cockpit.Press(Cockpit.ADDON, 3);
                Assert.Equal(new[] { "HW.Exe.1 (>L:A310_MCDU1_UARROW)", "HW.Exe.1 (>A:LIGHT STROBE:0, Bool)" }, cockpit.SentSince(before));
                Assert.Contains("INI310, STROBE ON", cockpit.InputLog);
            }
        }
    }
}
