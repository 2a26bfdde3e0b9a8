using Util.Tools;
using Xunit;

namespace Program.Tests
{
    public class MonitorManageTests
    {
        private const int CircleRadius = 80;

        private static void AssertGain(float r, float g, float b, RGB gain)
        {
            Assert.Equal(r, gain.r, 3);
            Assert.Equal(g, gain.g, 3);
            Assert.Equal(b, gain.b, 3);
        }

        /// <summary>
        /// As MainWindow calls it for the 160-px circle: the centre leaves the screen unchanged,
        /// the edge on the red hue pulls green and blue down by red's alpha, half-way by half.
        /// </summary>
        [Fact]
        public void GainGrowsWithDistanceFromCentre()
        {
            CoordinateChange.SetAlphaSetting(new ALPHA_SETTING(0.4f, 0.6f, 0.8f, 0.5f, 0.3f, 0.2f));

            AssertGain(1, 1, 1, CoordinateChange.GetRGBGain(80, 80, CircleRadius));
            AssertGain(1, 0.6f, 0.6f, CoordinateChange.GetRGBGain(160, 80, CircleRadius));
            AssertGain(1, 0.8f, 0.8f, CoordinateChange.GetRGBGain(120, 80, CircleRadius));
        }

        /// <summary>
        /// The angle picks the hue and its alpha: blue's own alpha at 240°, and at 30° (between red
        /// and yellow) hue and alpha both blended half and half.
        /// </summary>
        [Fact]
        public void GainFollowsHueAndItsAlpha()
        {
            CoordinateChange.SetAlphaSetting(new ALPHA_SETTING(0.4f, 0.6f, 0.8f, 0.5f, 0.3f, 0.2f));

            AssertGain(0.2f, 0.2f, 1, CoordinateChange.GetRGBGain(40, 149.282f, CircleRadius));
            AssertGain(1, 0.85f, 0.7f, CoordinateChange.GetRGBGain(149.282f, 40, CircleRadius));
        }
    }
}
