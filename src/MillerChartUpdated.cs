/*
 * Computes coefficients named K13 and K23 for a tee by blending a value from MillerChart with a
 * fitted approximation. For each fitted angle, a small network maps Qratio, Aratio and their
 * products to a fractional position. The network has five inputs, sixteen tanh units and one
 * linear output. LinearInterpolate turns that position into a coefficient from a sorted breakpoint
 * table and clamps it to the angle's min/max pair. getK13 and getK23 weight the MillerChart value
 * by Qratio and the fitted value by 1 - Qratio, then set kStatus when the result reaches those
 * limits; Divider flow and unfitted angles fall back to MillerChart. No call writes to any shared
 * field.
 */
using System;
using System.Runtime.InteropServices;

namespace BelneLia.Hydraulics.TeeJunctionMethodLib
{
    /// <summary>
    /// ComVisible(false) hides this public class from COM clients while leaving it usable from .NET
    /// code; its two public static methods are the only entry points.
    /// </summary>
    [ComVisible(false)]
    public class MillerChartUpdated
    {        
        #region Piecewise ranges

        /// <summary>
        /// Each min/max pair serves twice: as the clamp bounds passed to LinearInterpolate for the
        /// matching table, and as the thresholds the public methods compare the blended result
        /// against to set kStatus. Several pairs are narrower than their tables, e.g. 13_4 clamps
        /// to -0.6..6.0 while cl13_4_new spans -0.8..8.0, so values interpolated from the outer
        /// entries are cut back to the pair's limits.
        /// </summary>
        const double min_13_4_new = -0.6, max_13_4_new = 6.0, min_13_5_new = -4.0, max_13_5_new = 0.15, min_13_6_new = -0.6, max_13_6_new = 8.0, min_13_7_new = -3.0, max_13_7_new = 0.2, min_13_8_new = -0.6, max_13_8_new = 5.0, min_13_9_new = -1.0, max_13_9_new = 0.3, min_13_10_new = -0.6, max_13_10_new = 8.0;
        #endregion
        #region Approximation Function 13-4

        /// <summary>
        /// Breakpoints for the 30° K13 fit, 23 strictly ascending entries. LinearInterpolate reads
        /// it by position: a network output of 4.5 becomes position 3.5 after the minus-one shift
        /// and yields -0.4 + 0.5 * (-0.2 - -0.4) = -0.3.
        /// </summary>
        private static Double[] cl13_4_new = { -0.8000, -0.7000, -0.6000, -0.4000, -0.2000, -0.1000, 0.0000, 0.1000, 0.2000, 0.2500, 0.3000, 0.4000, 0.6000, 0.8000, 1.0000, 1.5000, 2.0000, 3.0000, 4.0000, 5.0000, 6.0000, 7.0000, 8.0000 };

        /// <summary>
        /// Evaluates the 30° K13 fit and writes the linear output to y0. Inputs must arrive in the
        /// order getK13 builds them (Qratio, Aratio, Qratio², Aratio², Qratio·Aratio), because
        /// every weight is tied to its position. The result is a raw position for cl13_4_new, not a
        /// coefficient.
        /// </summary>
        private static void m13_4_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        {
            // Naming: bN is the bias of hidden unit N, wN_M the weight from input xM into unit N,
            // b_out and w_outN the output bias and the weight on unit N. As locals they are set
            // afresh on every call and never change.
            double b0 = -0.491255635, b1 = 2.0778536, b2 = -6.53812044, b3 = 0.304948591, b4 = -2.90504263, b5 = 0.37998494, b6 = -5.57587761, b7 = 6.10849926, b8 = -5.14201629, b9 = 0.380961347, b10 = -6.05193059, b11 = 1.74781038, b12 = -0.458511883, b13 = 4.97020704, b14 = -5.18652359, b15 = -4.71091948, w0_0 = 0.127747092, w0_1 = 0.0279591677, w0_2 = 0.529318696, w0_3 = 0.182284798, w0_4 = -2.1783861, w1_0 = -4.64085937, w1_1 = -0.175883089, w1_2 = 2.24202472, w1_3 = 4.29797209, w1_4 = -5.90765503, w2_0 = 3.76338592, w2_1 = -0.185730777, w2_2 = -4.17545738, w2_3 = 4.0713246, w2_4 = 0.618325077, w3_0 = 10.6385623, w3_1 = -2.29222518, w3_2 = -4.06476883, w3_3 = 2.06500417, w3_4 = -8.44213982, w4_0 = -11.1252604, w4_1 = 17.7050841, w4_2 = 6.91200734, w4_3 = -14.2898885, w4_4 = 4.72197212, w5_0 = -0.465376054, w5_1 = 0.322077594, w5_2 = 1.76518053, w5_3 = -0.533420054, w5_4 = 2.55414027, w6_0 = 13.0302794, w6_1 = 2.01297168, w6_2 = 1.67178433, w6_3 = -12.402523, w6_4 = -8.29249415, w7_0 = -6.16947423, w7_1 = 3.30149499, w7_2 = 2.20672969, w7_3 = 1.76688273, w7_4 = 13.8910134, w8_0 = 44.1948626, w8_1 = -7.71242835, w8_2 = -5.82615138, w8_3 = 9.65819397, w8_4 = -36.8104394, w9_0 = -16.9827809, w9_1 = 16.0437039, w9_2 = 5.00903859, w9_3 = -13.0715395, w9_4 = 7.71334123, w10_0 = 58.5516, w10_1 = -18.810959, w10_2 = 0.613018654, w10_3 = 2.66615018, w10_4 = -29.4933218, w11_0 = -7.51803416, w11_1 = 6.21570532, w11_2 = 21.7783348, w11_3 = 13.4091996, w11_4 = -31.0357628, w12_0 = -7.55842923, w12_1 = 17.2960859, w12_2 = 3.4976946, w12_3 = -11.2355364, w12_4 = -2.56407154, w13_0 = -30.9951797, w13_1 = -14.4563274, w13_2 = 5.10152789, w13_3 = 9.85082807, w13_4 = 19.8353874, w14_0 = 56.6242321, w14_1 = -21.0491534, w14_2 = -25.7272581, w14_3 = -6.05661848, w14_4 = 5.71874665, w15_0 = 8.2053572, w15_1 = -3.88498149, w15_2 = -9.90696975, w15_3 = 5.44967267, w15_4 = 2.41734469, b_out = -4.69800094, w_out0 = 3.59101993, w_out1 = 2.63187949, w_out2 = -1.94582872, w_out3 = 2.44617622, w_out4 = -0.255194981, w_out5 = 7.39909017, w_out6 = -0.13386857, w_out7 = -7.53149863, w_out8 = 1.53981326, w_out9 = -3.29057528, w_out10 = -5.74329564, w_out11 = 14.2829411, w_out12 = -2.38167375, w_out13 = -0.371352241, w_out14 = 7.06008005, w_out15 = -2.51598869;


            // Hidden layers
            double h0 = Math.Tanh(b0 + w0_0 * x0 + w0_1 * x1 + w0_2 * x2 + w0_3 * x3 + w0_4 * x4);
            // Each hidden unit is independent of the others, so their order of evaluation does not
            // matter; tanh keeps every unit in (-1, 1) and saturates rather than overflowing when
            // the ratios are large.
            double h1 = Math.Tanh(b1 + w1_0 * x0 + w1_1 * x1 + w1_2 * x2 + w1_3 * x3 + w1_4 * x4);
            double h2 = Math.Tanh(b2 + w2_0 * x0 + w2_1 * x1 + w2_2 * x2 + w2_3 * x3 + w2_4 * x4);
            double h3 = Math.Tanh(b3 + w3_0 * x0 + w3_1 * x1 + w3_2 * x2 + w3_3 * x3 + w3_4 * x4);
            double h4 = Math.Tanh(b4 + w4_0 * x0 + w4_1 * x1 + w4_2 * x2 + w4_3 * x3 + w4_4 * x4);
            double h5 = Math.Tanh(b5 + w5_0 * x0 + w5_1 * x1 + w5_2 * x2 + w5_3 * x3 + w5_4 * x4);
            double h6 = Math.Tanh(b6 + w6_0 * x0 + w6_1 * x1 + w6_2 * x2 + w6_3 * x3 + w6_4 * x4);
            double h7 = Math.Tanh(b7 + w7_0 * x0 + w7_1 * x1 + w7_2 * x2 + w7_3 * x3 + w7_4 * x4);
            double h8 = Math.Tanh(b8 + w8_0 * x0 + w8_1 * x1 + w8_2 * x2 + w8_3 * x3 + w8_4 * x4);
            double h9 = Math.Tanh(b9 + w9_0 * x0 + w9_1 * x1 + w9_2 * x2 + w9_3 * x3 + w9_4 * x4);
            double h10 = Math.Tanh(b10 + w10_0 * x0 + w10_1 * x1 + w10_2 * x2 + w10_3 * x3 + w10_4 * x4);
            double h11 = Math.Tanh(b11 + w11_0 * x0 + w11_1 * x1 + w11_2 * x2 + w11_3 * x3 + w11_4 * x4);
            double h12 = Math.Tanh(b12 + w12_0 * x0 + w12_1 * x1 + w12_2 * x2 + w12_3 * x3 + w12_4 * x4);
            double h13 = Math.Tanh(b13 + w13_0 * x0 + w13_1 * x1 + w13_2 * x2 + w13_3 * x3 + w13_4 * x4);
            double h14 = Math.Tanh(b14 + w14_0 * x0 + w14_1 * x1 + w14_2 * x2 + w14_3 * x3 + w14_4 * x4);
            // Because every unit lies in (-1, 1), y0 can never leave b_out ± the sum of |w_outN|,
            // which bounds the position LinearInterpolate receives.
            double h15 = Math.Tanh(b15 + w15_0 * x0 + w15_1 * x1 + w15_2 * x2 + w15_3 * x3 + w15_4 * x4);

            // Output layer
            y0 = b_out + w_out0 * h0 + w_out1 * h1 + w_out2 * h2 + w_out3 * h3 + w_out4 * h4 + w_out5 * h5 + w_out6 * h6 + w_out7 * h7 + w_out8 * h8 + w_out9 * h9 + w_out10 * h10 + w_out11 * h11 + w_out12 * h12 + w_out13 * h13 + w_out14 * h14 + w_out15 * h15;
        }
        #endregion
        #region Approximation Function 13-5
        /// <summary>
        /// Breakpoints for the 30° K23 fit: 22 ascending entries from -8.0 to 0.15, in 0.0125 steps
        /// near zero. With limits -4.0..0.15, positions 0 through 3 (values -8.0 to -4.0) all
        /// collapse to -4.0.
        /// </summary>
        private static Double[] cl13_5_new = { -8.0000, -6.0000, -5.0000, -4.0000, -2.0000, -1.5000, -1.0000, -0.8000, -0.6000, -0.4000, -0.2000, -0.1000, 0.0000, 0.0125, 0.0250, 0.0375, 0.0500, 0.0625, 0.0750, 0.1000, 0.1250, 0.1500 };

        /// <summary>
        /// Same network shape and input order as m13_4_new with its own coefficients; called only
        /// from getK23 for 30° tees, and its output indexes cl13_5_new.
        /// </summary>
        private static void m13_5_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            // Several input weights here exceed 30 in magnitude (w1_2 about 38.4, w13_1 about
            // 32.8), so those units move between -1 and +1 over narrow ranges of the ratios.
            double b0 = 6.07442241, b1 = -1.77968271, b2 = -5.90175574, b3 = 4.04276441, b4 = -11.4467013, b5 = 2.84123476, b6 = 5.80633555, b7 = -4.67919083, b8 = -5.05866916, b9 = -9.58915905, b10 = 6.09173098, b11 = -0.0900520692, b12 = -0.459264886, b13 = -8.42913887, b14 = 12.2871113, b15 = 9.71224659, w0_0 = -19.3714221, w0_1 = 18.2505537, w0_2 = 13.876902, w0_3 = -4.78426308, w0_4 = -15.3178026, w1_0 = -5.44719559, w1_1 = 0.0957258279, w1_2 = 38.3981144, w1_3 = 18.5338035, w1_4 = -25.173964, w2_0 = -7.66352816, w2_1 = 29.6631055, w2_2 = -6.72036258, w2_3 = -8.48644209, w2_4 = -17.7006036, w3_0 = 3.91300295, w3_1 = -15.5368277, w3_2 = -9.72310522, w3_3 = 0.960575907, w3_4 = 16.6923488, w4_0 = 6.79406691, w4_1 = 28.4039076, w4_2 = 5.76122059, w4_3 = 1.70889113, w4_4 = -30.7024802, w5_0 = -11.1038372, w5_1 = -4.60152832, w5_2 = 25.8478844, w5_3 = -1.02887417, w5_4 = 21.6875661, w6_0 = -19.0099693, w6_1 = -0.940737178, w6_2 = -4.60658293, w6_3 = -3.7298028, w6_4 = 21.7036147, w7_0 = -10.5983705, w7_1 = 22.6246522, w7_2 = -7.16738349, w7_3 = -10.4351793, w7_4 = 6.37735861, w8_0 = 20.6582932, w8_1 = -9.8167633, w8_2 = -4.91181283, w8_3 = 16.0370788, w8_4 = -17.0137078, w9_0 = -5.51624852, w9_1 = 30.1979582, w9_2 = 15.8615873, w9_3 = -29.0659319, w9_4 = -24.0731412, w10_0 = 10.8528507, w10_1 = -28.0911819, w10_2 = 6.65447125, w10_3 = 23.233649, w10_4 = -12.1172665, w11_0 = -0.943080526, w11_1 = -4.89408338, w11_2 = 1.20265094, w11_3 = 7.97720988, w11_4 = 7.34554874, w12_0 = -2.63559393, w12_1 = 4.86105867, w12_2 = -17.300346, w12_3 = -4.91712484, w12_4 = 8.57339111, w13_0 = -10.7307636, w13_1 = 32.8101303, w13_2 = 9.21627911, w13_3 = -7.5143723, w13_4 = -18.6853809, w14_0 = -4.30915336, w14_1 = -23.5865001, w14_2 = -17.2115542, w14_3 = 11.180901, w14_4 = 23.9219405, w15_0 = -12.9324528, w15_1 = -1.31659357, w15_2 = -9.42779834, w15_3 = -8.62353815, w15_4 = 11.286617, b_out = 8.19750959, w_out0 = 1.25815971, w_out1 = 1.20161847, w_out2 = 3.81727408, w_out3 = 1.92313556, w_out4 = 1.40594847, w_out5 = 1.53165752, w_out6 = 2.30111973, w_out7 = -4.26947602, w_out8 = -1.64309026, w_out9 = -1.15232098, w_out10 = 3.28568555, w_out11 = 2.32339148, w_out12 = 3.84447336, w_out13 = 4.88877885, w_out14 = 0.430118757, w_out15 = 0.338525314;

            // Hidden layers
            double h0 = Math.Tanh(b0 + w0_0 * x0 + w0_1 * x1 + w0_2 * x2 + w0_3 * x3 + w0_4 * x4);
            // x2, x3 and x4 are the squares and product computed by the caller; this method uses
            // them as given without recomputing them from x0 and x1.
            double h1 = Math.Tanh(b1 + w1_0 * x0 + w1_1 * x1 + w1_2 * x2 + w1_3 * x3 + w1_4 * x4);
            double h2 = Math.Tanh(b2 + w2_0 * x0 + w2_1 * x1 + w2_2 * x2 + w2_3 * x3 + w2_4 * x4);
            double h3 = Math.Tanh(b3 + w3_0 * x0 + w3_1 * x1 + w3_2 * x2 + w3_3 * x3 + w3_4 * x4);
            double h4 = Math.Tanh(b4 + w4_0 * x0 + w4_1 * x1 + w4_2 * x2 + w4_3 * x3 + w4_4 * x4);
            double h5 = Math.Tanh(b5 + w5_0 * x0 + w5_1 * x1 + w5_2 * x2 + w5_3 * x3 + w5_4 * x4);
            double h6 = Math.Tanh(b6 + w6_0 * x0 + w6_1 * x1 + w6_2 * x2 + w6_3 * x3 + w6_4 * x4);
            double h7 = Math.Tanh(b7 + w7_0 * x0 + w7_1 * x1 + w7_2 * x2 + w7_3 * x3 + w7_4 * x4);
            double h8 = Math.Tanh(b8 + w8_0 * x0 + w8_1 * x1 + w8_2 * x2 + w8_3 * x3 + w8_4 * x4);
            double h9 = Math.Tanh(b9 + w9_0 * x0 + w9_1 * x1 + w9_2 * x2 + w9_3 * x3 + w9_4 * x4);
            double h10 = Math.Tanh(b10 + w10_0 * x0 + w10_1 * x1 + w10_2 * x2 + w10_3 * x3 + w10_4 * x4);
            double h11 = Math.Tanh(b11 + w11_0 * x0 + w11_1 * x1 + w11_2 * x2 + w11_3 * x3 + w11_4 * x4);
            double h12 = Math.Tanh(b12 + w12_0 * x0 + w12_1 * x1 + w12_2 * x2 + w12_3 * x3 + w12_4 * x4);
            double h13 = Math.Tanh(b13 + w13_0 * x0 + w13_1 * x1 + w13_2 * x2 + w13_3 * x3 + w13_4 * x4);
            double h14 = Math.Tanh(b14 + w14_0 * x0 + w14_1 * x1 + w14_2 * x2 + w14_3 * x3 + w14_4 * x4);
            double h15 = Math.Tanh(b15 + w15_0 * x0 + w15_1 * x1 + w15_2 * x2 + w15_3 * x3 + w15_4 * x4);

            // Output layer
            y0 = b_out + w_out0 * h0 + w_out1 * h1 + w_out2 * h2 + w_out3 * h3 + w_out4 * h4 + w_out5 * h5 + w_out6 * h6 + w_out7 * h7 + w_out8 * h8 + w_out9 * h9 + w_out10 * h10 + w_out11 * h11 + w_out12 * h12 + w_out13 * h13 + w_out14 * h14 + w_out15 * h15;
        }
        #endregion
        #region Approximation Function 13-6
        /// <summary>
        /// Breakpoints for the 45° K13 fit: 20 ascending entries from -0.6 to 15.0. With limits
        /// -0.6..8.0, any position from 17 (value 8.0) upward returns 8.0, and with n = 20 a
        /// position of 19 or more returns 8.0 without interpolating.
        /// </summary>
        private static Double[] cl13_6_new = { -0.6000, -0.4000, -0.2000, 0.0000, 0.2000, 0.3000, 0.4000, 0.6000, 0.8000, 1.0000, 1.5000, 2.0000, 2.5000, 3.0000, 4.0000, 5.0000, 6.0000, 8.0000, 10.0000, 15.0000 };

        /// <summary>
        /// 45° K13 network, same layout as the others, selected by getK13 for TeeAngle._45.
        /// </summary>
        private static void m13_6_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            // Sixteen biases, sixteen rows of five input weights, then the output bias and sixteen
            // output weights, in the same scheme as every other fit.
            double b0 = 0.00922369078, b1 = -0.0905100128, b2 = -0.0408037556, b3 = 2.96190466, b4 = 3.1926408, b5 = 7.60672909, b6 = -8.37022687, b7 = 1.7154236, b8 = 2.8413687, b9 = 0.286390585, b10 = -0.0160334561, b11 = 0.650567669, b12 = -6.20508604, b13 = -1.99356409, b14 = -4.04251281, b15 = -2.94427744, w0_0 = 8.78225744, w0_1 = -22.5191996, w0_2 = -6.06135285, w0_3 = 5.1254608, w0_4 = 11.3896165, w1_0 = 4.96738028, w1_1 = 12.436353, w1_2 = -2.04743027, w1_3 = -7.42130739, w1_4 = -9.88483194, w2_0 = -12.3192404, w2_1 = 19.439808, w2_2 = 4.55060893, w2_3 = -14.2743219, w2_4 = 4.36794859, w3_0 = 1.2861668, w3_1 = -6.48275139, w3_2 = 4.78093788, w3_3 = 11.0633329, w3_4 = -11.939878, w4_0 = -19.8142003, w4_1 = 6.7463252, w4_2 = 21.9577751, w4_3 = 14.1174994, w4_4 = -23.0722347, w5_0 = -8.18506093, w5_1 = 1.31243633, w5_2 = -2.88556942, w5_3 = -4.12392324, w5_4 = 7.54690445, w6_0 = 29.9902935, w6_1 = -7.25370982, w6_2 = -11.9051467, w6_3 = -5.7641307, w6_4 = -6.12220494, w7_0 = 18.2132857, w7_1 = 16.0293306, w7_2 = -7.04568373, w7_3 = -4.12115314, w7_4 = -8.76351116, w8_0 = -15.9734106, w8_1 = 10.5147639, w8_2 = 5.00093996, w8_3 = 1.54041871, w8_4 = 8.36895981, w9_0 = -6.28640605, w9_1 = 1.57673975, w9_2 = 2.44282778, w9_3 = -1.0084964, w9_4 = 2.66808983, w10_0 = 5.32206976, w10_1 = -11.0442545, w10_2 = -1.5453129, w10_3 = 3.60549275, w10_4 = -4.15931005, w11_0 = 12.0644434, w11_1 = 5.48735079, w11_2 = -7.21549816, w11_3 = 15.5501007, w11_4 = -20.9539718, w12_0 = 7.66071979, w12_1 = 3.81915051, w12_2 = -9.86726351, w12_3 = -3.87732079, w12_4 = 4.72367621, w13_0 = 31.6940876, w13_1 = -34.6919818, w13_2 = -17.6618716, w13_3 = 23.8066401, w13_4 = -1.68811817, w14_0 = 60.0614235, w14_1 = -30.0090935, w14_2 = -33.538759, w14_3 = 15.6255692, w14_4 = -10.6926756, w15_0 = 20.3093942, w15_1 = -5.23096912, w15_2 = -16.1480115, w15_3 = -8.72053719, w15_4 = 7.82131334, b_out = -9.94809058, w_out0 = 5.8046832, w_out1 = -1.47728837, w_out2 = -4.96848048, w_out3 = 6.09401186, w_out4 = -2.50125394, w_out5 = -2.93595241, w_out6 = 0.600683644, w_out7 = -8.25752679, w_out8 = 2.74382926, w_out9 = -4.61813779, w_out10 = -3.4765366, w_out11 = 17.0988451, w_out12 = -8.30143061, w_out13 = -1.50897883, w_out14 = 1.14288289, w_out15 = -1.38242333;

            // Hidden layers
            double h0 = Math.Tanh(b0 + w0_0 * x0 + w0_1 * x1 + w0_2 * x2 + w0_3 * x3 + w0_4 * x4);
            // Each line is one dot product of five weights with the inputs plus a bias before
            // tanh; adding or removing a unit means updating both this block and the output sum.
            double h1 = Math.Tanh(b1 + w1_0 * x0 + w1_1 * x1 + w1_2 * x2 + w1_3 * x3 + w1_4 * x4);
            double h2 = Math.Tanh(b2 + w2_0 * x0 + w2_1 * x1 + w2_2 * x2 + w2_3 * x3 + w2_4 * x4);
            double h3 = Math.Tanh(b3 + w3_0 * x0 + w3_1 * x1 + w3_2 * x2 + w3_3 * x3 + w3_4 * x4);
            double h4 = Math.Tanh(b4 + w4_0 * x0 + w4_1 * x1 + w4_2 * x2 + w4_3 * x3 + w4_4 * x4);
            double h5 = Math.Tanh(b5 + w5_0 * x0 + w5_1 * x1 + w5_2 * x2 + w5_3 * x3 + w5_4 * x4);
            double h6 = Math.Tanh(b6 + w6_0 * x0 + w6_1 * x1 + w6_2 * x2 + w6_3 * x3 + w6_4 * x4);
            double h7 = Math.Tanh(b7 + w7_0 * x0 + w7_1 * x1 + w7_2 * x2 + w7_3 * x3 + w7_4 * x4);
            double h8 = Math.Tanh(b8 + w8_0 * x0 + w8_1 * x1 + w8_2 * x2 + w8_3 * x3 + w8_4 * x4);
            double h9 = Math.Tanh(b9 + w9_0 * x0 + w9_1 * x1 + w9_2 * x2 + w9_3 * x3 + w9_4 * x4);
            double h10 = Math.Tanh(b10 + w10_0 * x0 + w10_1 * x1 + w10_2 * x2 + w10_3 * x3 + w10_4 * x4);
            double h11 = Math.Tanh(b11 + w11_0 * x0 + w11_1 * x1 + w11_2 * x2 + w11_3 * x3 + w11_4 * x4);
            double h12 = Math.Tanh(b12 + w12_0 * x0 + w12_1 * x1 + w12_2 * x2 + w12_3 * x3 + w12_4 * x4);
            double h13 = Math.Tanh(b13 + w13_0 * x0 + w13_1 * x1 + w13_2 * x2 + w13_3 * x3 + w13_4 * x4);
            double h14 = Math.Tanh(b14 + w14_0 * x0 + w14_1 * x1 + w14_2 * x2 + w14_3 * x3 + w14_4 * x4);
            double h15 = Math.Tanh(b15 + w15_0 * x0 + w15_1 * x1 + w15_2 * x2 + w15_3 * x3 + w15_4 * x4);

            // Output layer
            y0 = b_out + w_out0 * h0 + w_out1 * h1 + w_out2 * h2 + w_out3 * h3 + w_out4 * h4 + w_out5 * h5 + w_out6 * h6 + w_out7 * h7 + w_out8 * h8 + w_out9 * h9 + w_out10 * h10 + w_out11 * h11 + w_out12 * h12 + w_out13 * h13 + w_out14 * h14 + w_out15 * h15;
        }
        #endregion
        #region Approximation Function 13-7
        /// <summary>
        /// Breakpoints for the 45° K23 fit: 15 ascending entries from -6.0 to 0.2. Limits -3.0..0.2
        /// make positions 0 through 2 collapse to -3.0, and with n = 15 any position of 14 or more
        /// returns 0.2 directly.
        /// </summary>
        private static Double[] cl13_7_new = { -6.0000, -4.0000, -3.0000, -2.0000, -1.5000, -1.0000, -0.8000, -0.6000, -0.4000, -0.2000, -0.1000, 0.0000, 0.1000, 0.1500, 0.2000 };

        /// <summary>
        /// 45° K23 network, called only from getK23; its output is a position into cl13_7_new.
        /// </summary>
        private static void m13_7_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            // None of these values is derived anywhere in this class; editing any one changes the
            // whole curve, since the output mixes all sixteen units.
            double b0 = 3.70752687, b1 = -3.66395841, b2 = -0.262193693, b3 = 0.718213221, b4 = 2.79537157, b5 = 3.88342973, b6 = 0.205323853, b7 = -2.84174769, b8 = -3.80327208, b9 = -2.9553969, b10 = 2.04041908, b11 = 0.253143725, b12 = -1.40746255, b13 = -4.11182919, b14 = 1.07918005, b15 = -0.096367867, w0_0 = -11.3845615, w0_1 = 6.06522968, w0_2 = 3.08894767, w0_3 = -0.155630381, w0_4 = -6.78280815, w1_0 = -5.37265522, w1_1 = 0.129173611, w1_2 = -6.44044271, w1_3 = 0.324406089, w1_4 = -1.41532293, w2_0 = -2.31470605, w2_1 = -0.2158565, w2_2 = 2.42336586, w2_3 = 0.323701717, w2_4 = -3.06002454, w3_0 = -1.28082601, w3_1 = 0.452407371, w3_2 = -0.639162782, w3_3 = 0.223451704, w3_4 = -0.226819, w4_0 = -8.32542702, w4_1 = 5.34276894, w4_2 = 2.30869533, w4_3 = -6.22023959, w4_4 = 6.72196869, w5_0 = -1.13935882, w5_1 = 3.88833602, w5_2 = -5.17946197, w5_3 = 0.256036128, w5_4 = 1.97362203, w6_0 = -3.21901586, w6_1 = 1.69510014, w6_2 = -2.39511499, w6_3 = 1.85525426, w6_4 = -5.32904242, w7_0 = 3.93922439, w7_1 = 2.56246909, w7_2 = 1.06866053, w7_3 = -3.20713976, w7_4 = -9.48082685, w8_0 = 6.54012759, w8_1 = 2.06779111, w8_2 = -3.6012813, w8_3 = 0.811521247, w8_4 = -2.80559138, w9_0 = 3.48251566, w9_1 = -3.49933317, w9_2 = 0.850168969, w9_3 = -3.24739947, w9_4 = -4.16250235, w10_0 = -5.23468953, w10_1 = -4.92241527, w10_2 = 8.82817275, w10_3 = 3.67807413, w10_4 = -4.69766136, w11_0 = -0.0426506144, w11_1 = 1.50335725, w11_2 = 1.9006986, w11_3 = 6.38711455, w11_4 = 2.01294206, w12_0 = 8.05823216, w12_1 = -3.43186517, w12_2 = -4.75180566, w12_3 = -0.629899353, w12_4 = 4.06211671, w13_0 = -1.09012486, w13_1 = -2.08718102, w13_2 = -0.0725823208, w13_3 = -0.0544172758, w13_4 = -0.5174779, w14_0 = 4.14717552, w14_1 = -4.34402638, w14_2 = 5.69911182, w14_3 = 3.08093499, w14_4 = -1.31151456, w15_0 = 1.41505976, w15_1 = 5.4225921, w15_2 = -6.45368992, w15_3 = 4.94597761, w15_4 = -9.03592879, b_out = 3.55610252, w_out0 = -0.43374155, w_out1 = -0.955215742, w_out2 = 4.16994921, w_out3 = 0.331482992, w_out4 = 4.61886145, w_out5 = 0.997154978, w_out6 = -0.227843756, w_out7 = 4.94848091, w_out8 = -1.19352028, w_out9 = -3.45389586, w_out10 = -2.05559593, w_out11 = 1.96863848, w_out12 = -2.54920986, w_out13 = -1.00988001, w_out14 = 2.40105167, w_out15 = 0.877222976;

            // Hidden layers
            double h0 = Math.Tanh(b0 + w0_0 * x0 + w0_1 * x1 + w0_2 * x2 + w0_3 * x3 + w0_4 * x4);
            // A unit whose pre-activation is far from zero contributes nearly ±w_outN regardless
            // of small input changes; a unit near zero responds almost linearly.
            double h1 = Math.Tanh(b1 + w1_0 * x0 + w1_1 * x1 + w1_2 * x2 + w1_3 * x3 + w1_4 * x4);
            double h2 = Math.Tanh(b2 + w2_0 * x0 + w2_1 * x1 + w2_2 * x2 + w2_3 * x3 + w2_4 * x4);
            double h3 = Math.Tanh(b3 + w3_0 * x0 + w3_1 * x1 + w3_2 * x2 + w3_3 * x3 + w3_4 * x4);
            double h4 = Math.Tanh(b4 + w4_0 * x0 + w4_1 * x1 + w4_2 * x2 + w4_3 * x3 + w4_4 * x4);
            double h5 = Math.Tanh(b5 + w5_0 * x0 + w5_1 * x1 + w5_2 * x2 + w5_3 * x3 + w5_4 * x4);
            double h6 = Math.Tanh(b6 + w6_0 * x0 + w6_1 * x1 + w6_2 * x2 + w6_3 * x3 + w6_4 * x4);
            double h7 = Math.Tanh(b7 + w7_0 * x0 + w7_1 * x1 + w7_2 * x2 + w7_3 * x3 + w7_4 * x4);
            double h8 = Math.Tanh(b8 + w8_0 * x0 + w8_1 * x1 + w8_2 * x2 + w8_3 * x3 + w8_4 * x4);
            double h9 = Math.Tanh(b9 + w9_0 * x0 + w9_1 * x1 + w9_2 * x2 + w9_3 * x3 + w9_4 * x4);
            double h10 = Math.Tanh(b10 + w10_0 * x0 + w10_1 * x1 + w10_2 * x2 + w10_3 * x3 + w10_4 * x4);
            double h11 = Math.Tanh(b11 + w11_0 * x0 + w11_1 * x1 + w11_2 * x2 + w11_3 * x3 + w11_4 * x4);
            double h12 = Math.Tanh(b12 + w12_0 * x0 + w12_1 * x1 + w12_2 * x2 + w12_3 * x3 + w12_4 * x4);
            double h13 = Math.Tanh(b13 + w13_0 * x0 + w13_1 * x1 + w13_2 * x2 + w13_3 * x3 + w13_4 * x4);
            double h14 = Math.Tanh(b14 + w14_0 * x0 + w14_1 * x1 + w14_2 * x2 + w14_3 * x3 + w14_4 * x4);
            double h15 = Math.Tanh(b15 + w15_0 * x0 + w15_1 * x1 + w15_2 * x2 + w15_3 * x3 + w15_4 * x4);

            // Output layer
            y0 = b_out + w_out0 * h0 + w_out1 * h1 + w_out2 * h2 + w_out3 * h3 + w_out4 * h4 + w_out5 * h5 + w_out6 * h6 + w_out7 * h7 + w_out8 * h8 + w_out9 * h9 + w_out10 * h10 + w_out11 * h11 + w_out12 * h12 + w_out13 * h13 + w_out14 * h14 + w_out15 * h15;
        }
        #endregion
        #region Approximation Function 13-8
        /// <summary>
        /// Breakpoints for the 60° K13 fit: 19 ascending entries from -0.8 to 10.0. Under limits
        /// -0.6..5.0, position 0.5 gives -0.7 and is raised to -0.6, and position 15 (value 6.0) is
        /// cut to 5.0.
        /// </summary>
        private static Double[] cl13_8_new = { -0.8000, -0.6000, -0.4000, -0.2000, 0.0000, 0.2000, 0.4000, 0.6000, 0.8000, 1.0000, 1.5000, 2.0000, 3.0000, 4.0000, 5.0000, 6.0000, 7.0000, 8.0000, 10.0000 };

        /// <summary>
        /// 60° K13 network; its output indexes cl13_8_new after getK13 subtracts one.
        /// </summary>
        private static void m13_8_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            // Unit 11 has the largest output weight here, about 17.6, so when it saturates it
            // moves y0 by up to about ±17.6, roughly twice the swing of any other unit.
            double b0 = 0.448522388, b1 = 0.0603054281, b2 = 0.365415955, b3 = 1.60803445, b4 = 0.302541875, b5 = 9.76312105, b6 = -0.940214275, b7 = -2.47259016, b8 = -1.81543173, b9 = -0.149879537, b10 = 1.08873775, b11 = 0.603051998, b12 = -0.701419283, b13 = 0.189392569, b14 = -0.0795972107, b15 = -0.481577656, w0_0 = -8.20631173, w0_1 = -3.28567973, w0_2 = -13.5815473, w0_3 = 1.09120616, w0_4 = 13.8000436, w1_0 = -0.0141544126, w1_1 = -2.18327202, w1_2 = -3.02597727, w1_3 = 4.08812304, w1_4 = -5.90044146, w2_0 = -20.5419911, w2_1 = 6.48472085, w2_2 = 3.61139604, w2_3 = -5.39060089, w2_4 = 15.9832473, w3_0 = -11.7211999, w3_1 = -0.168064685, w3_2 = 9.0853647, w3_3 = 1.62088241, w3_4 = 2.98303669, w4_0 = -11.0261168, w4_1 = 7.91575356, w4_2 = 5.80279783, w4_3 = -1.27423664, w4_4 = -1.31133706, w5_0 = -7.27580278, w5_1 = -0.908786386, w5_2 = 3.38932797, w5_3 = -6.70996943, w5_4 = 4.17432762, w6_0 = -8.05934589, w6_1 = 17.0713404, w6_2 = 3.5725956, w6_3 = -8.12105584, w6_4 = -7.79474769, w7_0 = 3.75836162, w7_1 = 19.2296634, w7_2 = -1.11818951, w7_3 = 3.43026048, w7_4 = -17.8473162, w8_0 = 16.9568543, w8_1 = 6.29024305, w8_2 = -13.1638486, w8_3 = -1.06450976, w8_4 = -3.73824346, w9_0 = 1.7811625, w9_1 = -2.95581297, w9_2 = -2.3726844, w9_3 = -0.708821458, w9_4 = 3.4186828, w10_0 = -9.05332056, w10_1 = -0.349604539, w10_2 = 6.71780641, w10_3 = -2.5693345, w10_4 = 6.19250535, w11_0 = 5.71496813, w11_1 = 3.64296793, w11_2 = -4.03896266, w11_3 = 17.8746023, w11_4 = -9.50262663, w12_0 = -1.58544487, w12_1 = 0.752777028, w12_2 = 0.517296645, w12_3 = 3.66471978, w12_4 = -10.5783706, w13_0 = -7.02126341, w13_1 = 15.7016002, w13_2 = 2.47214834, w13_3 = -9.4333987, w13_4 = -2.21618073, w14_0 = 16.704064, w14_1 = -19.4432622, w14_2 = -9.71247995, w14_3 = 13.1381181, w14_4 = -0.53173381, w15_0 = 6.90548133, w15_1 = -4.53258012, w15_2 = -0.137676626, w15_3 = 3.44506248, w15_4 = -9.08137301, b_out = -8.13155987, w_out0 = 8.80765691, w_out1 = -1.07151832, w_out2 = -2.99893983, w_out3 = 1.67128691, w_out4 = -3.44953035, w_out5 = 3.19748747, w_out6 = 1.33410581, w_out7 = -1.42376904, w_out8 = 2.48183752, w_out9 = -3.29509621, w_out10 = -1.95347384, w_out11 = 17.5543967, w_out12 = -0.463460567, w_out13 = -3.49791668, w_out14 = 3.64517739, w_out15 = -2.39704583;

            // Hidden layers
            double h0 = Math.Tanh(b0 + w0_0 * x0 + w0_1 * x1 + w0_2 * x2 + w0_3 * x3 + w0_4 * x4);
            // The sixteen units form a single hidden layer: the output line combines them linearly
            // with no further activation.
            double h1 = Math.Tanh(b1 + w1_0 * x0 + w1_1 * x1 + w1_2 * x2 + w1_3 * x3 + w1_4 * x4);
            double h2 = Math.Tanh(b2 + w2_0 * x0 + w2_1 * x1 + w2_2 * x2 + w2_3 * x3 + w2_4 * x4);
            double h3 = Math.Tanh(b3 + w3_0 * x0 + w3_1 * x1 + w3_2 * x2 + w3_3 * x3 + w3_4 * x4);
            double h4 = Math.Tanh(b4 + w4_0 * x0 + w4_1 * x1 + w4_2 * x2 + w4_3 * x3 + w4_4 * x4);
            double h5 = Math.Tanh(b5 + w5_0 * x0 + w5_1 * x1 + w5_2 * x2 + w5_3 * x3 + w5_4 * x4);
            double h6 = Math.Tanh(b6 + w6_0 * x0 + w6_1 * x1 + w6_2 * x2 + w6_3 * x3 + w6_4 * x4);
            double h7 = Math.Tanh(b7 + w7_0 * x0 + w7_1 * x1 + w7_2 * x2 + w7_3 * x3 + w7_4 * x4);
            double h8 = Math.Tanh(b8 + w8_0 * x0 + w8_1 * x1 + w8_2 * x2 + w8_3 * x3 + w8_4 * x4);
            double h9 = Math.Tanh(b9 + w9_0 * x0 + w9_1 * x1 + w9_2 * x2 + w9_3 * x3 + w9_4 * x4);
            double h10 = Math.Tanh(b10 + w10_0 * x0 + w10_1 * x1 + w10_2 * x2 + w10_3 * x3 + w10_4 * x4);
            double h11 = Math.Tanh(b11 + w11_0 * x0 + w11_1 * x1 + w11_2 * x2 + w11_3 * x3 + w11_4 * x4);
            double h12 = Math.Tanh(b12 + w12_0 * x0 + w12_1 * x1 + w12_2 * x2 + w12_3 * x3 + w12_4 * x4);
            double h13 = Math.Tanh(b13 + w13_0 * x0 + w13_1 * x1 + w13_2 * x2 + w13_3 * x3 + w13_4 * x4);
            double h14 = Math.Tanh(b14 + w14_0 * x0 + w14_1 * x1 + w14_2 * x2 + w14_3 * x3 + w14_4 * x4);
            double h15 = Math.Tanh(b15 + w15_0 * x0 + w15_1 * x1 + w15_2 * x2 + w15_3 * x3 + w15_4 * x4);

            // Output layer
            y0 = b_out + w_out0 * h0 + w_out1 * h1 + w_out2 * h2 + w_out3 * h3 + w_out4 * h4 + w_out5 * h5 + w_out6 * h6 + w_out7 * h7 + w_out8 * h8 + w_out9 * h9 + w_out10 * h10 + w_out11 * h11 + w_out12 * h12 + w_out13 * h13 + w_out14 * h14 + w_out15 * h15;
        }
        #endregion
        #region Approximation Function 13-9
        /// <summary>
        /// Breakpoints for the 60° K23 fit, the shortest table at 12 entries from -1.4 to 0.3. With
        /// n = 12 any position of 11 or more returns 0.3, and positions up to 2 (value -1.0) are
        /// raised to -1.0.
        /// </summary>
        private static Double[] cl13_9_new = { -1.4000, -1.2000, -1.0000, -0.8000, -0.6000, -0.4000, -0.2000, 0.0000, 0.1000, 0.2000, 0.2500, 0.3000 };

        /// <summary>
        /// 60° K23 network, used only by getK23; like the others it reads only its arguments and
        /// its own locals.
        /// </summary>
        private static void m13_9_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            // The output weights on unit 13 (about 7.4) and unit 9 (about -5.9) are the largest
            // here; since tanh is bounded, they cap each unit's share of y0 at those magnitudes.
            double b0 = 1.87016517, b1 = -1.61705328, b2 = 1.10930111, b3 = 2.82468477, b4 = -1.24894696, b5 = -5.43541795, b6 = -2.05388231, b7 = -2.70005042, b8 = 0.604419105, b9 = -0.607141312, b10 = 2.10350651, b11 = 1.97203685, b12 = -0.404189503, b13 = 0.264266469, b14 = 1.06271269, b15 = 1.98186938, w0_0 = 3.79122722, w0_1 = -3.2105877, w0_2 = -4.89193932, w0_3 = -1.39439758, w0_4 = -2.04013162, w1_0 = -0.0506926702, w1_1 = 2.56139428, w1_2 = -8.00189652, w1_3 = -2.82943168, w1_4 = 8.26407371, w2_0 = -6.15453843, w2_1 = 10.9314162, w2_2 = 1.30994231, w2_3 = -11.0760371, w2_4 = -0.208999522, w3_0 = 3.28379343, w3_1 = -3.84224727, w3_2 = -5.68103829, w3_3 = -4.27805882, w3_4 = -0.745190184, w4_0 = 11.4486145, w4_1 = 13.6419204, w4_2 = -18.9964762, w4_3 = -14.8027336, w4_4 = 13.2328046, w5_0 = 0.388099916, w5_1 = 2.53469519, w5_2 = -4.86142046, w5_3 = -0.651799231, w5_4 = 5.59938039, w6_0 = 7.46905934, w6_1 = 1.62252334, w6_2 = -7.46742685, w6_3 = 6.41205201, w6_4 = 0.624655595, w7_0 = -2.57150572, w7_1 = 13.1690105, w7_2 = 2.60845525, w7_3 = -0.443474889, w7_4 = -6.82202372, w8_0 = 6.7532665, w8_1 = -0.647604259, w8_2 = -7.78332068, w8_3 = -2.18723579, w8_4 = -1.24560509, w9_0 = -1.44033621, w9_1 = 1.48322633, w9_2 = -5.3407226, w9_3 = 0.116042156, w9_4 = -1.02027615, w10_0 = 1.4124127, w10_1 = 1.62303644, w10_2 = -4.01461813, w10_3 = 5.34096528, w10_4 = -6.51002973, w11_0 = -5.84477081, w11_1 = -5.80125389, w11_2 = 12.9169396, w11_3 = 11.3271575, w11_4 = -11.0144173, w12_0 = 1.50694539, w12_1 = 14.2949454, w12_2 = -3.3752127, w12_3 = -13.3635924, w12_4 = -6.17644227, w13_0 = -2.00087046, w13_1 = 3.46906355, w13_2 = 0.182376421, w13_3 = -0.38253625, w13_4 = -1.44276541, w14_0 = 1.31576725, w14_1 = -4.59389886, w14_2 = 1.56574778, w14_3 = 5.37938047, w14_4 = -7.06921203, w15_0 = 1.13495935, w15_1 = 3.70280647, w15_2 = -5.24830112, w15_3 = -2.29233227, w15_4 = -1.61637415, b_out = 0.858883426, w_out0 = -1.71681533, w_out1 = -1.81586884, w_out2 = 1.65630346, w_out3 = 0.625435873, w_out4 = 0.604102067, w_out5 = 2.03495242, w_out6 = 1.46347989, w_out7 = 0.661126122, w_out8 = 1.89537456, w_out9 = -5.90826691, w_out10 = -1.46551694, w_out11 = 1.96301478, w_out12 = -0.971217518, w_out13 = 7.40549126, w_out14 = 3.1418392, w_out15 = 0.327449544;

            // Hidden layers
            double h0 = Math.Tanh(b0 + w0_0 * x0 + w0_1 * x1 + w0_2 * x2 + w0_3 * x3 + w0_4 * x4);
            // x4 = Qratio·Aratio lets each unit respond to the two ratios jointly, beyond what the
            // separate x0 and x1 weights allow.
            double h1 = Math.Tanh(b1 + w1_0 * x0 + w1_1 * x1 + w1_2 * x2 + w1_3 * x3 + w1_4 * x4);
            double h2 = Math.Tanh(b2 + w2_0 * x0 + w2_1 * x1 + w2_2 * x2 + w2_3 * x3 + w2_4 * x4);
            double h3 = Math.Tanh(b3 + w3_0 * x0 + w3_1 * x1 + w3_2 * x2 + w3_3 * x3 + w3_4 * x4);
            double h4 = Math.Tanh(b4 + w4_0 * x0 + w4_1 * x1 + w4_2 * x2 + w4_3 * x3 + w4_4 * x4);
            double h5 = Math.Tanh(b5 + w5_0 * x0 + w5_1 * x1 + w5_2 * x2 + w5_3 * x3 + w5_4 * x4);
            double h6 = Math.Tanh(b6 + w6_0 * x0 + w6_1 * x1 + w6_2 * x2 + w6_3 * x3 + w6_4 * x4);
            double h7 = Math.Tanh(b7 + w7_0 * x0 + w7_1 * x1 + w7_2 * x2 + w7_3 * x3 + w7_4 * x4);
            double h8 = Math.Tanh(b8 + w8_0 * x0 + w8_1 * x1 + w8_2 * x2 + w8_3 * x3 + w8_4 * x4);
            double h9 = Math.Tanh(b9 + w9_0 * x0 + w9_1 * x1 + w9_2 * x2 + w9_3 * x3 + w9_4 * x4);
            double h10 = Math.Tanh(b10 + w10_0 * x0 + w10_1 * x1 + w10_2 * x2 + w10_3 * x3 + w10_4 * x4);
            double h11 = Math.Tanh(b11 + w11_0 * x0 + w11_1 * x1 + w11_2 * x2 + w11_3 * x3 + w11_4 * x4);
            double h12 = Math.Tanh(b12 + w12_0 * x0 + w12_1 * x1 + w12_2 * x2 + w12_3 * x3 + w12_4 * x4);
            double h13 = Math.Tanh(b13 + w13_0 * x0 + w13_1 * x1 + w13_2 * x2 + w13_3 * x3 + w13_4 * x4);
            double h14 = Math.Tanh(b14 + w14_0 * x0 + w14_1 * x1 + w14_2 * x2 + w14_3 * x3 + w14_4 * x4);
            double h15 = Math.Tanh(b15 + w15_0 * x0 + w15_1 * x1 + w15_2 * x2 + w15_3 * x3 + w15_4 * x4);

            // Output layer
            y0 = b_out + w_out0 * h0 + w_out1 * h1 + w_out2 * h2 + w_out3 * h3 + w_out4 * h4 + w_out5 * h5 + w_out6 * h6 + w_out7 * h7 + w_out8 * h8 + w_out9 * h9 + w_out10 * h10 + w_out11 * h11 + w_out12 * h12 + w_out13 * h13 + w_out14 * h14 + w_out15 * h15;
        }
        #endregion
        #region Approximation Function 13-10
        /// <summary>
        /// Breakpoints for the 90° K13 fit: 21 ascending entries from -0.7 to 15.0. Limits
        /// -0.6..8.0 lift positions below 1 and cut positions from 17 (value 8.0) upward; with n =
        /// 21 a position of 20 or more returns 8.0 without interpolation.
        /// </summary>
        private static Double[] cl13_10_new = { -0.7000, -0.6000, -0.4000, -0.2000, 0.0000, 0.2000, 0.4000, 0.6000, 0.8000, 1.0000, 1.5000, 2.0000, 2.5000, 3.0000, 4.0000, 5.0000, 6.0000, 8.0000, 10.0000, 12.0000, 15.0000 };

        /// <summary>
        /// 90° K13 network; getK23 has no 90° fit and uses the MillerChart value instead, so this
        /// is the only 90° approximation in the class.
        /// </summary>
        private static void m13_10_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            // Two weights of unit 13 exceed 50 in magnitude (w13_1 about 62.4, w13_4 about -52.0),
            // so that unit switches between saturated states over a narrow band of inputs.
            double b0 = -1.11476617, b1 = 0.713825909, b2 = 5.91962431, b3 = -1.45598897, b4 = 3.12689767, b5 = 6.81203635, b6 = 13.5585253, b7 = -0.27472116, b8 = 12.0661392, b9 = 0.368287581, b10 = -0.159249832, b11 = -1.6237042, b12 = -1.09746659, b13 = 2.41573127, b14 = -1.34877235, b15 = 2.27372807, w0_0 = 11.4873109, w0_1 = -13.2199966, w0_2 = -6.96834052, w0_3 = 5.21092412, w0_4 = 4.22418557, w1_0 = -4.16565623, w1_1 = -10.082368, w1_2 = -35.617353, w1_3 = 6.4965986, w1_4 = 18.4017524, w2_0 = 18.7419657, w2_1 = -27.1932226, w2_2 = -8.27222103, w2_3 = 24.1326494, w2_4 = -27.4100004, w3_0 = 11.1830863, w3_1 = -1.08794035, w3_2 = -10.1666771, w3_3 = -9.68643614, w3_4 = 14.6081571, w4_0 = -14.2433657, w4_1 = 6.96963906, w4_2 = 13.6294183, w4_3 = 17.751284, w4_4 = -18.6167649, w5_0 = -5.78648429, w5_1 = -8.07140526, w5_2 = 0.79973069, w5_3 = 4.04057341, w5_4 = 0.211556942, w6_0 = -0.921912359, w6_1 = -17.2399121, w6_2 = 3.2206743, w6_3 = 4.37487842, w6_4 = -2.31958742, w7_0 = -0.947214307, w7_1 = 7.52883187, w7_2 = 31.3386538, w7_3 = -2.78183972, w7_4 = -15.2740519, w8_0 = -18.2899707, w8_1 = -1.13242294, w8_2 = 7.6226923, w8_3 = 17.4988166, w8_4 = -1.85557933, w9_0 = -12.2882226, w9_1 = 4.01833808, w9_2 = 12.1298249, w9_3 = 6.11353014, w9_4 = -11.699062, w10_0 = -7.16776752, w10_1 = -5.016582, w10_2 = -3.95849237, w10_3 = 1.28589944, w10_4 = 16.4055783, w11_0 = 23.1356848, w11_1 = -4.93199789, w11_2 = -3.11270265, w11_3 = 6.0527901, w11_4 = -21.305953, w12_0 = 10.7698885, w12_1 = -8.50773652, w12_2 = -9.08359299, w12_3 = -5.29982936, w12_4 = 11.4747521, w13_0 = -30.2423502, w13_1 = 62.4031081, w13_2 = 25.7629372, w13_3 = -9.17541788, w13_4 = -51.9701111, w14_0 = 18.2598516, w14_1 = -12.8172639, w14_2 = -4.88985, w14_3 = 12.898558, w14_4 = -12.6108534, w15_0 = -7.07661941, w15_1 = -8.93559099, w15_2 = -4.94633589, w15_3 = 7.27747524, w15_4 = -0.609998445, b_out = -9.42404473, w_out0 = 6.8385153, w_out1 = -10.7952685, w_out2 = 0.111223004, w_out3 = 2.04199551, w_out4 = 2.12241661, w_out5 = 0.580868155, w_out6 = 3.09109436, w_out7 = -15.8481999, w_out8 = 22.980448, w_out9 = 3.02657888, w_out10 = 3.43962593, w_out11 = 3.33122856, w_out12 = -3.76382011, w_out13 = -1.15297317, w_out14 = 3.66056073, w_out15 = -1.17245205;

            // Hidden layers
            double h0 = Math.Tanh(b0 + w0_0 * x0 + w0_1 * x1 + w0_2 * x2 + w0_3 * x3 + w0_4 * x4);
            // Swapping x0 and x1 at the call site would not fail but would feed Aratio into Qratio
            // weights; getK13 fixes x0 = Qratio and x1 = Aratio for every fit.
            double h1 = Math.Tanh(b1 + w1_0 * x0 + w1_1 * x1 + w1_2 * x2 + w1_3 * x3 + w1_4 * x4);
            double h2 = Math.Tanh(b2 + w2_0 * x0 + w2_1 * x1 + w2_2 * x2 + w2_3 * x3 + w2_4 * x4);
            double h3 = Math.Tanh(b3 + w3_0 * x0 + w3_1 * x1 + w3_2 * x2 + w3_3 * x3 + w3_4 * x4);
            double h4 = Math.Tanh(b4 + w4_0 * x0 + w4_1 * x1 + w4_2 * x2 + w4_3 * x3 + w4_4 * x4);
            double h5 = Math.Tanh(b5 + w5_0 * x0 + w5_1 * x1 + w5_2 * x2 + w5_3 * x3 + w5_4 * x4);
            double h6 = Math.Tanh(b6 + w6_0 * x0 + w6_1 * x1 + w6_2 * x2 + w6_3 * x3 + w6_4 * x4);
            double h7 = Math.Tanh(b7 + w7_0 * x0 + w7_1 * x1 + w7_2 * x2 + w7_3 * x3 + w7_4 * x4);
            double h8 = Math.Tanh(b8 + w8_0 * x0 + w8_1 * x1 + w8_2 * x2 + w8_3 * x3 + w8_4 * x4);
            double h9 = Math.Tanh(b9 + w9_0 * x0 + w9_1 * x1 + w9_2 * x2 + w9_3 * x3 + w9_4 * x4);
            double h10 = Math.Tanh(b10 + w10_0 * x0 + w10_1 * x1 + w10_2 * x2 + w10_3 * x3 + w10_4 * x4);
            double h11 = Math.Tanh(b11 + w11_0 * x0 + w11_1 * x1 + w11_2 * x2 + w11_3 * x3 + w11_4 * x4);
            double h12 = Math.Tanh(b12 + w12_0 * x0 + w12_1 * x1 + w12_2 * x2 + w12_3 * x3 + w12_4 * x4);
            double h13 = Math.Tanh(b13 + w13_0 * x0 + w13_1 * x1 + w13_2 * x2 + w13_3 * x3 + w13_4 * x4);
            double h14 = Math.Tanh(b14 + w14_0 * x0 + w14_1 * x1 + w14_2 * x2 + w14_3 * x3 + w14_4 * x4);
            double h15 = Math.Tanh(b15 + w15_0 * x0 + w15_1 * x1 + w15_2 * x2 + w15_3 * x3 + w15_4 * x4);

            // Output layer
            y0 = b_out + w_out0 * h0 + w_out1 * h1 + w_out2 * h2 + w_out3 * h3 + w_out4 * h4 + w_out5 * h5 + w_out6 * h6 + w_out7 * h7 + w_out8 * h8 + w_out9 * h9 + w_out10 * h10 + w_out11 * h11 + w_out12 * h12 + w_out13 * h13 + w_out14 * h14 + w_out15 * h15;
        }
        #endregion

        /// <summary>
        /// Treats y as a fractional position into table x and interpolates linearly between
        /// x[floor(y)] and the next entry, then clamps to [xmin, xmax]. x holds the values and y
        /// the position. Positions below 0 return xmin, and positions whose floor exceeds n - 2
        /// return xmax regardless of the last entry, so the interpolated range is 0 &lt;= y &lt; n
        /// - 1.
        /// </summary>
        static private double LinearInterpolate(double xmin, double xmax, double[] x, double y)
        {
            int index;
            int n;
            double x_delta;
            double r;

            // The floor, cast to int, picks the lower neighbour; any negative floor, e.g. y = -0.3
            // giving -1, returns xmin without reading the table.
            if ((index = (int)Math.Floor(y)) < 0)
                return xmin;

            // n is the table length; the next check keeps index + 1 within the array for the read
            // of x[index + 1].
            n = x.Length;

            // With 23 entries, y = 21.9 still interpolates between x[21] and x[22], while y = 22.0
            // returns xmax.
            if (index > n - 2)
                return xmax;

            // Fractional part, in [0, 1); for y = 15.25 it is 0.25.
            x_delta = y - index;
            // Two-point interpolation; on cl13_4_new with y = 15.25 this gives 1.5 + 0.25 * (2.0 -
            // 1.5) = 1.625. Ascending tables keep the result non-decreasing in y.
            r = x[index] + x_delta * (x[index + 1] - x[index]);
            // Clamping after interpolation matters because the tables extend beyond their limits:
            // on cl13_4_new, y = 21.5 yields 7.5, which is returned as 6.0.
            if (r > xmax)
                return xmax;
            // Lower clamp; on cl13_4_new, y = 0.5 interpolates to -0.75 and returns -0.6.
            if (r < xmin)
                return xmin;

            return r;


        }

        /// <summary>
        /// Returns K13 for the given area and flow ratios. For TeeType.Divider it returns the
        /// MillerChart value unchanged. Otherwise it blends that value, weighted by Qratio, with
        /// the angle's fitted value for 30°, 45°, 60° or 90°, and uses kStatus to report whether
        /// the blend reached that angle's lower or upper limit. kStatus is always assigned.
        /// </summary>
        static public double getK13(double Aratio, double Qratio, TeeAngle angle, TeeType flow_mode, out MillerChartStatus kStatus)
        {
            // Default status; both the Divider return and any result inside the limits leave it as
            // OK.
            kStatus = MillerChartStatus.OK;

            double x0, x1, x2, x3, x4;
            // k_max and k_min start at ±1e10 and keep those values for angles without a fit, so
            // for those angles kStatus changes only if the result reaches ±1e10.
            double ret_val, k_max = 1.0E10, k_min = -1.0E10;

            double kMillerOriginal = double.NaN;

            // The MillerChart value is needed on every path: as the Divider result, as the whole
            // result for unfitted angles, and as the Qratio-weighted part of the blend, so it is
            // fetched first.
            kMillerOriginal = MillerChart.getK13(Aratio, Qratio, angle, flow_mode);

            // Divider returns before the blend and the status checks, so kStatus stays OK whatever
            // the value.
            if (flow_mode == TeeType.Divider)
            {
                return kMillerOriginal;
            }

            // Inputs shared by every fit in this method; the order x0..x4 must match the weight
            // indices inside each m13_* function.
            x0 = Qratio;
            x1 = Aratio;
            // Example: Qratio = 0.5 and Aratio = 2 give x2 = 0.25, x3 = 4, x4 = 1.
            x2 = x0 * x0;
            x3 = x1 * x1;
            x4 = x0 * x1;

            // Each fitted case runs the same four steps: evaluate the network, shift by one to a
            // zero-based position, interpolate in the angle's table, and load that table's limits
            // for the status check.
            switch (angle)
            {
                case TeeAngle._30:
                    m13_4_new(x0, x1, x2, x3, x4, out ret_val);
                    // The network output is treated as a one-based position; subtracting one makes
                    // an output of 1 land on cl13_4_new[0].
                    ret_val = ret_val - 1;
                    // After this call ret_val is a coefficient within [-0.6, 6.0]; the network
                    // value itself is not kept.
                    ret_val = LinearInterpolate(min_13_4_new, max_13_4_new, cl13_4_new, ret_val);
                    // Limits are set only in fitted cases, so the status check compares against
                    // the same bounds the interpolation used.
                    k_min = min_13_4_new;
                    k_max = max_13_4_new;
                    break;
                case TeeAngle._45:
                    m13_6_new(x0, x1, x2, x3, x4, out ret_val);
                    ret_val = ret_val - 1;
                    ret_val = LinearInterpolate(min_13_6_new, max_13_6_new, cl13_6_new, ret_val);
                    k_min = min_13_6_new;
                    k_max = max_13_6_new;
                    break;
                case TeeAngle._60:
                    m13_8_new(x0, x1, x2, x3, x4, out ret_val);
                    ret_val = ret_val - 1;
                    ret_val = LinearInterpolate(min_13_8_new, max_13_8_new, cl13_8_new, ret_val);
                    k_min = min_13_8_new;
                    k_max = max_13_8_new;
                    break;
                case TeeAngle._90:
                    m13_10_new(x0, x1, x2, x3, x4, out ret_val);
                    ret_val = ret_val - 1;
                    ret_val = LinearInterpolate(min_13_10_new, max_13_10_new, cl13_10_new, ret_val);
                    k_min = min_13_10_new;
                    k_max = max_13_10_new;
                    break;
                // For 120°, 135° and 150° the fitted part equals the MillerChart value k, so the
                // blend Qratio*k + (1 - Qratio)*k returns k for any Qratio.
                case TeeAngle._120:
                case TeeAngle._135:
                case TeeAngle._150:
                    ret_val = kMillerOriginal;
                    break;
                // Any other TeeAngle value sets the fitted part to 0, so the blend reduces to
                // Qratio times the MillerChart value; Qratio = 0.4 and k = 1.5 give 0.6.
                default:
                    ret_val = 0;
                    break;
            }

            // Weighted blend: Qratio = 0 gives the pure fitted value, Qratio = 1 the pure
            // MillerChart value. Example: Qratio = 0.25, k = 0.8 and fitted -0.3 give 0.2 - 0.225
            // = -0.025. Qratio outside [0, 1] extrapolates, and the result is not clamped, so it
            // can pass k_min or k_max even though the fitted part cannot.
            ret_val = Qratio * kMillerOriginal + (1 - Qratio) * ret_val;

            // Using <= and >= flags a result sitting exactly on a limit: with Qratio = 0 and the
            // fitted value clamped to -0.6, a 30° call reports KbelowMin. If the result is NaN
            // both comparisons are false and the status stays OK.
            if (ret_val <= k_min)
                kStatus = MillerChartStatus.KbelowMin;
            else if (ret_val >= k_max)
                kStatus = MillerChartStatus.KaboveMax;

            return ret_val;
        }
        /// <summary>
        /// Same procedure as getK13 for K23, using the 13-5, 13-7 and 13-9 fits for 30°, 45° and
        /// 60°. At 90° and above it falls back to MillerChart.getK23, and Divider returns that
        /// value directly.
        /// </summary>
        static public double getK23(double Aratio, double Qratio, TeeAngle angle, TeeType flow_mode, out MillerChartStatus kStatus)
        {
            kStatus = MillerChartStatus.OK;
            double x0, x1, x2, x3, x4;
            double ret_val, k_max = 1.0E10, k_min = -1.0E10;

            double kMillerOriginal = double.NaN;

            // Fetched before the Divider test because every later path reads it, either alone or
            // as the Qratio-weighted part.
            kMillerOriginal = MillerChart.getK23(Aratio, Qratio, angle, flow_mode);

            // As in getK13, Divider skips the blend and leaves kStatus as OK.
            if (flow_mode == TeeType.Divider)
            {
                return kMillerOriginal;
            }

            // Built exactly as in getK13; the K23 networks expect the same input order.
            x0 = Qratio;
            x1 = Aratio;
            x2 = x0 * x0;
            x3 = x1 * x1;
            x4 = x0 * x1;

            switch (angle)
            {
                // 30° K23: the position from m13_5_new minus one is looked up in cl13_5_new and
                // limited to -4.0..0.15.
                case TeeAngle._30:
                    m13_5_new(x0, x1, x2, x3, x4, out ret_val);
                    ret_val = ret_val - 1;
                    // Example: a network output of 13 gives position 12, which is cl13_5_new[12] =
                    // 0.0; an output of 20.5 gives position 19.5, interpolating 0.1 and 0.125 to
                    // 0.1125.
                    ret_val = LinearInterpolate(min_13_5_new, max_13_5_new, cl13_5_new, ret_val);
                    k_min = min_13_5_new;
                    k_max = max_13_5_new;
                    break;
                // 45° K23 uses cl13_7_new with limits -3.0..0.2.
                case TeeAngle._45:
                    m13_7_new(x0, x1, x2, x3, x4, out ret_val);
                    ret_val = ret_val - 1;
                    ret_val = LinearInterpolate(min_13_7_new, max_13_7_new, cl13_7_new, ret_val);
                    k_min = min_13_7_new;
                    k_max = max_13_7_new;

                    break;
                // 60° K23 uses cl13_9_new with limits -1.0..0.3.
                case TeeAngle._60:
                    m13_9_new(x0, x1, x2, x3, x4, out ret_val);
                    ret_val = ret_val - 1;
                    ret_val = LinearInterpolate(min_13_9_new, max_13_9_new, cl13_9_new, ret_val);
                    k_min = min_13_9_new;
                    k_max = max_13_9_new;

                    break;
                // Unlike getK13, 90° has no K23 fit and joins the angles whose blend returns the
                // MillerChart value unchanged.
                case TeeAngle._90:
                case TeeAngle._120:
                case TeeAngle._135:
                case TeeAngle._150:
                    ret_val = kMillerOriginal;
                    break;
                // Unknown angles give Qratio times the MillerChart value, as in getK13.
                default:
                    ret_val = 0;
                    break;
            }

            // Same blend as getK13; the fitted part is bounded by the table limits but the result
            // is not.
            ret_val = Qratio * kMillerOriginal + (1 - Qratio) * ret_val;

            // The blend, not the fitted part, is compared with the limits loaded above; for angles
            // without a fit the ±1e10 defaults apply.
            if (ret_val <= k_min)
                kStatus = MillerChartStatus.KbelowMin;
            else if (ret_val >= k_max)
                kStatus = MillerChartStatus.KaboveMax;

            // kStatus has been assigned on every path before this return.
            return ret_val;
        }
    }
}
