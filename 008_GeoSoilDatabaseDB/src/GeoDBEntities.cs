/*
 * Exposes a typed Entity Framework object context over a soil database, with one entry point per
 * entity type for queries and one for inserts. The constructor binds the context to a connection
 * string and a default container name. Every AddTo method hands an entity to the base context
 * under a fixed entity set name. Every ObjectSet property creates its set on first read and caches
 * it in a private field. Both kinds of member use the same set name string for a given type, so
 * the same set is reached whichever is used. Inserts tracked this way reach the database only when
 * the context's changes are saved.
 */
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.CompilerServices;

namespace GeoSoilDatabase.DB
{
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.EntityClient;


public partial class GeoDBEntities : ObjectContext
{
    /// <summary>
    /// The second argument is the default entity container name. The base context uses it to
    /// resolve unqualified set names such as "CharactCohesive" in the AddObject and CreateObjectSet
    /// calls below, so it must match the container declared in the model metadata. The connection
    /// string may be a full EntityClient string or a named reference to one in configuration.
    /// </summary>
    public GeoDBEntities(string connectionString) : base(connectionString, "GeoDBEntities")
    {
    }

    /// <summary>
    /// NoInlining stops the JIT from inlining this method into its callers, so it keeps its own
    /// stack frame; every method and getter in this class carries the same attribute.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToCharactCohesive(CharactCohesive charactCohesive)
    {
        // AddObject attaches the entity to this context in the Added state; no SQL runs until
        // SaveChanges. The set name must exist in the default container or the call fails at
        // runtime, and a null entity is rejected with an ArgumentNullException.
        base.AddObject("CharactCohesive", charactCohesive);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToCharactNonCohesive(CharactNonCohesive charactNonCohesive)
    {
        base.AddObject("CharactNonCohesive", charactNonCohesive);
    }
    /// <summary>
    /// The result is the same as calling AddObject on the CohesiveProperty set property, since both
    /// target the set named "CohesiveProperty" in this context.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToCohesiveProperty(CohesiveProperty cohesiveProperty)
    {
        base.AddObject("CohesiveProperty", cohesiveProperty);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToCohesiveSoil(CohesiveSoil cohesiveSoil)
    {
        base.AddObject("CohesiveSoil", cohesiveSoil);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToConstParam(ConstParam constParam)
    {
        base.AddObject("ConstParam", constParam);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToDBInfo(DBInfo dBInfo)
    {
        base.AddObject("DBInfo", dBInfo);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToDataBaseParam(DataBaseParam dataBaseParam)
    {
        base.AddObject("DataBaseParam", dataBaseParam);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToGlobalSoilID(GlobalSoilID globalSoilID)
    {
        base.AddObject("GlobalSoilID", globalSoilID);
    }
    /// <summary>
    /// Set names are passed exactly as written here, so renaming a set in the model means changing
    /// this string and the matching CreateObjectSet argument together.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToGrunty(Grunty grunty)
    {
        base.AddObject("Grunty", grunty);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToMoistureType(MoistureType moistureType)
    {
        base.AddObject("MoistureType", moistureType);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToNonCohesiveProperty(NonCohesiveProperty nonCohesiveProperty)
    {
        base.AddObject("NonCohesiveProperty", nonCohesiveProperty);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToNonCohesiveSoil(NonCohesiveSoil nonCohesiveSoil)
    {
        base.AddObject("NonCohesiveSoil", nonCohesiveSoil);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToSoilState(SoilState soilState)
    {
        base.AddObject("SoilState", soilState);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToSpecialSoil(SpecialSoil specialSoil)
    {
        base.AddObject("SpecialSoil", specialSoil);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToUnit(Unit unit)
    {
        base.AddObject("Unit", unit);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToUserCohesiveSoil(UserCohesiveSoil userCohesiveSoil)
    {
        base.AddObject("UserCohesiveSoil", userCohesiveSoil);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToUserNonCohesiveSoil(UserNonCohesiveSoil userNonCohesiveSoil)
    {
        base.AddObject("UserNonCohesiveSoil", userNonCohesiveSoil);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToUserSoil(UserSoil userSoil)
    {
        base.AddObject("UserSoil", userSoil);
    }
    /// <summary>
    /// UserSoil033 and UserSoil044 are separate entity types with their own sets. Adding an object
    /// to one set does not add it to the other.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToUserSoil033(UserSoil033 userSoil033)
    {
        base.AddObject("UserSoil033", userSoil033);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddToUserSoil044(UserSoil044 userSoil044)
    {
        base.AddObject("UserSoil044", userSoil044);
    }

    /// <summary>
    /// Queries built from this set run against this context's connection. Their results are tracked
    /// by this context, so later edits to them are saved through it.
    /// </summary>
    public ObjectSet<CharactCohesive> CharactCohesive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The null test defers creating the set until first use. After that, every read
            // returns the same instance for the life of this context.
            if ((_CharactCohesive == null))
            {
                // CreateObjectSet looks up the named set in the default container given to the
                // constructor. A wrong name fails at this first access, not at construction.
                _CharactCohesive = base.CreateObjectSet<CharactCohesive>("CharactCohesive");
            }
            return _CharactCohesive;
        }
    }
    /// <summary>
    /// Stays null until the CharactCohesive getter first runs. The getter is the only place that
    /// assigns it.
    /// </summary>
    private ObjectSet<CharactCohesive> _CharactCohesive;

    public ObjectSet<CharactNonCohesive> CharactNonCohesive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_CharactNonCohesive == null))
            {
                _CharactNonCohesive = base.CreateObjectSet<CharactNonCohesive>("CharactNonCohesive");
            }
            return _CharactNonCohesive;
        }
    }
    private ObjectSet<CharactNonCohesive> _CharactNonCohesive;

    public ObjectSet<CohesiveProperty> CohesiveProperty
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_CohesiveProperty == null))
            {
                _CohesiveProperty = base.CreateObjectSet<CohesiveProperty>("CohesiveProperty");
            }
            return _CohesiveProperty;
        }
    }
    private ObjectSet<CohesiveProperty> _CohesiveProperty;

    public ObjectSet<CohesiveSoil> CohesiveSoil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_CohesiveSoil == null))
            {
                _CohesiveSoil = base.CreateObjectSet<CohesiveSoil>("CohesiveSoil");
            }
            return _CohesiveSoil;
        }
    }
    private ObjectSet<CohesiveSoil> _CohesiveSoil;

    public ObjectSet<ConstParam> ConstParam
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_ConstParam == null))
            {
                _ConstParam = base.CreateObjectSet<ConstParam>("ConstParam");
            }
            return _ConstParam;
        }
    }
    private ObjectSet<ConstParam> _ConstParam;

    /// <summary>
    /// Reading this property has no side effect beyond creating the cached set; no query runs until
    /// the set is enumerated or a LINQ operator over it is executed.
    /// </summary>
    public ObjectSet<DBInfo> DBInfo
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_DBInfo == null))
            {
                _DBInfo = base.CreateObjectSet<DBInfo>("DBInfo");
            }
            return _DBInfo;
        }
    }
    private ObjectSet<DBInfo> _DBInfo;

    public ObjectSet<DataBaseParam> DataBaseParam
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_DataBaseParam == null))
            {
                _DataBaseParam = base.CreateObjectSet<DataBaseParam>("DataBaseParam");
            }
            return _DataBaseParam;
        }
    }
    private ObjectSet<DataBaseParam> _DataBaseParam;

    public ObjectSet<GlobalSoilID> GlobalSoilID
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_GlobalSoilID == null))
            {
                _GlobalSoilID = base.CreateObjectSet<GlobalSoilID>("GlobalSoilID");
            }
            return _GlobalSoilID;
        }
    }
    private ObjectSet<GlobalSoilID> _GlobalSoilID;

    /// <summary>
    /// Name used as it stands; the getter follows the same lazy create-and-cache steps as the other
    /// sets.
    /// </summary>
    public ObjectSet<Grunty> Grunty
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_Grunty == null))
            {
                _Grunty = base.CreateObjectSet<Grunty>("Grunty");
            }
            return _Grunty;
        }
    }
    private ObjectSet<Grunty> _Grunty;

    public ObjectSet<MoistureType> MoistureType
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_MoistureType == null))
            {
                _MoistureType = base.CreateObjectSet<MoistureType>("MoistureType");
            }
            return _MoistureType;
        }
    }
    private ObjectSet<MoistureType> _MoistureType;

    public ObjectSet<NonCohesiveProperty> NonCohesiveProperty
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_NonCohesiveProperty == null))
            {
                _NonCohesiveProperty = base.CreateObjectSet<NonCohesiveProperty>("NonCohesiveProperty");
            }
            return _NonCohesiveProperty;
        }
    }
    private ObjectSet<NonCohesiveProperty> _NonCohesiveProperty;

    public ObjectSet<NonCohesiveSoil> NonCohesiveSoil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_NonCohesiveSoil == null))
            {
                _NonCohesiveSoil = base.CreateObjectSet<NonCohesiveSoil>("NonCohesiveSoil");
            }
            return _NonCohesiveSoil;
        }
    }
    private ObjectSet<NonCohesiveSoil> _NonCohesiveSoil;

    public ObjectSet<SoilState> SoilState
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_SoilState == null))
            {
                _SoilState = base.CreateObjectSet<SoilState>("SoilState");
            }
            return _SoilState;
        }
    }
    private ObjectSet<SoilState> _SoilState;

    public ObjectSet<SpecialSoil> SpecialSoil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_SpecialSoil == null))
            {
                _SpecialSoil = base.CreateObjectSet<SpecialSoil>("SpecialSoil");
            }
            return _SpecialSoil;
        }
    }
    private ObjectSet<SpecialSoil> _SpecialSoil;

    /// <summary>
    /// Like the other properties, the set belongs to this context instance. A new GeoDBEntities
    /// builds its own Unit set on first access rather than sharing this one.
    /// </summary>
    public ObjectSet<Unit> Unit
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_Unit == null))
            {
                _Unit = base.CreateObjectSet<Unit>("Unit");
            }
            return _Unit;
        }
    }
    private ObjectSet<Unit> _Unit;

    public ObjectSet<UserCohesiveSoil> UserCohesiveSoil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_UserCohesiveSoil == null))
            {
                _UserCohesiveSoil = base.CreateObjectSet<UserCohesiveSoil>("UserCohesiveSoil");
            }
            return _UserCohesiveSoil;
        }
    }
    private ObjectSet<UserCohesiveSoil> _UserCohesiveSoil;

    public ObjectSet<UserNonCohesiveSoil> UserNonCohesiveSoil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_UserNonCohesiveSoil == null))
            {
                _UserNonCohesiveSoil = base.CreateObjectSet<UserNonCohesiveSoil>("UserNonCohesiveSoil");
            }
            return _UserNonCohesiveSoil;
        }
    }
    private ObjectSet<UserNonCohesiveSoil> _UserNonCohesiveSoil;

    /// <summary>
    /// UserSoil, UserCohesiveSoil and UserNonCohesiveSoil are three separate sets, each with its
    /// own cache field. Queries over one never return rows from the others.
    /// </summary>
    public ObjectSet<UserSoil> UserSoil
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_UserSoil == null))
            {
                _UserSoil = base.CreateObjectSet<UserSoil>("UserSoil");
            }
            return _UserSoil;
        }
    }
    private ObjectSet<UserSoil> _UserSoil;

    public ObjectSet<UserSoil033> UserSoil033
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_UserSoil033 == null))
            {
                _UserSoil033 = base.CreateObjectSet<UserSoil033>("UserSoil033");
            }
            return _UserSoil033;
        }
    }
    private ObjectSet<UserSoil033> _UserSoil033;

    /// <summary>
    /// This is the last of the cached set properties. A new entity type added to the model would
    /// need a matching getter, field and AddTo method, using the same set name in all three.
    /// </summary>
    public ObjectSet<UserSoil044> UserSoil044
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            if ((_UserSoil044 == null))
            {
                // If two threads reach this line on a fresh context, each may create a set, and
                // the later assignment is the one kept. Both sets still target the same entity set
                // in this context.
                _UserSoil044 = base.CreateObjectSet<UserSoil044>("UserSoil044");
            }
            return _UserSoil044;
        }
    }
    /// <summary>
    /// Backing cache for the UserSoil044 getter; null means the set has not been requested yet on
    /// this context.
    /// </summary>
    private ObjectSet<UserSoil044> _UserSoil044;

}

}
