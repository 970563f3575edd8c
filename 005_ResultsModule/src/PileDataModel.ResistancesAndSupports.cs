/*
 * Computes depth-dependent resistance values for a pile and builds the list of support levels
 * along its shaft, as part of PileDataModel. Tsk and Q scale the base-soil values T0 and Q0 by how
 * far the depth (Length plus the magnitude of LevelOfCap) reaches below InterpolationLevel. Q's
 * critical depth is chosen by installation technology and soil. SupportsDistribution turns either
 * one uniform spacing or two zone spacings (AI over HI, AII over HII) into levels measured down
 * from LevelOfCap, and records the zone counts later returned by NumberOfHISupports and
 * NumberOfHIISupports. Reading Tsk, Q or SupportsDistribution changes state and can raise
 * PropertyChanged.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Collections.Generic;
using GeoCommonUtils.ControlUpdate;
using System;

namespace ResultsModule
{
    #region PileDataModel

    public partial class PileDataModel : INotifyPropertyChanged, IDisposable, IControlUpdate
    {
        #region Division Coefficient Method Properties

        /// <summary>
        /// Ramps T0 linearly over a 5-unit band below InterpolationLevel: zero while the depth is
        /// at or above the level, full T0 once it is 5 or more below. Length 6, LevelOfCap 0 and
        /// InterpolationLevel 3 give depth 6, inside the band, so the result is T0 × (6 − 3) / 5 =
        /// 0.6 × T0.
        /// </summary>
        public double Tsk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double result = 0.0;
                double interval = 5.0;
                double depth = this.Length + Math.Abs(this.LevelOfCap);
                double level = this.InterpolationLevel;
                if (level < depth && depth < interval + level)
                {
                    result = T0 * ((Math.Abs(depth) - level) / interval);
                }
                else if (depth >= interval + level)
                {
                    result = T0;
                }
                // Every read recomputes, but PropertyChanged fires only when the result differs
                // from the cached value, so a handler that reads Tsk again gets no second event.
                if (this.IMOMGFJJCBFMEGIDBDKPBGANADEGMEIBFEED != result)
                {
                    this.IMOMGFJJCBFMEGIDBDKPBGANADEGMEIBFEED = result;
                    OnPropertyChanged("Tsk");
                }
                return result;
            }
        }        

        public double Q
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double result = 0.0;
                double minDiameter = 0.4;
                double baseDepth = 10.0;
                double hL = this.Length + Math.Abs(this.LevelOfCap);
                double level = this.InterpolationLevel;
                // Stays 10 unless a case below changes it; in cohesive soil with IdIl above 0.33
                // it becomes 10 × sqrt(x / 0.4) for the D or Dp value that case uses, e.g. 0.9
                // gives 10 × 1.5 = 15.
                double criticalDepth = baseDepth;
                // Cleared when the shared ramp below must be skipped; result then keeps whatever
                // its case set, or 0.0.
                bool interpolate = true;

                switch (this.CurrentTechnologie)
                {
                    case PileDataModel.AllTechnologies.T00_BeatenIn:
                        if (this.BaseSoil.IsCohesive && this.BaseSoil.IdIl > 0.33)
                        {
                            criticalDepth = baseDepth * Math.Sqrt(this.D / minDiameter);
                        }
                        break;
                    case PileDataModel.AllTechnologies.T01_VibratedIn:
                    case PileDataModel.AllTechnologies.T02_FlushedIn:
                    case PileDataModel.AllTechnologies.T09_ScrewIn:
                        if (this.BaseSoil.IsCohesive && this.BaseSoil.IdIl > 0.33)
                        {
                            criticalDepth = baseDepth * Math.Sqrt(this.Dp / minDiameter);
                        }
                        break;
                    case PileDataModel.AllTechnologies.T03_BadgeredIn:
                    case PileDataModel.AllTechnologies.T04_BadgeredIn:
                    case PileDataModel.AllTechnologies.T05_BadgeredIn:
                    case PileDataModel.AllTechnologies.T06_BadgeredIn:
                    case PileDataModel.AllTechnologies.T07_BadgeredIn:
                    case PileDataModel.AllTechnologies.T08_BadgeredIn:
                        if (this.BaseSoil.IsCohesive && this.BaseSoil.IdIl > 0.33)
                        {
                            criticalDepth = baseDepth * Math.Sqrt(this.Dp / minDiameter);
                            // The two-stage curve applies only when Dp exceeds 0.4; otherwise the
                            // shared ramp runs with the smaller critical depth.
                            if (this.Dp > minDiameter)
                            {
                                interpolate = false;
                                double limitDepth = 1.3 * criticalDepth;
                                // The bands join without jumps: the first reaches 10/criticalDepth
                                // at level + 10, where the second starts, and the second reaches 1
                                // at level + 1.3 × criticalDepth. With level 0 and Dp 0.9
                                // (critical 15, limit 19.5), hL 6 gives 0.4 × Q0 and hL 12 gives
                                // about 0.737 × Q0.
                                if (level < hL && hL < baseDepth + level)
                                {
                                    result = Q0 * ((hL - level) / criticalDepth);
                                }
                                else if (baseDepth + level <= hL && hL < limitDepth + level)
                                {
                                    result = Q0 * (baseDepth / criticalDepth + (1.0 - baseDepth / criticalDepth) * (hL - (baseDepth + level)) / (limitDepth - baseDepth));
                                }
                                else if (limitDepth + level <= hL)
                                {
                                    result = Q0;
                                }
                            }
                        }
                        break;
                    // Unlisted technologies get 0 in cohesive soil with IdIl above 0.33, because
                    // the ramp is disabled; in other soils they ramp over the default depth of 10.
                    default:
                        if (this.BaseSoil.IsCohesive && this.BaseSoil.IdIl > 0.33)
                        {
                            interpolate = false;
                        }
                        break;
                }

                // Shared ramp: zero at or above the level, Q0 × (hL − level) / criticalDepth
                // inside the band, full Q0 below it; criticalDepth 10, level 2 and hL 7 give 0.5 ×
                // Q0.
                if (interpolate)
                {
                    if (level < hL && hL < criticalDepth + level)
                    {
                        result = Q0 * ((Math.Abs(hL) - level) / criticalDepth);
                    }
                    else if (hL >= criticalDepth + level)
                    {
                        result = Q0;
                    }
                }

                if (result != this.AAOAKJNPPDDEFAHLNJFCGJAGMABNDOOOGHCG)
                {
                    this.AAOAKJNPPDDEFAHLNJFCGJAGMABNDOOOGHCG = result;
                    OnPropertyChanged("Q");
                }
                return result;
            }
        }

        /// <summary>
        /// Q0 and T0 read straight through to BaseSoil and raise no notification of their own.
        /// </summary>
        public double Q0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.BaseSoil.Q0;
            }
        }

        public double T0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.BaseSoil.T0;
            }
        }

        #endregion

        #region Other Calculations

        public double SupportsDist_A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.LJBAEBKNGJEICAOKCKIGDMGNGAMAPHEFJDNI;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Setters in this class return early on an equal value, so PropertyChanged fires
                // only on a real change.
                if (this.LJBAEBKNGJEICAOKCKIGDMGNGAMAPHEFJDNI == value)
                {
                    return;
                }
                this.LJBAEBKNGJEICAOKCKIGDMGNGAMAPHEFJDNI = value;
                OnPropertyChanged("SupportsDist_A");
            }
        }
        
        /// <summary>
        /// A fresh list is built on every read, with levels running downward from LevelOfCap, the
        /// cap level itself included.
        /// </summary>
        public List<double> SupportsDistribution
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Clamping goes through the HI setter, so this read can raise PropertyChanged for
                // HI; it also keeps HII from going negative.
                if (HI >= Length)
                {
                    HI = Length;
                }
                List<double> result = new List<double>();
                if (this.CurrentSupportsDistribution == PileDataModel.AllSupportsDistributions.ListOfPointsIsUsed)
                {
                    // A zone's interval count is the whole number of spacings, plus one if the
                    // remainder exceeds Epsilon. HI 5 with AI 2 gives 3 intervals of about 1.667,
                    // four levels from LevelOfCap down to LevelOfCap − 5. A spacing at or below
                    // double.Epsilon leaves one interval.
                    int count = 1;
                    if (this.AI > double.Epsilon)
                    {
                        count = (int)(this.HI / this.AI);
                        if (this.HI % this.AI > Epsilon)
                        {
                            count++;
                        }
                    }
                    double step = this.HI / count;
                    if (this.HI > double.Epsilon)
                    {
                        for (int i = 0; i <= count; i++)
                        {
                            result.Add(this.LevelOfCap - step * i);
                        }
                    }
                    else
                    {
                        result.Add(this.LevelOfCap);
                    }
                    // Stored for NumberOfHISupports; it is written even when HI is zero and only
                    // the cap level was added.
                    this.NABAHDELNEGJOENKOIMHLDNIJDJMOMJGNCOH = count;

                    count = 1;
                    if (this.AII > double.Epsilon)
                    {
                        count = (int)(this.HII / this.AII);
                        if (this.HII % this.AII > Epsilon)
                        {
                            count++;
                        }
                    }
                    step = this.HII / count;
                    if (this.HII > double.Epsilon)
                    {
                        // Starts at 1 because LevelOfCap − HI is already the last upper-zone
                        // point, so with both zones non-empty the list holds count1 + count2 + 1
                        // levels.
                        for (int i = 1; i <= count; i++)
                        {
                            result.Add(this.LevelOfCap - this.HI - step * i);
                        }
                    }
                    this.NDCFHPBNOFCLLHDFOINIBOFJGMOKIBGGJDLJ = count;
                }
                else
                {
                    // Uniform mode spreads SupportsDist_A over the whole Length: Length 12 with
                    // spacing 5 gives 3 intervals of 4, levels at 0, 4, 8 and 12 below LevelOfCap.
                    int count = 1;
                    if (this.SupportsDist_A > double.Epsilon)
                    {
                        count = (int)(this.Length / this.SupportsDist_A);
                        if (this.Length % this.SupportsDist_A > Epsilon)
                        {
                            count++;
                        }
                    }
                    double step = this.Length / count;
                    for (int i = 0; i <= count; i++)
                    {
                        result.Add(this.LevelOfCap - step * i);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Counts intervals, not points, and rebuilds the list on each call.
        /// </summary>
        public int NumberOfSupports
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.SupportsDistribution.Count - 1;
            }
        }

        /// <summary>
        /// Returns the count cached by the last list-mode read of SupportsDistribution, so that
        /// property must be read first.
        /// </summary>
        public int NumberOfHISupports
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return NABAHDELNEGJOENKOIMHLDNIJDJMOMJGNCOH;
            }
            
        }

        public int NumberOfHIISupports
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return NDCFHPBNOFCLLHDFOINIBOFJGMOKIBGGJDLJ;
            }
        }

        public double HI
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.FFEKGCMLBKLLFMJCIGDOGLMFHODGJPKFIFOP;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.FFEKGCMLBKLLFMJCIGDOGLMFHODGJPKFIFOP == value)
                {
                    return;
                }
                this.FFEKGCMLBKLLFMJCIGDOGLMFHODGJPKFIFOP = value;
                OnPropertyChanged("HI");
            }
        }

        /// <summary>
        /// Derived with no backing field or notification, so it changes silently with Length or HI.
        /// </summary>
        public double HII
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.Length - this.HI;
            }
        }

        public double AI
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.GLKHIIEOAMKAFJFOCICIPLAHELACGPOCPCBM;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.GLKHIIEOAMKAFJFOCICIPLAHELACGPOCPCBM == value)
                {
                    return;
                }
                this.GLKHIIEOAMKAFJFOCICIPLAHELACGPOCPCBM = value;
                OnPropertyChanged("AI");
            }
        }

        public double AII
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.NHEMGAGAHLJMMCFLGKHGCPBDOEPPAPEPBHDO;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.NHEMGAGAHLJMMCFLGKHGCPBDOEPPAPEPBHDO == value)
                {
                    return;
                }
                this.NHEMGAGAHLJMMCFLGKHGCPBDOEPPAPEPBHDO = value;
                OnPropertyChanged("AII");
            }
        }

        public int M
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.DIONFMDCKPHEMOEPLKCMFKGMGFMBGGBJHJGA;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.DIONFMDCKPHEMOEPLKCMFKGMGFMBGGBJHJGA == value)
                {
                    return;
                }
                this.DIONFMDCKPHEMOEPLKCMFKGMGFMBGGBJHJGA = value;
                OnPropertyChanged("M");
            }
        }

        public int N
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.APIMJEJMLMLDGDKJFCICFEDBLEBANPEJCKDF;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.APIMJEJMLMLDGDKJFCICFEDBLEBANPEJCKDF == value)
                {
                    return;
                }
                this.APIMJEJMLMLDGDKJFCICFEDBLEBANPEJCKDF = value;
                OnPropertyChanged("N");
            }
        }

        #endregion

        #region Piles

        public double? R11
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.LIMFMLKJFCECCJACFHBAPNMKGFFHHNIMDFKM;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Nullable comparison: null equals only null, so switching between null and a
                // value counts as a change.
                if (value == this.LIMFMLKJFCECCJACFHBAPNMKGFFHHNIMDFKM)
                {
                    return;
                }
                this.LIMFMLKJFCECCJACFHBAPNMKGFFHHNIMDFKM = value;
                // R_min is recomputed before notifying, as the other three spacings do, so
                // listeners never see a ratio left over from the previous R11 value.
                CalculateRMin();
                OnPropertyChanged("R11");
            }
        }

        #endregion
    }
    #endregion
}
