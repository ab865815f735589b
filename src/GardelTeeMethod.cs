/*
 * Computes two loss coefficients for a tee, one per method, from an area ratio, a flow ratio, a
 * branch angle in degrees and whether the tee combines or divides flow. Each method picks its
 * formula by flow_mode and returns 0.0 for any other mode. The methods share no state, so they can
 * be called in any order.
 */
namespace BelneLia.Hydraulics.TeeJunctionMethodLib 
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class GardelTeeMethod
    {
        public static double getK13(double Aratio, double Qratio, double angle, TeeType flow_mode)
        {
            double k13 = 0.0;
            if (flow_mode == TeeType.Combiner)
            {
                double radiusRatio = 0.0;
                // The angle is given in degrees and must be converted to radians, because Math.Cos
                // takes radians.
                double cosAngle = Math.Cos((angle * Math.PI) / 180.0);
                double inverseAratio = 1.0 / Aratio;
                double term1 = -0.92 * Math.Pow(1.0 - Qratio, 2.0);
                // With radiusRatio at 0 the square root is 0, so the first factor is 1.2. Example:
                // Aratio 1, Qratio 0.5 and angle 90 give term1 -0.23, term2 0.3 and term3 0.25, so
                // k13 is about 0.32.
                double term2 = -((((1.2 - Math.Sqrt(radiusRatio)) * ((inverseAratio * cosAngle) - 1.0)) + ((0.8 * (1.0 - (inverseAratio * inverseAratio))) - ((inverseAratio - 1.0) * cosAngle))) * Math.Pow(Qratio, 2.0));
                // Here 1/inverseAratio equals Aratio again, so the factor reduces to 2 - Aratio.
                double term3 = ((2.0 - (1.0 / inverseAratio)) * Qratio) * (1.0 - Qratio);
                k13 = term1 + term2 + term3;
            }
            else if (flow_mode == TeeType.Divider)
            {
                double radiusRatio = 0.0;
                double tanHalfAngle = Math.Tan(((0.5 * angle) * Math.PI) / 180.0);
                // An Aratio of 0 makes inverseAratio infinite, and that value carries into the
                // result instead of throwing.
                double inverseAratio = 1.0 / Aratio;
                double term1 = 0.95 * Math.Pow(1.0 - Qratio, 2.0);
                double term2Geometry = (1.3 * tanHalfAngle) - 0.3 + ((0.4 * inverseAratio) - 0.1) * inverseAratio;
                // radiusRatio is 0, so this factor reduces to Qratio squared.
                double term2Flow = (1.0 - (0.9 * Math.Sqrt(inverseAratio * radiusRatio))) * Math.Pow(Qratio, 2.0);
                double term3 = ((0.4 * (inverseAratio + 1.0)) * tanHalfAngle) * Qratio * (1.0 - Qratio);
                k13 = (term1 + (term2Geometry * term2Flow)) + term3;
            }
            return k13;
        }

        public static double getK23(double Aratio, double Qratio, double angle, TeeType flow_mode)
        {
            double k23 = 0.0;
            if (flow_mode == TeeType.Combiner)
            {
                double radiusRatio = 0.0;
                double cosAngle = Math.Cos((angle * Math.PI) / 180.0);
                double inverseAratio = 1.0 / Aratio;
                double term1 = 0.03 * Math.Pow(1.0 - Qratio, 2.0);
                double term2 = -((1.0 + (((1.62 - Math.Sqrt(radiusRatio)) * ((inverseAratio * cosAngle) - 1.0)) - (0.38 * (1.0 - (1.0 / inverseAratio))))) * Math.Pow(Qratio, 2.0));
                double term3 = ((2.0 - (1.0 / inverseAratio)) * Qratio) * (1.0 - Qratio);
                k23 = (term1 + term2) + term3;
            }
            else if (flow_mode == TeeType.Divider)
            {
                double term1 = 0.03;
                double term2 = -0.26 * Qratio;
                double term3 = 0.58 * Math.Pow(Qratio, 2.0);
                // This branch uses only Qratio. For Qratio 0.5 it gives 0.03 - 0.13 + 0.145 =
                // 0.045.
                k23 = (term1 + term2) + term3;
            }
            return k23;
        }
    }
}
