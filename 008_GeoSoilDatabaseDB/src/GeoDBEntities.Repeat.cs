using System.Data.Objects;
using System.Data.Metadata.Edm;
using System.Data.EntityClient;
using System.Data.Objects.DataClasses;
namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// There are no comments for GeoDBEntities in the schema.
    /// </summary>
    public partial class GeoDBEntities : ObjectContext
    {
        private ObjectSet<CharactCohesive> _charactCohesive;
        private ObjectSet<CharactNonCohesive> _charactNonCohesive;
        private ObjectSet<CohesiveProperty> _cohesiveProperty;
        private ObjectSet<CohesiveSoil> _cohesiveSoil;
        private ObjectSet<ConstParam> _constParam;
        private ObjectSet<DBInfo> _dBInfo;
        private ObjectSet<DataBaseParam> _dataBaseParam;
        private ObjectSet<GlobalSoilID> _globalSoilID;
        private ObjectSet<Grunty> _grunty;
        private ObjectSet<MoistureType> _moistureType;
        private ObjectSet<NonCohesiveProperty> _nonCohesiveProperty;
        private ObjectSet<NonCohesiveSoil> _nonCohesiveSoil;
        private ObjectSet<SoilState> _soilState;
        private ObjectSet<SpecialSoil> _specialSoil;
        private ObjectSet<Unit> _unit;
        private ObjectSet<UserCohesiveSoil> _userCohesiveSoil;
        private ObjectSet<UserNonCohesiveSoil> _userNonCohesiveSoil;
        private ObjectSet<UserSoil> _userSoil;
        private ObjectSet<UserSoil033> _userSoil033;
        private ObjectSet<UserSoil044> _userSoil044;

        /// <summary>
        /// There are no comments for CharactCohesive in the schema.
        /// </summary>
        public ObjectSet<CharactCohesive> CharactCohesive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Lazy creation is not synchronized; ObjectContext is not meant for use from
                // several threads, so two threads racing here could each build a set.
                if ((_charactCohesive == null))
                {
                    // The set is built once per context and cached in the field, so later reads
                    // return the same ObjectSet; the string from StringTable must name the entity
                    // set for CharactCohesive or CreateObjectSet throws.
                    _charactCohesive = base.CreateObjectSet<CharactCohesive>(StringTable.Get(130));
                }
                return _charactCohesive;
            }
        }

        /// <summary>
        /// There are no comments for CharactNonCohesive in the schema.
        /// </summary>
        public ObjectSet<CharactNonCohesive> CharactNonCohesive
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_charactNonCohesive == null))
                {
                    _charactNonCohesive = base.CreateObjectSet<CharactNonCohesive>(StringTable.Get(164));
                }
                return _charactNonCohesive;
            }
        }

        /// <summary>
        /// There are no comments for CohesiveProperty in the schema.
        /// </summary>
        public ObjectSet<CohesiveProperty> CohesiveProperty
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_cohesiveProperty == null))
                {
                    _cohesiveProperty = base.CreateObjectSet<CohesiveProperty>(StringTable.Get(204));
                }
                return _cohesiveProperty;
            }
        }

        /// <summary>
        /// There are no comments for CohesiveSoil in the schema.
        /// </summary>
        public ObjectSet<CohesiveSoil> CohesiveSoil
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_cohesiveSoil == null))
                {
                    // The entity-set name comes from StringTable by index; the index must stay
                    // paired with this type, since a name for another set makes CreateObjectSet
                    // reject the type mismatch.
                    _cohesiveSoil = base.CreateObjectSet<CohesiveSoil>(StringTable.Get(240));
                }
                return _cohesiveSoil;
            }
        }

        /// <summary>
        /// There are no comments for ConstParam in the schema.
        /// </summary>
        public ObjectSet<ConstParam> ConstParam
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_constParam == null))
                {
                    _constParam = base.CreateObjectSet<ConstParam>(StringTable.Get(268));
                }
                return _constParam;
            }
        }

        /// <summary>
        /// There are no comments for DBInfo in the schema.
        /// </summary>
        public ObjectSet<DBInfo> DBInfo
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_dBInfo == null))
                {
                    _dBInfo = base.CreateObjectSet<DBInfo>(StringTable.Get(292));
                }
                return _dBInfo;
            }
        }

        /// <summary>
        /// There are no comments for DataBaseParam in the schema.
        /// </summary>
        public ObjectSet<DataBaseParam> DataBaseParam
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_dataBaseParam == null))
                {
                    _dataBaseParam = base.CreateObjectSet<DataBaseParam>(StringTable.Get(308));
                }
                return _dataBaseParam;
            }
        }

        /// <summary>
        /// There are no comments for GlobalSoilID in the schema.
        /// </summary>
        public ObjectSet<GlobalSoilID> GlobalSoilID
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_globalSoilID == null))
                {
                    _globalSoilID = base.CreateObjectSet<GlobalSoilID>(StringTable.Get(338));
                }
                return _globalSoilID;
            }
        }

        /// <summary>
        /// There are no comments for Grunty in the schema.
        /// </summary>
        public ObjectSet<Grunty> Grunty
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_grunty == null))
                {
                    _grunty = base.CreateObjectSet<Grunty>(StringTable.Get(366));
                }
                return _grunty;
            }
        }

        /// <summary>
        /// There are no comments for MoistureType in the schema.
        /// </summary>
        public ObjectSet<MoistureType> MoistureType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_moistureType == null))
                {
                    _moistureType = base.CreateObjectSet<MoistureType>(StringTable.Get(382));
                }
                return _moistureType;
            }
        }

        /// <summary>
        /// There are no comments for NonCohesiveProperty in the schema.
        /// </summary>
        public ObjectSet<NonCohesiveProperty> NonCohesiveProperty
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_nonCohesiveProperty == null))
                {
                    _nonCohesiveProperty = base.CreateObjectSet<NonCohesiveProperty>(StringTable.Get(410));
                }
                return _nonCohesiveProperty;
            }
        }

        /// <summary>
        /// There are no comments for NonCohesiveSoil in the schema.
        /// </summary>
        public ObjectSet<NonCohesiveSoil> NonCohesiveSoil
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_nonCohesiveSoil == null))
                {
                    // Cached after first use for the life of this context; a new GeoDBEntities
                    // instance starts with every set field null again.
                    _nonCohesiveSoil = base.CreateObjectSet<NonCohesiveSoil>(StringTable.Get(452));
                }
                return _nonCohesiveSoil;
            }
        }

        /// <summary>
        /// There are no comments for SoilState in the schema.
        /// </summary>
        public ObjectSet<SoilState> SoilState
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_soilState == null))
                {
                    _soilState = base.CreateObjectSet<SoilState>(StringTable.Get(486));
                }
                return _soilState;
            }
        }

        /// <summary>
        /// There are no comments for SpecialSoil in the schema.
        /// </summary>
        public ObjectSet<SpecialSoil> SpecialSoil
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_specialSoil == null))
                {
                    _specialSoil = base.CreateObjectSet<SpecialSoil>(StringTable.Get(508));
                }
                return _specialSoil;
            }
        }

        /// <summary>
        /// There are no comments for Unit in the schema.
        /// </summary>
        public ObjectSet<Unit> Unit
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_unit == null))
                {
                    _unit = base.CreateObjectSet<Unit>(StringTable.Get(534));
                }
                return _unit;
            }
        }

        /// <summary>
        /// There are no comments for UserCohesiveSoil in the schema.
        /// </summary>
        public ObjectSet<UserCohesiveSoil> UserCohesiveSoil
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_userCohesiveSoil == null))
                {
                    _userCohesiveSoil = base.CreateObjectSet<UserCohesiveSoil>(StringTable.Get(546));
                }
                return _userCohesiveSoil;
            }
        }

        /// <summary>
        /// There are no comments for UserNonCohesiveSoil in the schema.
        /// </summary>
        public ObjectSet<UserNonCohesiveSoil> UserNonCohesiveSoil
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_userNonCohesiveSoil == null))
                {
                    _userNonCohesiveSoil = base.CreateObjectSet<UserNonCohesiveSoil>(StringTable.Get(582));
                }
                return _userNonCohesiveSoil;
            }
        }

        /// <summary>
        /// There are no comments for UserSoil in the schema.
        /// </summary>
        public ObjectSet<UserSoil> UserSoil
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_userSoil == null))
                {
                    _userSoil = base.CreateObjectSet<UserSoil>(StringTable.Get(624));
                }
                return _userSoil;
            }
        }

        /// <summary>
        /// There are no comments for UserSoil033 in the schema.
        /// </summary>
        public ObjectSet<UserSoil033> UserSoil033
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_userSoil033 == null))
                {
                    // Same lazy pattern; the string at this index must name the UserSoil033 set,
                    // and each Add method uses its own separate index for the name passed to
                    // AddObject.
                    _userSoil033 = base.CreateObjectSet<UserSoil033>(StringTable.Get(644));
                }
                return _userSoil033;
            }
        }
        
        /// <summary>
        /// There are no comments for UserSoil044 in the schema.
        /// </summary>
        public ObjectSet<UserSoil044> UserSoil044
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                if ((_userSoil044 == null))
                {
                    // The string at this index must resolve to the set for UserSoil044, the same
                    // set AddToUserSoil044 adds into through its own index.
                    _userSoil044 = base.CreateObjectSet<UserSoil044>(StringTable.Get(670));
                }
                return _userSoil044;
            }
        }
        
        /// <summary>
        /// Method for entities implementing for CharactCohesive in the conceptual schema
        /// </summary>
        /// <param name="charactCohesive">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToCharactCohesive(CharactCohesive charactCohesive)
        {
            // Goes through AddEntity, which casts this back to ObjectContext and calls AddObject;
            // the effect matches the direct AddObject calls used by a few sibling methods, so
            // either form can be used when editing.
            AddEntity(
                this, StringTable.Get(696),
                charactCohesive);
        }

        /// <summary>
        /// Method for entities implementing for CharactNonCohesive in the conceptual schema
        /// </summary>
        /// <param name="charactNonCohesive">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToCharactNonCohesive(CharactNonCohesive charactNonCohesive)
        {
            AddEntity(
                this, StringTable.Get(730),
                charactNonCohesive);
        }

        /// <summary>
        /// Method for entities implementing for CohesiveProperty in the conceptual schema
        /// </summary>
        /// <param name="cohesiveProperty">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToCohesiveProperty(CohesiveProperty cohesiveProperty)
        {
            AddEntity(
                this, StringTable.Get(770),
                cohesiveProperty);
        }

        /// <summary>
        /// Method for entities implementing for CohesiveSoil in the conceptual schema
        /// </summary>
        /// <param name="cohesiveSoil">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToCohesiveSoil(CohesiveSoil cohesiveSoil)
        {
            // Calls AddObject directly instead of going through AddEntity; the result is the same,
            // the entity is attached in the Added state under the set named by the looked-up
            // string.
            this.AddObject(StringTable.Get(806),
                           cohesiveSoil);
        }

        /// <summary>
        /// Method for entities implementing for ConstParam in the conceptual schema
        /// </summary>
        /// <param name="constParam">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToConstParam(ConstParam constParam)
        {
            AddEntity(
                this, StringTable.Get(834),
                constParam);
        }

        /// <summary>
        /// Method for entities implementing for DBInfo in the conceptual schema
        /// </summary>
        /// <param name="dBInfo">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToDBInfo(DBInfo dBInfo)
        {
            // Adds the entity as Added through the shared AddEntity helper; nothing is written
            // until SaveChanges runs on this context.
            AddEntity(
                this, StringTable.Get(858), dBInfo);
        }

        /// <summary>
        /// Method for entities implementing for DataBaseParam in the conceptual schema
        /// </summary>
        /// <param name="dataBaseParam">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToDataBaseParam(DataBaseParam dataBaseParam)
        {
            AddEntity(
                this, StringTable.Get(874), dataBaseParam);
        }

        /// <summary>
        /// Method for entities implementing for GlobalSoilID in the conceptual schema
        /// </summary>
        /// <param name="globalSoilID">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToGlobalSoilID(GlobalSoilID globalSoilID)
        {
            // A duplicate key is not detected here if the key is store-generated; otherwise adding
            // an entity whose key is already tracked makes AddObject throw
            // InvalidOperationException.
            AddEntity(
                this, StringTable.Get(904), globalSoilID);
        }

        /// <summary>
        /// Method for entities implementing for Grunty in the conceptual schema
        /// </summary>
        /// <param name="grunty">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToGrunty(Grunty grunty)
        {
            AddEntity(
                this, StringTable.Get(932), grunty);
        }

        /// <summary>
        /// Method for entities implementing for MoistureType in the conceptual schema
        /// </summary>
        /// <param name="moistureType">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToMoistureType(MoistureType moistureType)
        {
            AddEntity(
                this, StringTable.Get(948), moistureType);
        }

        /// <summary>
        /// Method for entities implementing for NonCohesiveProperty in the conceptual schema
        /// </summary>
        /// <param name="nonCohesiveProperty">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToNonCohesiveProperty(NonCohesiveProperty nonCohesiveProperty)
        {
            // Direct AddObject call, like AddToCohesiveSoil and AddToUnit; the entity is tracked
            // as Added and only reaches the database on the next SaveChanges.
            this.AddObject(StringTable.Get(976),
                           nonCohesiveProperty);
        }

        /// <summary>
        /// There are no comments for NonCohesiveSoil in the schema.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToNonCohesiveSoil(NonCohesiveSoil nonCohesiveSoil)
        {
            // Routes through AddEntity with this context and the set name looked up by index; the
            // name string must match the NonCohesiveSoil set or AddObject throws.
            AddEntity(
                this, StringTable.Get(1018),
                nonCohesiveSoil);
        }

        /// <summary>
        /// Method for entities implementing for SoilState in the conceptual schema
        /// </summary>
        /// <param name="soilState">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToSoilState(SoilState soilState)
        {
            AddEntity(
                this, StringTable.Get(1052), soilState);
        }

        /// <summary>
        /// Method for entities implementing for SpecialSoil in the conceptual schema
        /// </summary>
        /// <param name="specialSoil">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToSpecialSoil(SpecialSoil specialSoil)
        {
            AddEntity(
                this, StringTable.Get(1074), specialSoil);
        }

        /// <summary>
        /// Method for entities implementing for Unit in the conceptual schema
        /// </summary>
        /// <param name="unit">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToUnit(Unit unit)
        {
            // Direct AddObject call; a null unit or a set name the model does not know makes
            // AddObject throw before anything is tracked.
            this.AddObject(StringTable.Get(1100), unit);
        }

        /// <summary>
        /// Method for entities implementing for UserCohesiveSoil in the conceptual schema
        /// </summary>
        /// <param name="userCohesiveSoil">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToUserCohesiveSoil(UserCohesiveSoil userCohesiveSoil)
        {
            AddEntity(
                this, StringTable.Get(1112),
                userCohesiveSoil);
        }

        /// <summary>
        /// Method for entities implementing for UserNonCohesiveSoil in the conceptual schema
        /// </summary>
        /// <param name="userNonCohesiveSoil">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToUserNonCohesiveSoil(UserNonCohesiveSoil userNonCohesiveSoil)
        {
            AddEntity(
                this, StringTable.Get(1148),
                userNonCohesiveSoil);
        }

        /// <summary>
        /// Method for entities implementing for UserSoil in the conceptual schema
        /// </summary>
        /// <param name="userSoil">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToUserSoil(UserSoil userSoil)
        {
            AddEntity(
                this, StringTable.Get(1190), userSoil);
        }

        /// <summary>
        /// Method for entities implementing for UserSoil033 in the conceptual schema
        /// </summary>
        /// <param name="userSoil033">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToUserSoil033(UserSoil033 userSoil033)
        {
            AddEntity(
                this, StringTable.Get(1210), userSoil033);
        }

        /// <summary>
        /// Method for entities implementing for UserSoil044 in the conceptual schema
        /// </summary>
        /// <param name="userSoil044">
        /// The entity instance being added
        /// </param>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddToUserSoil044(UserSoil044 userSoil044)
        {
            // Adds into the set named by the string at this index, which must be the same set the
            // UserSoil044 property reads from.
            AddEntity(
                this, StringTable.Get(1236), userSoil044);
        }
        
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            RuntimeProtection.Initialize();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetContextOptions(object e)
        {
            return ((ObjectContext)e).ContextOptions;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetLazyLoadingEnabled(object e, bool n)
        {
            ((ObjectContextOptions)e).LazyLoadingEnabled = n;
        }

        /// <summary>
        /// Returns a constant true on every call.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        /// <summary>
        /// Returns a constant false on every call.
        /// </summary>
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddEntity(object e, object n, object x)
        {
            ((ObjectContext)e).AddObject((string)n, x);
        }
    }
}
