/*
 * Loads, edits and saves soil records in the Grunty table through one SQLite data adapter. The
 * constructor builds that adapter, and every later read and write goes through it. GetAllGrunty
 * hands back the raw table for editing. The Add methods change such a table and save it with
 * UpdateGrunty. GetSoilCollection fills its own table and maps each row to a GeoSoilEntity.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Media;


namespace GeoSoilDatabase.DB
{
    public class GeoDB
    {
        private string _ConnectionString;		
        /// <summary>
        /// Created once in the constructor and shared by all reads and writes.
        /// </summary>
        private SQLiteDataAdapter _adapter;

        public GeoDB(string connectionString)
        {
            // Must be set before InitializeAdapter runs, because the adapter is built from this
            // connection string.
            _ConnectionString = connectionString;
            InitializeAdapter(out _adapter);
        }


        #region "Function for database initialization"
        private void InitializeAdapter(out SQLiteDataAdapter adapter)
        {
            adapter = new SQLiteDataAdapter("SELECT * FROM Grunty", _ConnectionString);
            // The builder attaches itself to the adapter, so this unused local still lets Update
            // generate insert, update and delete commands from the SELECT; that generation needs a
            // primary key in the table.
            SQLiteCommandBuilder cb = new SQLiteCommandBuilder(adapter);
        }
        #endregion

        // Gety a Setery:
        #region "Get&Set Methods"
        public DataTable GetAllGrunty()
        {
            DataTable dataTable = new DataTable("Grunty");
            // Fill opens and closes the connection itself; an empty table yields the columns with
            // zero rows.
            _adapter.Fill(dataTable);
            return dataTable;
        }

        public void UpdateGrunty(DataTable modifiedTable)
        {
            // Update sends only rows whose state is Added, Modified or Deleted, then accepts their
            // changes.
            _adapter.Update(modifiedTable);
        }

        

        public void AddColumnToGrunty(DataTable modifiedTable)
        {
            DataColumn column;
            // Create new DataColumn, set DataType, ColumnName and add to DataTable.
            column = new DataColumn();
            // Resolves to typeof(double).
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "NewColumn";
            // Adding a second column named "NewColumn" to the same table throws
            // DuplicateNameException. The column lives in the in-memory table; Update saves row
            // changes, not schema.
            modifiedTable.Columns.Add(column);
            UpdateGrunty(modifiedTable);
        }

        public void AddRowToGrunty(DataTable modifiedTable)
        {
            // The new row is a blank soil: each number or flag column holds its type's default (0,
            // false), since GetSoilCollection cannot read DBNull into a value type; text stays null
            // and the database assigns RowID.
            DataRow newRow = modifiedTable.NewRow();
            // For example, with RowID as long, G_GammaS as double and G_Name as string, RowID and
            // G_Name stay DBNull and G_GammaS becomes 0.0.
            foreach (DataColumn column in modifiedTable.Columns)
                if (column.DataType.IsValueType && column.ColumnName != "RowID")
                    newRow[column] = Activator.CreateInstance(column.DataType);
            // The row enters in the Added state, so the following Update inserts it.
            modifiedTable.Rows.Add(newRow);
            UpdateGrunty(modifiedTable);
        }

        public GeoSoilCollection GetSoilCollection()
        {
            // A fresh fill on every call, so the result shows what is stored, not unsaved edits in
            // a table from GetAllGrunty.
            DataTable modifiedTable = new DataTable("Grunty");
            _adapter.Fill(modifiedTable);
            GeoSoilCollection geoSoils = new GeoSoilCollection();
            for (int i = 0; i < modifiedTable.Rows.Count; i++)
            {

                GeoSoilEntity geoEntity = new GeoSoilEntity();    

                // Field<T> casts without converting, so each column's stored type must match T
                // exactly; a mismatch or NULL in a bool, double or long column throws
                // InvalidCastException. As in GeoDBStore, G_GammaD is read from the G_Gamma
                // column and G_Beta from the G_Cni column.
                geoEntity.G_IsVisible = modifiedTable.Rows[i].Field<bool>("G_IsVisible");
                geoEntity.G_GammaS = modifiedTable.Rows[i].Field<double>("G_GammaS");
                geoEntity.G_NaturalMoisture = modifiedTable.Rows[i].Field<double>("G_NaturalMoisture");
                geoEntity.G_M = modifiedTable.Rows[i].Field<double>("G_M");
                geoEntity.G_Mo = modifiedTable.Rows[i].Field<double>("G_Mo");
                geoEntity.G_E = modifiedTable.Rows[i].Field<double>("G_E");
                geoEntity.G_FiU = modifiedTable.Rows[i].Field<double>("G_FiU");
                geoEntity.G_Symbol = modifiedTable.Rows[i].Field<string>("G_Symbol");
                geoEntity.G_CapacityQ = modifiedTable.Rows[i].Field<double>("G_CapacityQ");
                geoEntity.G_CapacityT = modifiedTable.Rows[i].Field<double>("G_CapacityT");
                geoEntity.G_CompSoil = modifiedTable.Rows[i].Field<string>("G_CompSoil");
                geoEntity.G_GammaMin = modifiedTable.Rows[i].Field<double>("G_GammaMin");
                geoEntity.G_GammaMax = modifiedTable.Rows[i].Field<double>("G_GammaMax");
                geoEntity.G_CalcMet = modifiedTable.Rows[i].Field<string>("G_CalcMet");
                geoEntity.G_F = modifiedTable.Rows[i].Field<double>("G_F");
                geoEntity.G_Type = modifiedTable.Rows[i].Field<string>("G_Type");
                geoEntity.G_Name = modifiedTable.Rows[i].Field<string>("G_Name");
                geoEntity.G_Consolid = modifiedTable.Rows[i].Field<string>("G_Consolid");
                geoEntity.G_MoistureType = modifiedTable.Rows[i].Field<string>("G_MoistureType");
                geoEntity.G_IDIL = modifiedTable.Rows[i].Field<double>("G_IDIL");
                // SQLite integer columns come back as Int64, so this is read as long; Field<int>
                // would throw.
                geoEntity.G_Color = modifiedTable.Rows[i].Field<long>("G_Color");
                geoEntity.G_GammaD = modifiedTable.Rows[i].Field<double>("G_Gamma");
                geoEntity.G_FrictionAngle2 = modifiedTable.Rows[i].Field<double>("G_FrictionAngle2");
                geoEntity.G_C = modifiedTable.Rows[i].Field<double>("G_C");
                geoEntity.G_Cu = modifiedTable.Rows[i].Field<double>("G_Cu");
                geoEntity.G_Mi = modifiedTable.Rows[i].Field<double>("G_Mi");
                geoEntity.G_Ni = modifiedTable.Rows[i].Field<double>("G_Ni");
                geoEntity.G_Eo = modifiedTable.Rows[i].Field<double>("G_Eo");
                geoEntity.G_Beta = modifiedTable.Rows[i].Field<double>("G_Cni");
                geoEntity.G_qMax = modifiedTable.Rows[i].Field<double>("G_qMax");
                geoEntity.G_IsCohesive = modifiedTable.Rows[i].Field<bool>("G_IsCohesive");
                geoEntity.G_Group = modifiedTable.Rows[i].Field<string>("G_Group");
                geoEntity.G_Zc = modifiedTable.Rows[i].Field<double>("G_Zc");

                // Entities keep the row order the SELECT returned; an empty table gives an empty
                // collection.
                geoSoils.Add(geoEntity);
                
            }
            return geoSoils;
        }
        #endregion
    }
}
