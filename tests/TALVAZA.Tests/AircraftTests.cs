/*
 * Checks how the form reacts to the title and variables in the simulator file. The tests cover
 * which label each title selects, which registrations are deleted and sent again when the aircraft
 * changes, and how received values gate what buttons send. Each test builds a Cockpit, rewrites
 * the simulator file with Simulator and waits on the label or system log with WaitFor. It then
 * compares the lines printed since a saved Sent.Length, which keeps earlier output such as startup
 * registrations out of the comparison.
 */
using System.Linq;
using Xunit;

namespace TALVAZA.Tests
{
    public class AircraftTests
    {
        [Fact]
        public void TitlePicksLabelByFirstMatchingRow()
        {
            using (var cockpit = new Cockpit("TITLE=FlyByWire A320neo"))
            {
                Assert.Equal("FBW320", cockpit.Label);
                // Each label in this list differs from the one before it, starting from FBW320, so
                // each WaitFor can pass only once the new title has taken effect; a wrong label
                // fails after WaitFor's 5 s limit.
                foreach (var (title, label) in new[]
                {
                    ("Cessna 172", "MSFS Planes"),
                    ("FlyByWire A380X", "FBW380"),
                    ("Airbus A380", "ASOBO380"),
                    ("Fenix A319 CFM", "FNX319"),
                    ("Fenix A320 IAE", "FNX320"),
                    ("Airbus A320 Neo", "ASOBO320"),
                    ("INI A320NEO V2", "INI320")
                })
                {
                    cockpit.Simulator("TITLE=" + title);
                    cockpit.WaitFor(() => cockpit.Label == label);
                }
            }
        }

        [Fact]
        public void LabelChangeRemovesExactlyWhatTheOldAircraftRegistered()
        {
            using (var cockpit = new Cockpit("TITLE=FlyByWire A320neo"))
            {
                // Everything printed since start counts as the FBW320 registrations, so the first
                // step expects each of those lines with HW.Reg. turned into HW.Del., for example
                // HW.Del.L:A32NX_EFIS_L_ND_MODE, number.
                string[] registered = cockpit.SentSince(0);
                foreach (var (title, label, count) in new[]
                {
                    ("FlyByWire A380X", "FBW380", 3), ("Headwind A330", "HEADWIND330", 2), ("Fenix A320", "FNX320", 72),
                    ("PMDG 737-800", "PMDG737", 15), ("PMDG 777-300ER", "PMDG777", 10), ("Salty 747-8", "SALTY747", 4),
                    ("INI A320neo V2", "INI320", 2), ("iniBuilds A350", "INI350", 2), ("Cessna 172", "MSFS Planes", 0)
                })
                {
                    int before = cockpit.Sent.Length;
                    cockpit.Simulator("TITLE=" + title);
                    cockpit.WaitFor(() => cockpit.Label == label);
                    string[] sent = cockpit.SentSince(before);
                    // Both sides are sorted, so deletions may come in any order, but duplicates
                    // must match one for one: a name registered twice must be deleted twice.
                    Assert.Equal(registered.Select(r => r.Replace("HW.Reg.", "HW.Del.")).OrderBy(r => r), sent.Where(s => s.StartsWith("HW.Del.")).OrderBy(s => s));
                    registered = sent.Where(s => s.StartsWith("HW.Reg.")).ToArray();
                    // The count is of distinct names, not lines, so it checks how many variables
                    // the new aircraft registers; the Cessna row expects none.
                    Assert.Equal(count, registered.Distinct().Count());
                }
            }
        }

        [Fact]
        public void ReceivedValuesGateTheKnobSteps()
        {
            using (var cockpit = new Cockpit("TITLE=FlyByWire A320neo", "L:A32NX_EFIS_L_ND_MODE=2"))
            {
                // The received mode 2 appears as the first operand of both commands: button 18
                // sends 2 1 - and button 19 sends 2 1 +.
                int before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.ADDON, 18);
                cockpit.Press(Cockpit.ADDON, 19);
                Assert.Equal(new[] { "HW.Exe.2 1 - (>L:A32NX_EFIS_L_ND_MODE, Number)", "HW.Exe.2 1 + (>L:A32NX_EFIS_L_ND_MODE, Number)" },
                    cockpit.SentSince(before));

                cockpit.Simulator("TITLE=Salty 747-8", "L:B747_8_MFD_Range=4");
                cockpit.WaitFor(() => cockpit.Label == "SALTY747");
                before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.ADDON, 22);
                cockpit.Simulator("TITLE=iniBuilds A320neo V2", "L:INI_MAP_MODE_CAPT_SWITCH=3");
                cockpit.WaitFor(() => cockpit.Label == "INI320");
                cockpit.Press(Cockpit.ADDON, 18);
                // The label changes between these presses also print deletion and registration
                // lines, so only HW.Exe. lines are compared; each command carries its own
                // aircraft's received value, 4 for the Salty range and 3 for the INI map mode.
                Assert.Equal(new[] { "HW.Exe.4 1 + (>L:B747_8_MFD_Range, Number)", "HW.Exe.3 1 - (>L:INI_MAP_MODE_CAPT_SWITCH, Number)" },
                    cockpit.SentSince(before).Where(c => c.StartsWith("HW.Exe.")));

                cockpit.Simulator("TITLE=FlyByWire A320neo", "L:A32NX_EFIS_L_ND_MODE=0", "L:A32NX_EFIS_L_ND_RANGE=5");
                before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.ADDON, 18);
                cockpit.Press(Cockpit.ADDON, 22);
                Assert.Empty(cockpit.SentSince(before));
                // Count runs over the whole input log, so the earlier presses of 18, 19 and 22
                // must not have logged this message; only the two presses at mode 0 and range 5
                // do.
                Assert.Equal(2, Cockpit.Count(cockpit.InputLog, "Invalid button index or no command associated."));
            }
        }

        [Fact]
        public void ReceivedSwitchStateGatesPmdgRelease()
        {
            using (var cockpit = new Cockpit("TITLE=PMDG 737-800", "L:switch_122_73X=100"))
            {
                int before = cockpit.Sent.Length;
                cockpit.Release(Cockpit.ADDON, 7);
                Assert.Equal(new[] { "HW.Exe.12200 1 + (>K:ROTOR_BRAKE)" }, cockpit.SentSince(before));

                // The title is unchanged, so there is no label change to wait for; the new value 0
                // alone must stop the release from sending anything.
                cockpit.Simulator("TITLE=PMDG 737-800", "L:switch_122_73X=0");
                before = cockpit.Sent.Length;
                cockpit.Release(Cockpit.ADDON, 7);
                Assert.Empty(cockpit.SentSince(before));
            }
        }

        [Fact]
        public void ExecVariableTurnsTheLightOnAndOff()
        {
            using (var cockpit = new Cockpit("TITLE=PMDG 737-800", "L:switch_6042_73X=1"))
            {
                cockpit.WaitFor(() => cockpit.SystemLog.Contains("EXEC light on"));
                // This is checked after the on message has appeared, so a value of 1 at start must
                // not be preceded by an off message.
                Assert.DoesNotContain("EXEC light off", cockpit.SystemLog);
                cockpit.Simulator("TITLE=PMDG 737-800", "L:switch_6042_73X=0");
                cockpit.WaitFor(() => cockpit.SystemLog.Contains("EXEC light off"));
            }
        }

        [Fact]
        public void AircraftSwitchesGateSeatbeltAndWingAntiIce()
        {
            using (var cockpit = new Cockpit("TITLE=FlyByWire A320neo", "A:CABIN SEATBELTS ALERT SWITCH=1"))
            {
                int before = cockpit.Sent.Length;
                cockpit.Release(Cockpit.ADDON, 11);
                Assert.Equal(new[] { "HW.Exe.(>K:CABIN_SEATBELTS_ALERT_SWITCH_TOGGLE)" }, cockpit.SentSince(before));

                cockpit.Simulator("TITLE=FlyByWire A380X", "A:CABIN SEATBELTS ALERT SWITCH=0", "A:STRUCTURAL DEICE SWITCH=1");
                cockpit.WaitFor(() => cockpit.Label == "FBW380");
                before = cockpit.Sent.Length;
                cockpit.Press(Cockpit.ADDON, 13);
                Assert.Empty(cockpit.SentSince(before));

                cockpit.Simulator("TITLE=FlyByWire A380X", "A:STRUCTURAL DEICE SWITCH=0");
                cockpit.Press(Cockpit.ADDON, 13);
                // before still dates from before the first press, so this single-line result also
                // proves that the earlier press sent nothing.
                Assert.Equal(new[] { "HW.Exe.(>K:TOGGLE_STRUCTURAL_DEICE)" }, cockpit.SentSince(before));
            }
        }
    }
}
