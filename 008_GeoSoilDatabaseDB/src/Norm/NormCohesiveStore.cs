/*
 * Builds a GeoSoilEntity for one cohesive soil from database rows. It fetches the base soil row
 * and the user's soil row by ID, and derives a soil state from the user's IL value. It then loads
 * the characteristics row for that soil and state, and the property row for the user's type. If
 * the ID is zero or any of these rows is missing, Get returns null and no entity is made.
 * Otherwise it fills the entity field by field, copying stored values and computing derived
 * moduli, capacities and strength values through NormCohesiveCalc and NormCommonCalc.
 */
#region using
using GeoSoilDatabase;
using System;
using System.Runtime.CompilerServices;
#endregion

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// Holds no state between calls. All work happens inside one call to Get, and each private
    /// helper below takes object, casts it and reads or writes a single member.
    /// </summary>
    public static class NormCohesiveStore
    {
        /// <summary>
        /// Returns null rather than throwing when a row is missing, so callers must check the
        /// result before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilEntity Get(GeoDBEntities geoDBEntities, int soilID)
        {
            GeoSoilEntity geoSoilEntity = null;
            CohesiveSoil cohesiveSoil = null;
            UserCohesiveSoil userCohesiveSoil = null;
            double ilLenient = 0;
            SoilState soilState = null;
            CharactCohesive charactCohesive = null;
            CohesiveProperty cohesiveProperty = null;

            double beta = 0,
                   e0 = 0,
                   poisenRatio = 0,
                   m0 = 0;

            // Zero is treated as no soil, so Get returns before any query runs.
            if (soilID == 0)
            {
                return null;
            }

            cohesiveSoil = (CohesiveSoil)GetCohesiveSoilRow(soilID, geoDBEntities);

            userCohesiveSoil = (UserCohesiveSoil)GetUserCohesiveSoilRow(soilID, geoDBEntities);

            // IL falls back to 0 when the user row is absent so the state lookup can still run.
            // The null check just after discards that result in that case anyway.
            ilLenient = userCohesiveSoil == null ? 0 : (double)userCohesiveSoil.IL;

            soilState = NormCommonCalc.GetSoilState(geoDBEntities.SoilState, ilLenient, true);

            // These checks must come before the next two lookups. GetStateID casts soilState, and
            // the property lookup dereferences userCohesiveSoil.TypeID, so either would throw on
            // null.
            if (soilState == null || userCohesiveSoil == null)
            {
                return null;
            }

            // The characteristics row is keyed by both the soil ID and the state derived from IL,
            // so the same soil can give different moisture and density for different IL values.
            // The state ID is a long narrowed to int here.
            charactCohesive = (CharactCohesive)GetCharactCohesiveRow(soilID, (int)GetStateID(soilState), geoDBEntities);

            // The property row is chosen by the user's type ID, not by soilID.
            cohesiveProperty = (CohesiveProperty)GetCohesivePropertyRow((int)userCohesiveSoil.TypeID, geoDBEntities);

            // The entity is created only after every row exists; any missing row makes Get return
            // null.
            if (cohesiveSoil == null)
            {
                return null;
            }

            if (userCohesiveSoil == null)
            {
                return null;
            }

            if (charactCohesive == null)
            {
                return null;
            }

            if (soilState == null)
            {
                return null;
            }

            if (cohesiveProperty == null)
            {
                return null;
            }

            geoSoilEntity = new GeoSoilEntity();

            // The IL used for every lookup and calculation below is also stored on the entity.
            SetCSIDIL(geoSoilEntity, ilLenient);
            // The consolidation text stored here comes from the user row. The E0 calculation below
            // uses the property row's ConsolidationType instead.
            SetCSConsolid(geoSoilEntity, GetConsolidationType(userCohesiveSoil));
            SetCSIsVisible(geoSoilEntity, (bool)userCohesiveSoil.Active);
            SetCSName(geoSoilEntity, GetUserCohesiveSoilName(userCohesiveSoil));
            SetCSZc(geoSoilEntity, (double)userCohesiveSoil.CriticalDepth);

            geoSoilEntity.G_Type = (string)GetCohesiveSoilType(cohesiveSoil);
            SetCSSymbol(geoSoilEntity, cohesiveSoil.SoilSymbol);

            // One capacity routine gives Q when passed false and T when passed true, both for the
            // current IL.
            SetCSCapacityQ(geoSoilEntity, GetCohesiveCapacityTQ(cohesiveSoil, ilLenient, false));
            SetCSCapacityT(geoSoilEntity, GetCohesiveCapacityTQ(cohesiveSoil, ilLenient, true));

            SetCSGammaS(geoSoilEntity, (double)cohesiveSoil.SoilSolidDensity);

            // The three colour bytes are combined into one int, which SetCSColor widens to long
            // when storing it.
            SetCSColor(geoSoilEntity, GetColor((byte)userCohesiveSoil.ColourR, (byte)userCohesiveSoil.ColourG, (byte)userCohesiveSoil.ColourB));

            SetCSNaturalMoisture(geoSoilEntity, (double)charactCohesive.Moisture);
            SetCSGammaD(geoSoilEntity, (double)charactCohesive.WetDensity);

            SetCSCompSoil(geoSoilEntity, GetSoilStateName(soilState));

            // beta, e0 and Poisson's ratio feed two derived chains below: E from e0 and beta, and
            // M0 from e0 and Poisson's ratio, then M from M0 and beta.
            beta = (double)cohesiveProperty.ConsolidationIndex;
            e0 = GetCohesiveE0(cohesiveProperty.ConsolidationType, ilLenient);
            poisenRatio = (double)cohesiveProperty.Poisson;

            #region Загрузка E0 и Beta
            SetCSEo(geoSoilEntity, e0);
            SetCSBeta(geoSoilEntity, beta);

            SetCSE(geoSoilEntity, GetE(e0, beta));
            #endregion

            #region Загрузка E0 и Коэффициент Пуассона и вычисление M0
            // M0 must be computed before M, because M is derived from it together with beta.
            m0 = GetM0(e0, poisenRatio);

            SetCSMo(geoSoilEntity, m0);
            SetCSM(geoSoilEntity, NormCommonCalc.GetM(m0, beta));
            SetCSNi(geoSoilEntity, poisenRatio);
            #endregion

            // FiU must be set before the next line, which reads G_FiU back from the entity and
            // passes it with a first argument of 1 to compute Mi.
            SetCSFiU(geoSoilEntity, NormCohesiveCalc.GetCohesiveFIU(cohesiveProperty, ilLenient));
            SetCSMi(geoSoilEntity, GetMiFrictionCoef(1, geoSoilEntity.G_FiU));

            SetCSCu(geoSoilEntity, NormCohesiveCalc.GetCohesiveC(cohesiveProperty, ilLenient));

            // Fields that have no cohesive source are set to empty strings rather than left null.
            SetCSMoistureType(geoSoilEntity, "");
            SetCSCalcMet(geoSoilEntity, "");
            SetCSIsCohesive(geoSoilEntity, true);
            SetCSGroup(geoSoilEntity, string.Empty);

            return geoSoilEntity;
        }

        /// <summary>
        /// Row helpers receive the context as object and cast it back to GeoDBEntities, so a
        /// context of another type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetCohesiveSoilRow(int cohesiveSoil_soilID, object e) => NormRowStore.GetCohesiveSoilRow(cohesiveSoil_soilID, (GeoDBEntities)e);


        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetUserCohesiveSoilRow(int cohesiveSoil_soilID, object e) => NormRowStore.GetUserCohesiveSoilRow(cohesiveSoil_soilID, (GeoDBEntities)e);


        /// <summary>
        /// Returns the state's ID as a long; Get narrows it to int before the characteristics
        /// lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static long GetStateID(object e) => ((SoilState)e).StateID;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetCharactCohesiveRow(int cohesiveSoil_soilID, int soilState_StateID, object e) => NormRowStore.GetCharactCohesiveRow(cohesiveSoil_soilID, soilState_StateID, (GeoDBEntities)e);


        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetCohesivePropertyRow(int userCohesiveSoil_TypeID, object e) => NormRowStore.GetCohesivePropertyRow(userCohesiveSoil_TypeID, (GeoDBEntities)e);


        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSIDIL(object e, double value) => ((GeoSoilEntity)e).G_IDIL = value;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetConsolidationType(object e) => ((UserCohesiveSoil)e).ConsolidationType;


        /// <summary>
        /// The consolidation value must be a string or null, or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSConsolid(object e, object n) => ((GeoSoilEntity)e).G_Consolid = (string)n;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSIsVisible(object e, bool value) => ((GeoSoilEntity)e).G_IsVisible = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetUserCohesiveSoilName(object e) => ((UserCohesiveSoil)e).Name;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSName(object e, object n) => ((GeoSoilEntity)e).G_Name = (string)n;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSZc(object e, double value) => ((GeoSoilEntity)e).G_Zc = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetCohesiveSoilType(object e) => ((CohesiveSoil)e).Type;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSSymbol(object e, object n) => ((GeoSoilEntity)e).G_Symbol = (string)n;


        /// <summary>
        /// isGetT selects which capacity is returned: true gives T and false gives Q, both computed
        /// for the given IL.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double GetCohesiveCapacityTQ(object e, double IL, bool isGetT) => NormCohesiveCalc.GetCohesiveCapacityTQ((CohesiveSoil)e, IL, isGetT);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSCapacityQ(object e, double value) => ((GeoSoilEntity)e).G_CapacityQ = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSCapacityT(object e, double value) => ((GeoSoilEntity)e).G_CapacityT = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSGammaS(object e, double value) => ((GeoSoilEntity)e).G_GammaS = value;


        /// <summary>
        /// Combines the three channel bytes into the int colour form that NormCommonCalc returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static int GetColor(byte colourR, byte colourG, byte colourB) => NormCommonCalc.GetUserColor(colourR, colourG, colourB);

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSColor(object e, long value) => ((GeoSoilEntity)e).G_Color = value;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSNaturalMoisture(object e, double value) => ((GeoSoilEntity)e).G_NaturalMoisture = value;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSGammaD(object e, double value) => ((GeoSoilEntity)e).G_GammaD = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static object GetSoilStateName(object e) => ((SoilState)e).SoilState1;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSCompSoil(object e, object n) => ((GeoSoilEntity)e).G_CompSoil = (string)n;


        /// <summary>
        /// The consolidation type arrives as object and must be a string or null for the cast to
        /// succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double GetCohesiveE0(object e, double IL) => NormCohesiveCalc.GetCohesiveE0((string)e, IL);

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSEo(object e, double value) => ((GeoSoilEntity)e).G_Eo = value;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSBeta(object e, double value) => ((GeoSoilEntity)e).G_Beta = value;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static double GetE(double E0, double beta) => NormCommonCalc.GetE(E0, beta);


        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSE(object e, double value) => ((GeoSoilEntity)e).G_E = value;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static double GetM0(double E0, double poisson) => NormCommonCalc.GetM0(E0, poisson);


        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSMo(object e, double value) => ((GeoSoilEntity)e).G_Mo = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSM(object e, double value) => ((GeoSoilEntity)e).G_M = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSNi(object e, double value) => ((GeoSoilEntity)e).G_Ni = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSFiU(object e, double value) => ((GeoSoilEntity)e).G_FiU = value;

        /// <summary>
        /// Forwards both arguments unchanged to NormCommonCalc; Get passes 1 as Sn and the FiU
        /// value already stored on the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static double GetMiFrictionCoef(double Sn, double FIU_inDegree) => NormCommonCalc.GetMiFrictionCoef(Sn, FIU_inDegree);
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSMi(object e, double value) => ((GeoSoilEntity)e).G_Mi = value;


        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSCu(object e, double value) => ((GeoSoilEntity)e).G_Cu = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSMoistureType(object e, object n) => ((GeoSoilEntity)e).G_MoistureType = (string)n;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSCalcMet(object e, object n) => ((GeoSoilEntity)e).G_CalcMet = (string)n;


        /// <summary>
        /// Get always sets this to true for entities built here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSIsCohesive(object e, bool value) => ((GeoSoilEntity)e).G_IsCohesive = value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetCSGroup(object e, object n) => ((GeoSoilEntity)e).G_Group = (string)n;
    }
}
