using GeoSoilDatabase.Resource;

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// The consolidation groups of cohesive soils and the moisture types of non-cohesive soils,
    /// as the user picks them in the layer grid and as the norm tables hold them.
    /// </summary>
    public static class NormUserParameters
    {
        public static string CONSOLIDATION_NW { get { return Strings.Combo_DB_Consolid1; } }
        public static string CONSOLIDATION_EW { get { return Strings.Combo_DB_Consolid2; } }
        public static string CONSOLIDATION_NS { get { return Strings.Combo_DB_Consolid3; } }
        public static string CONSOLIDATION_ES { get { return Strings.Combo_DB_Consolid4; } }
        public static string MOISTURE_TYPE_MD { get { return Strings.Combo_DB_MoistureType1; } }
        public static string MOISTURE_TYPE_MW { get { return Strings.Combo_DB_MoistureType2; } }
        public static string MOISTURE_TYPE_MPL { get { return Strings.Combo_DB_MoistureType3; } }
    }
}
