using System;
using System.Linq;

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// Class qui récupère les rangés dans les ObjectsSet<NormxxxEntity> selon des critères par defaut.
    /// </summary>
    public static class NormRowStore
    {
        /// <summary>
        /// Gets the cohesive soil row.
        /// </summary>
        /// <param name="cohesiveSoil_soilID">The cohesive soil_soil ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static CohesiveSoil GetCohesiveSoilRow(int cohesiveSoil_soilID, GeoDBEntities geoDBEntities)
        {
            #region references
            // The int and string overloads share a name and are told apart only by argument type.
            // An id passed as a string goes to the symbol lookup.
            var query = from cohesiveSoil in geoDBEntities.CohesiveSoil
                        where cohesiveSoil.SoilID == cohesiveSoil_soilID
                        select cohesiveSoil;
            // Count() runs one database query and First() runs a second. Checking the count first
            // lets an absent id give null rather than an exception. If several rows match, only
            // the first row the provider returns is used, and no order is requested.
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the cohesive soil row.
        /// </summary>
        /// <param name="cohesiveSoil_SoilSymbol">The cohesive soil_ soil type.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static CohesiveSoil GetCohesiveSoilRow(string cohesiveSoil_SoilSymbol, GeoDBEntities geoDBEntities)
        {
            #region references
            // Symbol equality is evaluated by the database, so case and trailing-space handling
            // follow the column's SQLite collation, not .NET string comparison.
            var query = from cohesiveSoil in geoDBEntities.CohesiveSoil
                        where cohesiveSoil.SoilSymbol == cohesiveSoil_SoilSymbol
                        select cohesiveSoil;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the user cohesive soil row.
        /// </summary>
        /// <param name="cohesiveSoil_soilID">The cohesive soil_soil ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static UserCohesiveSoil GetUserCohesiveSoilRow(int cohesiveSoil_soilID, GeoDBEntities geoDBEntities)
        {
            #region references
            // User cohesive soils are keyed by CohSoilID, a different column from
            // CohesiveSoil.SoilID. An id from one table does not locate the other.
            var query = from cohesiveSoil in geoDBEntities.UserCohesiveSoil
                        where cohesiveSoil.CohSoilID == cohesiveSoil_soilID
                        select cohesiveSoil;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the user cohesive soil row.
        /// </summary>
        /// <param name="name">The name string.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static UserCohesiveSoil GetUserCohesiveSoilRow(string name, GeoDBEntities geoDBEntities)
        {
            #region references
            // Names are matched exactly by the database. When the same name appears more than
            // once, which row comes back is not fixed.
            var query = from geoParam in geoDBEntities.UserCohesiveSoil
                        where geoParam.Name == name
                        select geoParam;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the charact cohesive row.
        /// </summary>
        /// <param name="cohesiveSoil_soilID">The cohesive soil_soil ID int.</param>
        /// <param name="soilState_StateID">The soil state_ state ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static CharactCohesive GetCharactCohesiveRow(int cohesiveSoil_soilID, int soilState_StateID, GeoDBEntities geoDBEntities)
        {
            #region references
            // A characteristic row needs both the soil and its state to match. For example, soil 3
            // in state 2 matches only a row holding SoilID 3 and StateID 2.
            var query = from charactcohesive in geoDBEntities.CharactCohesive
                        where charactcohesive.SoilID == cohesiveSoil_soilID && charactcohesive.StateID == soilState_StateID
                        select charactcohesive;                
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the cohesive property row.
        /// </summary>
        /// <param name="userCohesiveSoil_TypeID">The user cohesive soil_ type ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static CohesiveProperty GetCohesivePropertyRow(int userCohesiveSoil_TypeID, GeoDBEntities geoDBEntities)
        {
            #region references
            // TypeID is looked up in CohesiveProperty. The parameter name says it comes from a
            // user cohesive soil, but any int is accepted.
            var query = from cohesiveProperty in geoDBEntities.CohesiveProperty
                        where cohesiveProperty.TypeID == userCohesiveSoil_TypeID
                        select cohesiveProperty;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the cohesive property row.
        /// </summary>
        /// <param name="userCohesiveSoil_ConsolidationType">The user cohesive soil_ consolidation type.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static CohesiveProperty GetCohesivePropertyRow(string userCohesiveSoil_ConsolidationType, GeoDBEntities geoDBEntities)
        {
            #region references
            // The consolidation type text must equal the stored value exactly for a row to be
            // found.
            var query = from cohesiveProperty in geoDBEntities.CohesiveProperty
                        where cohesiveProperty.ConsolidationType == userCohesiveSoil_ConsolidationType
                        select cohesiveProperty;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the non cohesive soil row.
        /// </summary>
        /// <param name="nonCohesiveSoil_soilID">The non cohesive soil_soil ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static NonCohesiveSoil GetNonCohesiveSoilRow(int nonCohesiveSoil_soilID, GeoDBEntities geoDBEntities)
        {
            #region references
            // Non-cohesive soils have their own SoilID sequence, so the same number can name
            // different soils here and in CohesiveSoil.
            var query = from nonCohesiveSoil in geoDBEntities.NonCohesiveSoil
                        where nonCohesiveSoil.SoilID == nonCohesiveSoil_soilID
                        select nonCohesiveSoil;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the non cohesive soil row.
        /// </summary>
        /// <param name="nonCohesiveSoil_SoilSymbol">The non cohesive soil_ soil type.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static NonCohesiveSoil GetNonCohesiveSoilRow(string nonCohesiveSoil_SoilSymbol, GeoDBEntities geoDBEntities)
        {
            #region references
            var query = from nonCohesiveSoil in geoDBEntities.NonCohesiveSoil
                        where nonCohesiveSoil.SoilSymbol == nonCohesiveSoil_SoilSymbol
                        select nonCohesiveSoil;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the user non cohesive soil row.
        /// </summary>
        /// <param name="nonCohesiveSoil_soilID">The non cohesive soil_soil ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static UserNonCohesiveSoil GetUserNonCohesiveSoilRow(int nonCohesiveSoil_soilID, GeoDBEntities geoDBEntities)
        {
            #region references
            // User non-cohesive soils are keyed by NonCohSoilID, not by the SoilID of
            // NonCohesiveSoil.
            var query = from nonCohesiveSoil in geoDBEntities.UserNonCohesiveSoil
                        where nonCohesiveSoil.NonCohSoilID == nonCohesiveSoil_soilID
                        select nonCohesiveSoil;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the user non cohesive soil row.
        /// </summary>
        /// <param name="name">The name string.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static UserNonCohesiveSoil GetUserNonCohesiveSoilRow(string name, GeoDBEntities geoDBEntities)
        {
            #region references
            var query = from geoParam in geoDBEntities.UserNonCohesiveSoil
                        where geoParam.Name == name
                        select geoParam;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the moisture type row.
        /// </summary>
        /// <param name="userNonCohesiveSoil_MoistureID">The user non cohesive soil_ moisture ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static MoistureType GetMoistureTypeRow(int userNonCohesiveSoil_MoistureID, GeoDBEntities geoDBEntities)
        {
            #region references
            // An unknown moisture id gives null, so callers must check before reading
            // MoistureType1.
            var query = from moisture in geoDBEntities.MoistureType
                        where moisture.MoistureID == userNonCohesiveSoil_MoistureID
                        select moisture;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the moisture type row.
        /// </summary>
        /// <param name="moistureType">Type of the moisture.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static MoistureType GetMoistureTypeRow(string moistureType, GeoDBEntities geoDBEntities)
        {
            #region references
            // The text column is MoistureType1 on the entity. The comparison is against stored
            // text, not against the id.
            var query = from moisture in geoDBEntities.MoistureType
                        where moisture.MoistureType1 == moistureType
                        select moisture;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the charact non-cohesive row.
        /// </summary>
        /// <param name="nonCohesiveSoil_Group">The non cohesive soil_ group.</param>
        /// <param name="soilState_StateID">The soil state_ state ID int.</param>
        /// <param name="moistureType_MoistureID">The moisture type_ moisture ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static CharactNonCohesive GetCharactNonCohesiveRow(string nonCohesiveSoil_Group, int soilState_StateID, int moistureType_MoistureID, GeoDBEntities geoDBEntities)
        {
            #region references
            // All three keys must match: group, state and moisture. A group with no row for that
            // state and moisture combination yields null, even when other combinations exist.
            var query = from caracteristNonCohesive in geoDBEntities.CharactNonCohesive
                        where caracteristNonCohesive.Group == nonCohesiveSoil_Group 
                                && caracteristNonCohesive.StateID == soilState_StateID 
                                && caracteristNonCohesive.MoistureID == moistureType_MoistureID
                        select caracteristNonCohesive;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the non cohesive property row.
        /// </summary>
        /// <param name="nonCohesiveSoil_Group">The non cohesive soil_ group.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static NonCohesiveProperty GetNonCohesivePropertyRow(string nonCohesiveSoil_Group, GeoDBEntities geoDBEntities)
        {
            #region references
            // Properties are looked up by group text, not by soil id. All soils sharing a group
            // therefore share one property row.
            var query = from nonCohesiveProperty in geoDBEntities.NonCohesiveProperty
                        where nonCohesiveProperty.Group == nonCohesiveSoil_Group
                        select nonCohesiveProperty;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the special soil row.
        /// </summary>
        /// <param name="name">The name string.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static SpecialSoil GetSpecialSoilRow(string name, GeoDBEntities geoDBEntities)
        {
            #region references
            // Special soils are found by name only, with no regional standard involved.
            var query = from geoParam in geoDBEntities.SpecialSoil
                        where geoParam.Name == name
                        select geoParam;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the user soil row.
        /// </summary>
        /// <param name="name">The name string.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <param name="cultureDbName">Name of the culture database.</param>
        /// <returns></returns>
        public static IUserSoil GetUserSoilRow(string name, GeoDBEntities geoDBEntities, LocalizationNameEnum cultureDbName)
        {
            #region references
            // Each standard keeps its user soils in its own table. The three entity types only
            // meet through IUserSoil, so callers must cast to reach table-specific members.
            IUserSoil result;

            // The standard decides which table is searched. The same name can exist in several
            // tables and return different rows under different standards.
            switch (cultureDbName)
            {
                case LocalizationNameEnum.PL_048:
                    // PL_048 reads the plain UserSoil table, the same table the int overload below
                    // always uses.
                    var queryPL = from geoParam in geoDBEntities.UserSoil
                        where geoParam.Name == name
                        select geoParam;
                    // Count() and First() each run their own query against the database, so a
                    // match costs two round trips. When no row matches, null is returned instead
                    // of the exception First() would throw on an empty result.
                    if (queryPL.Count() > 0)
                        result = queryPL.First();
                    else
                        result = null;
                    break;

                case LocalizationNameEnum.FR_033:
                    var query033 = from geoParam in geoDBEntities.UserSoil033
                                   where geoParam.Name == name
                                   select geoParam;
                    if (query033.Count() > 0)
                        result = query033.First();
                    else
                        result = null;
                    break;

                // The enum's zero value falls through to the same table as US_001 and GB_044, so
                // an unset or defaulted standard still finds user soils. The compiler rejects
                // duplicate case labels, so neither US_001 nor GB_044 can be the zero value while
                // this label stays.
                case default(LocalizationNameEnum):
                case LocalizationNameEnum.US_001:
                case LocalizationNameEnum.GB_044:
                    var query044 = from geoParam in geoDBEntities.UserSoil044
                               where geoParam.Name == name
                               select geoParam;
                    if (query044.Count() > 0)
                        result = query044.First();
                    else
                        result = null;
                    break;

                // Any standard not listed above has no user-soil table here, so the result is null
                // just as when no name matches.
                default:
                    result = null;
                    break;
            }
            
            return result;
            #endregion
        }

        /// <summary>
        /// Gets the user soil row.
        /// </summary>
        /// <param name="userSoil_soilID">The user soil_soil ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static UserSoil GetUserSoilRow(int userSoil_soilID, GeoDBEntities geoDBEntities)
        {
            #region references
            // This lookup ignores the regional standard and searches only UserSoil. Ids from
            // UserSoil033 or UserSoil044 are not found here.
            var query = from userSoil in geoDBEntities.UserSoil
                        where userSoil.UserSoilID == userSoil_soilID
                        select userSoil;
            if (query.Count() > 0)
                return query.First();
            else
                return null;
            #endregion
        }

        /// <summary>
        /// Gets the soil state row.
        /// </summary>
        /// <param name="stateID">The state ID int.</param>
        /// <param name="geoDBEntities">The GeoDBEntities.</param>
        /// <returns></returns>
        public static SoilState GetSoilStateRow(int stateID, GeoDBEntities geoDBEntities)
        {
            #region references
            // An unknown state id gives null. This method follows the same two-query pattern as
            // the other lookups.
            var query = from soilState in geoDBEntities.SoilState
                        where soilState.StateID == stateID
                        select soilState;
            if (query.Count() > 0) return query.First();
            else
            {
                return null;
            }
            #endregion
        }
    }
}
