/*
 * Works out coefficients and profiles for a pile from layered soil results. It reads shared state
 * of the class: _CalculatedResults, _ReferenceDepth, pileDataModel and startLayerNumber, and it
 * writes lastGammaPrim. Unit friction factors and the K multipliers come from ordered threshold
 * checks on IdIl, cohesiveness, pile type and technology. CalculateKx gets the two components from
 * PileFrictionForce and appends them to a collection as start/end pairs of depth segments.
 * CalculateHypothesis needs that pair layout, because it splits any segment that crosses a given
 * depth. Many methods first call the same check method with a numbered argument, and its result
 * picks the branch they take.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Unity;
using ResultsModule.Component;
using GeoSoilProfile;
using GeoSoilProfile.SoilViewer;
using ResultsModule.Resource;

namespace ResultsModule {
    public partial class ResultsService {
        #region Methods

        /// <summary>
        /// Takes |Hzi| from the layer where |(|Z| - |H|)| exactly equals |_ReferenceDepth|; if
        /// several layers match, the last one wins. The result is scaled by 0.65, and it is 0 when
        /// no layer matches, because the comparison is exact double equality.
        /// </summary>
        private double ClayLiquidity() {
            double calculatedB = 0;
            foreach (var layer in _CalculatedResults) {
                if (Math.Abs(Math.Abs(layer.Z) - Math.Abs(layer.H)) == Math.Abs(_ReferenceDepth)) {
                    calculatedB = Math.Abs(layer.Hzi);
                }
            }
            return calculatedB * 0.65;
        }

        /// <summary>
        /// Uses the same exact-depth match as ClayLiquidity(); every layer that does not match has
        /// Hz set to null, so only matching layers carry a value afterwards.
        /// </summary>
        private void CalculateMaximumUnitFrictionForce() {
            foreach (var layer in _CalculatedResults) {
                if (Math.Abs(Math.Abs(layer.Z) - Math.Abs(layer.H)) != Math.Abs(_ReferenceDepth)) {
                    layer.Hz = null;
                    continue;
                }
                // Example: Hzi = -4 gives Hz = 4 * 0.65 = 2.6.
                double calculatedHz = Math.Abs(layer.Hzi);
                layer.Hz = calculatedHz * 0.65;
            }
        }

        /// <summary>
        /// Returns 0.65 times the Hzi (sign kept) of the first layer with T0 &gt; 0. When check 124
        /// is true, the search starts at index 0 and the start argument is ignored.
        /// </summary>
        private double ClayLiquidity(int indexFromWhichTheCalculationStart) {
            double interpretation = 0;
            int index = 0;
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(124)) {
                // A start index past the end returns 0 instead of indexing out of range.
                if (_CalculatedResults.Count <= indexFromWhichTheCalculationStart) {
                    return interpretation * 0.65;
                }
                if (_CalculatedResults[indexFromWhichTheCalculationStart].T0 > 0) {
                    interpretation = _CalculatedResults[indexFromWhichTheCalculationStart].Hzi;
                    return interpretation * 0.65;
                }
                // The start layer was already tested, so the scan resumes one layer below it.
                index = indexFromWhichTheCalculationStart + 1;
            }
            // If no layer has T0 > 0, interpretation stays 0 and the method returns 0.
            for (; index < _CalculatedResults.Count; index++) {
                if (_CalculatedResults[index].T0 > 0) {
                    interpretation = _CalculatedResults[index].Hzi;
                    break;
                }
            }
            return interpretation * 0.65;
        }

        /// <summary>
        /// Returns null for unsaturated layers; for saturated ones it also stores the result in
        /// lastGammaPrim, a side effect that outlives the call.
        /// </summary>
        private double? SaturatedSilts(CalculationDataModel layer) {
            var gammaS = layer.GammaS;
            var gammaD = layer.GammaD;
            double n;
            if (layer.IsSaturated == false) {
                return null;
            }
            // Since 1 - n = gammaD / gammaS, the result equals gammaD * (gammaS - RHO_W) / gammaS;
            // gammaS must be nonzero.
            n = (gammaS - gammaD) / gammaS;
            lastGammaPrim = (1 - n) * (gammaS - RHO_W);
            return lastGammaPrim;
        }

        /// <summary>
        /// Adds up unit weight times H for the entries before this layer (LayerNumber is 1-based)
        /// and divides by this layer's own unit weight. The result is an equivalent thickness in
        /// this layer's soil. Example: layers of 2 m at 18 and 3 m at 10 above a layer of weight 20
        /// give (36 + 30) / 20 = 3.3.
        /// </summary>
        private double LayersAboveOneMetterInThickness(CalculationDataModel layer, ObservableCollection<CalculationDataModel> calculationsDataModel) {
            double sigmaCn = 0;
            int index = 0;
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(128)) {
                // Skips entry 0 from the sum.
                index = 1;
            } else if (layer.LayerNumber == 1 && layer.IsSaturated == false) {
                // An unsaturated first layer has nothing above it; a saturated first layer also
                // returns 0, because the loop never runs.
                return 0;
            }
            for (; index < layer.LayerNumber - 1; index++) {
                // GammaPrim, the buoyant weight, is used when set, and GammaD otherwise.
                double temp = calculationsDataModel[index].GammaPrim ?? calculationsDataModel[index].GammaD;
                sigmaCn += temp * calculationsDataModel[index].H;
            }

            return sigmaCn / (layer.GammaPrim ?? layer.GammaD);
        }

        /// <summary>
        /// The checks run in order and the first match wins: check 132 gives 0.35, then a temporary
        /// pile function on the pileDataModel field gives 1.0, and after that IdIl bands decide.
        /// </summary>
        private double CalculateK(CalculationDataModel selectedSoilModel) {
            double silt;
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(132)) {
                return 0.35;
            }
            if (pileDataModel != null && pileDataModel.FunctionIndex == PileDataModel.AllFunctions.F01_Temporary) {
                return 1.0;
            }
            // Cohesive bands on IdIl: at or below 0 gives 0.65, (0, 0.25] gives 0.45, (0.25, 0.5]
            // gives 0.35, and above 0.5 gives 0.3. Only NaN reaches the final 0.
            if (selectedSoilModel.IsCohesive) {
                silt = selectedSoilModel.IdIl;
                if (0.0 >= silt) {
                    return 0.65;
                }
                if (0.0 < silt) {
                    if (silt <= 0.25) {
                        return 0.45;
                    }
                }
                if (0.25 < silt) {
                    if (silt <= 0.5) {
                        return 0.35;
                    }
                }
                if (0.5 < silt) {
                    return 0.3;
                }
                return 0;
            }
            // Non-cohesive bands run the other way: above 0.67 gives 0.65, (0.33, 0.67] gives
            // 0.45, [0.2, 0.33] gives 0.35, and below 0.2 gives 0.3. Exactly 0.2 is taken by the
            // 0.35 branch first. NaN returns 0.
            silt = selectedSoilModel.IdIl;
            if (0.67 < silt) {
                return 0.65;
            }
            if (0.33 < silt) {
                if (silt <= 0.67) {
                    return 0.45;
                }
            }
            if (0.2 <= silt) {
                if (0.33 >= silt) {
                    return 0.35;
                }
            }
            if (0.2 >= silt) {
                return 0.3;
            }
            return 0;
        }

        /// <summary>
        /// Looks up a multiplier by pile type, and any type not listed gives 1.0. Only types T01
        /// and T02 go on to depend on the installation technology and on the soil.
        /// </summary>
        private double MultiplierKForPileFrictionForce(CalculationDataModel selectedSoilModel, PileDataModel pileDataM) {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(136)) {
                return 1.1;
            }
            PileDataModel.AllTypes pileType = pileDataM.SelectedTypeIndex;
            if (pileType == PileDataModel.AllTypes.T14_Wolfsholz) {
                return 0.9;
            }
            if (pileType == PileDataModel.AllTypes.T13_CFA || pileType == PileDataModel.AllTypes.T15_BoredWithoutInjection || pileType == PileDataModel.AllTypes.T16_BoredWithInjection) {
                return 0.9;
            }

            if (pileType == PileDataModel.AllTypes.T03_SteelPipeOppened || pileType == PileDataModel.AllTypes.T04_SteelFromShapes || pileType == PileDataModel.AllTypes.T10_Atlas || pileType == PileDataModel.AllTypes.T11_Omega || pileType == PileDataModel.AllTypes.T12_MicroInjection) {
                return 1.0;
            }

            if (pileType == PileDataModel.AllTypes.T05_Franki || pileType == PileDataModel.AllTypes.T06_Vibro || pileType == PileDataModel.AllTypes.T07_Vibrex || pileType == PileDataModel.AllTypes.T08_Fundex) {
                return 1.15;
            }
            if (pileType == PileDataModel.AllTypes.T09_TUBEX) {
                return 1.1;
            }

            if (pileType != PileDataModel.AllTypes.T01_PrefabricatedReinforcedConcrete && pileType != PileDataModel.AllTypes.T02_SteelPipeClosed) {
                return 1.0;
            }
            PileDataModel.AllTechnologies pileTechnology = pileDataM.SelectedTechnologyIndex;
            if (pileTechnology == PileDataModel.AllTechnologies.T00_BeatenIn) {
                if (selectedSoilModel.IsCohesive) {
                    return 1.0;
                }
                return 1.1;
            }
            // For vibrated-in piles a cohesive soil gives 0, and for other soils IdIl above 0.33
            // gives 1.1 and at or below 0.33 gives 1.2.
            if (pileTechnology == PileDataModel.AllTechnologies.T01_VibratedIn) {
                if (selectedSoilModel.IsCohesive) {
                    return 0;
                }
                if (selectedSoilModel.IdIl > 0.33) {
                    return 1.1;
                }
                if (selectedSoilModel.IdIl <= 0.33) {
                    return 1.2;
                }
                return 0;
            }
            if (pileTechnology == PileDataModel.AllTechnologies.T02_FlushedIn) {
                if (selectedSoilModel.IsCohesive) {
                    return 0;
                }
                return 0.8;
            }
            return 1.0;
        }

        /// <summary>
        /// The parameter pileDataModel hides the field of the same name. The result holds the x and
        /// y components, each a product of the pile's N factors, Kappa, and the layer's Fi, Sn and
        /// E0.
        /// </summary>
        private double[] PileFrictionForce(PileDataModel pileDataModel, CalculationDataModel layer) {
            double[] wynik = null;
            double hsi = 0, chiX = 0, chiY = 0, omiX = 0, omiY = 0, lsi = 0, gsi = 0;
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(140)) {
                wynik = new double[2];
                hsi = pileDataModel.N0;
                chiX = pileDataModel.N1x;
                chiY = pileDataModel.N1y;
                omiX = pileDataModel.N2x;
                omiY = pileDataModel.N2y;
                lsi = pileDataModel.Kappa;
                gsi = layer.Fi;
            }
            double e0 = layer.E0;
            double ksrIndex = layer.Sn;
            wynik[0] = hsi * chiX * omiX * ksrIndex * lsi * gsi * e0;
            wynik[1] = hsi * chiY * omiY * ksrIndex * lsi * gsi * e0;
            return wynik;
        }

        /// <summary>
        /// Runs only when check 144 is true. It appends segments as consecutive (start, end) pairs,
        /// start at Z + H and end at Z, which is the layout CalculateHypothesis reads. The values
        /// stay constant when Zc &lt;= Hzi; otherwise they grow as k / Zc times the depth term Hzi
        /// + offset and level off at the full k once that term reaches Zc.
        /// </summary>
        private void CalculateKx(PileDataModel pileDataM, CalculationDataModel layer, ObservableCollection<KResults> KxCollection) {
            if (OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(144)) {
                var kTemp = new double[2];
                var result1 = new KResults();
                var result2 = new KResults();

                kTemp = PileFrictionForce(pileDataM, layer);
                var layerZc = layer.Zc;
                var layerHzi = layer.Hzi;
                var layerZ2 = layer.Z;
                // The full values apply over the whole layer, giving one segment with equal ends.
                if (layerZc <= layerHzi) {
                    result1.Kxx = kTemp[0];
                    result1.Kxy = kTemp[1];
                    result1.Z = layer.Z + layer.H;
                    result2.Kxx = kTemp[0];
                    result2.Kxy = kTemp[1];
                    result2.Z = layerZ2;
                    KxCollection.Add(result1);
                    KxCollection.Add(result2);
                } else {
                    var result1kxx = kTemp[0] / layer.Zc * (0 + layer.Hzi);
                    var result1kxy = kTemp[1] / layer.Zc * (0 + layer.Hzi);
                    var layerZPlusHzi = layer.Z + layer.H;
                    var result2kxx = kTemp[0] / layer.Zc * (layer.H + layer.Hzi);
                    var result2kxy = kTemp[1] / layer.Zc * (layer.H + layer.Hzi);
                    // Zc is still at or beyond the bottom's depth term H + Hzi, so one linearly
                    // growing segment covers the layer.
                    if (layer.Zc >= layer.H + layer.Hzi) {
                        result1.Kxx = result1kxx;
                        result1.Kxy = result1kxy;
                        result1.Z = layerZPlusHzi;

                        result2.Kxx = result2kxx;
                        result2.Kxy = result2kxy;
                        result2.Z = layerZ2;

                        KxCollection.Add(result1);
                        KxCollection.Add(result2);
                    } else {
                        // The layer crosses Zc: liczba7 = Zc - Hzi here, so the break point's
                        // depth term is exactly Zc and its values equal kTemp. Example: k = 100,
                        // Zc = 4, Hzi = 1, H = 5 gives 25 at the top, 100 at Z + 2 and 100 at the
                        // bottom.
                        var liczba7 = Math.Abs(layer.Zc - layer.Hzi);
                        result1.Kxx = result1kxx;
                        result1.Kxy = result1kxy;
                        result1.Z = layerZPlusHzi;

                        var tempResult = new KResults();
                        tempResult.Kxx = kTemp[0] / layer.Zc *(liczba7 + layer.Hzi);
                        tempResult.Kxy = kTemp[1] / layer.Zc * (liczba7 + layer.Hzi);
                        tempResult.Z = layer.Z + layer.H - liczba7;
                        KxCollection.Add(result1);
                        KxCollection.Add(tempResult);

                        result2.Kxx = tempResult.Kxx;
                        result2.Kxy = tempResult.Kxy;
                        result2.Z = layerZ2;

                        // tempResult is added a second time so that it both ends the first segment
                        // and starts the second, which keeps the pairs aligned.
                        KxCollection.Add(tempResult);
                        KxCollection.Add(result2);
                    }
                }
            }
        }

        /// <summary>
        /// Expects the input as consecutive (start, end) pairs; i is advanced twice per loop step
        /// to read the second entry of each pair. Each segment that strictly straddles depth a
        /// (start Z &gt; a &gt; end Z) is split into two segments that meet at a.
        /// </summary>
        private ObservableCollection<KResults> CalculateHypothesis(ObservableCollection<KResults> _KxCollection, double a) {
            var outputfromFunction = new ObservableCollection<KResults>();
            var dict = new Dictionary<KResults, KResults>();
            for (int i = 0; i < _KxCollection.Count; i++) {
                dict.Add(_KxCollection[i], _KxCollection[++i]);
            }
            double lastAdedResultZaza = 0;
            double lastAdedResultZbzb = 0;
            foreach (var item in dict) {
                if (item.Key.Z > a && item.Value.Z < a) {
                    var newData = new KResults();

                    // TalesAssertion gets the segment length and the distance from the start to a,
                    // both in absolute depths, plus the two end values. Equal end values are
                    // copied with no interpolation.
                    if (item.Key.Kxx != item.Value.Kxx || item.Key.Kxy != item.Value.Kxy) {
                        newData.Kxx = TalesAssertion(Math.Abs(item.Value.Z) - Math.Abs(item.Key.Z), Math.Abs(a) - Math.Abs(item.Key.Z), item.Key.Kxx, item.Value.Kxx);
                        newData.Kxy = TalesAssertion(Math.Abs(item.Value.Z) - Math.Abs(item.Key.Z), Math.Abs(a) - Math.Abs(item.Key.Z), item.Key.Kxy, item.Value.Kxy);
                        newData.Z = a;
                    } else {
                        newData.Kxx = item.Key.Kxx;
                        newData.Kxy = item.Key.Kxy;
                        newData.Z = a;
                    }
                    outputfromFunction.Add(item.Key);
                    outputfromFunction.Add(newData);
                    // newData is added twice so it ends the first half and starts the second half,
                    // which keeps the output in pairs as well.
                    outputfromFunction.Add(newData);
                    outputfromFunction.Add(item.Value);
                    lastAdedResultZaza = item.Key.Z;
                    lastAdedResultZbzb = item.Value.Z;
                } else {
                    // A segment whose Z pair equals the last split segment's is left out, so the
                    // split segment is not emitted a second time.
                    if (lastAdedResultZaza != item.Key.Z || lastAdedResultZbzb != item.Value.Z) {
                        outputfromFunction.Add(item.Key);
                        outputfromFunction.Add(item.Value);
                    }
                }
            }
            return outputfromFunction;
        }

        /// <summary>
        /// When check 148 is false, adds H of the layers before startLayerNumber and stops early
        /// after a base layer. It then keeps adding layers from that point while T0 is 0, and stops
        /// before the first layer with nonzero T0 or after a base layer. Fewer than two layers
        /// returns 0.
        /// </summary>
        private double SumOfNonLoamsAndSoilThicknessBelowCap(ObservableCollectionExtended<CalculationDataModel> soilCollection) {
            int indexOfCapsBottomLayer = 0;
            double thicknessOfSoilAboveCapsBottom = 0;
            double thicknessOfSoilBelow1mLayer = 0;
            double thicknessOfSand = 0;
            double sumOfThicknessFoundedSoilLayer;
            var wetherTheIncreaseIsNeeded = false;
            if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(148)) {
                if (soilCollection.Count < 2) {
                    return 0;
                }
                indexOfCapsBottomLayer = startLayerNumber;
                for (int i = 0; i < indexOfCapsBottomLayer; i++) {
                    var item = soilCollection[i];
                    thicknessOfSoilAboveCapsBottom += item.H;
                    // If any layer's designation equals the formatted string for its 1-based
                    // position, the layer at startLayerNumber is added too and the second scan
                    // starts one layer lower.
                    if (item.LayerNumberDesignation == string.Format(ResultsModuleStrings.LayerNumberDesignation1Format, i + 1)) {
                        wetherTheIncreaseIsNeeded = true;
                    }
                    if (item.IsBaseLayer) {
                        break;
                    }
                }
            }
            if (wetherTheIncreaseIsNeeded) {
                thicknessOfSoilAboveCapsBottom += soilCollection[indexOfCapsBottomLayer].H;
                indexOfCapsBottomLayer++;
            }
            for (int i = indexOfCapsBottomLayer; i < soilCollection.Count; i++) {
                thicknessOfSand = soilCollection[i].T0;
                // The first layer with nonzero T0 ends the scan and is not counted.
                if (thicknessOfSand != 0) {
                    break;
                }
                thicknessOfSoilBelow1mLayer += soilCollection[i].H;
                if (soilCollection[i].IsBaseLayer) {
                    break;
                }
            }
            sumOfThicknessFoundedSoilLayer = thicknessOfSoilAboveCapsBottom + thicknessOfSoilBelow1mLayer;
            return sumOfThicknessFoundedSoilLayer;
        }
        #endregion Methods
    }
}
