using BelneLia.Hydraulics.TeeJunctionMethodLib;
using Xunit;

namespace BelneLia.Hydraulics.TeeJunctionMethodLib.Tests
{
    /// <summary>
    /// Expected values are worked out by hand from the formulas in GardelTeeMethod, with
    /// Aratio 0.5 and Qratio 0.5.
    /// </summary>
    public class GardelTeeMethodTests
    {
        [Fact]
        public void getK13_CombiningAndDividing_MatchHandValues()
        {
            // Combining at 60 degrees: cos = 0.5, so -0.23 + 0.725 + 0.375.
            Assert.Equal(0.87, GardelTeeMethod.getK13(0.5, 0.5, 60, TeeType.Combiner), 9);
            // Dividing at 90 degrees: tan 45 = 1, so 0.2375 + 2.4 * 0.25 + 0.3.
            Assert.Equal(1.1375, GardelTeeMethod.getK13(0.5, 0.5, 90, TeeType.Divider), 9);
        }

        [Fact]
        public void getK23_CombiningAndDividing_MatchHandValues()
        {
            // Combining at 60 degrees: 0.0075 - 0.2025 + 0.375.
            Assert.Equal(0.18, GardelTeeMethod.getK23(0.5, 0.5, 60, TeeType.Combiner), 9);
            // Dividing depends on Qratio alone: 0.03 - 0.13 + 0.145.
            Assert.Equal(0.045, GardelTeeMethod.getK23(0.5, 0.5, 60, TeeType.Divider), 9);
        }

        [Fact]
        public void OtherTeeType_GivesZero()
        {
            Assert.Equal(0.0, GardelTeeMethod.getK13(0.5, 0.5, 90, TeeType.YCombiner));
            Assert.Equal(0.0, GardelTeeMethod.getK23(0.5, 0.5, 90, TeeType.YCombiner));
        }
    }
}
