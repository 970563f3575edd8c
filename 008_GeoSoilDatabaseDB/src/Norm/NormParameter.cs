/*
 * Recomputes a soil record's derived norm properties from a database whose connection string is
 * held in a shared static field, opening a new GeoDBEntities context for each call. A caller
 * changes one input (consolidation code, moisture type, IDIL or name), and the matching method
 * looks up rows through NormRowStore, runs the NormCohesiveCalc, NormNonCohesiveCalc or
 * NormCommonCalc formulas, and writes the results back into the GeoSoilEntity passed by ref.
 * ModifiedIDIL dispatches to ModifiedIL or ModifiedID, and these in turn call ModifiedConsolid and
 * ModifiedMoistureType. EntityConnectionString must be set first; while it is empty, most methods
 * return false or null without touching the database.
 */
#region Namespaces

using System.Windows;
using GeoSoilDatabase.DB.Norm;
using BIMCommonUtils;

#endregion

namespace GeoSoilDatabase.DB.Norm
{
    public static class NormParameter
    {
        #region PublicComponents

        /// <summary>
        /// Connection string for every GeoDBEntities context opened here; while it is empty, the
        /// Modified methods that test it return false or null before any query.
        /// </summary>
        public static string EntityConnectionString = string.Empty;
        /// <summary>
        /// Culture used by the final user-soil lookup in ModifiedNormName; ModifiedName and
        /// ModifiedUserSoilName use their own cultureDBName argument instead.
        /// </summary>
        public static LocalizationNameEnum CultureDBName = LocalizationNameEnum.GB_044;

        #endregion

        #region Methods

        /// <summary>
        /// Applies a consolidation code to a record: loads the CohesiveProperty row for the code,
        /// computes stiffness and strength values from that row and the record's current G_IDIL,
        /// and writes them back. Returns false, leaving the record unchanged, if the connection
        /// string is empty, the code is not one of the four consolidation constants, or no row
        /// matches. Sb is passed only to the friction coefficient calculation.
        /// </summary>
        public static bool ModifiedConsolid(ref GeoSoilEntity geoSoilEntity, 
            string g_Consolid, double Sb)
        {
            bool result = false;

            if (EntityConnectionString == string.Empty) return result;

            // Only the four consolidation constants are accepted; any other value, including null,
            // is rejected before a context is opened.
            if (g_Consolid != NormUserParameters.CONSOLIDATION_NW
                && g_Consolid != NormUserParameters.CONSOLIDATION_EW
                && g_Consolid != NormUserParameters.CONSOLIDATION_NS
                && g_Consolid != NormUserParameters.CONSOLIDATION_ES) 
                    return result;

            using (GeoDBEntities entities = new GeoDBEntities
                (EntityConnectionString))
            {
                try
                {
                    CohesiveProperty cohesiveProperty =
                        NormRowStore.GetCohesivePropertyRow(g_Consolid, entities);

                    if (cohesiveProperty == null) return result;

                    double Beta;
                    double FIU;
                    double Cu;
                    double Mi;
                    double M;
                    double M0;
                    double E;
                    double E0;
                    double Poisson;

                    // IL is read from the stored record, so E0, FIU and Cu follow the record's
                    // current G_IDIL.
                    double IL = geoSoilEntity.G_IDIL;

                    Beta = (double)cohesiveProperty.ConsolidationIndex;
                    Poisson = (double)cohesiveProperty.Poisson;

                    // E0 depends only on the code and IL, E and M0 are derived from E0, and M is
                    // derived from M0, so these four must be computed in this order.
                    E0 = NormCohesiveCalc.GetCohesiveE0(g_Consolid, IL);
                    E = NormCommonCalc.GetE(E0, Beta);

                    M0 = NormCommonCalc.GetM0(E0, Poisson);
                    M = NormCommonCalc.GetM(M0, Beta);

                    FIU = NormCohesiveCalc.GetCohesiveFIU(cohesiveProperty, IL);
                    Mi = NormCommonCalc.GetMiFrictionCoef(Sb, FIU);
                    Cu = NormCohesiveCalc.GetCohesiveC(cohesiveProperty, IL);

                    // Fields are assigned only after every lookup and calculation above has
                    // finished, so an early return or exception leaves the record as it was.
                    geoSoilEntity.G_Consolid = g_Consolid;
                    geoSoilEntity.G_Beta = Beta;
                    geoSoilEntity.G_Ni = Poisson;
                    geoSoilEntity.G_Eo = E0;
                    geoSoilEntity.G_E = E;
                    geoSoilEntity.G_Mo = M0;
                    geoSoilEntity.G_M = M;
                    geoSoilEntity.G_FiU = FIU;
                    geoSoilEntity.G_Mi = Mi;
                    geoSoilEntity.G_Cu = Cu;

                    // Cohesive strength goes into G_Cu while G_C is zeroed; ModifiedID also zeroes
                    // G_C.
                    geoSoilEntity.G_C = 0;

                    return true;
                }
                finally
                {
                    if (entities != null) entities.Dispose();
                }
            }
        }

        /// <summary>
        /// Applies a moisture type to a record. It looks up the CharactNonCohesive row keyed by the
        /// record's G_Group, the soil state derived from G_IDIL and the moisture type's ID, then
        /// copies wet density and moisture from that row.
        /// </summary>
        public static bool ModifiedMoistureType(ref GeoSoilEntity geoSoilEntity, 
            string g_MoistureType)
        {
            bool result = false;

            if (EntityConnectionString == string.Empty) return result;

            // Only the three moisture type constants are accepted.
            if (g_MoistureType != NormUserParameters.MOISTURE_TYPE_MD
                && g_MoistureType != NormUserParameters.MOISTURE_TYPE_MW
                && g_MoistureType != NormUserParameters.MOISTURE_TYPE_MPL) return result;

            using (GeoDBEntities entities = new GeoDBEntities
                (EntityConnectionString))
                {
                    try
                    {
                        MoistureType moistureType = NormRowStore.GetMoistureTypeRow(
                        g_MoistureType, entities);
                        CharactNonCohesive charactNonCohesive;
                        // The soil state is chosen from G_IDIL with the flag false; ModifiedIL
                        // calls the same helper with true.
                        SoilState soilState = NormCommonCalc.GetSoilState(entities.SoilState,
                            geoSoilEntity.G_IDIL, false);

                        if (soilState == null || moistureType == null)
                        {
                            return result;
                        }

                        // An empty group stops the method here. A null group does not equal
                        // string.Empty, so it goes on to the lookup.
                        if (geoSoilEntity.G_Group == string.Empty)
                        {
                            return result;
                        }
                        else
                        {
                            charactNonCohesive = NormRowStore.GetCharactNonCohesiveRow(
                            geoSoilEntity.G_Group, (int)soilState.StateID, (int)moistureType.MoistureID, entities);
                        }

                        if (charactNonCohesive == null) return result;

                        geoSoilEntity.G_MoistureType = g_MoistureType;
                        geoSoilEntity.G_GammaD = (double)charactNonCohesive.WetDensity;
                        // Moisture is nullable, and .Value throws InvalidOperationException when
                        // the matched row has none; by then G_MoistureType and G_GammaD have
                        // already been set.
                        geoSoilEntity.G_NaturalMoisture = charactNonCohesive.Moisture.Value;

                        result = true;

                        return result;
                    }
                    finally
                    {
                        if (entities != null) entities.Dispose();
                    }
                }
        }

        /// <summary>
        /// Builds a new GeoSoilEntity for a soil name. For PL_048, ModifiedNormName searches both
        /// norm and user tables; for every other culture, only user soils of that culture are
        /// searched. Returns null for an empty connection string, a null or empty name, or no
        /// match.
        /// </summary>
        public static GeoSoilEntity ModifiedName(string g_Name, LocalizationNameEnum cultureDBName)
        {
            if (EntityConnectionString == string.Empty) return null;
            else
            {
                if (g_Name == null) return null;
                if (g_Name == string.Empty) return null;

                if (cultureDBName == LocalizationNameEnum.PL_048)
                {
                    return ModifiedNormName(g_Name);
                }
                else
                {
                    return ModifiedUserSoilName(g_Name, cultureDBName);
                }
            }
        }

        /// <summary>
        /// Searches four tables in a fixed order and returns the first match, built by that table's
        /// store: special soils, user cohesive soils, user non-cohesive soils, then user soils
        /// under the static CultureDBName. A name found in more than one table is resolved by this
        /// order.
        /// </summary>
        public static GeoSoilEntity ModifiedNormName(string g_Name)
        {
            if (EntityConnectionString == string.Empty) return null;
            if (g_Name == null) return null;
            if (g_Name == string.Empty) return null;

            using (GeoDBEntities entities = new GeoDBEntities
                (EntityConnectionString))
            {
                try
                {
                    SpecialSoil specialSoil = NormRowStore.GetSpecialSoilRow(g_Name, entities);

                    if (specialSoil != null)
                        return NormSpecialStore.Get(entities, (int)specialSoil.SoilID);

                    UserCohesiveSoil userCohesiveSoil =
                        NormRowStore.GetUserCohesiveSoilRow(g_Name, entities);

                    // CohSoilID is nullable, and .Value throws if a matched row has no ID; the
                    // same holds for NonCohSoilID below.
                    if (userCohesiveSoil != null)
                        return NormCohesiveStore.Get(entities, (int)userCohesiveSoil.CohSoilID.Value);

                    UserNonCohesiveSoil userNonCohesiveSoil =
                        NormRowStore.GetUserNonCohesiveSoilRow(g_Name, entities);

                    if (userNonCohesiveSoil != null)
                        return NormNonCohesiveStore.Get(entities, (int)userNonCohesiveSoil.NonCohSoilID.Value);

                    IUserSoil iUserSoil = NormRowStore.GetUserSoilRow(g_Name,
                        entities, CultureDBName);

                    return (iUserSoil != null)
                        ? NormUserStore.Get(entities, (int)iUserSoil.UserSoilID, CultureDBName) : null;
                }
                finally
                {
                    if (entities != null) entities.Dispose();
                }
            }
        }

        /// <summary>
        /// Looks a name up only among user soils of the given culture. It checks the name before
        /// the connection string and returns null when either is missing or no row matches.
        /// </summary>
        public static GeoSoilEntity ModifiedUserSoilName(string g_Name, 
            LocalizationNameEnum cultureDBName)
        {
            if (g_Name == null) return null;
            if (g_Name == string.Empty) return null;

            if (EntityConnectionString != string.Empty) using (GeoDBEntities entities = new GeoDBEntities
                (EntityConnectionString))
                {
                    try
                    {
                        IUserSoil iUserSoil = NormRowStore.GetUserSoilRow(g_Name,
                        entities, cultureDBName);

                        return (iUserSoil != null)
                            ? NormUserStore.Get(entities, (int)iUserSoil.UserSoilID, cultureDBName) : null;
                    }
                    finally
                    {
                        if (entities != null) entities.Dispose();
                    }                    
                }

            return null;
        }

        /// <summary>
        /// Applies a new IL to a record identified by G_Symbol. It reads wet density and moisture
        /// from the CharactCohesive row for that soil and for the state derived from IL, then
        /// reruns ModifiedConsolid with the record's current consolidation code. Only if that
        /// succeeds does it set both capacities. Returns false when the soil, state or
        /// characteristic row is missing, or when ModifiedConsolid fails.
        /// </summary>
        public static bool ModifiedIL(ref GeoSoilEntity geoSoilEntity, double IL)
        {
            bool result = false;

            if (EntityConnectionString == string.Empty) return result;
            else using (GeoDBEntities entities = new GeoDBEntities
                (EntityConnectionString))
                {
                    try
                    {
                        string symbol = geoSoilEntity.G_Symbol;
                        CohesiveSoil cohesiveSoil = NormRowStore.GetCohesiveSoilRow(
                        symbol, entities);

                        if (cohesiveSoil == null) return result;

                        // The soil state comes from the IL argument, with the flag true.
                        SoilState soilState = NormCommonCalc.GetSoilState(
                        entities.SoilState, IL, true);

                        int soilState_StateID;

                        if (soilState != null) soilState_StateID = (int)soilState.StateID;
                        else return result;

                        CharactCohesive charactCohesive = NormRowStore.GetCharactCohesiveRow(
                        (int)cohesiveSoil.SoilID, soilState_StateID, entities);

                        if (charactCohesive == null) return result;

                        // Density and moisture are written before ModifiedConsolid runs, so they
                        // stay updated even when it later returns false.
                        double WetDensity = (double)charactCohesive.WetDensity;
                        double g_NaturalMoisture = charactCohesive.Moisture.Value;

                        geoSoilEntity.G_GammaD = WetDensity;
                        geoSoilEntity.G_NaturalMoisture = g_NaturalMoisture;

                        // Sb is fixed at 1.1 on this path; ModifiedID passes 1 in the same
                        // friction coefficient position.
                        double Sb = 1.1;
                        string consolid = geoSoilEntity.G_Consolid;
                        // ModifiedConsolid opens its own context while this one is still open, and
                        // it takes IL from G_IDIL, not from this method's argument.
                        if (ModifiedConsolid(ref geoSoilEntity, consolid, Sb))
                            result = true;

                        if (result)
                        {
                            // The same calculator yields both capacities: the last argument false
                            // gives G_CapacityQ and true gives G_CapacityT, matching GetCapacityQ
                            // and GetCapacityT.
                            geoSoilEntity.G_CapacityQ = NormCohesiveCalc.GetCohesiveCapacityTQ(
                            cohesiveSoil, IL, false);
                            geoSoilEntity.G_CapacityT = NormCohesiveCalc.GetCohesiveCapacityTQ(
                            cohesiveSoil, IL, true);
                        }

                        return result;
                    }
                    finally
                    {
                        if (entities != null) entities.Dispose();
                    }
                }

        }

        /// <summary>
        /// Applies a new ID to a record. It refreshes density and moisture through
        /// ModifiedMoistureType, recomputes stiffness and friction from the NonCohesiveProperty row
        /// for G_Group, and sets capacities from the NonCohesiveSoil row for G_Symbol. Returns true
        /// only if both rows are found.
        /// </summary>
        public static bool ModifiedID(ref GeoSoilEntity geoSoilEntity, double ID)
        {
            bool result = false;

            if (EntityConnectionString == string.Empty) return result;
            else using (GeoDBEntities entities = new GeoDBEntities
                (EntityConnectionString))
                {
                    try
                    {
                        // Runs with the record's own moisture type to refresh G_GammaD and
                        // G_NaturalMoisture; its boolean result does not change this method's
                        // outcome.
                        ModifiedMoistureType(ref geoSoilEntity, geoSoilEntity.G_MoistureType);

                        string group = geoSoilEntity.G_Group;
                        NonCohesiveProperty nonCohesiveProperty =
                            NormRowStore.GetNonCohesivePropertyRow(group, entities);

                        if (nonCohesiveProperty == null)
                        {
                            return result;
                        }

                        double p;
                        double Beta = (double)nonCohesiveProperty.ConsolidationIndex;
                        double Poisson = (double)nonCohesiveProperty.Poisson;
                        // Stiffness and friction follow the same E0, E, M0, M chain as in
                        // ModifiedConsolid, but E0 and FIU come from the property row and the ID
                        // argument rather than from a consolidation code.
                        double E0_from_prop = NormNonCohesiveCalc.GetNonCohesiveE0(nonCohesiveProperty, ID);

                        double E = NormCommonCalc.GetE(E0_from_prop, Beta);
                        double M0 = NormCommonCalc.GetM0(E0_from_prop, Poisson);
                        double M = NormCommonCalc.GetM(M0, Beta);

                        double FIU_from_prop = NormNonCohesiveCalc.GetNonCohesiveFIU(nonCohesiveProperty, ID);

                        p = 1;

                        double Mi = NormCommonCalc.GetMiFrictionCoef(p, FIU_from_prop);

                        geoSoilEntity.G_Beta = Beta;
                        geoSoilEntity.G_Ni = Poisson;
                        geoSoilEntity.G_Eo = E0_from_prop;

                        geoSoilEntity.G_E = E;
                        geoSoilEntity.G_Mo = M0;
                        geoSoilEntity.G_M = M;

                        geoSoilEntity.G_FiU = FIU_from_prop;
                        geoSoilEntity.G_Mi = Mi;

                        geoSoilEntity.G_C = 0;

                        // The property fields above are already written, so a missing
                        // NonCohesiveSoil row returns false with those changes kept.
                        string symbol = geoSoilEntity.G_Symbol;
                        NonCohesiveSoil nonCohesiveSoil =
                            NormRowStore.GetNonCohesiveSoilRow(symbol, entities);

                        if (nonCohesiveSoil != null)
                        {
                            geoSoilEntity.G_CapacityQ = 
                                NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(nonCohesiveSoil, ID, false);
                                geoSoilEntity.G_CapacityT =
                                NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(nonCohesiveSoil, ID, true);
                        } else return result;

                        result = true;

                        return result;
                    }
                    finally
                    {
                        if (entities != null) entities.Dispose();
                    }
                }

        }

        /// <summary>
        /// Routes a new IDIL value according to the record's kind: a valid consolidation code sends
        /// it to ModifiedIL; otherwise, a valid moisture type sends it to ModifiedID. For example,
        /// a record whose G_Consolid is CONSOLIDATION_NW goes to ModifiedIL even if it also has a
        /// moisture type, because consolidation is tested first.
        /// </summary>
        public static bool ModifiedIDIL(ref GeoSoilEntity geoSoilEntity, double IDIL)
        {
            bool result = false;

            string consolid = geoSoilEntity.G_Consolid;

            if (consolid == NormUserParameters.CONSOLIDATION_NW
                || consolid == NormUserParameters.CONSOLIDATION_EW
                || consolid == NormUserParameters.CONSOLIDATION_NS
                || consolid == NormUserParameters.CONSOLIDATION_ES)
                return ModifiedIL(ref geoSoilEntity, IDIL);

            string moistureType = geoSoilEntity.G_MoistureType;

            if (moistureType == NormUserParameters.MOISTURE_TYPE_MD
                || moistureType == NormUserParameters.MOISTURE_TYPE_MW
                || moistureType == NormUserParameters.MOISTURE_TYPE_MPL)
                return ModifiedID(ref geoSoilEntity, IDIL);

            // A record with neither a valid consolidation code nor a valid moisture type only
            // stores the value, and the method returns false.
            geoSoilEntity.G_IDIL = IDIL;

            return result;
        }

        /// <summary>
        /// Returns the capacity for a soil symbol from the cohesive or non-cohesive table, as
        /// chosen by isCohesive, or 0 when no row matches; the flag false selects the Q value.
        /// </summary>
        public static double GetCapacityQ(string soilSymbol, 
            bool isCohesive, double IDIL)
        {
            double result = 0;

            using (GeoDBEntities entities = new GeoDBEntities
                (EntityConnectionString))
            {
                try
                {
                    if (isCohesive)
                    {
                        CohesiveSoil cohesiveSoil = NormRowStore.GetCohesiveSoilRow(
                            soilSymbol, entities);

                        if (cohesiveSoil == null)
                            return 0;
                        else
                        {
                            result = NormCohesiveCalc.GetCohesiveCapacityTQ(cohesiveSoil,
                                IDIL, false);
                        }
                    }
                    else
                    {
                        NonCohesiveSoil nonCohesiveSoil = NormRowStore.GetNonCohesiveSoilRow(
                            soilSymbol, entities);

                        if (nonCohesiveSoil == null) return 0;
                        else result = NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(nonCohesiveSoil,
                            IDIL, false);
                    }

                    return result;
                }
                finally
                {
                    if (entities != null) entities.Dispose();
                }
            }
        }

        /// <summary>
        /// Counterpart of GetCapacityQ that passes the flag true; result stays 0 when no row
        /// matches.
        /// </summary>
        public static double GetCapacityT(string soilSymbol,
            bool isCohesive, double IDIL)
        {
            double result = 0;

            using (GeoDBEntities entities = new GeoDBEntities
                (EntityConnectionString))
                {
                    try
                    {
                        if (isCohesive)
                        {
                            CohesiveSoil cohesiveSoil = NormRowStore.GetCohesiveSoilRow(
                                soilSymbol, entities);

                            if (cohesiveSoil != null)
                                result = NormCohesiveCalc.GetCohesiveCapacityTQ(cohesiveSoil,
                                    IDIL, true);
                        }
                        else
                        {
                            NonCohesiveSoil nonCohesiveSoil = NormRowStore.GetNonCohesiveSoilRow(
                                soilSymbol, entities);

                            if (nonCohesiveSoil != null)
                                result = NormNonCohesiveCalc.GetNonCohesiveCapacityTQ(nonCohesiveSoil,
                                    IDIL, true);

                        }

                        return result;
                    }
                    finally
                    {
                        if (entities != null) entities.Dispose();
                    }
                }
        }

        #endregion
    }

}
