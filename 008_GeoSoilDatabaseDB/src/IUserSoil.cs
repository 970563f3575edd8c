/*
 * Read-only view of one row from a user-soil table. It holds identity, naming and classification
 * strings, then the physical, stiffness, strength and pile-capacity values, and an RGB colour. The
 * ID is the only numeric value that cannot be null.
 */
using System;

namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// A row of one of the user-soil tables (UserSoil, UserSoil033, UserSoil044).
    /// </summary>
    public interface IUserSoil
    {
        Int64 UserSoilID { get; }
        String Name { get; }
        String Type { get; }
        String SoilSymbol { get; }
        String SoilState { get; }
        String ConsolidationType { get; }
        String GeoMethodType { get; }
        Nullable<Double> IL_S_ID { get; }
        Nullable<Boolean> CohesiveSoil { get; }
        Nullable<Boolean> Active { get; }
        Nullable<Double> SoilSolidDensity { get; }
        Nullable<Double> WetDensity { get; }
        Nullable<Double> Moisture { get; }
        Nullable<Double> Poisson { get; }
        Nullable<Double> ConsolidometerModulus { get; }
        Nullable<Double> InitialConsolidometerModulus { get; }
        Nullable<Double> ConsolidationIndex { get; }
        Nullable<Double> Young { get; }
        Nullable<Double> InitialYoung { get; }
        Nullable<Double> ShearAngle { get; }
        Nullable<Double> Cohesion { get; }
        Nullable<Double> PileEndCapacity { get; }
        Nullable<Double> PileSurfCapacity { get; }
        Nullable<Double> CriticalDepth { get; }
        /// <summary>
        /// The colour is split into three 64-bit parts, and each can be null on its own, so a
        /// reader must handle a row that has only some of them set.
        /// </summary>
        Nullable<Int64> ColourR { get; }
        Nullable<Int64> ColourG { get; }
        Nullable<Int64> ColourB { get; }
    }
}
