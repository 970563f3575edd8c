/*
 * Exposes four settable result lists: KxResults and KtResults hold KResults, while kxResults and
 * ktResults hold kResults.
 */
using System.Collections;
using System.Collections.Generic;
using GeoSoilProfile.SoilViewer;
using GeoCommonUtils;

namespace ResultsModule
{
    public interface IResultsBasicService
    {
        IList<KResults> KxResults { get; set; }
        /// <summary>
        /// kResults and KResults are separate element types whose names differ only by letter case.
        /// </summary>
        IList<kResults> kxResults { get; set; }
        IList<KResults> KtResults { get; set; }
        IList<kResults> ktResults { get; set; } 
    }
}
