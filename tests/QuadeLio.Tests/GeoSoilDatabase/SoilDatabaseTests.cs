/*
 * Tests run against the shipped GeoDB.sqlite beside the test binaries, reaching it through the
 * entity connection string that GeoDBStore builds for a chosen language. They check the default
 * soil catalogue per language, the lookup of soil state by index, and how the norm recalculates a
 * layer when its liquidity index or calculation method changes. They also cover rows added to the
 * grunty table and special soils loading, and when the local database copy is replaced. Tests that
 * write data work on a temp copy or the local copy, so the shipped file is not changed.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilDatabase.DB.Norm;
using Xunit;

namespace QuadeLio.Tests.GeoSoilDatabase
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so tests that write database files
    /// do not overlap.
    /// </summary>
    [Collection("Soil database")]
    public class SoilDatabaseTests
    {
        private static readonly string ShippedDatabase = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GeoDB.sqlite");

        /// <summary>
        /// The language goes to the store here and again to each catalogue call, so the two must
        /// match.
        /// </summary>
        private static string ConnectTo(LocalizationNameEnum language)
        {
            return new GeoDBStore("data source=" + ShippedDatabase, language).EntityConnectionString;
        }

        [DatabaseFact]
        public void CatalogueListsNormAndUserSoilsForPolishAndOnlyUserSoilsOtherwise()
        {
            GeoSoilCollection polish = GeoDBGlobalSoilID.GetDefaultSoilCollection(ConnectTo(LocalizationNameEnum.PL_048), LocalizationNameEnum.PL_048);

            // Polish lists these nine soils in this order. The English catalogue at the end of the
            // test holds only "Made ground", the user soil.
            Assert.Equal(new[] { "Clay", "Sandy clay", "Silt", "Gravel", "Coarse sand", "Fine sand", "Silty sand", "Peat", "Made ground" },
                polish.Select(s => s.G_Name).ToArray());

            GeoSoilEntity clay = polish.Single(s => s.G_Name == "Clay");
            Assert.True(clay.G_IsCohesive);
            Assert.Equal(4100000 - 1900000 * 0.4, clay.G_CapacityQ, 3);
            Assert.Equal(70000 - 35000 * 0.4, clay.G_CapacityT, 3);
            // Eo is a cubic in clay's liquidity index 0.2 (0.008, 0.04 and 0.2 are its cube,
            // square and value), in thousands. The next test repeats it for 0.6.
            Assert.Equal(1000 * (-132628 * 0.008 + 226067 * 0.04 - 149388 * 0.2 + 49577), clay.G_Eo, 3);
            // Mi is the tangent of 0.8 times an angle that falls with the index: 20 - 14 * 0.2 =
            // 17.2 degrees for clay.
            Assert.Equal(Math.Tan(0.8 * (-14 * 0.2 + 20) * Math.PI / 180), clay.G_Mi, 9);

            GeoSoilEntity sand = polish.Single(s => s.G_Name == "Fine sand");
            Assert.False(sand.G_IsCohesive);
            // Capacity is interpolated over a band of 0.34. At 0.17, halfway, it gives 2700000 +
            // 450000 = 3150000.
            Assert.Equal(2700000 + (3600000 - 2700000) / 0.34 * 0.17, sand.G_CapacityQ, 3);
            Assert.Equal(1000 * (78788 * 0.25 + 57455 * 0.5 + 31467), sand.G_Eo, 3);
            Assert.Equal(Math.Tan(0.8 * 32 * Math.PI / 180), sand.G_Mi, 9);
            Assert.Equal("Moist", sand.G_MoistureType);

            GeoSoilCollection english = GeoDBGlobalSoilID.GetDefaultSoilCollection(ConnectTo(LocalizationNameEnum.GB_044), LocalizationNameEnum.GB_044);
            Assert.Equal(new[] { "Made ground" }, english.Select(s => s.G_Name).ToArray());
        }

        [DatabaseFact]
        public void SoilStateIsFoundByTheRangeOfItsIndex()
        {
            using (var db = new GeoDBEntities(ConnectTo(LocalizationNameEnum.PL_048)))
            {
                // Cohesive -0.5 falls in "hard" and 0.3 in "firm", non-cohesive 0.7 in "dense". An
                // index with no matching range, such as 1.5, returns null rather than throwing.
                Assert.Equal("hard", NormCommonCalc.GetSoilState(db.SoilState, -0.5, true).SoilState1);
                Assert.Equal("firm", NormCommonCalc.GetSoilState(db.SoilState, 0.3, true).SoilState1);
                Assert.Equal("dense", NormCommonCalc.GetSoilState(db.SoilState, 0.7, false).SoilState1);
                Assert.Null(NormCommonCalc.GetSoilState(db.SoilState, 1.5, true));
            }
        }

        [DatabaseFact]
        public void ChangingTheLiquidityIndexOfALayerRecalculatesItFromTheNorm()
        {
            string connection = ConnectTo(LocalizationNameEnum.PL_048);
            GeoSoilEntity layer = GeoDBGlobalSoilID.GetDefaultSoilCollection(connection, LocalizationNameEnum.PL_048).Single(s => s.G_Name == "Clay");
            double stiffE0 = layer.G_Eo;

            layer.G_IDIL = 0.6;
            // ModifyParam is called directly with the event the G_IDIL setter would raise, so no
            // handler needs to be attached.
            ModifyParametersDBPropertyChanged.ModifyParam(layer, new PropertyChangedEventArgs("G_IDIL"));

            Assert.Equal(2200000 - 900000 * 0.4, layer.G_CapacityQ, 3);
            Assert.Equal(35000 - 15000 * 0.4, layer.G_CapacityT, 3);
            Assert.Equal(1000 * (-132628 * 0.216 + 226067 * 0.36 - 149388 * 0.6 + 49577), layer.G_Eo, 3);
            // A higher liquidity index must give a softer layer than the default.
            Assert.True(layer.G_Eo < stiffE0);
            Assert.Equal(19500, layer.G_GammaD);
        }

        [DatabaseFact]
        public void SwitchingBackToMethodBRecalculatesARowTypedInMethodAFromTheNorm()
        {
            string connection = ConnectTo(LocalizationNameEnum.PL_048);
            GeoSoilEntity normSand = GeoDBGlobalSoilID.GetDefaultSoilCollection(connection, LocalizationNameEnum.PL_048).Single(s => s.G_Name == "Silty sand");
            // The row copies the norm sand's identity but is typed in method A with its own Eo,
            // which the norm would not give.
            var row = new GeoSoilDataModel(null);
            row.SetPropertyValue("G_Soil_Name", normSand.G_Name);
            row.G_Symbol = normSand.G_Symbol;
            row.G_Group = normSand.G_Group;
            row.G_MoistureType = normSand.G_MoistureType;
            row.G_CalcMet = "A";
            row.G_IDIL = 0.3;
            row.G_Eo = 38702360;
            // The editor's ChangeSoils hands the row's changes to the norm in method B.
            row.PropertyChanged += (sender, e) => ModifyParametersDBPropertyChanged.ModifyParam(sender, e);

            // ChangeMethod to method B.
            row.G_CalcMet = "B";
            // After the switch to B and a refresh, Eo comes from the norm while the typed index
            // 0.3 is kept.
            row.RefreshValuesFromNorm();

            Assert.Equal(31972440, row.G_Eo, 3);
            Assert.Equal(0.3, row.G_IDIL);
        }

        [DatabaseFact]
        public void ARowAddedToGruntyIsReadBackAsABlankSoil()
        {
            string copy = Path.Combine(Path.GetTempPath(), "GeoDB-grunty.sqlite");
            // The copy is overwritten each run, so every run starts from the shipped data.
            File.Copy(ShippedDatabase, copy, true);
            var db = new GeoDB("data source=" + copy);

            // Each call passes the current grunty rows, and the two added rows must read back as
            // blank soils: the first not visible, the second with GammaD 0.
            db.AddRowToGrunty(db.GetAllGrunty());
            db.AddRowToGrunty(db.GetAllGrunty());

            GeoSoilCollection soils = db.GetSoilCollection();
            Assert.Equal(2, soils.Count);
            Assert.False(soils[0].G_IsVisible);
            Assert.Equal(0, soils[1].G_GammaD);
        }

        [DatabaseFact]
        public void ANonCohesiveSpecialSoilWhoseStateIsNoMoistureRowStillLoads()
        {
            string copy = Path.Combine(Path.GetTempPath(), "GeoDB-special.sqlite");
            File.Copy(ShippedDatabase, copy, true);
            // Every special soil becomes non-cohesive with state '7', the state the test name
            // describes as having no moisture row. Loading soil 1 must still fill its compaction
            // and consolidation.
            Execute(copy, "UPDATE SpecialSoil SET CohesiveSoil = 0, SoilState = '7';");

            using (var db = new GeoDBEntities(new GeoDBStore("data source=" + copy, LocalizationNameEnum.PL_048).EntityConnectionString))
            {
                GeoSoilEntity soil = NormSpecialStore.Get(db, 1);
                Assert.Equal("medium dense", soil.G_CompSoil);
                Assert.Equal("NonCohesiveConsolidation", soil.G_Consolid);
            }
        }

        [DatabaseFact]
        public void DatabaseIsCopiedWhenMissingOrOfAnotherVersionAndLeftAloneWhenEqual()
        {
            string local = Path.Combine(FileUtil.GetApplicationDataBasesFolder(), "GeoDB.sqlite");
            string shippedDate = GeoDBCompareVersion.GetDBVersionDate(ShippedDatabase);

            if (File.Exists(local)) File.Delete(local);
            // With no local copy, the shipped file is copied byte for byte and the connection
            // string points at the copy.
            Assert.Equal("data source=" + local, LocationGeoDB.GetConnectionString());
            Assert.Equal(File.ReadAllBytes(ShippedDatabase), File.ReadAllBytes(local));

            // An older version date makes the next call replace the local copy with the shipped
            // one.
            Execute(local, "UPDATE Version SET Date = '2000-01-01';");
            LocationGeoDB.GetConnectionString();
            Assert.Equal(shippedDate, GeoDBCompareVersion.GetDBVersionDate(local));

            // A local copy without a version row is of another version as well.
            Execute(local, "DELETE FROM Version;");
            LocationGeoDB.GetConnectionString();
            Assert.Equal(shippedDate, GeoDBCompareVersion.GetDBVersionDate(local));

            Execute(local, "CREATE TABLE LocalMark (Id integer);");
            LocationGeoDB.GetConnectionString();
            // The select throws if LocalMark is gone, so passing shows a copy of equal version was
            // left alone.
            Execute(local, "SELECT COUNT(*) FROM LocalMark;");
        }

        /// <summary>
        /// Each statement opens and disposes its own connection, so the file is released before the
        /// code under test reads or replaces it.
        /// </summary>
        private static void Execute(string path, string sql)
        {
            using (var connection = new SQLiteConnection("data source=" + path))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
