using Microsoft.Practices.Composite.Modularity;

namespace GeoSoilProfile
{
    /// <summary>
    /// The module of the soil profile library. Its one service, IGeoDataService, is registered by
    /// the shell's bootstrapper as one instance shared by every module before any module starts, so
    /// the module registers nothing again: a second registration would give later callers another
    /// instance. Its views are placed by the Soils module and the results screen.
    /// </summary>
    public class GeoSoilProfileModule : IModule
    {
        public void Initialize()
        {
        }
    }
}
