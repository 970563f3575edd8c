/*
 * Builds depth profiles of Kxx and Kxy values for a pile as lists of (Z, Kxx, Kxy) points, and
 * maps them onto the pile's support distribution. ProduceKtResults first sums a pile length
 * through the soil layers from geoDataService, weighting each part by GetCohesiveSoilFactor. From
 * that it derives the group factors and the M2 factor and stores them with the lengths Rs and Rw
 * on the PileDataModel. It then turns each entry of the shared _CalculatedResults field into
 * breakpoints below a reference level, scaling values linearly over a five-unit zone.
 * ProduceKxResults builds a second profile entry by entry through AddLayerKxResults. The two
 * lower-case methods hand a profile and the supports to GeoLayerCollection, which fills the
 * per-support list; for some technologies and types with Dp above D, values from 2·Dp above the
 * tip downward are zeroed.
 */
namespace ResultsModule
{
    #region References

    using GeoSoilDatabase.DB;
    using GeoSoilProfile;
    using GeoSoilProfile.SoilViewer;
    using ResultsModule.Component;
    using ResultsModule.Resource;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;

    #endregion References

    public partial class ResultsService : IResultsValidation, IResultsService, ISerializable, INotifyPropertyChanged
    {
        /// <summary>
        /// Besides the returned points, this writes M1s_calculated, M1w_calculated, M2_calculated,
        /// Rs and Rw on pileDataModel and G0 on every entry of _CalculatedResults, so callers see
        /// those changes after it returns.
        /// </summary>
        public List<KResults> ProduceKtResults(PileDataModel pileDataModel)
        {
            List<KResults> KResults = new List<KResults>();
            var soilCollection = geoDataService.GetCollection();
            // Per-entry Kxx and Kxy values, filled in the order _CalculatedResults has when the
            // loop below runs.
            List<double> listaZnaczenio = new List<double>();
            List<double> listaZznak = new List<double>();
            double lengthOfPileInCohesiveSoil = 0;
            // indexStart is the layer where the length sum starts; indexStart2 keeps the default
            // branch's start for the later cohesive-layer check and stays 0 in the other branches.
            // i2 is the layer containing the pile tip, or 0 if the search never finds one.
            int indexStart = 0, indexStart2 = 0;
            int i2 = 0;
            // Default branch, used when neither user interpolation nor IloscOsiadajacychChecked is
            // set; the weighted length always starts from D/2.
            if (!geoDataService.IsInterpolationDefinedByUser && !geoDataService.IloscOsiadajacychChecked)
            {
                lengthOfPileInCohesiveSoil = pileDataModel.D / 2.0;

                // Finds the first layer whose Z is at or below the cap, taking Z as a layer's
                // bottom since Z + H serves as its top further down; the last layer is never
                // tested, and with no match indexStart stays 0.
                for (int i = 0; i < soilCollection.Count - 1; i++)
                {
                    if (pileDataModel.LevelOfCap >= soilCollection[i].Z)
                    {
                        indexStart = i;
                        indexStart2 = i;
                        break;
                    }
                }

                // Z is at or below LevelOfCap here, so subtracting the negative difference adds
                // the weighted part of the start layer under the cap: cap 2.0, Z -1.0 and factor 1
                // add 3.0.
                lengthOfPileInCohesiveSoil -= (soilCollection[indexStart].Z - pileDataModel.LevelOfCap) * GetCohesiveSoilFactor(soilCollection[indexStart].G_IDIL, soilCollection[indexStart].G_IsCohesive);
                // Tip elevation: cap 0 and Length 12 give -12.
                var pileTp = pileDataModel.LevelOfCap - pileDataModel.Length;

                // Adds the whole weighted thickness H of each layer above the tip and stops at the
                // first layer whose bottom lies below the tip, recording it in i2.
                for (int k = indexStart + 1; k < soilCollection.Count - 1; k++)
                {
                    if (pileTp > soilCollection[k].Z)
                    {
                        i2 = k;
                        break;
                    }

                    lengthOfPileInCohesiveSoil += soilCollection[k].H * GetCohesiveSoilFactor(soilCollection[k].G_IDIL, soilCollection[k].G_IsCohesive);
                }


                // Adds the weighted part of the tip layer from its top, the bottom of the layer
                // above, down to the tip: a top of -8 and a tip of -12 add 4 times the factor of
                // layer i2.
                if (i2 < soilCollection.Count && i2 != 0)
                {
                    lengthOfPileInCohesiveSoil += (soilCollection[i2 - 1].Z - pileTp) * GetCohesiveSoilFactor(soilCollection[i2].G_IDIL, soilCollection[i2].G_IsCohesive);
                }
            }
            // The start layer is the index IloscOsiadajacych held by geoDataService, and the start
            // term (Z - LevelOfCap) times the factor is added.
            if (geoDataService.IloscOsiadajacychChecked)
            {
                lengthOfPileInCohesiveSoil = pileDataModel.D / 2.0;
                indexStart = geoDataService.IloscOsiadajacych;
                if ((soilCollection[indexStart].G_CapacityT != 0) && (soilCollection[indexStart].G_CapacityQ != 0))
                {
                    lengthOfPileInCohesiveSoil += (soilCollection[indexStart].Z - pileDataModel.LevelOfCap) * GetCohesiveSoilFactor(soilCollection[indexStart].G_IDIL, soilCollection[indexStart].G_IsCohesive);
                }
                var pileTp = pileDataModel.LevelOfCap - pileDataModel.Length;

                for (int k = indexStart + 1; k < soilCollection.Count - 1; k++)
                {
                    if (pileTp > soilCollection[k].Z)
                    {
                        i2 = k;
                        break;
                    }

                    // The check reads the start layer, not layer k, so it admits either all or
                    // none of the whole-layer terms.
                    if ((soilCollection[indexStart].G_CapacityT != 0) && (soilCollection[indexStart].G_CapacityQ != 0))
                    {
                        lengthOfPileInCohesiveSoil += soilCollection[k].H * GetCohesiveSoilFactor(soilCollection[k].G_IDIL, soilCollection[k].G_IsCohesive);
                    }
                }

                if (i2 < soilCollection.Count && i2 != 0 && (soilCollection[indexStart].G_CapacityT != 0) && (soilCollection[indexStart].G_CapacityQ != 0))
                {
                    lengthOfPileInCohesiveSoil += (soilCollection[i2 - 1].Z - pileTp) * GetCohesiveSoilFactor(soilCollection[i2].G_IDIL, soilCollection[i2].G_IsCohesive);
                }
            }
            // When both flags are set this branch runs after the previous one and resets the
            // length to D/2, so its sum is the one kept.
            if (geoDataService.IsInterpolationDefinedByUser)
            {
                lengthOfPileInCohesiveSoil = pileDataModel.D / 2.0;

                // The start here is the layer after the first one whose Z is at or below
                // InterpolationLevel.
                for (int i = 0; i < soilCollection.Count - 1; i++)
                {
                    if (pileDataModel.InterpolationLevel >= soilCollection[i].Z)
                    {
                        indexStart = i+1;
                        break;
                    }
                }

                lengthOfPileInCohesiveSoil -= (soilCollection[indexStart].Z - pileDataModel.LevelOfCap) * GetCohesiveSoilFactor(soilCollection[indexStart].G_IDIL, soilCollection[indexStart].G_IsCohesive);
                var pileTp = pileDataModel.LevelOfCap - pileDataModel.Length;

                for (int k = indexStart + 1; k < soilCollection.Count - 1; k++)
                {
                    if (pileTp > soilCollection[k].Z)
                    {
                        i2 = k;
                        break;
                    }

                    lengthOfPileInCohesiveSoil += soilCollection[k].H * GetCohesiveSoilFactor(soilCollection[k].G_IDIL, soilCollection[k].G_IsCohesive);
                }


                if (i2 < soilCollection.Count && i2 != 0)
                {
                    lengthOfPileInCohesiveSoil += (soilCollection[i2 - 1].Z - pileTp) * GetCohesiveSoilFactor(soilCollection[i2].G_IDIL, soilCollection[i2].G_IsCohesive);
                }
            }
            // Length used for the second group factor: D 0.6 and Length 10 give 0.3 + 1.0 = 1.3.
            var d22 = pileDataModel.D / 2 + 0.1 * pileDataModel.Length;
            // A single pile gets both factors set to 1; otherwise each comes from M1FactorUtility
            // with R_min divided by the weighted length or by d22.
            if (pileDataModel.NumberOfPilesSelected == 1)
            {
                pileDataModel.M1s_calculated = 1;
                pileDataModel.M1w_calculated = 1;
            }
            else
            {
                pileDataModel.M1s_calculated = M1FactorUtility.GetM1Value(pileDataModel.R_min / lengthOfPileInCohesiveSoil);
                pileDataModel.M1w_calculated = M1FactorUtility.GetM1Value(pileDataModel.R_min / d22);
            }

            // M2 becomes 1.15 only when the weighted length lies in [3D, 4D), the type is
            // T05_Franki, T06_Vibro, T07_Vibrex or T08_Fundex, and no cohesive layer from
            // indexStart2 up to i2 has G_IDIL at most 0.33; D 0.5 and length 1.8 pass the range
            // test as 1.5 <= 1.8 < 2.0.
            var ExpressionConditionForICT = false;
            if (lengthOfPileInCohesiveSoil < 4 * pileDataModel.D && lengthOfPileInCohesiveSoil >= 3 * pileDataModel.D)
            {
                ExpressionConditionForICT = true;
            }
            if (ExpressionConditionForICT == true)
            {
                if (!(pileDataModel.CurrentType == PileDataModel.AllTypes.T05_Franki || pileDataModel.CurrentType == PileDataModel.AllTypes.T06_Vibro || pileDataModel.CurrentType == PileDataModel.AllTypes.T07_Vibrex || pileDataModel.CurrentType == PileDataModel.AllTypes.T08_Fundex))
                {
                    ExpressionConditionForICT = false;
                }
                if (ExpressionConditionForICT == true)
                {
                    // Scans from indexStart2 up to but excluding i2; when i2 is 0 no layer is
                    // checked.
                    for (int i = indexStart2; i < i2; i++)
                    {
                        if (soilCollection[i].G_IsCohesive == true && soilCollection[i].G_IDIL <= 0.33)
                        {
                            ExpressionConditionForICT = false;
                            break;
                        }
                    }
                }
            }
            if (ExpressionConditionForICT)
            {
                pileDataModel.M2_calculated = 1.15;
            }
            else
            {
                pileDataModel.M2_calculated = 1;
            }

            pileDataModel.Rs = lengthOfPileInCohesiveSoil;
            pileDataModel.Rw = d22;

            for (int i = 0; i < _CalculatedResults.Count; i++)
            {
                // G0 follows the elastic relation E0 / (2(1 + Ni)) and is written back into the
                // entry: E0 30000 and Ni 0.25 give 12000.
                _CalculatedResults[i].G0 = _CalculatedResults[i].E0 / (2 * (1 + _CalculatedResults[i].Ni));
                // Kxx uses M1s and M2 and Kxy uses M1w as read from the model, not the
                // *_calculated values written above.
                listaZnaczenio.Add(pileDataModel.M1s * pileDataModel.M2 * _CalculatedResults[i].A2 * _CalculatedResults[i].Ss * _CalculatedResults[i].Fi * _CalculatedResults[i].G0);
                listaZznak.Add(pileDataModel.M1w * _CalculatedResults[i].A2 * _CalculatedResults[i].Sw * _CalculatedResults[i].Fi * _CalculatedResults[i].G0);
            }

            // index1 is the first entry that gets nonzero values in the profile; -1 means none was
            // found.
            var index1 = -1;
            _CalculatedResults.Reverse();
            if (!geoDataService.IsInterpolationDefinedByUser)
            {
                // Without user interpolation the first entry whose Z lies below _ReferenceDepth
                // starts the profile.
                for (int i1 = 0; i1 < _CalculatedResults.Count; i1++)
                {
                    if (_ReferenceDepth > _CalculatedResults[i1].Z)
                    {
                        index1 = i1;
                        break;
                    }
                }
            }
            else
            {
                // z1 only skips the level test at the first step whose next entry is saturated,
                // then clears itself; an InterpolationLevel of exactly 0 starts at the first
                // entry.
                bool z1 = false;
                if (IsWaterPresent == true)
                    z1 = true;
                if (geoDataService.InterpolationLevel == 0)
                {
                    index1 = 0;
                }
                else
                {
                    for (int i1 = 0; i1 < _CalculatedResults.Count - 1; i1++)
                    {
                        if (z1 == true && _CalculatedResults[i1+1].IsSaturated == true)
                        {
                            z1 = false;
                        }
                        else if (geoDataService.InterpolationLevel > _CalculatedResults[i1].Z)
                        {
                            // The start is the entry after the one found, so index1 is at least 1
                            // on this path.
                            index1 = i1+1;
                            break;
                        }
                    }
                }
            }

            // No start found: the result is a flat zero profile from 0 down to the last entry's Z.
            if (index1 < 0)
            {
                KResults.Add(new KResults() { Z = 0, Kxx = 0 });
                KResults.Add(new KResults() { Z = _CalculatedResults.Last().Z, Kxx = 0 });
                return KResults;
            }

            bool fb = false;
            bool fb2 = false;
            // A nonzero start prefixes zero points at 0 and at the bottom of the entry before the
            // start, so nothing above index1 carries a value.
            if (index1 != 0)
            {
                KResults.Add(new KResults() { Z = 0, Kxx = 0 });
                KResults.Add(new KResults() { Z = _CalculatedResults[index1 - 1].Z, Kxx = 0 });
            }

            // fb and fb2 mark that the cap and tip breakpoints need not be added, because they lie
            // above the profile start or, as checked in the loop, coincide within 0.01 with an
            // entry's bottom; a cap at 0 counts as covered.
            if (pileDataModel.LevelOfCap == 0)
            {
                fb = true;
            }
            if (index1 > 0)
            {
                if (_CalculatedResults[index1 - 1].Z < pileDataModel.LevelOfCap)
                {
                    fb = true;
                }
                if (_CalculatedResults[index1 - 1].Z < (pileDataModel.LevelOfCap - pileDataModel.Length))
                {
                    fb2 = true;
                }
            }

            // Each entry is placed against a zone from znak down to znak1 = znak - 5: entries
            // whose top lies above znak add no points, entries wholly below znak1 keep full
            // values, and inside the zone values grow linearly from 0 at znak.
            for (int i1 = index1; i1 < _CalculatedResults.Count; i1++)
            {
                double znak;
                if (!geoDataService.IsInterpolationDefinedByUser)
                {
                    // The reference level is the top of the start entry plus
                    // GetInterpolationOffset, the same on every pass, or InterpolationLevel under
                    // user interpolation.
                    znak = _CalculatedResults[index1].Z + _CalculatedResults[index1].H + GetInterpolationOffset();
                }
                else
                {
                    znak = geoDataService.InterpolationLevel;
                }
                var znak1 = znak - 5;
                var znak2 = _CalculatedResults[i1].Z + _CalculatedResults[i1].H;
                var znak3 = _CalculatedResults[i1].Z;

                if (fb == false)
                {
                    if (Math.Abs(pileDataModel.LevelOfCap - _CalculatedResults[i1].Z) < 0.01)
                        fb = true;
                }
                if (fb2 == false)
                {
                    if (Math.Abs((pileDataModel.LevelOfCap - pileDataModel.Length) - _CalculatedResults[i1].Z) < 0.01)
                        fb2 = true;
                }

                if (znak >= znak2)
                {
                    // Entry wholly below the zone: top point, then cap and tip breakpoints if not
                    // yet added and above this entry's bottom, then the bottom point, all at full
                    // value.
                    if (znak1 > znak2)
                    {
                        KResults.Add(new KResults() { Z = znak2, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });

                        // Cap and tip breakpoints are each added as two identical points.
                        if (fb == false && pileDataModel.LevelOfCap > _CalculatedResults[i1].Z)
                        {
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                            fb = true;
                        }
                        if (fb2 == false && (pileDataModel.LevelOfCap - pileDataModel.Length) > _CalculatedResults[i1].Z)
                        {
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap - pileDataModel.Length, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap - pileDataModel.Length, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                            fb2 = true;
                        }

                        KResults.Add(new KResults() { Z = _CalculatedResults[i1].Z, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                    }
                    else if (znak1 > znak3)
                    {
                        // Zone ends inside this entry: the top is scaled by (znak2 - znak) /
                        // (znak1 - znak), so znak 10 and znak2 8 give -2 / -5 = 0.4; two
                        // full-value points at znak1 end the ramp, and cap or tip breakpoints are
                        // scaled above znak1 and full below it.
                        KResults.Add(new KResults() { Z = znak2, Kxx = ((znak2 - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((znak2 - znak) * listaZznak[i1] / (znak1 - znak)) });

                        if (fb == false && pileDataModel.LevelOfCap > znak1)
                        {
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap, Kxx = ((pileDataModel.LevelOfCap - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((pileDataModel.LevelOfCap - znak) * listaZznak[i1] / (znak1 - znak)) });
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap, Kxx = ((pileDataModel.LevelOfCap - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((pileDataModel.LevelOfCap - znak) * listaZznak[i1] / (znak1 - znak)) });
                            fb = true;
                        }
                        if (fb2 == false && (pileDataModel.LevelOfCap - pileDataModel.Length) > znak1)
                        {
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap - pileDataModel.Length, Kxx = ((pileDataModel.LevelOfCap - pileDataModel.Length - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((pileDataModel.LevelOfCap - pileDataModel.Length - znak) * listaZznak[i1] / (znak1 - znak)) });
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap - pileDataModel.Length, Kxx = ((pileDataModel.LevelOfCap - pileDataModel.Length - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((pileDataModel.LevelOfCap - pileDataModel.Length - znak) * listaZznak[i1] / (znak1 - znak)) });
                            fb2 = true;
                        }

                        KResults.Add(new KResults() { Z = znak1, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                        KResults.Add(new KResults() { Z = znak1, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });

                        if (fb == false && pileDataModel.LevelOfCap > _CalculatedResults[i1].Z)
                        {
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                            fb = true;
                        }

                        if (fb2 == false && (pileDataModel.LevelOfCap - pileDataModel.Length) > _CalculatedResults[i1].Z)
                        {
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap - pileDataModel.Length, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap - pileDataModel.Length, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                            fb2 = true;
                        }

                        KResults.Add(new KResults() { Z = _CalculatedResults[i1].Z, Kxx = listaZnaczenio[i1], Kxy = listaZznak[i1] });
                    }
                    else
                    {
                        // Entry wholly inside the zone: its top, any cap or tip breakpoint and its
                        // bottom all take values scaled by their distance below znak divided by 5.
                        KResults.Add(new KResults() { Z = znak2, Kxx = ((znak2 - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((znak2 - znak) * listaZznak[i1] / (znak1 - znak)) });

                        if (fb == false && pileDataModel.LevelOfCap > znak3)
                        {
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap, Kxx = ((pileDataModel.LevelOfCap - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((pileDataModel.LevelOfCap - znak) * listaZznak[i1] / (znak1 - znak)) });
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap, Kxx = ((pileDataModel.LevelOfCap - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((pileDataModel.LevelOfCap - znak) * listaZznak[i1] / (znak1 - znak)) });
                            fb = true;
                        }
                        if (fb2 == false && (pileDataModel.LevelOfCap - pileDataModel.Length) > _CalculatedResults[i1].Z)
                        {
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap - pileDataModel.Length, Kxx = ((pileDataModel.LevelOfCap - pileDataModel.Length - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((pileDataModel.LevelOfCap - pileDataModel.Length - znak) * listaZznak[i1] / (znak1 - znak)) });
                            KResults.Add(new KResults() { Z = pileDataModel.LevelOfCap - pileDataModel.Length, Kxx = ((pileDataModel.LevelOfCap - pileDataModel.Length - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((pileDataModel.LevelOfCap - pileDataModel.Length - znak) * listaZznak[i1] / (znak1 - znak)) });
                            fb2 = true;
                        }

                        KResults.Add(new KResults() { Z = znak3, Kxx = ((znak3 - znak) * listaZnaczenio[i1] / (znak1 - znak)), Kxy = ((znak3 - znak) * listaZznak[i1] / (znak1 - znak)) });
                    }
                }
            }
            // Applies when CurrentTechnologie as an integer is 3 to 8 or CurrentType is 15 or
            // more, and only if Dp exceeds D.
            if (
                (((int)pileDataModel.CurrentTechnologie > 2 && (int)pileDataModel.CurrentTechnologie < 9) || ((int)pileDataModel.CurrentType >= 15)))
            {
                if (pileDataModel.Dp > pileDataModel.D)
                {
                    // Cut level 2·Dp above the tip: cap 0, Length 12 and Dp 0.8 give -12 + 1.6 =
                    // -10.4.
                    var introductionZUpAtEnd = pileDataModel.LevelOfCap - pileDataModel.Length + pileDataModel.Dp * 2;

                    for (int i = 0; i < KResults.Count; i++)
                    {
                        // The first point at or below the cut and the point after it are moved to
                        // the cut level, and every later point is zeroed, giving a step from point
                        // i's value to zero at the cut.
                        if (KResults[i].Z <= introductionZUpAtEnd)
                        {
                            KResults[i].Z = introductionZUpAtEnd;
                            if (i + 1 < KResults.Count)
                                KResults[i + 1].Z = introductionZUpAtEnd;

                            for (int j = i + 1; j < KResults.Count; j++)
                            {
                                KResults[j].Kxx = 0;
                                KResults[j].Kxy = 0;
                            }

                            break;
                        }
                    }
                }
            }
            return KResults;
        }

        /// <summary>
        /// Maps the Kt profile onto the support distribution. The result is empty when there are no
        /// supports or when the profile is empty.
        /// </summary>
        public List<kResults> ProducektResults(PileDataModel pileDataModel, List<KResults> KtResults)
        {
            // Stays empty unless both the profile and the supports have entries; then
            // Refresh_kxResults fills it by reference.
            ObservableCollection<kResults> kResults = new ObservableCollection<kResults>();
            ObservableCollection<KResults> KResultsCalc = new ObservableCollection<KResults>(KtResults);
            if (KtResults != null && KtResults.Count > 0)
            {
                if (pileDataModel.SupportsDistribution != null && pileDataModel.SupportsDistribution.Count > 0)
                {
                    var kk = new GeoLayerCollection(KResultsCalc, pileDataModel.SupportsDistribution);
                    kk.Refresh_kxResults(ref kResults);
                }
            }
            // Same condition and cut level as at the end of ProduceKtResults, but here every
            // mapped value at or below the cut is zeroed, not only those after a first match.
            if (
                 (((int)pileDataModel.CurrentTechnologie > 2 && (int)pileDataModel.CurrentTechnologie < 9) || ((int)pileDataModel.CurrentType >= 15)))
            {
                if (pileDataModel.Dp > pileDataModel.D)
                {
                    var introductionZUpAtEnd = pileDataModel.LevelOfCap - pileDataModel.Length + pileDataModel.Dp * 2;

                    for (int i = 0; i < kResults.Count; i++)
                    {
                        if (kResults[i].Z <= introductionZUpAtEnd)
                        {
                            kResults[i].kxx=0;
                            kResults[i].kxy = 0;
                        }
                    }
                }
            }
            return kResults.ToList();
        }



        #region new Created Kx and kx Results to np Tolerence

        /// <summary>
        /// Builds the Kx profile with one pass per layer of _CalculatedResults.
        /// </summary>
        public List<KResults> ProduceKxResults(PileDataModel pileDataModel)
        {
            ObservableCollectionExtended<KResults> KxResults = new ObservableCollectionExtended<KResults>();
            // AddLayerKxResults appends each entry's points to the shared collection, so points
            // come out in the current order of _CalculatedResults.
            foreach (CalculationDataModel currentLayerData in _CalculatedResults)
                AddLayerKxResults(pileDataModel, currentLayerData, KxResults);
            return KxResults.ToList();
        }

        /// <summary>
        /// Returns an empty list when there are no supports or when the profile is empty.
        /// </summary>
        public List<kResults> ProducekxResults(PileDataModel pileDataModel, List<KResults> KxResults)
        {
            // Unlike ProducektResults, no cut near the tip is applied to these mapped values.
            ObservableCollection<kResults> kxResultsCalc = new ObservableCollection<kResults>();
            ObservableCollection<KResults> KxResultsCalc = new ObservableCollection<KResults>(KxResults);
            if (KxResults != null && KxResults.Count > 0)
            {
                if (pileDataModel.SupportsDistribution != null && pileDataModel.SupportsDistribution.Count > 0)
                {
                    var kk = new GeoLayerCollection(KxResultsCalc, pileDataModel.SupportsDistribution);
                    // The target collection is passed by reference and filled by Refresh_kxResults
                    // from the Kx points and the supports.
                    kk.Refresh_kxResults(ref kxResultsCalc);
                }
            }
            return kxResultsCalc.ToList();
        }

        #endregion new Created Kx and kx Results to np Tolerence
    }
}
