using System;
using System.Runtime.InteropServices;

namespace BelneLia.Hydraulics.TeeJunctionMethodLib
{
    [ComVisible(false)]
    public class MillerChartUpdated
    {        
        #region Piecewise ranges

        /// <summary>
        /// These are the clamp limits and status thresholds for each table. Each pair must satisfy
        /// min &lt; max and should lie within the span of its matching cl13_*_new table.
        /// </summary>
        const double min_13_4_new = -0.6, max_13_4_new = 6.0, min_13_5_new = -4.0, max_13_5_new = 0.15, min_13_6_new = -0.6, max_13_6_new = 8.0, min_13_7_new = -3.0, max_13_7_new = 0.2, min_13_8_new = -0.6, max_13_8_new = 5.0, min_13_9_new = -1.0, max_13_9_new = 0.3, min_13_10_new = -0.6, max_13_10_new = 8.0;
        #endregion
        #region Approximation Function 13-4

        /// <summary>
        /// This table is indexed by position through LinearInterpolate, so its entries must stay in
        /// ascending order. Inserting or removing an entry shifts every value the 13-4 network maps
        /// to.
        /// </summary>
        private static Double[] cl13_4_new = { -0.8000, -0.7000, -0.6000, -0.4000, -0.2000, -0.1000, 0.0000, 0.1000, 0.2000, 0.2500, 0.3000, 0.4000, 0.6000, 0.8000, 1.0000, 1.5000, 2.0000, 3.0000, 4.0000, 5.0000, 6.0000, 7.0000, 8.0000 };

        /// <summary>
        /// Evaluates a fixed network with one hidden layer of 16 tanh units over the five inputs
        /// built in getK13/getK23. Each hidden unit takes one bias and five input weights, and the
        /// output adds a bias to 16 weighted hidden values. The result is a fractional table
        /// position, not a coefficient.
        /// </summary>
        private static void m13_4_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        {
            double et = -0.491255635, v = 2.0778536, w = -6.53812044, x = 0.304948591, y = -2.90504263, z = 0.37998494, aa = -5.57587761, ab = 6.10849926, ac = -5.14201629, ad = 0.380961347, ae = -6.05193059, af = 1.74781038, ag = -0.458511883, ah = 4.97020704, ai = -5.18652359, aj = -4.71091948, ak = 0.127747092, al = 0.0279591677, am = 0.529318696, an = 0.182284798, ao = -2.1783861, ap = -4.64085937, aq = -0.175883089, ar = 2.24202472, @as = 4.29797209, at = -5.90765503, au = 3.76338592, av = -0.185730777, aw = -4.17545738, ax = 4.0713246, ay = 0.618325077, az = 10.6385623, ba = -2.29222518, bb = -4.06476883, bc = 2.06500417, bd = -8.44213982, be = -11.1252604, bf = 17.7050841, bg = 6.91200734, bh = -14.2898885, bi = 4.72197212, bj = -0.465376054, bk = 0.322077594, bl = 1.76518053, bm = -0.533420054, bn = 2.55414027, bo = 13.0302794, bp = 2.01297168, bq = 1.67178433, br = -12.402523, bs = -8.29249415, bt = -6.16947423, bu = 3.30149499, bv = 2.20672969, bw = 1.76688273, bx = 13.8910134, by = 44.1948626, bz = -7.71242835, ca = -5.82615138, cb = 9.65819397, cc = -36.8104394, cd = -16.9827809, ce = 16.0437039, cf = 5.00903859, cg = -13.0715395, ch = 7.71334123, ci = 58.5516, cj = -18.810959, ck = 0.613018654, cl = 2.66615018, cm = -29.4933218, cn = -7.51803416, co = 6.21570532, cp = 21.7783348, cq = 13.4091996, cr = -31.0357628, cs = -7.55842923, ct = 17.2960859, cu = 3.4976946, cv = -11.2355364, cw = -2.56407154, cx = -30.9951797, cy = -14.4563274, cz = 5.10152789, da = 9.85082807, db = 19.8353874, dc = 56.6242321, dd = -21.0491534, de = -25.7272581, df = -6.05661848, dg = 5.71874665, dh = 8.2053572, di = -3.88498149, dj = -9.90696975, dk = 5.44967267, dl = 2.41734469, dm = -4.69800094, dn = 3.59101993, @do = 2.63187949, dp = -1.94582872, dq = 2.44617622, dr = -0.255194981, ds = 7.39909017, dt = -0.13386857, du = -7.53149863, dv = 1.53981326, dw = -3.29057528, dx = -5.74329564, dy = 14.2829411, dz = -2.38167375, ea = -0.371352241, eb = 7.06008005, ec = -2.51598869;


            // Hidden layers
            double ed = Math.Tanh(et + ak * x0 + al * x1 + am * x2 + an * x3 + ao * x4);
            double ee = Math.Tanh(v + ap * x0 + aq * x1 + ar * x2 + @as * x3 + at * x4);
            double ef = Math.Tanh(w + au * x0 + av * x1 + aw * x2 + ax * x3 + ay * x4);
            double eg = Math.Tanh(x + az * x0 + ba * x1 + bb * x2 + bc * x3 + bd * x4);
            double eh = Math.Tanh(y + be * x0 + bf * x1 + bg * x2 + bh * x3 + bi * x4);
            double ei = Math.Tanh(z + bj * x0 + bk * x1 + bl * x2 + bm * x3 + bn * x4);
            double ej = Math.Tanh(aa + bo * x0 + bp * x1 + bq * x2 + br * x3 + bs * x4);
            double ek = Math.Tanh(ab + bt * x0 + bu * x1 + bv * x2 + bw * x3 + bx * x4);
            double el = Math.Tanh(ac + by * x0 + bz * x1 + ca * x2 + cb * x3 + cc * x4);
            double em = Math.Tanh(ad + cd * x0 + ce * x1 + cf * x2 + cg * x3 + ch * x4);
            double en = Math.Tanh(ae + ci * x0 + cj * x1 + ck * x2 + cl * x3 + cm * x4);
            double eo = Math.Tanh(af + cn * x0 + co * x1 + cp * x2 + cq * x3 + cr * x4);
            double ep = Math.Tanh(ag + cs * x0 + ct * x1 + cu * x2 + cv * x3 + cw * x4);
            double eq = Math.Tanh(ah + cx * x0 + cy * x1 + cz * x2 + da * x3 + db * x4);
            double er = Math.Tanh(ai + dc * x0 + dd * x1 + de * x2 + df * x3 + dg * x4);
            double es = Math.Tanh(aj + dh * x0 + di * x1 + dj * x2 + dk * x3 + dl * x4);

            // Output layer
            y0 = dm + dn * ed + @do * ee + dp * ef + dq * eg + dr * eh + ds * ei + dt * ej + du * ek + dv * el + dw * em + dx * en + dy * eo + dz * ep + ea * eq + eb * er + ec * es;
        }
        #endregion
        #region Approximation Function 13-5
        private static Double[] cl13_5_new = { -8.0000, -6.0000, -5.0000, -4.0000, -2.0000, -1.5000, -1.0000, -0.8000, -0.6000, -0.4000, -0.2000, -0.1000, 0.0000, 0.0125, 0.0250, 0.0375, 0.0500, 0.0625, 0.0750, 0.1000, 0.1250, 0.1500 };

        private static void m13_5_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            double et = 6.07442241, v = -1.77968271, w = -5.90175574, x = 4.04276441, y = -11.4467013, z = 2.84123476, aa = 5.80633555, ab = -4.67919083, ac = -5.05866916, ad = -9.58915905, ae = 6.09173098, af = -0.0900520692, ag = -0.459264886, ah = -8.42913887, ai = 12.2871113, aj = 9.71224659, ak = -19.3714221, al = 18.2505537, am = 13.876902, an = -4.78426308, ao = -15.3178026, ap = -5.44719559, aq = 0.0957258279, ar = 38.3981144, @as = 18.5338035, at = -25.173964, au = -7.66352816, av = 29.6631055, aw = -6.72036258, ax = -8.48644209, ay = -17.7006036, az = 3.91300295, ba = -15.5368277, bb = -9.72310522, bc = 0.960575907, bd = 16.6923488, be = 6.79406691, bf = 28.4039076, bg = 5.76122059, bh = 1.70889113, bi = -30.7024802, bj = -11.1038372, bk = -4.60152832, bl = 25.8478844, bm = -1.02887417, bn = 21.6875661, bo = -19.0099693, bp = -0.940737178, bq = -4.60658293, br = -3.7298028, bs = 21.7036147, bt = -10.5983705, bu = 22.6246522, bv = -7.16738349, bw = -10.4351793, bx = 6.37735861, by = 20.6582932, bz = -9.8167633, ca = -4.91181283, cb = 16.0370788, cc = -17.0137078, cd = -5.51624852, ce = 30.1979582, cf = 15.8615873, cg = -29.0659319, ch = -24.0731412, ci = 10.8528507, cj = -28.0911819, ck = 6.65447125, cl = 23.233649, cm = -12.1172665, cn = -0.943080526, co = -4.89408338, cp = 1.20265094, cq = 7.97720988, cr = 7.34554874, cs = -2.63559393, ct = 4.86105867, cu = -17.300346, cv = -4.91712484, cw = 8.57339111, cx = -10.7307636, cy = 32.8101303, cz = 9.21627911, da = -7.5143723, db = -18.6853809, dc = -4.30915336, dd = -23.5865001, de = -17.2115542, df = 11.180901, dg = 23.9219405, dh = -12.9324528, di = -1.31659357, dj = -9.42779834, dk = -8.62353815, dl = 11.286617, dm = 8.19750959, dn = 1.25815971, @do = 1.20161847, dp = 3.81727408, dq = 1.92313556, dr = 1.40594847, ds = 1.53165752, dt = 2.30111973, du = -4.26947602, dv = -1.64309026, dw = -1.15232098, dx = 3.28568555, dy = 2.32339148, dz = 3.84447336, ea = 4.88877885, eb = 0.430118757, ec = 0.338525314;

            // Hidden layers
            double ed = Math.Tanh(et + ak * x0 + al * x1 + am * x2 + an * x3 + ao * x4);
            double ee = Math.Tanh(v + ap * x0 + aq * x1 + ar * x2 + @as * x3 + at * x4);
            double ef = Math.Tanh(w + au * x0 + av * x1 + aw * x2 + ax * x3 + ay * x4);
            double eg = Math.Tanh(x + az * x0 + ba * x1 + bb * x2 + bc * x3 + bd * x4);
            double eh = Math.Tanh(y + be * x0 + bf * x1 + bg * x2 + bh * x3 + bi * x4);
            double ei = Math.Tanh(z + bj * x0 + bk * x1 + bl * x2 + bm * x3 + bn * x4);
            double ej = Math.Tanh(aa + bo * x0 + bp * x1 + bq * x2 + br * x3 + bs * x4);
            double ek = Math.Tanh(ab + bt * x0 + bu * x1 + bv * x2 + bw * x3 + bx * x4);
            double el = Math.Tanh(ac + by * x0 + bz * x1 + ca * x2 + cb * x3 + cc * x4);
            double em = Math.Tanh(ad + cd * x0 + ce * x1 + cf * x2 + cg * x3 + ch * x4);
            double en = Math.Tanh(ae + ci * x0 + cj * x1 + ck * x2 + cl * x3 + cm * x4);
            double eo = Math.Tanh(af + cn * x0 + co * x1 + cp * x2 + cq * x3 + cr * x4);
            double ep = Math.Tanh(ag + cs * x0 + ct * x1 + cu * x2 + cv * x3 + cw * x4);
            double eq = Math.Tanh(ah + cx * x0 + cy * x1 + cz * x2 + da * x3 + db * x4);
            double er = Math.Tanh(ai + dc * x0 + dd * x1 + de * x2 + df * x3 + dg * x4);
            double es = Math.Tanh(aj + dh * x0 + di * x1 + dj * x2 + dk * x3 + dl * x4);

            // Output layer
            y0 = dm + dn * ed + @do * ee + dp * ef + dq * eg + dr * eh + ds * ei + dt * ej + du * ek + dv * el + dw * em + dx * en + dy * eo + dz * ep + ea * eq + eb * er + ec * es;
        }
        #endregion
        #region Approximation Function 13-6
        private static Double[] cl13_6_new = { -0.6000, -0.4000, -0.2000, 0.0000, 0.2000, 0.3000, 0.4000, 0.6000, 0.8000, 1.0000, 1.5000, 2.0000, 2.5000, 3.0000, 4.0000, 5.0000, 6.0000, 8.0000, 10.0000, 15.0000 };

        private static void m13_6_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            double et = 0.00922369078, v = -0.0905100128, w = -0.0408037556, x = 2.96190466, y = 3.1926408, z = 7.60672909, aa = -8.37022687, ab = 1.7154236, ac = 2.8413687, ad = 0.286390585, ae = -0.0160334561, af = 0.650567669, ag = -6.20508604, ah = -1.99356409, ai = -4.04251281, aj = -2.94427744, ak = 8.78225744, al = -22.5191996, am = -6.06135285, an = 5.1254608, ao = 11.3896165, ap = 4.96738028, aq = 12.436353, ar = -2.04743027, @as = -7.42130739, at = -9.88483194, au = -12.3192404, av = 19.439808, aw = 4.55060893, ax = -14.2743219, ay = 4.36794859, az = 1.2861668, ba = -6.48275139, bb = 4.78093788, bc = 11.0633329, bd = -11.939878, be = -19.8142003, bf = 6.7463252, bg = 21.9577751, bh = 14.1174994, bi = -23.0722347, bj = -8.18506093, bk = 1.31243633, bl = -2.88556942, bm = -4.12392324, bn = 7.54690445, bo = 29.9902935, bp = -7.25370982, bq = -11.9051467, br = -5.7641307, bs = -6.12220494, bt = 18.2132857, bu = 16.0293306, bv = -7.04568373, bw = -4.12115314, bx = -8.76351116, by = -15.9734106, bz = 10.5147639, ca = 5.00093996, cb = 1.54041871, cc = 8.36895981, cd = -6.28640605, ce = 1.57673975, cf = 2.44282778, cg = -1.0084964, ch = 2.66808983, ci = 5.32206976, cj = -11.0442545, ck = -1.5453129, cl = 3.60549275, cm = -4.15931005, cn = 12.0644434, co = 5.48735079, cp = -7.21549816, cq = 15.5501007, cr = -20.9539718, cs = 7.66071979, ct = 3.81915051, cu = -9.86726351, cv = -3.87732079, cw = 4.72367621, cx = 31.6940876, cy = -34.6919818, cz = -17.6618716, da = 23.8066401, db = -1.68811817, dc = 60.0614235, dd = -30.0090935, de = -33.538759, df = 15.6255692, dg = -10.6926756, dh = 20.3093942, di = -5.23096912, dj = -16.1480115, dk = -8.72053719, dl = 7.82131334, dm = -9.94809058, dn = 5.8046832, @do = -1.47728837, dp = -4.96848048, dq = 6.09401186, dr = -2.50125394, ds = -2.93595241, dt = 0.600683644, du = -8.25752679, dv = 2.74382926, dw = -4.61813779, dx = -3.4765366, dy = 17.0988451, dz = -8.30143061, ea = -1.50897883, eb = 1.14288289, ec = -1.38242333;

            // Hidden layers
            double ed = Math.Tanh(et + ak * x0 + al * x1 + am * x2 + an * x3 + ao * x4);
            double ee = Math.Tanh(v + ap * x0 + aq * x1 + ar * x2 + @as * x3 + at * x4);
            double ef = Math.Tanh(w + au * x0 + av * x1 + aw * x2 + ax * x3 + ay * x4);
            double eg = Math.Tanh(x + az * x0 + ba * x1 + bb * x2 + bc * x3 + bd * x4);
            double eh = Math.Tanh(y + be * x0 + bf * x1 + bg * x2 + bh * x3 + bi * x4);
            double ei = Math.Tanh(z + bj * x0 + bk * x1 + bl * x2 + bm * x3 + bn * x4);
            double ej = Math.Tanh(aa + bo * x0 + bp * x1 + bq * x2 + br * x3 + bs * x4);
            double ek = Math.Tanh(ab + bt * x0 + bu * x1 + bv * x2 + bw * x3 + bx * x4);
            double el = Math.Tanh(ac + by * x0 + bz * x1 + ca * x2 + cb * x3 + cc * x4);
            double em = Math.Tanh(ad + cd * x0 + ce * x1 + cf * x2 + cg * x3 + ch * x4);
            double en = Math.Tanh(ae + ci * x0 + cj * x1 + ck * x2 + cl * x3 + cm * x4);
            double eo = Math.Tanh(af + cn * x0 + co * x1 + cp * x2 + cq * x3 + cr * x4);
            double ep = Math.Tanh(ag + cs * x0 + ct * x1 + cu * x2 + cv * x3 + cw * x4);
            double eq = Math.Tanh(ah + cx * x0 + cy * x1 + cz * x2 + da * x3 + db * x4);
            double er = Math.Tanh(ai + dc * x0 + dd * x1 + de * x2 + df * x3 + dg * x4);
            double es = Math.Tanh(aj + dh * x0 + di * x1 + dj * x2 + dk * x3 + dl * x4);

            // Output layer
            y0 = dm + dn * ed + @do * ee + dp * ef + dq * eg + dr * eh + ds * ei + dt * ej + du * ek + dv * el + dw * em + dx * en + dy * eo + dz * ep + ea * eq + eb * er + ec * es;
        }
        #endregion
        #region Approximation Function 13-7
        private static Double[] cl13_7_new = { -6.0000, -4.0000, -3.0000, -2.0000, -1.5000, -1.0000, -0.8000, -0.6000, -0.4000, -0.2000, -0.1000, 0.0000, 0.1000, 0.1500, 0.2000 };

        private static void m13_7_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            double et = 3.70752687, v = -3.66395841, w = -0.262193693, x = 0.718213221, y = 2.79537157, z = 3.88342973, aa = 0.205323853, ab = -2.84174769, ac = -3.80327208, ad = -2.9553969, ae = 2.04041908, af = 0.253143725, ag = -1.40746255, ah = -4.11182919, ai = 1.07918005, aj = -0.096367867, ak = -11.3845615, al = 6.06522968, am = 3.08894767, an = -0.155630381, ao = -6.78280815, ap = -5.37265522, aq = 0.129173611, ar = -6.44044271, @as = 0.324406089, at = -1.41532293, au = -2.31470605, av = -0.2158565, aw = 2.42336586, ax = 0.323701717, ay = -3.06002454, az = -1.28082601, ba = 0.452407371, bb = -0.639162782, bc = 0.223451704, bd = -0.226819, be = -8.32542702, bf = 5.34276894, bg = 2.30869533, bh = -6.22023959, bi = 6.72196869, bj = -1.13935882, bk = 3.88833602, bl = -5.17946197, bm = 0.256036128, bn = 1.97362203, bo = -3.21901586, bp = 1.69510014, bq = -2.39511499, br = 1.85525426, bs = -5.32904242, bt = 3.93922439, bu = 2.56246909, bv = 1.06866053, bw = -3.20713976, bx = -9.48082685, by = 6.54012759, bz = 2.06779111, ca = -3.6012813, cb = 0.811521247, cc = -2.80559138, cd = 3.48251566, ce = -3.49933317, cf = 0.850168969, cg = -3.24739947, ch = -4.16250235, ci = -5.23468953, cj = -4.92241527, ck = 8.82817275, cl = 3.67807413, cm = -4.69766136, cn = -0.0426506144, co = 1.50335725, cp = 1.9006986, cq = 6.38711455, cr = 2.01294206, cs = 8.05823216, ct = -3.43186517, cu = -4.75180566, cv = -0.629899353, cw = 4.06211671, cx = -1.09012486, cy = -2.08718102, cz = -0.0725823208, da = -0.0544172758, db = -0.5174779, dc = 4.14717552, dd = -4.34402638, de = 5.69911182, df = 3.08093499, dg = -1.31151456, dh = 1.41505976, di = 5.4225921, dj = -6.45368992, dk = 4.94597761, dl = -9.03592879, dm = 3.55610252, dn = -0.43374155, @do = -0.955215742, dp = 4.16994921, dq = 0.331482992, dr = 4.61886145, ds = 0.997154978, dt = -0.227843756, du = 4.94848091, dv = -1.19352028, dw = -3.45389586, dx = -2.05559593, dy = 1.96863848, dz = -2.54920986, ea = -1.00988001, eb = 2.40105167, ec = 0.877222976;

            // Hidden layers
            double ed = Math.Tanh(et + ak * x0 + al * x1 + am * x2 + an * x3 + ao * x4);
            double ee = Math.Tanh(v + ap * x0 + aq * x1 + ar * x2 + @as * x3 + at * x4);
            double ef = Math.Tanh(w + au * x0 + av * x1 + aw * x2 + ax * x3 + ay * x4);
            double eg = Math.Tanh(x + az * x0 + ba * x1 + bb * x2 + bc * x3 + bd * x4);
            double eh = Math.Tanh(y + be * x0 + bf * x1 + bg * x2 + bh * x3 + bi * x4);
            double ei = Math.Tanh(z + bj * x0 + bk * x1 + bl * x2 + bm * x3 + bn * x4);
            double ej = Math.Tanh(aa + bo * x0 + bp * x1 + bq * x2 + br * x3 + bs * x4);
            double ek = Math.Tanh(ab + bt * x0 + bu * x1 + bv * x2 + bw * x3 + bx * x4);
            double el = Math.Tanh(ac + by * x0 + bz * x1 + ca * x2 + cb * x3 + cc * x4);
            double em = Math.Tanh(ad + cd * x0 + ce * x1 + cf * x2 + cg * x3 + ch * x4);
            double en = Math.Tanh(ae + ci * x0 + cj * x1 + ck * x2 + cl * x3 + cm * x4);
            double eo = Math.Tanh(af + cn * x0 + co * x1 + cp * x2 + cq * x3 + cr * x4);
            double ep = Math.Tanh(ag + cs * x0 + ct * x1 + cu * x2 + cv * x3 + cw * x4);
            double eq = Math.Tanh(ah + cx * x0 + cy * x1 + cz * x2 + da * x3 + db * x4);
            double er = Math.Tanh(ai + dc * x0 + dd * x1 + de * x2 + df * x3 + dg * x4);
            double es = Math.Tanh(aj + dh * x0 + di * x1 + dj * x2 + dk * x3 + dl * x4);

            // Output layer
            y0 = dm + dn * ed + @do * ee + dp * ef + dq * eg + dr * eh + ds * ei + dt * ej + du * ek + dv * el + dw * em + dx * en + dy * eo + dz * ep + ea * eq + eb * er + ec * es;
        }
        #endregion
        #region Approximation Function 13-8
        private static Double[] cl13_8_new = { -0.8000, -0.6000, -0.4000, -0.2000, 0.0000, 0.2000, 0.4000, 0.6000, 0.8000, 1.0000, 1.5000, 2.0000, 3.0000, 4.0000, 5.0000, 6.0000, 7.0000, 8.0000, 10.0000 };

        private static void m13_8_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            double et = 0.448522388, v = 0.0603054281, w = 0.365415955, x = 1.60803445, y = 0.302541875, z = 9.76312105, aa = -0.940214275, ab = -2.47259016, ac = -1.81543173, ad = -0.149879537, ae = 1.08873775, af = 0.603051998, ag = -0.701419283, ah = 0.189392569, ai = -0.0795972107, aj = -0.481577656, ak = -8.20631173, al = -3.28567973, am = -13.5815473, an = 1.09120616, ao = 13.8000436, ap = -0.0141544126, aq = -2.18327202, ar = -3.02597727, @as = 4.08812304, at = -5.90044146, au = -20.5419911, av = 6.48472085, aw = 3.61139604, ax = -5.39060089, ay = 15.9832473, az = -11.7211999, ba = -0.168064685, bb = 9.0853647, bc = 1.62088241, bd = 2.98303669, be = -11.0261168, bf = 7.91575356, bg = 5.80279783, bh = -1.27423664, bi = -1.31133706, bj = -7.27580278, bk = -0.908786386, bl = 3.38932797, bm = -6.70996943, bn = 4.17432762, bo = -8.05934589, bp = 17.0713404, bq = 3.5725956, br = -8.12105584, bs = -7.79474769, bt = 3.75836162, bu = 19.2296634, bv = -1.11818951, bw = 3.43026048, bx = -17.8473162, by = 16.9568543, bz = 6.29024305, ca = -13.1638486, cb = -1.06450976, cc = -3.73824346, cd = 1.7811625, ce = -2.95581297, cf = -2.3726844, cg = -0.708821458, ch = 3.4186828, ci = -9.05332056, cj = -0.349604539, ck = 6.71780641, cl = -2.5693345, cm = 6.19250535, cn = 5.71496813, co = 3.64296793, cp = -4.03896266, cq = 17.8746023, cr = -9.50262663, cs = -1.58544487, ct = 0.752777028, cu = 0.517296645, cv = 3.66471978, cw = -10.5783706, cx = -7.02126341, cy = 15.7016002, cz = 2.47214834, da = -9.4333987, db = -2.21618073, dc = 16.704064, dd = -19.4432622, de = -9.71247995, df = 13.1381181, dg = -0.53173381, dh = 6.90548133, di = -4.53258012, dj = -0.137676626, dk = 3.44506248, dl = -9.08137301, dm = -8.13155987, dn = 8.80765691, @do = -1.07151832, dp = -2.99893983, dq = 1.67128691, dr = -3.44953035, ds = 3.19748747, dt = 1.33410581, du = -1.42376904, dv = 2.48183752, dw = -3.29509621, dx = -1.95347384, dy = 17.5543967, dz = -0.463460567, ea = -3.49791668, eb = 3.64517739, ec = -2.39704583;

            // Hidden layers
            double ed = Math.Tanh(et + ak * x0 + al * x1 + am * x2 + an * x3 + ao * x4);
            double ee = Math.Tanh(v + ap * x0 + aq * x1 + ar * x2 + @as * x3 + at * x4);
            double ef = Math.Tanh(w + au * x0 + av * x1 + aw * x2 + ax * x3 + ay * x4);
            double eg = Math.Tanh(x + az * x0 + ba * x1 + bb * x2 + bc * x3 + bd * x4);
            double eh = Math.Tanh(y + be * x0 + bf * x1 + bg * x2 + bh * x3 + bi * x4);
            double ei = Math.Tanh(z + bj * x0 + bk * x1 + bl * x2 + bm * x3 + bn * x4);
            double ej = Math.Tanh(aa + bo * x0 + bp * x1 + bq * x2 + br * x3 + bs * x4);
            double ek = Math.Tanh(ab + bt * x0 + bu * x1 + bv * x2 + bw * x3 + bx * x4);
            double el = Math.Tanh(ac + by * x0 + bz * x1 + ca * x2 + cb * x3 + cc * x4);
            double em = Math.Tanh(ad + cd * x0 + ce * x1 + cf * x2 + cg * x3 + ch * x4);
            double en = Math.Tanh(ae + ci * x0 + cj * x1 + ck * x2 + cl * x3 + cm * x4);
            double eo = Math.Tanh(af + cn * x0 + co * x1 + cp * x2 + cq * x3 + cr * x4);
            double ep = Math.Tanh(ag + cs * x0 + ct * x1 + cu * x2 + cv * x3 + cw * x4);
            double eq = Math.Tanh(ah + cx * x0 + cy * x1 + cz * x2 + da * x3 + db * x4);
            double er = Math.Tanh(ai + dc * x0 + dd * x1 + de * x2 + df * x3 + dg * x4);
            double es = Math.Tanh(aj + dh * x0 + di * x1 + dj * x2 + dk * x3 + dl * x4);

            // Output layer
            y0 = dm + dn * ed + @do * ee + dp * ef + dq * eg + dr * eh + ds * ei + dt * ej + du * ek + dv * el + dw * em + dx * en + dy * eo + dz * ep + ea * eq + eb * er + ec * es;
        }
        #endregion
        #region Approximation Function 13-9
        private static Double[] cl13_9_new = { -1.4000, -1.2000, -1.0000, -0.8000, -0.6000, -0.4000, -0.2000, 0.0000, 0.1000, 0.2000, 0.2500, 0.3000 };

        private static void m13_9_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            double et = 1.87016517, v = -1.61705328, w = 1.10930111, x = 2.82468477, y = -1.24894696, z = -5.43541795, aa = -2.05388231, ab = -2.70005042, ac = 0.604419105, ad = -0.607141312, ae = 2.10350651, af = 1.97203685, ag = -0.404189503, ah = 0.264266469, ai = 1.06271269, aj = 1.98186938, ak = 3.79122722, al = -3.2105877, am = -4.89193932, an = -1.39439758, ao = -2.04013162, ap = -0.0506926702, aq = 2.56139428, ar = -8.00189652, @as = -2.82943168, at = 8.26407371, au = -6.15453843, av = 10.9314162, aw = 1.30994231, ax = -11.0760371, ay = -0.208999522, az = 3.28379343, ba = -3.84224727, bb = -5.68103829, bc = -4.27805882, bd = -0.745190184, be = 11.4486145, bf = 13.6419204, bg = -18.9964762, bh = -14.8027336, bi = 13.2328046, bj = 0.388099916, bk = 2.53469519, bl = -4.86142046, bm = -0.651799231, bn = 5.59938039, bo = 7.46905934, bp = 1.62252334, bq = -7.46742685, br = 6.41205201, bs = 0.624655595, bt = -2.57150572, bu = 13.1690105, bv = 2.60845525, bw = -0.443474889, bx = -6.82202372, by = 6.7532665, bz = -0.647604259, ca = -7.78332068, cb = -2.18723579, cc = -1.24560509, cd = -1.44033621, ce = 1.48322633, cf = -5.3407226, cg = 0.116042156, ch = -1.02027615, ci = 1.4124127, cj = 1.62303644, ck = -4.01461813, cl = 5.34096528, cm = -6.51002973, cn = -5.84477081, co = -5.80125389, cp = 12.9169396, cq = 11.3271575, cr = -11.0144173, cs = 1.50694539, ct = 14.2949454, cu = -3.3752127, cv = -13.3635924, cw = -6.17644227, cx = -2.00087046, cy = 3.46906355, cz = 0.182376421, da = -0.38253625, db = -1.44276541, dc = 1.31576725, dd = -4.59389886, de = 1.56574778, df = 5.37938047, dg = -7.06921203, dh = 1.13495935, di = 3.70280647, dj = -5.24830112, dk = -2.29233227, dl = -1.61637415, dm = 0.858883426, dn = -1.71681533, @do = -1.81586884, dp = 1.65630346, dq = 0.625435873, dr = 0.604102067, ds = 2.03495242, dt = 1.46347989, du = 0.661126122, dv = 1.89537456, dw = -5.90826691, dx = -1.46551694, dy = 1.96301478, dz = -0.971217518, ea = 7.40549126, eb = 3.1418392, ec = 0.327449544;

            // Hidden layers
            double ed = Math.Tanh(et + ak * x0 + al * x1 + am * x2 + an * x3 + ao * x4);
            double ee = Math.Tanh(v + ap * x0 + aq * x1 + ar * x2 + @as * x3 + at * x4);
            double ef = Math.Tanh(w + au * x0 + av * x1 + aw * x2 + ax * x3 + ay * x4);
            double eg = Math.Tanh(x + az * x0 + ba * x1 + bb * x2 + bc * x3 + bd * x4);
            double eh = Math.Tanh(y + be * x0 + bf * x1 + bg * x2 + bh * x3 + bi * x4);
            double ei = Math.Tanh(z + bj * x0 + bk * x1 + bl * x2 + bm * x3 + bn * x4);
            double ej = Math.Tanh(aa + bo * x0 + bp * x1 + bq * x2 + br * x3 + bs * x4);
            double ek = Math.Tanh(ab + bt * x0 + bu * x1 + bv * x2 + bw * x3 + bx * x4);
            double el = Math.Tanh(ac + by * x0 + bz * x1 + ca * x2 + cb * x3 + cc * x4);
            double em = Math.Tanh(ad + cd * x0 + ce * x1 + cf * x2 + cg * x3 + ch * x4);
            double en = Math.Tanh(ae + ci * x0 + cj * x1 + ck * x2 + cl * x3 + cm * x4);
            double eo = Math.Tanh(af + cn * x0 + co * x1 + cp * x2 + cq * x3 + cr * x4);
            double ep = Math.Tanh(ag + cs * x0 + ct * x1 + cu * x2 + cv * x3 + cw * x4);
            double eq = Math.Tanh(ah + cx * x0 + cy * x1 + cz * x2 + da * x3 + db * x4);
            double er = Math.Tanh(ai + dc * x0 + dd * x1 + de * x2 + df * x3 + dg * x4);
            double es = Math.Tanh(aj + dh * x0 + di * x1 + dj * x2 + dk * x3 + dl * x4);

            // Output layer
            y0 = dm + dn * ed + @do * ee + dp * ef + dq * eg + dr * eh + ds * ei + dt * ej + du * ek + dv * el + dw * em + dx * en + dy * eo + dz * ep + ea * eq + eb * er + ec * es;
        }
        #endregion
        #region Approximation Function 13-10
        private static Double[] cl13_10_new = { -0.7000, -0.6000, -0.4000, -0.2000, 0.0000, 0.2000, 0.4000, 0.6000, 0.8000, 1.0000, 1.5000, 2.0000, 2.5000, 3.0000, 4.0000, 5.0000, 6.0000, 8.0000, 10.0000, 12.0000, 15.0000 };

        private static void m13_10_new(double x0, double x1, double x2, double x3, double x4, out double y0)
        { 
            double et = -1.11476617, v = 0.713825909, w = 5.91962431, x = -1.45598897, y = 3.12689767, z = 6.81203635, aa = 13.5585253, ab = -0.27472116, ac = 12.0661392, ad = 0.368287581, ae = -0.159249832, af = -1.6237042, ag = -1.09746659, ah = 2.41573127, ai = -1.34877235, aj = 2.27372807, ak = 11.4873109, al = -13.2199966, am = -6.96834052, an = 5.21092412, ao = 4.22418557, ap = -4.16565623, aq = -10.082368, ar = -35.617353, @as = 6.4965986, at = 18.4017524, au = 18.7419657, av = -27.1932226, aw = -8.27222103, ax = 24.1326494, ay = -27.4100004, az = 11.1830863, ba = -1.08794035, bb = -10.1666771, bc = -9.68643614, bd = 14.6081571, be = -14.2433657, bf = 6.96963906, bg = 13.6294183, bh = 17.751284, bi = -18.6167649, bj = -5.78648429, bk = -8.07140526, bl = 0.79973069, bm = 4.04057341, bn = 0.211556942, bo = -0.921912359, bp = -17.2399121, bq = 3.2206743, br = 4.37487842, bs = -2.31958742, bt = -0.947214307, bu = 7.52883187, bv = 31.3386538, bw = -2.78183972, bx = -15.2740519, by = -18.2899707, bz = -1.13242294, ca = 7.6226923, cb = 17.4988166, cc = -1.85557933, cd = -12.2882226, ce = 4.01833808, cf = 12.1298249, cg = 6.11353014, ch = -11.699062, ci = -7.16776752, cj = -5.016582, ck = -3.95849237, cl = 1.28589944, cm = 16.4055783, cn = 23.1356848, co = -4.93199789, cp = -3.11270265, cq = 6.0527901, cr = -21.305953, cs = 10.7698885, ct = -8.50773652, cu = -9.08359299, cv = -5.29982936, cw = 11.4747521, cx = -30.2423502, cy = 62.4031081, cz = 25.7629372, da = -9.17541788, db = -51.9701111, dc = 18.2598516, dd = -12.8172639, de = -4.88985, df = 12.898558, dg = -12.6108534, dh = -7.07661941, di = -8.93559099, dj = -4.94633589, dk = 7.27747524, dl = -0.609998445, dm = -9.42404473, dn = 6.8385153, @do = -10.7952685, dp = 0.111223004, dq = 2.04199551, dr = 2.12241661, ds = 0.580868155, dt = 3.09109436, du = -15.8481999, dv = 22.980448, dw = 3.02657888, dx = 3.43962593, dy = 3.33122856, dz = -3.76382011, ea = -1.15297317, eb = 3.66056073, ec = -1.17245205;

            // Hidden layers
            double ed = Math.Tanh(et + ak * x0 + al * x1 + am * x2 + an * x3 + ao * x4);
            double ee = Math.Tanh(v + ap * x0 + aq * x1 + ar * x2 + @as * x3 + at * x4);
            double ef = Math.Tanh(w + au * x0 + av * x1 + aw * x2 + ax * x3 + ay * x4);
            double eg = Math.Tanh(x + az * x0 + ba * x1 + bb * x2 + bc * x3 + bd * x4);
            double eh = Math.Tanh(y + be * x0 + bf * x1 + bg * x2 + bh * x3 + bi * x4);
            double ei = Math.Tanh(z + bj * x0 + bk * x1 + bl * x2 + bm * x3 + bn * x4);
            double ej = Math.Tanh(aa + bo * x0 + bp * x1 + bq * x2 + br * x3 + bs * x4);
            double ek = Math.Tanh(ab + bt * x0 + bu * x1 + bv * x2 + bw * x3 + bx * x4);
            double el = Math.Tanh(ac + by * x0 + bz * x1 + ca * x2 + cb * x3 + cc * x4);
            double em = Math.Tanh(ad + cd * x0 + ce * x1 + cf * x2 + cg * x3 + ch * x4);
            double en = Math.Tanh(ae + ci * x0 + cj * x1 + ck * x2 + cl * x3 + cm * x4);
            double eo = Math.Tanh(af + cn * x0 + co * x1 + cp * x2 + cq * x3 + cr * x4);
            double ep = Math.Tanh(ag + cs * x0 + ct * x1 + cu * x2 + cv * x3 + cw * x4);
            double eq = Math.Tanh(ah + cx * x0 + cy * x1 + cz * x2 + da * x3 + db * x4);
            double er = Math.Tanh(ai + dc * x0 + dd * x1 + de * x2 + df * x3 + dg * x4);
            double es = Math.Tanh(aj + dh * x0 + di * x1 + dj * x2 + dk * x3 + dl * x4);

            // Output layer
            y0 = dm + dn * ed + @do * ee + dp * ef + dq * eg + dr * eh + ds * ei + dt * ej + du * ek + dv * el + dw * em + dx * en + dy * eo + dz * ep + ea * eq + eb * er + ec * es;
        }
        #endregion

        /// <summary>
        /// Treats y as a fractional index into the table x and interpolates linearly between its
        /// two neighbouring entries, then clamps the result to [xmin, xmax]. For example, y = 2.5
        /// on cl13_4_new gives -0.6 + 0.5·(-0.4 - (-0.6)) = -0.5.
        /// </summary>
        static private double LinearInterpolate(double xmin, double xmax, double[] x, double y)
        {
            int index;
            int n;
            double x_delta;
            double r;

            // Any index below zero returns xmin rather than reading before the start of the table.
            // Math.Floor makes y = -0.2 go to -1 here instead of truncating to 0.
            if ((index = (int)Math.Floor(y)) < 0)
                return xmin;

            n = x.Length;

            // Index n - 2 is the last one with a right-hand neighbour. For the 23-entry 13-4
            // table, an index of 21 still interpolates between x[21] and x[22], while 22 or more
            // returns xmax.
            if (index > n - 2)
                return xmax;

            // x_delta lies in [0, 1) and is the fraction of the way from x[index] to x[index + 1].
            x_delta = y - index;
            r = x[index] + x_delta * (x[index + 1] - x[index]);
            // The clamp applies after interpolation because table entries can lie beyond [xmin,
            // xmax]. For example, x[20] = 6.0 and x[21] = 7.0 in the 13-4 table would otherwise
            // give values up to 7.
            if (r > xmax)
                return xmax;
            if (r < xmin)
                return xmin;

            return r;


        }

        /// <summary>
        /// Returns the loss coefficient for the combined leg of the tee (13-4, 13-6, 13-8 or 13-10
        /// by angle) and reports through kStatus whether the result reaches the table range for
        /// that angle.
        /// </summary>
        static public double getK13(double Aratio, double Qratio, TeeAngle angle, TeeType flow_mode, out MillerChartStatus kStatus)
        {
            kStatus = MillerChartStatus.OK;

            double x0, x1, x2, x3, x4;
            double ret_val, k_max = 1.0E10, k_min = -1.0E10;

            double kMillerOriginal = double.NaN;

            // The chart value is fetched before the flow-mode check because both branches use it:
            // the divider returns it as is, and the combiner blends it with the approximation.
            kMillerOriginal = MillerChart.getK13(Aratio, Qratio, angle, flow_mode);

            // Dividing flow skips the approximation entirely, so kStatus stays OK for every
            // divider result, whatever its size.
            if (flow_mode == TeeType.Divider)
            {
                return kMillerOriginal;
            }

            // The five network inputs must stay in this order (Q, A, Q², A², Q·A), because every
            // weight in the m13_*_new functions is tied to one input position. For Q = 0.5 and A =
            // 0.4 the inputs are 0.5, 0.4, 0.25, 0.16 and 0.2.
            x0 = Qratio;
            x1 = Aratio;
            x2 = x0 * x0;
            x3 = x1 * x1;
            x4 = x0 * x1;

            switch (angle)
            {
                case TeeAngle._30:
                    m13_4_new(x0, x1, x2, x3, x4, out ret_val);
                    // The network output is shifted down by one to get a zero-based fractional
                    // position in the table. An output of 1.0 therefore lands exactly on the first
                    // entry, and 3.5 lands halfway between the third and fourth entries.
                    ret_val = ret_val - 1;
                    // The interpolated value is held inside [min_13_4_new, max_13_4_new] = [-0.6,
                    // 6.0]. That range is narrower than the table, which runs from -0.8 to 8.0, so
                    // the outer table entries can only ever be reached as a clamp.
                    ret_val = LinearInterpolate(min_13_4_new, max_13_4_new, cl13_4_new, ret_val);
                    // These bounds drive the status check after the blend. Only the angles handled
                    // by a network set them; the other angles keep the ±1.0E10 defaults.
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
                case TeeAngle._120:
                case TeeAngle._135:
                case TeeAngle._150:
                    // For these angles ret_val already equals the chart value, so the blend below
                    // returns kMillerOriginal unchanged for any Qratio.
                    ret_val = kMillerOriginal;
                    break;
                default:
                    // An angle that is not listed gives 0 here, so the blend below reduces to
                    // Qratio * kMillerOriginal.
                    ret_val = 0;
                    break;
            }

            // This is a linear blend weighted by the flow ratio. Qratio = 1 gives the pure chart
            // value and Qratio = 0 gives the pure approximation. For example, Q = 0.25, chart 0.4
            // and approximation 0.8 give 0.25·0.4 + 0.75·0.8 = 0.7. The approximation was clamped,
            // but the chart term was not, and a Qratio outside [0, 1] extrapolates, so the blend
            // can still fall outside [k_min, k_max].
            ret_val = Qratio * kMillerOriginal + (1 - Qratio) * ret_val;

            // The comparisons are inclusive, so a result that equals a bound exactly is flagged.
            // Because of that, a clamped approximation blended at Qratio = 0 always reports a
            // status.
            if (ret_val <= k_min)
                kStatus = MillerChartStatus.KbelowMin;
            else if (ret_val >= k_max)
                kStatus = MillerChartStatus.KaboveMax;

            return ret_val;
        }
        /// <summary>
        /// Returns the loss coefficient for the other leg (13-5, 13-7 or 13-9 by angle), built the
        /// same way as getK13. Here 90° is one of the angles that uses the chart value alone.
        /// </summary>
        static public double getK23(double Aratio, double Qratio, TeeAngle angle, TeeType flow_mode, out MillerChartStatus kStatus)
        {
            kStatus = MillerChartStatus.OK;
            double x0, x1, x2, x3, x4;
            double ret_val, k_max = 1.0E10, k_min = -1.0E10;

            double kMillerOriginal = double.NaN;

            kMillerOriginal = MillerChart.getK23(Aratio, Qratio, angle, flow_mode);

            // As in getK13, a divider returns the chart value directly and its status is always
            // OK.
            if (flow_mode == TeeType.Divider)
            {
                return kMillerOriginal;
            }

            // The input order must match the m13_5/7/9 weights: Q, A, Q², A², Q·A.
            x0 = Qratio;
            x1 = Aratio;
            x2 = x0 * x0;
            x3 = x1 * x1;
            x4 = x0 * x1;

            switch (angle)
            {
                case TeeAngle._30:
                    m13_5_new(x0, x1, x2, x3, x4, out ret_val);
                    // This applies the same one-based to zero-based shift as getK13 before the
                    // table lookup.
                    ret_val = ret_val - 1;
                    // The 13-5 table spans -8.0 to 0.15 but the clamp holds results to [-4.0,
                    // 0.15]. This means negative coefficients are expected on this leg.
                    ret_val = LinearInterpolate(min_13_5_new, max_13_5_new, cl13_5_new, ret_val);
                    k_min = min_13_5_new;
                    k_max = max_13_5_new;
                    break;
                case TeeAngle._45:
                    m13_7_new(x0, x1, x2, x3, x4, out ret_val);
                    ret_val = ret_val - 1;
                    ret_val = LinearInterpolate(min_13_7_new, max_13_7_new, cl13_7_new, ret_val);
                    k_min = min_13_7_new;
                    k_max = max_13_7_new;

                    break;
                case TeeAngle._60:
                    m13_9_new(x0, x1, x2, x3, x4, out ret_val);
                    ret_val = ret_val - 1;
                    ret_val = LinearInterpolate(min_13_9_new, max_13_9_new, cl13_9_new, ret_val);
                    k_min = min_13_9_new;
                    k_max = max_13_9_new;

                    break;
                case TeeAngle._90:
                case TeeAngle._120:
                case TeeAngle._135:
                case TeeAngle._150:
                    // The chart value passes through the blend unchanged, and the k bounds stay at
                    // ±1.0E10, so in practice no status is raised.
                    ret_val = kMillerOriginal;
                    break;
                default:
                    ret_val = 0;
                    break;
            }

            // This is the same flow-weighted blend as in getK13. Qratio = 1 gives the chart value,
            // Qratio = 0 gives the clamped approximation, and the result is not clamped again.
            ret_val = Qratio * kMillerOriginal + (1 - Qratio) * ret_val;

            // The inclusive comparisons flag results that sit exactly on a bound, including every
            // clamped approximation taken at Qratio = 0.
            if (ret_val <= k_min)
                kStatus = MillerChartStatus.KbelowMin;
            else if (ret_val >= k_max)
                kStatus = MillerChartStatus.KaboveMax;

            return ret_val;
        }
    }
}
