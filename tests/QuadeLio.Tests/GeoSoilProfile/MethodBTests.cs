using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using GeoSoilDatabase;
using GeoSoilDatabase.DB;
using GeoSoilProfile;
using QuadeLio.Tests.GeoSoilDatabase;
using Xunit;

namespace QuadeLio.Tests.GeoSoilProfile
{
    [Collection("Soil database")]
    public class MethodBTests
    {
        private static readonly string ShippedDatabase = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GeoDB.sqlite");

        /// <summary>
        /// In method B the editor's ChangeSoils marks the row "B" and hands the name, and later the
        /// IL/ID, that the service relays from the row to the norm (ModifyParam). The editor's own
        /// class cannot load under Mono, so the hand-off is made here as ChangeSoils makes it.
        /// </summary>
        [DatabaseFact]
        public void ARowNamedInMethodBIsRecalculatedFromTheNorm()
        {
            string connection = new GeoDBStore("data source=" + ShippedDatabase, LocalizationNameEnum.PL_048).EntityConnectionString;
            GeoSoilEntity clay = GeoDBGlobalSoilID.GetDefaultSoilCollection(connection, LocalizationNameEnum.PL_048).Single(s => s.G_Name == "Clay");

            var service = new GeoDataService();
            ObservableCollection<GeoSoilDataModel> layers = service.GetCollection();
            layers.Add(new GeoSoilDataModel(null));
            GeoSoilDataModel row = layers[0];
            service.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "G_Name" || e.PropertyName == "G_IDIL")
                {
                    ModifyParametersDBPropertyChanged.ModifyParam(row, e);
                }
            };

            row.G_CalcMet = "B";
            row.G_Name = "Clay";
            Assert.True(row.G_IsCohesive);
            Assert.Equal(clay.G_IDIL, row.G_IDIL);
            Assert.Equal(clay.G_CapacityQ, row.G_CapacityQ, 3);
            Assert.Equal(clay.G_Eo, row.G_Eo, 3);

            row.G_IDIL = 0.6;
            Assert.Equal(2200000 - 900000 * 0.4, row.G_CapacityQ, 3);
            Assert.Equal(1000 * (-132628 * 0.216 + 226067 * 0.36 - 149388 * 0.6 + 49577), row.G_Eo, 3);
            Assert.Equal("B", row.G_CalcMet);
        }
    }
}
