/*
 * Builds a GeoSoilEntity for one non-cohesive soil from the normative database, or returns null.
 * Get loads the normative soil row and the user soil row by the same soil ID, then the soil state
 * and the moisture type. It then loads a characteristic row keyed by group name, state ID and
 * moisture ID, and a property row keyed by group name alone. Derived values form a chain: E0 and
 * Poisson give M0, E0 and beta give E, M0 and beta give M, and the friction angle gives the
 * friction coefficient. The small internal wrappers cast object arguments, then forward to
 * NormRowStore, NormNonCohesiveCalc or NormCommonCalc, or write one GeoSoilEntity field.
 */
using System;
using System.Runtime.CompilerServices;
using GeoSoilDatabase.DB.Norm;

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// The class has no fields, so each call to Get depends only on the context and soil ID passed
    /// in.
    /// </summary>
    public static class NormNonCohesiveStore
    {
        /// <summary>
        /// Получить несвязный грунт по ID из нормативной БД.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilEntity Get(GeoDBEntities geoDBEntities, int soilID)
        {
            // The entity stays null until every lookup has succeeded, so a caller receives either
            // a fully filled entity or null, never a partial one.
            GeoSoilEntity soilEntityForAccess = null;
            NonCohesiveSoil nonCohesive;
            string soilName;
            UserNonCohesiveSoil userNonCohesive;
            double ID;
            SoilState soilState;
            MoistureType moistureType;
            CharactNonCohesive charactNonCohesive;
            NonCohesiveProperty nonCohesiveProperty;
            double eo;
            double nuo;
            double Mo;
            double fi;
            // A soil ID of 0 means no soil and returns null before any database lookup.
            if (soilID == 0)
                return null;
            // A missing normative row gives null here, and Get then returns null.
            nonCohesive = (NonCohesiveSoil)GetNonCohesiveSoilRow(soilID, geoDBEntities);
            if (nonCohesive == null)
                return null;
            // The group name is the key for both the characteristic row and the property row
            // below, so it must be read before those lookups.
            soilName = nonCohesive.Group;
            // The user row is looked up by the same soil ID. It supplies the name, colour,
            // visibility, critical depth and moisture ID.
            userNonCohesive = (UserNonCohesiveSoil)GetUserNonCohesiveSoilRow(soilID, geoDBEntities);
            if (nonCohesive == null || userNonCohesive == null)
                return null;

            // The user row's ID, as a double, becomes G_IDIL. It is also the ID passed to the soil
            // state lookup and to every NormNonCohesiveCalc call below.
            ID = (double)userNonCohesive.ID;
            // The soil state is resolved from the SoilState table using the user row's ID and a
            // false flag.
            soilState = NormCommonCalc.GetSoilState(geoDBEntities.SoilState, ID, false);
            // The moisture ID's Value is read directly, so the user row must carry a moisture ID
            // at this point.
            moistureType = (MoistureType)GetMoistureTypeRow((int)userNonCohesive.MoistureID.Value, geoDBEntities);
            // Both lookups run before either result is checked, so the moisture lookup runs even
            // when no state was found.
            if (soilState == null)
                return null;
            if (moistureType == null)
                return null;

            //charact_Non_Cohesive
            charactNonCohesive = (CharactNonCohesive)GetCharactNonCohesiveRow(soilName, (int)GetSoilStateStateID(soilState), 
                (int)GetMoistureTypeMoistureID(moistureType), geoDBEntities);
            // The characteristic row must match group, state ID and moisture ID together. The long
            // IDs are narrowed to int for this lookup. If no row fits all three, Get returns null.
            if (charactNonCohesive == null)
                return null;

            //non_cohesive_property
            nonCohesiveProperty = (NonCohesiveProperty)GetNonCohesivePropertyRow(soilName, geoDBEntities);
            // The property row depends only on the group. This means solid density, Poisson ratio,
            // consolidation index, E0 and the friction angle do not vary with state or moisture.
            if (nonCohesiveProperty == null)
                return null;

            // The entity is created only after all five rows and the state are known to exist.
            soilEntityForAccess = new GeoSoilEntity();
            soilEntityForAccess.G_IDIL = ID;

            // Consolidation comes from the normative row, not from the user row.
            soilEntityForAccess.G_Consolid = nonCohesive.Consolidation;

            // Every entity built by Get is marked non-cohesive.
            soilEntityForAccess.G_IsCohesive = false;
            soilEntityForAccess.G_IsVisible = userNonCohesive.Active.Value;

            soilEntityForAccess.G_Name = (string)GetUserNonCohesiveRowName(userNonCohesive);
            // Each colour channel's Value is narrowed to a byte and combined by
            // NormCommonCalc.GetUserColor into a single int.
            soilEntityForAccess.G_Color = GetUserColor((byte)userNonCohesive.ColourR.Value, (byte)userNonCohesive.ColourG.Value, (byte)userNonCohesive.ColourB.Value);
            soilEntityForAccess.G_Zc = userNonCohesive.CriticalDepth.Value;
            soilEntityForAccess.G_Group = nonCohesive.Group;
            soilEntityForAccess.G_Type = nonCohesive.Type;
            soilEntityForAccess.G_Symbol = (string)GetNonCohesiveSoilRowSoilSymbol(nonCohesive);

            // The flag selects which result the same call returns: false gives the Q capacity and
            // true gives the T capacity. Both come from the same soil row and ID.
            soilEntityForAccess.G_CapacityQ = GetNonCohesiveCapacityTQ(nonCohesive, ID, false);//this method doesn't compute q and t both, just one of them.
            soilEntityForAccess.G_CapacityT = GetNonCohesiveCapacityTQ(nonCohesive, ID, true);

            // Natural moisture and G_GammaD come from the characteristic row, so they are the only
            // stored values that depend on both soil state and moisture type.
            soilEntityForAccess.G_NaturalMoisture = (double)charactNonCohesive.Moisture.Value;
            soilEntityForAccess.G_GammaD = charactNonCohesive.WetDensity.Value;
            // The state's text is stored as G_CompSoil.
            soilEntityForAccess.G_CompSoil = soilState.SoilState1;


            soilEntityForAccess.G_GammaS = nonCohesiveProperty.SoilSolidDensity.Value;
                      
            // Poisson is read once here because it feeds both M0 and the stored G_Ni.
            nuo = nonCohesiveProperty.Poisson.Value;
            // E0 is calculated from the property row and the user ID, not read as a stored column.
            eo = GetNonCohesiveE0(nonCohesiveProperty, ID);
            double beta = nonCohesiveProperty.ConsolidationIndex.Value;

            soilEntityForAccess.G_Eo = eo;
            soilEntityForAccess.G_Beta = beta;
            // E needs both E0 and beta, so both must be assigned above this line.
            soilEntityForAccess.G_E = GetE(eo, beta);
                     
            // M0 depends on E0 and Poisson. M then depends on M0 and beta, so these steps cannot
            // be reordered.
            Mo = GetM0(eo, nuo);

            soilEntityForAccess.G_Mo = Mo;
            soilEntityForAccess.G_M = GetM(Mo, beta);

            soilEntityForAccess.G_Ni = nuo;

            // The friction angle comes from the property row and the ID. It is read back into fi
            // so that the friction coefficient uses exactly the stored value.
            soilEntityForAccess.G_FiU = NormNonCohesiveCalc.GetNonCohesiveFIU(nonCohesiveProperty, ID);

            fi = soilEntityForAccess.G_FiU;
            // The coefficient uses a fixed Sn of 1.0 and the angle in degrees, as the FIU_inDegree
            // parameter of the wrapper below indicates.
            soilEntityForAccess.G_Mi = NormCommonCalc.GetMiFrictionCoef(1.0, fi);

            // Both cohesion values are set to zero for every non-cohesive entity built here.
            soilEntityForAccess.G_Cu = 0.0;
            soilEntityForAccess.G_C = 0.0;
            soilEntityForAccess.G_MoistureType = (string)GetMoistureTypeMoistureType(moistureType);
            // The calculation method label is the same fixed string for every entity this method
            // returns.
            soilEntityForAccess.G_CalcMet = "Норматив-98и";
            
            return soilEntityForAccess;
        }

#pragma warning disable 1591
        /// <summary>
        /// Each wrapper takes object and casts it to the concrete entity type. An argument of the
        /// wrong type throws InvalidCastException instead of returning null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNonCohesiveSoilRow(int nonCohesiveSoil_soilID, object e)
        {
            return NormRowStore.GetNonCohesiveSoilRow(nonCohesiveSoil_soilID, ((GeoDBEntities)e));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNonCohesiveSoilRowSoilSymbol(object e)
        {
            return ((NonCohesiveSoil)e).SoilSymbol;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNonCohesiveSoilRowGroup(object e)
        {
            return ((NonCohesiveSoil)e).Group;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNonCohesiveSoilRowType(object e)
        {
            return ((NonCohesiveSoil)e).Type;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserNonCohesiveSoilRow(int nonCohesiveSoil_soilID, object e)
        {
            return NormRowStore.GetUserNonCohesiveSoilRow(nonCohesiveSoil_soilID, ((GeoDBEntities)e));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserNonCohesiveRowName(object e)
        {
            return ((UserNonCohesiveSoil)e).Name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMoistureTypeRow(int userNonCohesiveSoil_MoistureID, object e)
        {
            return NormRowStore.GetMoistureTypeRow(userNonCohesiveSoil_MoistureID, ((GeoDBEntities)e));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetSoilStateStateID(object e)
        {
            return ((SoilState)e).StateID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetMoistureTypeMoistureID(object e)
        {
            return ((MoistureType)e).MoistureID;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetMoistureTypeMoistureType(object e)
        {
            return ((MoistureType)e).MoistureType1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCharactNonCohesiveRow(object e, int soilState_StateID, int moistureType_MoistureID, object n)
        {
            return NormRowStore.GetCharactNonCohesiveRow((string)e, soilState_StateID, moistureType_MoistureID, ((GeoDBEntities)n));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNonCohesivePropertyRow(object e, object n)
        {
            return NormRowStore.GetNonCohesivePropertyRow((string)e, ((GeoDBEntities)n));
        }
        /// <summary>
        /// Each Set method writes exactly one field of the GeoSoilEntity passed as object. The
        /// string setters cast their second argument to string first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Set_SoilEntityForAccessIDIL(object e, double value)
        {
            ((GeoSoilEntity)e).G_IDIL = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Set_GeoSoilEntityGConsolidation(object e, object n)
        {
            ((GeoSoilEntity)e).G_Consolid = (string)n;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_IsCohesive(object e, bool value)
        {
            ((GeoSoilEntity)e).G_IsCohesive = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_IsVisible(object e, bool value)
        {
            ((GeoSoilEntity)e).G_IsVisible = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Set_SoilEntityForAccessGName(object e, object n)
        {
            ((GeoSoilEntity)e).G_Name = (string)n;
        }
        /// <summary>
        /// The three channel bytes are forwarded unchanged, and the combined int comes back from
        /// NormCommonCalc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetUserColor(byte colourR, byte colourG, byte colourB)
        {
            return NormCommonCalc.GetUserColor(colourR, colourG, colourB);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_Color(object e, long value)
        {
            ((GeoSoilEntity)e).G_Color = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_Group(object e, object n)
        {
            ((GeoSoilEntity)e).G_Group = (string)n;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_Type(object e, object n)
        {
            ((GeoSoilEntity)e).G_Type = (string)n;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_Symbol(object e, object n)
        {
            ((GeoSoilEntity)e).G_Symbol = (string)n;
        }
        /// <summary>
        /// isGetT chooses between the T result (true) and the Q result (false) for the given soil
        /// row and IDIL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetNonCohesiveCapacityTQ(object e, double IDIL, bool isGetT)
        {
            return NormNonCohesiveCalc.GetNonCohesiveCapacityTQ((NonCohesiveSoil)e, IDIL, isGetT);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_CapacityQ(object e, double value)
        {
            ((GeoSoilEntity)e).G_CapacityQ = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_CapacityT(object e, double value)
        {
            ((GeoSoilEntity)e).G_CapacityT = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_NaturalMoisture(object e, double value)
        {
            ((GeoSoilEntity)e).G_NaturalMoisture = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_GammaD(object e, double value)
        {
            ((GeoSoilEntity)e).G_GammaD = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Set_SoilEntityForAccess_CompSoil(object e, object n)
        {
            ((GeoSoilEntity)e).G_CompSoil = (string)n;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_GammaS(object e, double value)
        {
            ((GeoSoilEntity)e).G_GammaS = value;
        }
        /// <summary>
        /// E0 is computed from the property row and ID by NormNonCohesiveCalc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetNonCohesiveE0(object e, double ID)
        {
            return NormNonCohesiveCalc.GetNonCohesiveE0((NonCohesiveProperty)e, ID);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_Beta(object e, double value)
        {
            ((GeoSoilEntity)e).G_Beta = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetE(double E0, double beta)
        {
            return NormCommonCalc.GetE(E0, beta);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_E(object e, double value)
        {
            ((GeoSoilEntity)e).G_E = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetM0(double E0, double poisson)
        {
            return NormCommonCalc.GetM0(E0, poisson);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_Mo(object e, double value)
        {
            ((GeoSoilEntity)e).G_Mo = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetM(double M0, double beta)
        {
            return NormCommonCalc.GetM(M0, beta);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_Ni(object e, double value)
        {
            ((GeoSoilEntity)e).G_Ni = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_FiU(object e, double value)
        {
            ((GeoSoilEntity)e).G_FiU = value;
        }
        /// <summary>
        /// This reads back the friction angle already stored on the entity, the same value Get
        /// passes on to the friction coefficient.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetG_FiU(object e)
        {
            return ((GeoSoilEntity)e).G_FiU;
        }
        /// <summary>
        /// Sn is the first factor passed to the friction coefficient calculation, and Get passes
        /// 1.0 for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetMiFrictionCoef(double Sn, double FIU_inDegree)
        {
            return NormCommonCalc.GetMiFrictionCoef(Sn, FIU_inDegree);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_Mi(object e, double value)
        {
            ((GeoSoilEntity)e).G_Mi = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_Cu(object e, double value)
        {
            ((GeoSoilEntity)e).G_Cu = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetG_C(object e, double value)
        {
            ((GeoSoilEntity)e).G_C = value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGeoSoilEntityGMoistureType(object e, object n)
        {
            ((GeoSoilEntity)e).G_MoistureType = (string)n;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetGeoSoilEntityGNormMethod(object e, object n)
        {
            ((GeoSoilEntity)e).G_CalcMet = (string)n;
        }
        /// <summary>
        /// Returns a constant true, whatever the state.
        /// </summary>
        internal static bool ReturnsTrue()
        {
            return true;
        }
        /// <summary>
        /// Returns a constant false, whatever the state.
        /// </summary>
        internal static bool ReturnsFalse()
        {
            return false;
        }
    }
}
#pragma warning restore 1591
