using System.Drawing;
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
                Assert.Equal(Color.Red, cockpit.Colour("detectapmain"));
                Assert.Contains("Device detected: PU CDU V2", cockpit.SystemLog);
                Assert.Contains("Device detected: PU AUTOPILOT ADDON", cockpit.SystemLog);
                Assert.Equal("SimConnect connected", cockpit.Control<System.Windows.Forms.Label>("simconnectstatus").Text);
            }
        }
    }
}
