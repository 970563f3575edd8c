using System;
using System.Collections.Generic;
using System.Linq;

using System.Collections.ObjectModel;
using GeoSoilProfile.SoilViewer;

namespace ResultsModule
{
    /// <summary>
    /// Represents a collection of GeoLayers (a layer consist of top and bottom with parameters like kxx and kxy)
    /// </summary>
    public class GeoLayerCollection
    {
        /// <summary>
        /// Vrstvy ze projektu
        /// </summary>
        List<GeoLayer> layers;

        List<double> supports;

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="_KxResults">Observable kolekce poli kxx a kxy v daných hloubkách</param>
        /// <param name="supportsDistribution">Pole elastických podpor</param>
        public GeoLayerCollection(ObservableCollection<GeoSoilProfile.SoilViewer.KResults> _KxResults, List<double> supportsDistribution)
        {
            layers = new List<GeoLayer>();

            create_GeoLayers(_KxResults);
            this.supports = supportsDistribution;
        }

        public void Refresh_kxResults(ref ObservableCollection<GeoSoilProfile.SoilViewer.kResults> _kxResults)
        {
            // Support positions are negated here in the same way as layer depths in
            // create_GeoLayers, so both use the same downward sign.
            double supportLength = -1;

            if(_kxResults==null)
                _kxResults= new ObservableCollection<kResults>();

            _kxResults.Clear();

            if (supports != null && supports.Count > 0)
                for (int i = 0; i < supports.Count; i++)
                {
                    kxArea kx;
                    // The first and last supports use their own position as the missing neighbour,
                    // so their range reaches only one side.
                    if (i == 0)         //area u první podpory
                        kx = this.GetArea(supportLength * supports[i],supportLength *supports[i],supportLength* supports[Math.Min(i+1, supports.Count - 1)]);                       
                    else if (i != supports.Count - 1)
                        kx = this.GetArea(supportLength * supports[i-1],supportLength *supports[i],supportLength * supports[i+1]);
                    else
                        kx = this.GetArea(supportLength *supports[i-1],supportLength *supports[i],supportLength *supports[i]);

                    kResults kr = new kResults(); // refresh datagridu pro výsliedky
                    kr.Z = supports[i];
                    kr.kxx = kx.kxx;
                    kr.kxy = kx.kxy;
                    _kxResults.Add(kr);
                }

        }

        /// <summary>
        /// Vytvoří GeoLayers z obsahu observable kolekce
        /// </summary>
        /// <param name="_KxResults">Observable kolekce poli kxx a kxy v daných hloubkách</param>
        private void create_GeoLayers(ObservableCollection<GeoSoilProfile.SoilViewer.KResults> _KxResults)
        {
            if (_KxResults != null)
            {
                // Entries are read in pairs (top, bottom) per layer; an odd trailing entry is
                // ignored.
                for (int i = 0; i < _KxResults.Count() - 1; i=i+2)
                {
                    layers.Add(new GeoLayer(-_KxResults[i].Z, _KxResults[i].Kxx, _KxResults[i].Kxy, -_KxResults[i+1].Z, _KxResults[i+1].Kxx, _KxResults[i+1].Kxy));
                }
            }
        }

        /// <summary>
        /// Vrátí plochu a obsah otevření pro kxx přibližnou lichoběžníkovou metodou
        /// </summary>
        /// <param name="zPreviousSupport">Poloha předchozí podpory</param>
        /// <param name="zSupport">Poloha podpory pro kterou je tento výpočet prováděz</param>
        /// <param name="zNextSupport">Poloha další podpory</param>
        /// <returns>kxx a kxy - pole reakcí a pole obsahu otevření</returns>
        public kxArea GetArea(double zPreviousSupport, double zSupport, double zNextSupport)
        {
            // The support's range runs from the midpoint with the previous support to the midpoint
            // with the next one.
            double xa = 0.5 * (zSupport + zPreviousSupport);//půlka 
            double xb = 0.5 * (zNextSupport + zSupport);


            int lastLayer = -1;
            
            // Only the layer holding the upper end xa is searched; if xa lies above or outside
            // every layer, the support gets zero stiffness.
            for (int i = 0; i < layers.Count; i++) 
            {
                if (layers[i].IsInRangeLayer(xa))
                {
                    lastLayer = i;//uloží si index vrstvy, ve které leží xa
                    break;
                }
            }

            if (lastLayer <= -1)
                return new kxArea();

            double area = getArea(xa, xb, lastLayer, true);
            double kxy = getArea(xa, xb, lastLayer, false);

            return new kxArea(area, kxy);
            
        }

        /// <summary>
        /// vypočítá plochu mezi dvěma nadeně podporami, v závislosti  na vrstvách, které mají různé charakteristiky (moduly pružnosti)
        /// </summary>
        /// <param name="xa">pozice kratší podpory</param>
        /// <param name="xb">pozice větší podpory</param>
        /// <param name="lastLayer">index geologické vrstvy v listu</param>
        /// <param name="iskxxAsArea">true pro výpočet z kxx, false pro výpočet z kxy</param>
        /// <returns>Vypočítaná plocha jako m2</returns>
        private double getArea(double xa, double xb,int lastLayer, bool iskxxAsArea)
        {
            double area=0, kx= 0;
            double overflowTop, overflowBottom;

            if (xb <= xa)
                return 0;

            area = layers[lastLayer].GetArea(xa, xb, iskxxAsArea, out overflowTop, out overflowBottom); //plocha v první vrstvě

            // Layers are assumed to be ordered by depth, and each following layer takes the part
            // of the range left below the previous one until nothing overflows.
            for (int i = lastLayer + 1; i < layers.Count && overflowBottom > 0; i++)
            {
                // The range passed on is the remaining tail [xb - overflowBottom, xb].
                kx += layers[i].GetArea(xb - overflowBottom, xb, iskxxAsArea, out overflowTop, out overflowBottom);
            }

            return area + kx;
        }
    }
}
