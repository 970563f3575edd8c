namespace GeoSoilDatabase.DB
{
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Norm;

    /// <summary>
    /// Reads the soil collections from the soil database.
    /// </summary>
    public static class GeoDBGlobalSoilID
    {
        #region Public Methods and Operators

        /// <summary>
        /// The get default norm soil collection.
        /// </summary>
        /// <param name="entityConnectionString">
        /// The entity connection string.
        /// </param>
        /// <returns>
        /// The get default norm soil collection. 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilCollection GetDefaultNormSoilCollection(string entityConnectionString)
        {
            // The context is not disposed here, and the same instance is handed to each store call
            // so that all lookups of one collection use one connection.
            GeoDBEntities db = new GeoDBEntities(entityConnectionString);
            GeoSoilCollection collection = new GeoSoilCollection();

            // Rows are enumerated in the order the query returns them, and the resulting soil
            // order follows that order; no sort is applied.
            foreach (GlobalSoilID id in db.GlobalSoilID)
            {
                int soilID;

                // .Value throws InvalidOperationException when the column is null, so every
                // GlobalSoilID row must carry all three ids; a soil kind that does not apply to a
                // row is stored as 0, not as null.
                soilID = (int)id.CohesiveSoilID.Value;

                // An id of 0 means the row has no soil of this kind; one row can add zero to three
                // soils, one per kind, in the order cohesive, non-cohesive, special.
                if (soilID != 0)
                {
                    collection.Add(NormCohesiveStore.Get(db, soilID));
                }

                soilID = (int)id.NonCohesiveSoilID.Value;

                if (soilID != 0)
                {
                    collection.Add(NormNonCohesiveStore.Get(db, soilID));
                }

                soilID = (int)id.SpecialSoilID.Value;

                if (soilID != 0)
                {
                    collection.Add(NormSpecialStore.Get(db, soilID));
                }
            }

            return collection;
        }

        /// <summary>
        /// The get default soil collection.
        /// </summary>
        /// <param name="entityConnectionString">
        /// The entity connection string.
        /// </param>
        /// <param name="cultureDbName">
        /// Name of the culture database.
        /// </param>
        /// <returns>
        /// The <see cref="GeoSoilCollection"/>.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilCollection GetDefaultSoilCollection(string entityConnectionString,LocalizationNameEnum cultureDbName)
        {
            GeoSoilCollection soilCollection = null;
            // Only PL_048 gets the standard soil list; for every other culture soilCollection
            // stays null here and the result is the user soils alone.
            if (cultureDbName == LocalizationNameEnum.PL_048)
            {
                soilCollection = GetDefaultNormSoilCollection(entityConnectionString);
            }

            // When the standard list was built, user soils are appended after it, so standard
            // soils always come first in the returned collection; no check is made for an id that
            // appears in both.
            if (soilCollection == null)
            {
                soilCollection = GetUserSoilCollection(entityConnectionString, cultureDbName);
            }
            else
            {
                GeoSoilCollection userCollection = GetUserSoilCollection(entityConnectionString, cultureDbName);

                // GetUserSoilCollection as shown never returns null, so the null test only guards
                // against a change in that method; an empty user list leaves the standard list
                // unchanged.
                if (userCollection != null && userCollection.Count() > 0)
                {
                    foreach (GeoSoilEntity soilEntity in userCollection)
                    {
                        soilCollection.Add(soilEntity);
                    }
                }
            }

            return soilCollection;
        }

        /// <summary>
        /// The get user soil collection.
        /// </summary>
        /// <param name="entityConnectionString">
        /// The entity connection string.
        /// </param>
        /// <param name="cultureDbName">
        /// The culture db name.
        /// </param>
        /// <returns>
        /// The get user soil collection. 
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static GeoSoilCollection GetUserSoilCollection(
            string entityConnectionString, LocalizationNameEnum cultureDbName)
        {
            GeoSoilCollection collection = new GeoSoilCollection();
            GeoDBEntities db = new GeoDBEntities(entityConnectionString);

            // Each culture reads its own user table: PL_048 uses UserSoil, FR_033 uses
            // UserSoil033, and the default value, US_001 and GB_044 share UserSoil044.
            if (cultureDbName == LocalizationNameEnum.PL_048)
            {
                foreach (UserSoil soil in db.UserSoil)
                {
                    // UserSoilID is a long; the cast to int keeps only the low 32 bits, so ids
                    // above int.MaxValue would turn into different ids without an exception being
                    // raised.
                    int userSoilID = (int)soil.UserSoilID;
                    // Passing PL_048 here is the same as passing cultureDbName, because this
                    // branch only runs for that value.
                    collection.Add(NormUserStore.Get(db, userSoilID, LocalizationNameEnum.PL_048));
                }
            }
            else if (cultureDbName == LocalizationNameEnum.FR_033)
            {
                foreach (UserSoil033 soil in db.UserSoil033)
                {
                    int userSoilID = (int)soil.UserSoilID;
                    collection.Add(NormUserStore.Get(db, userSoilID, cultureDbName));
                }
            }
            else if (cultureDbName == default(LocalizationNameEnum)
                     || cultureDbName == LocalizationNameEnum.US_001
                     || cultureDbName == LocalizationNameEnum.GB_044)
            {
                foreach (UserSoil044 soil in db.UserSoil044)
                {
                    int userSoilID = (int)soil.UserSoilID;
                    collection.Add(NormUserStore.Get(db, userSoilID, cultureDbName));
                }
            }

            return collection;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the id of a user soil.
        /// </summary>
        /// <param name="e">
        /// The user soil.
        /// </param>
        /// <returns>
        /// The System.Int64.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetUserSoilId(object e)
        {
            // The object must be a UserSoil; an entity from UserSoil033 or UserSoil044 throws
            // InvalidCastException here and needs GetUserSoil033Id or GetUserSoil044Id.
            return ((UserSoil)e).UserSoilID;
        }

        /// <summary>
        /// Gets a user soil from the database.
        /// </summary>
        /// <param name="e">
        /// The database entities.
        /// </param>
        /// <param name="userSoilID">
        /// The user soil id.
        /// </param>
        /// <param name="cultureDBName">
        /// The culture d b name.
        /// </param>
        /// <returns>
        /// The System.Object.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserSoil(
            object e, int userSoilID, LocalizationNameEnum cultureDBName)
        {
            // The first argument must be a GeoDBEntities instance, not a connection string, unlike
            // GetDefaultNormSoils and GetUserSoils.
            return NormUserStore.Get((GeoDBEntities)e, userSoilID, cultureDBName);
        }

        /// <summary>
        /// Moves an enumerator to the next element.
        /// </summary>
        /// <param name="e">
        /// The enumerator.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object e)
        {
            // The argument must implement the non-generic IEnumerator; a plain IEnumerable throws
            // InvalidCastException.
            return ((System.Collections.IEnumerator)e).MoveNext();
        }

        /// <summary>
        /// Disposes an object.
        /// </summary>
        /// <param name="e">
        /// The disposable object.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object e)
        {
            ((System.IDisposable)e).Dispose();
        }

        /// <summary>
        /// Gets the id of a user soil of the 033 culture.
        /// </summary>
        /// <param name="e">
        /// The user soil.
        /// </param>
        /// <returns>
        /// The System.Int64.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetUserSoil033Id(object e)
        {
            return ((UserSoil033)e).UserSoilID;
        }

        /// <summary>
        /// Gets the id of a user soil of the 044 culture.
        /// </summary>
        /// <param name="e">
        /// The user soil.
        /// </param>
        /// <returns>
        /// The System.Int64.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long GetUserSoil044Id(object e)
        {
            return ((UserSoil044)e).UserSoilID;
        }

        /// <summary>
        /// Always returns true.
        /// </summary>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        internal static bool AlwaysFalse()
        {
            return false;
        }

        /// <summary>
        /// Gets the default norm soil collection.
        /// </summary>
        /// <param name="e">
        /// The entity connection string.
        /// </param>
        /// <returns>
        /// The System.Object.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultNormSoils(object e)
        {
            // The argument must be the entity connection string itself; any other type throws
            // InvalidCastException at the cast.
            return GetDefaultNormSoilCollection((string)e);
        }

        /// <summary>
        /// Gets the user soil collection.
        /// </summary>
        /// <param name="e">
        /// The entity connection string.
        /// </param>
        /// <param name="cultureDbName">
        /// The culture db name.
        /// </param>
        /// <returns>
        /// The System.Object.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetUserSoils(object e, LocalizationNameEnum cultureDbName)
        {
            // The same rule applies here: e is the connection string, and the culture picks which
            // user table is read.
            return GetUserSoilCollection((string)e, cultureDbName);
        }

        /// <summary>
        /// Gets a cohesive soil from the database.
        /// </summary>
        /// <param name="e">
        /// The database entities.
        /// </param>
        /// <param name="soilID">
        /// The soil id.
        /// </param>
        /// <returns>
        /// The System.Object.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCohesiveSoil(object e, int soilID)
        {
            // Like GetCohesiveSoil's siblings, this expects the entities context, and soilID is
            // passed on without any test for 0.
            return NormCohesiveStore.Get((GeoDBEntities)e, soilID);
        }

        /// <summary>
        /// Gets a non-cohesive soil from the database.
        /// </summary>
        /// <param name="e">
        /// The database entities.
        /// </param>
        /// <param name="soilID">
        /// The soil id.
        /// </param>
        /// <returns>
        /// The System.Object.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNonCohesiveSoil(object e, int soilID)
        {
            return NormNonCohesiveStore.Get((GeoDBEntities)e, soilID);
        }

        /// <summary>
        /// Gets a special soil from the database.
        /// </summary>
        /// <param name="e">
        /// The database entities.
        /// </param>
        /// <param name="soilID">
        /// The soil id.
        /// </param>
        /// <returns>
        /// The System.Object.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetSpecialSoil(object e, int soilID)
        {
            return NormSpecialStore.Get((GeoDBEntities)e, soilID);
        }

        #endregion
    }
}
