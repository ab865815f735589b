/*
 * Checks MillerChartUpdated against MillerChart. Dividers, and combiners at the wide angles
 * listed, get the chart value back with status OK. Combiners at 30 degrees and Qratio 1.0 get the
 * chart value back unchanged, but with KaboveMax or KbelowMin. At Qratio 0 the expected values
 * come from approximations, networks and tables rather than the chart, and a value pinned to a
 * table's end is flagged KbelowMin.
 */
using BelneLia.Hydraulics.TeeJunctionMethodLib;
using Xunit;

namespace BelneLia.Hydraulics.TeeJunctionMethodLib.Tests
{
    public class MillerChartUpdatedTests
    {
        [Fact]
        public void getK13_Divider_ReturnsChartValueWithStatusOK()
        {
            MillerChartStatus kStatus;
            // The chart value here lies far above max_13_4_new, yet a divider stays OK.
            double k = MillerChartUpdated.getK13(0.1, 1.0, TeeAngle._30, TeeType.Divider, out kStatus);

            // This comparison is exact, so for a divider the chart value must pass through with no
            // rounding.
            Assert.Equal(MillerChart.getK13(0.1, 1.0, TeeAngle._30, TeeType.Divider), k);
            Assert.True(k > 6.0);
            Assert.Equal(MillerChartStatus.OK, kStatus);
        }

        [Fact]
        public void getK23_Divider_ReturnsChartValueWithStatusOK()
        {
            MillerChartStatus kStatus;
            // The chart value here lies above max_13_5_new, yet a divider stays OK.
            double k = MillerChartUpdated.getK23(0.1, 1.0, TeeAngle._30, TeeType.Divider, out kStatus);

            Assert.Equal(MillerChart.getK23(0.1, 1.0, TeeAngle._30, TeeType.Divider), k);
            Assert.True(k > 0.15);
            Assert.Equal(MillerChartStatus.OK, kStatus);
        }

        /// <summary>
        /// Here the value is left outside its range rather than clamped, and only the status shows
        /// the side: above for K13 and below for K23.
        /// </summary>
        [Fact]
        public void Combiner_AtQratioOne_ReturnsUnclampedChartValueAndFlagsIt()
        {
            MillerChartStatus kStatus;
            double k13 = MillerChartUpdated.getK13(0.1, 1.0, TeeAngle._30, TeeType.Combiner, out kStatus);
            Assert.Equal(MillerChart.getK13(0.1, 1.0, TeeAngle._30, TeeType.Combiner), k13);
            Assert.Equal(MillerChartStatus.KaboveMax, kStatus);

            double k23 = MillerChartUpdated.getK23(0.1, 1.0, TeeAngle._30, TeeType.Combiner, out kStatus);
            Assert.Equal(MillerChart.getK23(0.1, 1.0, TeeAngle._30, TeeType.Combiner), k23);
            Assert.Equal(MillerChartStatus.KbelowMin, kStatus);
        }

        /// <summary>
        /// The comparison uses twelve decimal places rather than exact equality, so tiny
        /// floating-point differences between the two calls still pass.
        /// </summary>
        [Theory]
        [InlineData(TeeAngle._120)]
        [InlineData(TeeAngle._135)]
        [InlineData(TeeAngle._150)]
        public void getK13_Combiner_AtWideAngles_ReturnsChartValueForAnyQratio(TeeAngle angle)
        {
            MillerChartStatus kStatus;
            double k = MillerChartUpdated.getK13(0.5, 0.3, angle, TeeType.Combiner, out kStatus);

            Assert.Equal(MillerChart.getK13(0.5, 0.3, angle, TeeType.Combiner), k, 12);
            Assert.Equal(MillerChartStatus.OK, kStatus);
        }

        /// <summary>
        /// Unlike the K13 theory, this one includes 90 degrees, so at that angle a K23 combiner
        /// must also return the chart value with OK.
        /// </summary>
        [Theory]
        [InlineData(TeeAngle._90)]
        [InlineData(TeeAngle._120)]
        [InlineData(TeeAngle._135)]
        [InlineData(TeeAngle._150)]
        public void getK23_Combiner_AtWideAngles_ReturnsChartValueForAnyQratio(TeeAngle angle)
        {
            MillerChartStatus kStatus;
            double k = MillerChartUpdated.getK23(0.5, 0.3, angle, TeeType.Combiner, out kStatus);

            Assert.Equal(MillerChart.getK23(0.5, 0.3, angle, TeeType.Combiner), k, 12);
            Assert.Equal(MillerChartStatus.OK, kStatus);
        }

        [Fact]
        public void Combiner_AtQratioZero_ReturnsApproximationClampedToItsTable()
        {
            // One status variable serves all three calls, so each status assertion sits right
            // after the call that set it.
            MillerChartStatus kStatus;
            // The 13-4 approximation falls below its table's range and is held at the minimum,
            // which the inclusive comparison flags.
            Assert.Equal(-0.6, MillerChartUpdated.getK13(0.5, 0.0, TeeAngle._30, TeeType.Combiner, out kStatus));
            Assert.Equal(MillerChartStatus.KbelowMin, kStatus);

            // The 13-5 network points before the table's first entry, which gives the minimum.
            Assert.Equal(-4.0, MillerChartUpdated.getK23(5.0, 0.0, TeeAngle._30, TeeType.Combiner, out kStatus));
            Assert.Equal(MillerChartStatus.KbelowMin, kStatus);

            // Inside the 13-7 range the interpolated table value comes back with status OK.
            Assert.Equal(0.100549066895, MillerChartUpdated.getK23(0.5, 0.0, TeeAngle._45, TeeType.Combiner, out kStatus), 9);
            // The interpolated value is checked to nine decimal places, and OK shows it was not
            // pinned to either end of the table.
            Assert.Equal(MillerChartStatus.OK, kStatus);
        }
    }
}
