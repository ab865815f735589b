// Stand-in for the digitised Miller chart data, which this project does not hold and no package
// serves. It returns Gardel's coefficients (GardelTeeMethod) for the same tee in place of the
// chart values, so that MillerChartUpdated can run.
using System.Globalization;
using System.Runtime.InteropServices;

namespace BelneLia.Hydraulics.TeeJunctionMethodLib
{
    [ComVisible(false)]
    public class MillerChart
    {
        /// <summary>
        /// Returns the combined-leg coefficient in place of the chart value: Gardel's K13.
        /// </summary>
        public static double getK13(double Aratio, double Qratio, TeeAngle angle, TeeType flow_mode)
        {
            // The angle in degrees is the number in the member's name (_45 gives 45): the enum's
            // value is only an index.
            double degrees = double.Parse(angle.ToString().Substring(1), CultureInfo.InvariantCulture);
            return GardelTeeMethod.getK13(Aratio, Qratio, degrees, flow_mode);
        }

        /// <summary>
        /// Returns the other leg's coefficient in place of the chart value: Gardel's K23.
        /// </summary>
        public static double getK23(double Aratio, double Qratio, TeeAngle angle, TeeType flow_mode)
        {
            // The angle in degrees is the number in the member's name (_45 gives 45): the enum's
            // value is only an index.
            double degrees = double.Parse(angle.ToString().Substring(1), CultureInfo.InvariantCulture);
            return GardelTeeMethod.getK23(Aratio, Qratio, degrees, flow_mode);
        }
    }
}
