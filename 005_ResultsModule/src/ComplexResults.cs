using System.Collections.ObjectModel;
using GeoSoilProfile.SoilViewer;

namespace ResultsModule
{
    /// <summary>
    /// The results of one pile, matched to the Robot bar of the same Id: its Kx and Kt profiles and
    /// their springs at the supports.
    /// </summary>
    public class ComplexResults
    {
        public int Id { get; set; }

        public ObservableCollection<KResults> KxResults { get; set; }

        public ObservableCollection<kResults> kxResults { get; set; }

        public ObservableCollection<KResults> KtResults { get; set; }

        public ObservableCollection<kResults> ktResults { get; set; }
    }
}
