/*
 * Builds a GeoSoilEntity from the first SpecialSoil row with the given SoilID, and returns null
 * when the ID is 0 or no row matches. Most columns are cast straight into the entity's G_ fields.
 * A friction coefficient and a colour are derived through NormCommonCalc. The SoilState text is
 * parsed as an integer and used to look up a soil-state row and, for non-cohesive soils, a
 * moisture-type row through NormRowStore. Cohesive and non-cohesive soils get different moisture
 * and consolidation labels from the class constants.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB.Norm
{
    public static class NormSpecialStore
    {
        /// <summary>
        /// Fixed labels written into G_MoistureType and G_Consolid when the row supplies no
        /// specific value for them.
        /// </summary>
        private const string CohesiveMoistureType = "CohesiveMoistureType";
        private const string DefaultCohesiveConsolidation = "DefaultCohesiveConsolidation";
        private const string NonCohesiveConsolidation = "NonCohesiveConsolidation";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilEntity Get(GeoDBEntities geoDBEntities, int soilID)
        {
            // An ID of 0 returns at once without touching the database.
            if (soilID == 0)
            {
                return null;
            }
            IQueryable<SpecialSoil> SpecialSoilData = from p in geoDBEntities.SpecialSoil
                                                      where p.SoilID == soilID
                                                      select p;
            SpecialSoil special_type = null;
            // Count and First run as two separate queries. When several rows share the SoilID,
            // only the first one returned is used.
            if (SpecialSoilData.Count() > 0)
            {
                special_type = SpecialSoilData.First();
            }
            else
            {
                return null;
            }
            GeoSoilEntity user_soilEntity = new GeoSoilEntity();

            //标识细分层
            user_soilEntity.G_IDIL = (double)special_type.IL_S_ID;

            // Explicit casts unwrap the row's values. Other code reads G_IsCohesive later to
            // choose the moisture and consolidation branch.
            user_soilEntity.G_IsCohesive = (bool)special_type.CohesiveSoil;

            //是否显示(是否起作用)
            user_soilEntity.G_IsVisible = (bool)special_type.Active;

            //重度
            user_soilEntity.G_GammaS = (double)special_type.SoilSolidDensity;
            user_soilEntity.G_GammaD = (double)special_type.WetDensity;
            user_soilEntity.G_NaturalMoisture = (double)special_type.Moisture;

            //泊松比
            user_soilEntity.G_Ni = (double)special_type.Poisson;

            //压缩模量
            user_soilEntity.G_M = (double)special_type.ConsolidometerModulus;

            //回弹模量
            user_soilEntity.G_Mo = (double)special_type.InitialConsolidometerModulus;

            //固结沉降经验系数
            user_soilEntity.G_Beta = (double)special_type.ConsolidationIndex;

            //弹性模量
            user_soilEntity.G_E = (double)special_type.Young;

            //变形模量
            user_soilEntity.G_Eo = (double)special_type.InitialYoung;

            //内摩擦角
            user_soilEntity.G_FiU = (double)special_type.ShearAngle;

            //内摩擦系数
            user_soilEntity.G_Mi = NormCommonCalc.GetMiFrictionCoef(1d, user_soilEntity.G_FiU);

            //粘聚力
            user_soilEntity.G_Cu = (double)special_type.Cohesion;

            // Cohesion is stored only in G_Cu, so G_C is always 0 for these soils.
            user_soilEntity.G_C = 0;

            user_soilEntity.G_Type = special_type.Type;
            user_soilEntity.G_Name = special_type.Name;

            user_soilEntity.G_Symbol = special_type.SoilSymbol;

            int intSoilState;
            // If SoilState is not an integer, G_CompSoil is left unset.
            bool isSuccess = int.TryParse(special_type.SoilState, out intSoilState);

            if (isSuccess)
            {
                SoilState soilState = NormRowStore.GetSoilStateRow(intSoilState, geoDBEntities);
                if (soilState != null)
                {
                    user_soilEntity.G_CompSoil = soilState.SoilState1;
                }
            }

            if (user_soilEntity.G_IsCohesive)
            {
                user_soilEntity.G_MoistureType = CohesiveMoistureType;

                // An empty ConsolidationType falls back to the default label, but a null value
                // stays null because the check matches only "".
                user_soilEntity.G_Consolid = special_type.ConsolidationType;

                if (user_soilEntity.G_Consolid == string.Empty)
                {
                    user_soilEntity.G_Consolid = DefaultCohesiveConsolidation;
                }
            }
            else
            {
                int intMoistureID;
                // The same SoilState text is reused here as a moisture-type ID.
                bool isMoistureSuccess = int.TryParse(special_type.SoilState, out intMoistureID);

                // When the parse fails, neither G_MoistureType nor G_Consolid is assigned for a
                // non-cohesive soil.
                if (isMoistureSuccess)
                {
                    MoistureType moistureType = NormRowStore.GetMoistureTypeRow(intMoistureID, geoDBEntities);
                    // If no moisture-type row matches the ID, G_MoistureType keeps its start value.
                    if (moistureType != null)
                    {
                        user_soilEntity.G_MoistureType = moistureType.MoistureType1;
                    }
                    user_soilEntity.G_Consolid = NonCohesiveConsolidation;
                }
            }

            //颜色
            byte bytR = (byte)special_type.ColourR;
            byte byteG = (byte)special_type.ColourG;
            byte byteB = (byte)special_type.ColourB;
            // The three channel bytes are combined into the entity's colour by
            // NormCommonCalc.GetUserColor.
            user_soilEntity.G_Color = NormCommonCalc.GetUserColor(bytR, byteG, byteB);

            user_soilEntity.G_CalcMet = special_type.GeoMethodType;
            user_soilEntity.G_CapacityQ = (double)special_type.PileEndCapacity;
            user_soilEntity.G_CapacityT = (double)special_type.PileSurfCapacity;
            // Special soils are never assigned to a group, so G_Group is always empty.
            user_soilEntity.G_Group = string.Empty;
            user_soilEntity.G_Zc = (double)special_type.CriticalDepth;

            return user_soilEntity;
        }
    }
}
