using System.Runtime.InteropServices;

namespace BelneLia.Hydraulics.TeeJunctionMethodLib {
    /// <summary>
    /// Specifies the type of extrapolation to be used when the
    /// Miller Charts give out and it is necessary to extrapolate 
    /// to define the head loss across the TeeJunction.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public enum MillerChartExtrapolationType {
        /// <summary>
        /// A value of zero is returned.
        /// </summary>
        None = 0,
        /// <summary>
        /// The pressure loss coefficients are based on a proportional 
        /// area-based method.
        /// </summary>
        Area,
        /// <summary>
        /// The pressure loss coefficients are based on Gardel's equation.
        /// </summary>
        Gardel
    } // end of enum MillerChartExtrapolationType


    /// <summary>
    /// The Miller chart calculation subroutine also returns an error status.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public enum MillerChartStatus { OK = 0, KaboveMax = 1, KbelowMin = 2 }
}
