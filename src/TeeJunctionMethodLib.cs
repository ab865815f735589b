using System.Runtime.InteropServices;

namespace BelneLia.Hydraulics.TeeJunctionMethodLib {
    /// <summary>
    /// Specifies the type of behaviour used to determine the
    /// end pressures of all legs of a TeeJunction.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public enum MethodTypeForTee {
        /// <summary>
        /// Assumes that the pressure loss across the TeeJunction is 
        /// the pressure differential between the static pressures of 
        /// of all legs.
        /// </summary>
        BalanceStaticPressure = 0,
        
        /// <summary>
        /// Assumes that the pressure loss across the TeeJunction is 
        /// the pressure differential between the total pressures of 
        /// all legs.
        /// </summary>
        BalanceTotalPressure = 1,

        /// <summary>
        /// Uses Miller Charts to define the changes in pressures across 
        /// the TeeJunction.
        /// </summary>
        MillerCharts = 2,

        /// <summary>
        /// Uses Gardel's equation to define the changes in pressures across 
        /// the TeeJunction.
        /// </summary>
        Gardel = 3,


        /// <summary>
        /// Determines the pressures in all legs from complete mass balance.
        /// </summary>
        Simple = 4,
    } // end of enum MethodTypeForTee


    /// <summary>
    /// Specifies the angle of a TeeJunction.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public enum TeeAngle {
        /// <summary>
        /// Members are named by the angle in degrees, with a leading underscore because an
        /// identifier cannot start with a digit. The stored values run from 0 to 6 in order of
        /// angle, so the value is an index rather than the angle itself.
        /// </summary>
        _30 = 0,
        _45 = 1,
        _60 = 2,
        _90 = 3,
        _120 = 4,
        _135 = 5,
        _150 = 6
    } // end of enum TeeAngle


    /// <summary>
    /// Specified the types of Tee Junctions:
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public enum TeeType {
        /// <summary>
        /// Unknown is 0, so a default or uninitialised TeeType reads as Unknown rather than as any
        /// real junction kind.
        /// </summary>
        Unknown = 0, Combiner = 1, Divider = 2, YCombiner = 3, YDivider = 4
    } // end of enum TeeType
}
