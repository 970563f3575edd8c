/*
 * Computes, for one pile, an effective depth and a reduced depth from the soil layers, and sets
 * the spacing ratios and working-conditions factor on the pile model. It then builds a depth
 * profile of horizontal and shear stiffness coefficients. The geoDataService layers drive the
 * depth part. The calculationDataModelCollection drives the profile, and its per-layer kxr and kuy
 * lists are indexed in parallel with that collection. The profile is written to KCalculated as (Z,
 * Kxx, Kxy) points, with stiffness rising linearly from zero at an upper level to full value five
 * units lower, plus extra points where the pile cap and tip fall.
 */
namespace ResultsModule
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using GeoSoilDatabase.DB;
    using GeoSoilProfile;
    using GeoSoilProfile.SoilViewer;

    #endregion

    /// <summary>
    /// Results service.
    /// </summary>
    public partial class ResultsService : IResultsValidation, IResultsService, ISerializable, INotifyPropertyChanged
    {
        /// <summary>
        /// Layer Z is treated as a layer's bottom level and Z plus Thickness as its top, and the
        /// searches assume levels fall as the index rises. The layer searches stop at Count - 2, so
        /// the last layer is never picked as cap or tip layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CalculateKt(PileDataModel pileDataModel)
        {
            ObservableCollection<GeoSoilDataModel> layerDataModels = this.geoDataService.GetCollection();
            List<double> kxr = new List<double>();
            List<double> kuy = new List<double>();
            double z = 0d;
            double ar;
            double tipLevel;
            // capLayerIndex is set only in the default branch; otherwise it stays 0, so the
            // cohesive-soil check below then starts at the first layer.
            int capLayerIndex = 0;
            int index = 0;
            int tipLayerIndex = 0;
            bool isIncreased;

            if (!this.geoDataService.UseDesignLevel && !this.geoDataService.UseStartLayer)
            {
                z = pileDataModel.D / 2d;
                // Finds the first layer whose bottom is at or below the cap; if none matches,
                // index stays 0.
                for (int i = 0; i < layerDataModels.Count - 1; i++)
                {
                    if (pileDataModel.LevelOfCap >= layerDataModels[i].Z)
                    {
                        index = i;
                        capLayerIndex = i;
                        break;
                    }
                }

                // Since LevelOfCap >= Z here, the bracket is zero or negative, so subtracting adds
                // the part of the cap layer below the cap. Example: D = 0.4 gives z = 0.2; with Z
                // = -3, cap -1 and beta 0.5, z = 0.2 + 2 * 0.5 = 1.2.
                z -= (layerDataModels[index].Z - pileDataModel.LevelOfCap) * GetBeta(layerDataModels[index].G_IL, layerDataModels[index].G_Kind);
                tipLevel = pileDataModel.LevelOfCap - pileDataModel.Length;
                // Adds whole thickness times beta for each layer above the tip and stops at the
                // first layer whose bottom lies below the tip, which is the layer holding the tip.
                for (int i = index + 1; i < layerDataModels.Count - 1; i++)
                {
                    if (tipLevel > layerDataModels[i].Z)
                    {
                        tipLayerIndex = i;
                        break;
                    }

                    z += layerDataModels[i].G_Thickness * GetBeta(layerDataModels[i].G_IL, layerDataModels[i].G_Kind);
                }

                // tipLayerIndex stays 0 when no layer holding the tip was found, and then no
                // partial term is added. Otherwise the span from the bottom of the layer above
                // down to the tip is weighted by the tip layer's beta.
                if (tipLayerIndex < layerDataModels.Count && tipLayerIndex != 0)
                {
                    z += (layerDataModels[tipLayerIndex - 1].Z - tipLevel) * GetBeta(layerDataModels[tipLayerIndex].G_IL, layerDataModels[tipLayerIndex].G_Kind);
                }
            }

            // Starts at StartLayerIndex without searching. Depth terms are added only when that
            // start layer has both G_Phi and G_C nonzero, checked on the start layer even inside
            // the loop. The first term uses G_IDIL and is added rather than subtracted. The tip
            // search still runs, so tipLayerIndex is set even when nothing is added.
            if (this.geoDataService.UseStartLayer)
            {
                z = pileDataModel.D / 2d;
                index = this.geoDataService.StartLayerIndex;
                if (layerDataModels[index].G_Phi != 0d && layerDataModels[index].G_C != 0d)
                {
                    z += (layerDataModels[index].Z - pileDataModel.LevelOfCap) * GetBeta(layerDataModels[index].G_IDIL, layerDataModels[index].G_Kind);
                }

                tipLevel = pileDataModel.LevelOfCap - pileDataModel.Length;
                for (int i = index + 1; i < layerDataModels.Count - 1; i++)
                {
                    if (tipLevel > layerDataModels[i].Z)
                    {
                        tipLayerIndex = i;
                        break;
                    }

                    if (layerDataModels[index].G_Phi != 0d && layerDataModels[index].G_C != 0d)
                    {
                        z += layerDataModels[i].G_Thickness * GetBeta(layerDataModels[i].G_IL, layerDataModels[i].G_Kind);
                    }
                }

                if (tipLayerIndex < layerDataModels.Count && tipLayerIndex != 0
                    && layerDataModels[index].G_Phi != 0d && layerDataModels[index].G_C != 0d)
                {
                    z += (layerDataModels[tipLayerIndex - 1].Z - tipLevel) * GetBeta(layerDataModels[tipLayerIndex].G_IL, layerDataModels[tipLayerIndex].G_Kind);
                }
            }

            // Runs last, so when both flags are set its z replaces the start-layer result. If the
            // search finds no layer, index keeps its earlier value, which is 0 or StartLayerIndex.
            if (this.geoDataService.UseDesignLevel)
            {
                z = pileDataModel.D / 2d;
                for (int i = 0; i < layerDataModels.Count - 1; i++)
                {
                    if (pileDataModel.GroundLevel >= layerDataModels[i].Z)
                    {
                        // The depth sum starts from the layer just below the first one whose
                        // bottom is at or below ground level.
                        index = i + 1;
                        break;
                    }
                }

                z -= (layerDataModels[index].Z - pileDataModel.LevelOfCap) * GetBeta(layerDataModels[index].G_IL, layerDataModels[index].G_Kind);
                tipLevel = pileDataModel.LevelOfCap - pileDataModel.Length;
                for (int i = index + 1; i < layerDataModels.Count - 1; i++)
                {
                    if (tipLevel > layerDataModels[i].Z)
                    {
                        tipLayerIndex = i;
                        break;
                    }

                    z += layerDataModels[i].G_Thickness * GetBeta(layerDataModels[i].G_IL, layerDataModels[i].G_Kind);
                }

                if (tipLayerIndex < layerDataModels.Count && tipLayerIndex != 0)
                {
                    z += (layerDataModels[tipLayerIndex - 1].Z - tipLevel) * GetBeta(layerDataModels[tipLayerIndex].G_IL, layerDataModels[tipLayerIndex].G_Kind);
                }
            }

            // Example: D = 0.6 and Length = 10 give ar = 0.3 + 1.0 = 1.3.
            ar = pileDataModel.D / 2d + 0.1 * pileDataModel.Length;
            // Cross-section type 1 gets ratios of 1. Other types divide spacing by z and ar, and a
            // zero z gives an infinite or NaN quotient under double arithmetic.
            if (pileDataModel.FG_CrossSectionType != 1)
            {
                pileDataModel.RatioByEffectiveDepth = Round(pileDataModel.Spacing / z);
                pileDataModel.RatioByReducedDepth = Round(pileDataModel.Spacing / ar);
            }
            else
            {
                pileDataModel.RatioByEffectiveDepth = 1d;
                pileDataModel.RatioByReducedDepth = 1d;
            }

            isIncreased = false;
            // The lower bound is inclusive and the upper bound is not. Example: D = 0.5 qualifies
            // z from 1.5 up to but not including 2.0.
            if (z < 4d * pileDataModel.D && z >= 3d * pileDataModel.D)
            {
                isIncreased = true;
            }

            if (isIncreased)
            {
                // Only these four pile types can keep the raised factor.
                if (!(pileDataModel.PileType == PileDataModel.AllTypes.T05_Franki
                    || pileDataModel.PileType == PileDataModel.AllTypes.T06_Vibro
                    || pileDataModel.PileType == PileDataModel.AllTypes.T07_Vibrex
                    || pileDataModel.PileType == PileDataModel.AllTypes.T08_Fundex))
                {
                    isIncreased = false;
                }

                // Checks layers from the cap layer up to but not including the tip layer. When
                // tipLayerIndex is 0 the loop does not run, so no layer can clear the flag.
                for (int i = capLayerIndex; i < tipLayerIndex; i++)
                {
                    if (layerDataModels[i].G_IsCohesive && layerDataModels[i].G_IL <= 0.33)
                    {
                        isIncreased = false;
                        break;
                    }
                }
            }

            if (isIncreased)
            {
                pileDataModel.WorkingConditionsFactor = 1.15;
            }
            else
            {
                pileDataModel.WorkingConditionsFactor = 1d;
            }

            pileDataModel.EffectiveDepth = z;
            pileDataModel.ReducedDepth = ar;
            CheckIfOrginal(-1, -1);

            for (int i = 0; i < this.calculationDataModelCollection.Count; i++)
            {
                CalculationDataModel calculationDataModel = this.calculationDataModelCollection[i];
                // Shear modulus from Young's modulus and Poisson's ratio, stored on each model.
                // Example: E = 20000 and ratio 0.3 give 20000 / 2.6 ≈ 7692.3.
                calculationDataModel.G = calculationDataModel.E / (2d * (1d + calculationDataModel.PoissonRatio));
                // Each kxr and kuy entry is a product of pile-level and layer-level coefficients,
                // at the same index as its calculation layer, which the profile loop relies on.
                kxr.Add(pileDataModel.HorizontalCoefficient * pileDataModel.ShapeCoefficient * calculationDataModel.ConditionCoefficient * calculationDataModel.StiffnessCoefficient * calculationDataModel.ReliabilityCoefficient * calculationDataModel.AreaCoefficient);
                kuy.Add(pileDataModel.ShearCoefficient * calculationDataModel.ConditionCoefficient * calculationDataModel.ShearStiffnessCoefficient * calculationDataModel.ReliabilityCoefficient * calculationDataModel.AreaCoefficient);
            }

            // A new collection replaces the old one, so each call builds the profile from empty.
            this.KCalculated = new ObservableCollection<KResults>();
            index = -1;
            // Stored negated and used as the search threshold when the design level is not in use.
            this.minimumLevel = -GetLowestLevel(this.calculationDataModelCollection);
            if (this.geoDataService.UseDesignLevel)
            {
                bool skipAquiclude = false;
                // With water present, the first layer lying directly above an aquiclude is passed
                // over once by the design-level search.
                if (this.IsWaterPresent)
                {
                    skipAquiclude = true;
                }

                if (this.geoDataService.DesignLevel != 0d)
                {
                    for (int i = 0; i < this.calculationDataModelCollection.Count - 1; i++)
                    {
                        if (skipAquiclude && this.calculationDataModelCollection[i + 1].IsAquiclude)
                        {
                            skipAquiclude = false;
                            continue;
                        }

                        // The profile starts at the layer below the first one whose bottom lies
                        // under the design level. If none matches, index stays -1.
                        if (this.geoDataService.DesignLevel > this.calculationDataModelCollection[i].Z)
                        {
                            index = i + 1;
                            break;
                        }
                    }
                }
                else
                {
                    // A design level of exactly zero starts the profile at the first layer.
                    index = 0;
                }
            }
            else
            {
                for (int i = 0; i < this.calculationDataModelCollection.Count; i++)
                {
                    // The first layer whose bottom lies below minimumLevel becomes the start
                    // layer.
                    if (this.minimumLevel > this.calculationDataModelCollection[i].Z)
                    {
                        index = i;
                        break;
                    }
                }
            }

            // No start layer was found, so a flat zero profile from 0 to the last layer's Z is
            // written. This path skips the filter and raises only the groundwater property names,
            // not Ks or K0. An empty collection makes Last() throw InvalidOperationException.
            if (index < 0)
            {
                this.KCalculated.Add(new KResults { Z = 0d, Kxx = 0d });
                this.KCalculated.Add(new KResults { Z = this.calculationDataModelCollection.Last().Z, Kxx = 0d });
                OnPropertyChanged("RunGroundwaterKCalculation");
                OnPropertyChanged("StopGroundwaterKCalculation");
                return;
            }

            bool isCapPassed = false;
            bool isTipPassed = false;
            // Adds a zero-stiffness stretch from 0 down to the bottom of the layer above the start
            // layer.
            if (index != 0)
            {
                this.KCalculated.Add(new KResults { Z = 0d, Kxx = 0d });
                this.KCalculated.Add(new KResults { Z = this.calculationDataModelCollection[index - 1].Z, Kxx = 0d });
            }

            // A cap at level 0 is treated as already passed, so no cap point is inserted.
            if (pileDataModel.LevelOfCap == 0d)
            {
                isCapPassed = true;
            }

            if (index > 0)
            {
                // The layer above the start has its bottom below the cap, so the cap lies above
                // the profile start and gets no point; the tip check below works the same way.
                if (this.calculationDataModelCollection[index - 1].Z < pileDataModel.LevelOfCap)
                {
                    isCapPassed = true;
                }

                if (this.calculationDataModelCollection[index - 1].Z < pileDataModel.LevelOfCap - pileDataModel.Length)
                {
                    isTipPassed = true;
                }
            }

            for (int layerIndex = index; layerIndex < this.calculationDataModelCollection.Count; layerIndex++)
            {
                double upperLevel;
                // upperLevel depends only on the start layer, not layerIndex, so it is the same on
                // every pass.
                if (this.geoDataService.UseDesignLevel)
                {
                    upperLevel = this.geoDataService.DesignLevel;
                }
                else
                {
                    upperLevel = this.calculationDataModelCollection[index].Z + this.calculationDataModelCollection[index].Thickness + GetLevelOffset();
                }

                // The ramp from zero to full stiffness spans 5 units below upperLevel.
                double lowerLevel = upperLevel - 5d;
                double layerTop = this.calculationDataModelCollection[layerIndex].Z + this.calculationDataModelCollection[layerIndex].Thickness;
                double layerBottom = this.calculationDataModelCollection[layerIndex].Z;
                double capLevel = pileDataModel.LevelOfCap;
                double pileTipLevel = pileDataModel.LevelOfCap - pileDataModel.Length;

                // A cap or tip within 0.01 of a layer bottom is marked passed, so no extra point
                // lands on an existing boundary. This runs before the skip test, so it also
                // applies to skipped layers.
                if (!isCapPassed && Math.Abs(capLevel - layerBottom) < 0.01)
                {
                    isCapPassed = true;
                }

                if (!isTipPassed && Math.Abs(pileTipLevel - layerBottom) < 0.01)
                {
                    isTipPassed = true;
                }

                // Layers whose top lies above upperLevel are skipped. The negated form also skips
                // them when either value is NaN.
                if (!(upperLevel >= layerTop))
                {
                    continue;
                }

                // The layer lies wholly below the ramp, so every point uses the full kxr and kuy
                // values.
                if (lowerLevel > layerTop)
                {
                    this.KCalculated.Add(new KResults { Z = layerTop, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                    // A cap inside this layer gets two equal points at its level. The cap is
                    // handled before the tip because it lies above it.
                    if (!isCapPassed && capLevel > layerBottom)
                    {
                        this.KCalculated.Add(new KResults { Z = capLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                        this.KCalculated.Add(new KResults { Z = capLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                        isCapPassed = true;
                    }

                    if (!isTipPassed && pileTipLevel > layerBottom)
                    {
                        this.KCalculated.Add(new KResults { Z = pileTipLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                        this.KCalculated.Add(new KResults { Z = pileTipLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                        isTipPassed = true;
                    }

                    this.KCalculated.Add(new KResults { Z = layerBottom, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                }
                else if (lowerLevel > layerBottom)
                {
                    // The ramp ends inside this layer, and values above lowerLevel are
                    // interpolated as (level - upper) * k / (lower - upper). Example: upper 10,
                    // lower 5, top 8 and kxr 1000 give (8 - 10) * 1000 / -5 = 400.
                    this.KCalculated.Add(new KResults
                    {
                        Z = layerTop,
                        Kxx = (layerTop - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                        Kxy = (layerTop - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                    });

                    // A cap above lowerLevel takes the ramp value. A cap between lowerLevel and
                    // the layer bottom is handled further down with full values.
                    if (!isCapPassed && capLevel > lowerLevel)
                    {
                        this.KCalculated.Add(new KResults
                        {
                            Z = capLevel,
                            Kxx = (capLevel - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                            Kxy = (capLevel - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                        });
                        this.KCalculated.Add(new KResults
                        {
                            Z = capLevel,
                            Kxx = (capLevel - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                            Kxy = (capLevel - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                        });
                        isCapPassed = true;
                    }

                    if (!isTipPassed && pileTipLevel > lowerLevel)
                    {
                        this.KCalculated.Add(new KResults
                        {
                            Z = pileTipLevel,
                            Kxx = (pileTipLevel - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                            Kxy = (pileTipLevel - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                        });
                        this.KCalculated.Add(new KResults
                        {
                            Z = pileTipLevel,
                            Kxx = (pileTipLevel - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                            Kxy = (pileTipLevel - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                        });
                        isTipPassed = true;
                    }

                    // Two full-value points at lowerLevel mark where the ramp ends inside the
                    // layer.
                    this.KCalculated.Add(new KResults { Z = lowerLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                    this.KCalculated.Add(new KResults { Z = lowerLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });

                    if (!isCapPassed && capLevel > layerBottom)
                    {
                        this.KCalculated.Add(new KResults { Z = capLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                        this.KCalculated.Add(new KResults { Z = capLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                        isCapPassed = true;
                    }

                    if (!isTipPassed && pileTipLevel > layerBottom)
                    {
                        this.KCalculated.Add(new KResults { Z = pileTipLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                        this.KCalculated.Add(new KResults { Z = pileTipLevel, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                        isTipPassed = true;
                    }

                    this.KCalculated.Add(new KResults { Z = layerBottom, Kxx = kxr[layerIndex], Kxy = kuy[layerIndex] });
                }
                else
                {
                    // The layer lies wholly within the ramp, so its top, cap, tip and bottom
                    // values are all interpolated.
                    this.KCalculated.Add(new KResults
                    {
                        Z = layerTop,
                        Kxx = (layerTop - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                        Kxy = (layerTop - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                    });

                    if (!isCapPassed && capLevel > layerBottom)
                    {
                        this.KCalculated.Add(new KResults
                        {
                            Z = capLevel,
                            Kxx = (capLevel - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                            Kxy = (capLevel - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                        });
                        this.KCalculated.Add(new KResults
                        {
                            Z = capLevel,
                            Kxx = (capLevel - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                            Kxy = (capLevel - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                        });
                        isCapPassed = true;
                    }
                    if (!isTipPassed && pileTipLevel > layerBottom)
                    {
                        this.KCalculated.Add(new KResults
                        {
                            Z = pileTipLevel,
                            Kxx = (pileTipLevel - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                            Kxy = (pileTipLevel - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                        });
                        this.KCalculated.Add(new KResults
                        {
                            Z = pileTipLevel,
                            Kxx = (pileTipLevel - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                            Kxy = (pileTipLevel - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                        });
                        isTipPassed = true;
                    }

                    this.KCalculated.Add(new KResults
                    {
                        Z = layerBottom,
                        Kxx = (layerBottom - upperLevel) * kxr[layerIndex] / (lowerLevel - upperLevel),
                        Kxy = (layerBottom - upperLevel) * kuy[layerIndex] / (lowerLevel - upperLevel)
                    });
                }
            }

            // Filtering the finished profile is optional and happens before listeners are
            // notified.
            if (this.kResultsFilterEnabled)
            {
                FilterKResults();
            }

            // Raised only on the normal path; the early return for a missing start layer raises
            // other names.
            OnPropertyChanged("Ks");
            OnPropertyChanged("K0");
        }
    }
}
