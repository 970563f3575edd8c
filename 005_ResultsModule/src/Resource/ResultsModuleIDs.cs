namespace ResultsModule.Resource
{
    /// <summary>
    /// The ids of the support layout captions (Pile_M_Positioning_02 to _10), each standing for the
    /// name of the layout panel's property it labels (010 SolveModelViewModel raises them).
    /// </summary>
    public static class ResultsModuleIDs
    {
        public const string Pile_M_Positioning_02 = "SupportsDistributionAlongAxis";
        public const string Pile_M_Positioning_04 = "A";
        public const string Pile_M_Positioning_05 = "HI";
        public const string Pile_M_Positioning_06_1 = "HII";
        public const string Pile_M_Positioning_07 = "AI";
        public const string Pile_M_Positioning_08 = "AII";
        public const string Pile_M_Positioning_09 = "AIsVisible";
        public const string Pile_M_Positioning_10 = "ZonesAreVisible";
    }
}
