/*
 * Reads an area ratio, a flow ratio, an angle and a flow mode from the command line, then prints
 * the tee's two loss coefficients by Gardel's equation and by MillerChartUpdated, with a status
 * beside each Miller value. Numbers are read with the invariant culture, so a point is the decimal
 * separator whatever the machine's locale.
 */
using System;
using System.Globalization;
using BelneLia.Hydraulics.TeeJunctionMethodLib;

namespace BelneLia.Hydraulics.TeeJunctionMethodLib.Example
{
    /// <summary>
    /// Prints the loss coefficients of one tee by Gardel's equation and by the Miller charts.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // With fewer than four arguments the usage goes to standard error and the exit code is
            // 1; any arguments past the fourth are ignored.
            if (args.Length < 4)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <Aratio> <Qratio> <angle in degrees> <Combiner|Divider>");
                return 1;
            }

            double Aratio = double.Parse(args[0], CultureInfo.InvariantCulture);
            double Qratio = double.Parse(args[1], CultureInfo.InvariantCulture);
            // The angle's enum members are named with a leading underscore, so "45" maps to _45;
            // text with no matching member, such as "45.0", makes Enum.Parse throw.
            TeeAngle angle = Enum.Parse<TeeAngle>("_" + args[2]);
            TeeType flow_mode = Enum.Parse<TeeType>(args[3]);
            // Gardel's method takes the angle as a number, so the same argument is parsed a second
            // time as a double.
            double degrees = double.Parse(args[2], CultureInfo.InvariantCulture);
            MillerChartStatus kStatus;

            Console.WriteLine("Gardel K13: " + GardelTeeMethod.getK13(Aratio, Qratio, degrees, flow_mode).ToString(CultureInfo.InvariantCulture));
            Console.WriteLine("Gardel K23: " + GardelTeeMethod.getK23(Aratio, Qratio, degrees, flow_mode).ToString(CultureInfo.InvariantCulture));
            // Each Miller call overwrites kStatus, so it is printed straight after the call that
            // set it.
            double k13 = MillerChartUpdated.getK13(Aratio, Qratio, angle, flow_mode, out kStatus);
            Console.WriteLine("Miller K13: " + k13.ToString(CultureInfo.InvariantCulture) + " (" + kStatus + ")");
            double k23 = MillerChartUpdated.getK23(Aratio, Qratio, angle, flow_mode, out kStatus);
            Console.WriteLine("Miller K23: " + k23.ToString(CultureInfo.InvariantCulture) + " (" + kStatus + ")");
            return 0;
        }
    }
}
