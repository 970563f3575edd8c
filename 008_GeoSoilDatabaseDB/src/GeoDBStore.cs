/*
 * Turns a "data source=path" string into an Entity Framework connection string for an SQLite
 * database, and reads the Grunty table of that database into a GeoSoilCollection. The constructor
 * builds the string, keeps it in EntityConnectionString and copies it, with the language, into the
 * static NormParameter fields, so it must run before GetSoilCollection. Each new instance
 * overwrites those static values, so the most recently constructed store decides what the norm
 * recalculation uses.
 */
using GeoSoilDatabase.DB;
using System.Data.SqlClient;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Mapping;

namespace GeoSoilDatabase.DB
{
    /// <summary>
    /// Класс для работы с EF-подключением к БД
    /// </summary>
    public class GeoDBStore
    {
        /// <summary>
        /// Строка подключения.
        /// </summary>
        public string EntityConnectionString;

        /// <summary>
        /// Connects to the database file given as "data source=path", in the given language; the
        /// norm recalculation of the layers uses the same database and language.
        /// </summary>
        public GeoDBStore(string dbPath, LocalizationNameEnum cultureDBName)
        {
            EntityConnectionString = BuildEntityConnectionString(dbPath);
            // These are static fields, shared by the whole process rather than by this instance.
            GeoSoilDatabase.DB.Norm.NormParameter.EntityConnectionString = EntityConnectionString;
            GeoSoilDatabase.DB.Norm.NormParameter.CultureDBName = cultureDBName;
        }
        /// <summary>
        /// Метод строящий строку подключения к ЕФ.
        /// </summary>
        private string BuildEntityConnectionString(string dbPath)
        {
            string providerName = "System.Data.SQLite";
            string savePath = dbPath;
            string fixPath;
            // Drops exactly the 12 characters of the "data source=" prefix without checking them,
            // so "data source=C:\geo.db" becomes "C:\geo.db"; a shorter input makes Remove throw
            // ArgumentOutOfRangeException.
            fixPath = savePath.Remove(0, 12);
            // The builder rewrites the bare path as a provider string, here "Data
            // Source=C:\geo.db", quoting the value if it contains separators.
            SqlConnectionStringBuilder sqlBuilder = new SqlConnectionStringBuilder();
            sqlBuilder.DataSource = fixPath;
            savePath = sqlBuilder.ToString();

            EntityConnectionStringBuilder entityBuilder = new EntityConnectionStringBuilder();
            entityBuilder.Provider = providerName;
            entityBuilder.ProviderConnectionString = savePath;
            entityBuilder.Metadata = @"res://*/DataModel.csdl|res://*/DataModel.ssdl|res://*/DataModel.msl";
            return entityBuilder.ToString();
        }
        /// <summary>
        /// Метод, возвращающий коллекцию грунтов из БД
        /// </summary>
        public GeoSoilCollection GetSoilCollection()
        {
            // Each call opens a new context, and the rows are queried as the foreach enumerates
            // them.
            GeoDBEntities db = new GeoDBEntities(EntityConnectionString);
            GeoSoilCollection newSoilCollection = new GeoSoilCollection();

            foreach (var soilGroup in db.Grunty)
            {
                // Every row is copied field by field into a new entity, with casts that convert
                // the stored values to double, long or bool.
                GeoSoilEntity soilEntity = new GeoSoilEntity();
                soilEntity.G_Symbol = soilGroup.G_Symbol;
                soilEntity.G_CapacityQ = (double)soilGroup.G_CapacityQ;
                soilEntity.G_CapacityT = (double)soilGroup.G_CapacityT;
                soilEntity.G_CompSoil = soilGroup.G_CompSoil;
                soilEntity.G_GammaMin = (double)soilGroup.G_GammaMin;
                soilEntity.G_GammaMax = (double)soilGroup.G_GammaMax;
                soilEntity.G_CalcMet = soilGroup.G_CalcMet;
                soilEntity.G_F = (double)soilGroup.G_F;
                soilEntity.G_FiU = (double)soilGroup.G_FiU;
                soilEntity.G_Type = soilGroup.G_Type;
                soilEntity.G_Name = soilGroup.G_Name;
                soilEntity.G_Consolid = soilGroup.G_Consolid;
                soilEntity.G_NaturalMoisture = (double)soilGroup.G_NaturalMoisture;
                soilEntity.G_MoistureType = soilGroup.G_MoistureType;
                soilEntity.G_IDIL = (double)soilGroup.G_IDIL;
                soilEntity.G_Color = (long)soilGroup.G_Color;
                // This field and G_Beta below are filled from differently named columns, G_Gamma
                // and G_Cni.
                soilEntity.G_GammaD = (double)soilGroup.G_Gamma;
                soilEntity.G_FrictionAngle2 = (double)soilGroup.G_FrictionAngle2;
                soilEntity.G_C = (double)soilGroup.G_C;
                soilEntity.G_Mi = (double)soilGroup.G_Mi;
                soilEntity.G_Ni = (double)soilGroup.G_Ni;
                soilEntity.G_Eo = (double)soilGroup.G_Eo;
                soilEntity.G_qMax = (double)soilGroup.G_qMax;
                soilEntity.G_IsCohesive = (bool)soilGroup.G_IsCohesive;
                soilEntity.G_Group = soilGroup.G_Group;
                soilEntity.G_IsVisible = (bool)soilGroup.G_IsVisible;
                soilEntity.G_GammaS = (double)soilGroup.G_GammaS;
                soilEntity.G_M = (double)soilGroup.G_M;
                soilEntity.G_Mo = (double)soilGroup.G_Mo;
                soilEntity.G_E = (double)soilGroup.G_E;
                soilEntity.G_Cu = (double)soilGroup.G_Cu;
                soilEntity.G_Zc = (double)soilGroup.G_Zc;
                soilEntity.G_Beta = (double)soilGroup.G_Cni;
                newSoilCollection.Add(soilEntity);
            }
            // An empty table gives an empty collection rather than null.
            return newSoilCollection;

        }
    }
}
