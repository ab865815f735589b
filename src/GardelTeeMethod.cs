namespace BelneLia.Hydraulics.TeeJunctionMethodLib 
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class GardelTeeMethod
    {
        public static double getK13(double Aratio, double Qratio, double angle, TeeType flow_mode)
        {
            // Any flow_mode other than Combiner or Divider returns 0.
            double k13 = 0.0;
            if (flow_mode == TeeType.Combiner)
            {
                double num = 0.0;
                // Angle is in degrees and converted to radians. At 90 degrees the cosine is a tiny
                // nonzero value, not exactly zero.
                double num2 = Math.Cos((angle * Math.PI) / 180.0);
                // An Aratio of zero makes this infinite, so the result becomes infinite or NaN.
                double num3 = 1.0 / Aratio;
                double num4 = -0.92 * Math.Pow(1.0 - Qratio, 2.0);
                double num5 = -((((1.2 - Math.Sqrt(num)) * ((num3 * num2) - 1.0)) + ((0.8 * (1.0 - (num3 * num3))) - ((num3 - 1.0) * num2))) * Math.Pow(Qratio, 2.0));
                // Here 1/num3 equals Aratio again, so the factor reduces to 2 - Aratio.
                double num6 = ((2.0 - (1.0 / num3)) * Qratio) * (1.0 - Qratio);
                k13 = num4 + num5 + num6;
            }
            else if (flow_mode == TeeType.Divider)
            {
                double num7 = 0.0;
                // This uses half the branch angle, in radians. At 90 degrees the tangent is 1.
                double num8 = Math.Tan(((0.5 * angle) * Math.PI) / 180.0);
                double num9 = 1.0 / Aratio;
                double num10 = 0.95 * Math.Pow(1.0 - Qratio, 2.0);
                double num11 = (1.3 * num8) - 0.3 + ((0.4 * num9) - 0.1) * num9;
                double num12 = (1.0 - (0.9 * Math.Sqrt(num9 * num7))) * Math.Pow(Qratio, 2.0);
                double num13 = ((0.4 * (num9 + 1.0)) * num8) * Qratio * (1.0 - Qratio);
                k13 = (num10 + (num11 * num12)) + num13;
            }
            return k13;
        }

        public static double getK23(double Aratio, double Qratio, double angle, TeeType flow_mode)
        {
            // Any flow_mode other than Combiner or Divider returns 0.
            double k23 = 0.0;
            if (flow_mode == TeeType.Combiner)
            {
                double num = 0.0;
                double num2 = Math.Cos((angle * Math.PI) / 180.0);
                double num3 = 1.0 / Aratio;
                double num4 = 0.03 * Math.Pow(1.0 - Qratio, 2.0);
                double num5 = -((1.0 + (((1.62 - Math.Sqrt(num)) * ((num3 * num2) - 1.0)) - (0.38 * (1.0 - (1.0 / num3))))) * Math.Pow(Qratio, 2.0));
                double num6 = ((2.0 - (1.0 / num3)) * Qratio) * (1.0 - Qratio);
                k23 = (num4 + num5) + num6;
            }
            else if (flow_mode == TeeType.Divider)
            {
                // The divider run coefficient depends only on Qratio. For example, Qratio 0.5
                // gives 0.03 - 0.13 + 0.145 = 0.045.
                double num7 = 0.03;
                double num8 = -0.26 * Qratio;
                double num9 = 0.58 * Math.Pow(Qratio, 2.0);
                k23 = (num7 + num8) + num9;
            }
            return k23;
        }
    }
}
