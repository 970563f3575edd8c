/*
 * Loads one user-defined soil row by ID and maps it onto a new GeoSoilEntity, or returns null. The
 * culture argument picks which table is queried, and the row is read through IUserSoil so one
 * mapping serves every table. Nullable numeric columns are unwrapped with .Value, so each must
 * hold a value or the call throws. The textual SoilState column is parsed as a lookup ID and
 * resolved through NormRowStore. The friction coefficient and colour come from NormCommonCalc.
 */
using System.Data.Entity.Core.Objects.DataClasses;
using System.CodeDom.Compiler;
using System.Data.Entity.Core.Objects;
using System.Runtime.CompilerServices;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace GeoSoilDatabase.DB.Norm
{
    public static class NormUserStore
    {
        #region private
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilEntity Get(GeoDBEntities geoDBEntities, int userSoilID, LocalizationNameEnum cultureDBName)
        {
            // An ID of 0 means no soil is chosen, so null is returned without touching the
            // database.
            if (userSoilID == 0)
            {
                return null;
            }

            IUserSoil iUserSoil = null;
            // PL_048 reads UserSoil, FR_033 reads UserSoil033, and the default value, US_001 and
            // GB_044 read UserSoil044. Any other culture leaves iUserSoil null, so the method
            // returns null.
            if (cultureDBName == LocalizationNameEnum.PL_048)
            {
                var userSoilRows = from processedSoil in geoDBEntities.UserSoil where processedSoil.UserSoilID == userSoilID select processedSoil;
                // Count and First run as two separate queries. If several rows share the ID, the
                // first one returned is used.
                if (userSoilRows.Count() > 0)
                {
                    iUserSoil = userSoilRows.First();
                }
            }
            else if (cultureDBName == LocalizationNameEnum.FR_033)
            {
                var userSoilRows033 = from processedSoil in geoDBEntities.UserSoil033 where processedSoil.UserSoilID == userSoilID select processedSoil;
                if (userSoilRows033.Count() > 0)
                {
                    iUserSoil = userSoilRows033.First();
                }
            }
            else if (cultureDBName == default(LocalizationNameEnum) || cultureDBName == LocalizationNameEnum.US_001 || cultureDBName == LocalizationNameEnum.GB_044)
            {
                var userSoilRows044 = from processedSoil in geoDBEntities.UserSoil044 where processedSoil.UserSoilID == userSoilID select processedSoil;
                if (userSoilRows044.Count() > 0)
                {
                    iUserSoil = userSoilRows044.First();
                }
            }

            // Reached with null either when the culture has no table or when no row matches the
            // ID.
            if (iUserSoil == null)
            {
                return null;
            }

            int userNonCohesiveSoil_MoistureID = 0;

            // Both text fields start empty, so the cohesive and non-cohesive branches only
            // overwrite the field they use.
            GeoSoilEntity geoSoilEntity = new GeoSoilEntity();
            geoSoilEntity.G_MoistureType = string.Empty;
            geoSoilEntity.G_Consolid = string.Empty;
            geoSoilEntity.G_GammaS = iUserSoil.SoilSolidDensity.Value;
            geoSoilEntity.G_GammaD = iUserSoil.WetDensity.Value;
            geoSoilEntity.G_NaturalMoisture = iUserSoil.Moisture.Value;
            geoSoilEntity.G_Ni = iUserSoil.Poisson.Value;

            geoSoilEntity.G_M = iUserSoil.ConsolidometerModulus.Value;
            geoSoilEntity.G_Mo = iUserSoil.InitialConsolidometerModulus.Value;
            geoSoilEntity.G_Beta = iUserSoil.ConsolidationIndex.Value;

            //Young's modulus

            geoSoilEntity.G_E = iUserSoil.Young.Value;
            geoSoilEntity.G_Eo = iUserSoil.InitialYoung.Value;
            geoSoilEntity.G_FiU = iUserSoil.ShearAngle.Value;
            geoSoilEntity.G_Mi = NormCommonCalc.GetMiFrictionCoef(1, (double)geoSoilEntity.G_FiU);
            geoSoilEntity.G_Cu = iUserSoil.Cohesion.Value;
            // Fixed at zero; the stored cohesion goes only into G_Cu.
            geoSoilEntity.G_C = 0.0;
            geoSoilEntity.G_Type = iUserSoil.Type;
            geoSoilEntity.G_Name = iUserSoil.Name;
            geoSoilEntity.G_Symbol = iUserSoil.SoilSymbol;
            geoSoilEntity.G_IsCohesive = iUserSoil.CohesiveSoil.Value;

            string stateString = iUserSoil.SoilState;
            // SoilState holds a numeric ID as text. Non-numeric text, or an ID with no row, leaves
            // G_CompSoil unset.
            bool success = int.TryParse(stateString, out userNonCohesiveSoil_MoistureID);
            if (success)
            {
                SoilState soilState = NormRowStore.GetSoilStateRow(userNonCohesiveSoil_MoistureID, geoDBEntities);
                if (soilState != null)
                {
                    geoSoilEntity.G_CompSoil = soilState.SoilState1;
                }
            }

            if (geoSoilEntity.G_IsCohesive)
            {
                geoSoilEntity.G_MoistureType = string.Empty;
                geoSoilEntity.G_Consolid = iUserSoil.ConsolidationType;
                // An empty consolidation type gets a fixed label. A null value does not equal
                // string.Empty, so it stays null.
                if (geoSoilEntity.G_Consolid == string.Empty)
                {
                    geoSoilEntity.G_Consolid = "Angegeben";
                }
            }
            else
            {
                int moistureTypeID = 0;
                // The same SoilState text is parsed again, here as a moisture-type ID. For
                // non-cohesive soils one column therefore feeds both lookups.
                success = int.TryParse(iUserSoil.SoilState, out moistureTypeID);
                if (success)
                {
                    MoistureType moistureType = NormRowStore.GetMoistureTypeRow(moistureTypeID, geoDBEntities);
                    // If no moisture-type row matches the ID, G_MoistureType stays empty.
                    if (moistureType != null)
                    {
                        geoSoilEntity.G_MoistureType = moistureType.MoistureType1;
                    }
                    geoSoilEntity.G_Consolid = string.Empty;
                }
            }

            geoSoilEntity.G_IDIL = iUserSoil.IL_S_ID.Value;
            geoSoilEntity.G_IsVisible = iUserSoil.Active.Value;
            // In an unchecked context, channel values above 255 wrap when cast to byte; for
            // example, 300 becomes 44.
            geoSoilEntity.G_Color = NormCommonCalc.GetUserColor(
              (byte)iUserSoil.ColourR.Value, (byte)iUserSoil.ColourG.Value, (byte)iUserSoil.ColourB.Value);

            string calcMet = iUserSoil.GeoMethodType;
            // Null and empty both map to empty, so G_CalcMet is never null.
            if (calcMet == null || calcMet == string.Empty)
            {
                calcMet = string.Empty;
            }
            geoSoilEntity.G_CalcMet = calcMet;

            geoSoilEntity.G_CapacityQ = iUserSoil.PileEndCapacity.Value;
            geoSoilEntity.G_CapacityT = iUserSoil.PileSurfCapacity.Value;
            // User soils carry no group, so this is always empty.
            geoSoilEntity.G_Group = string.Empty;
            geoSoilEntity.G_Zc = iUserSoil.CriticalDepth.Value;

            return geoSoilEntity;
        }

        #endregion private
    }
}
