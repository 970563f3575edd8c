/*
 * Stores a pile's section sizes and derives equivalent diameters and related factors from them.
 * Rectangle_A, Rectangle_B, Circuit_O, Surface_A, Wall_D, Pipe_Dw and Pipe_Dz each hold a double
 * and call OnPropertyChanged with their own name only when a new value differs. D, Dp, N0 and D0
 * are recomputed on every read from CurrentSection and the stored sizes, and N0 and D0 are built
 * on D. BetaX and BetaY map the counts M and N to factors, and two private helpers choose one
 * value from each pair of nullable R fields.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ResultsModule
{
    public partial class PileDataModel : INotifyPropertyChanged
    {
        /// <summary>
        /// 矩形边长
        /// </summary>      
        public double Rectangle_A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.IJDFOJDHOOLBEDJNPCGMHBLLCBAIMOCFGDIP;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The inequality test skips notification when the same value is assigned again;
                // assigning NaN always passes it, since NaN never equals itself.
                if (this.IJDFOJDHOOLBEDJNPCGMHBLLCBAIMOCFGDIP != value)
                {
                    this.IJDFOJDHOOLBEDJNPCGMHBLLCBAIMOCFGDIP = value;
                    this.OnPropertyChanged("Rectangle_A");
                }
            }
        }

        /// <summary>
        /// Second rectangle side; D and Dp combine it with Rectangle_A, and the D setter overwrites
        /// both sides with equal halves.
        /// </summary>
        public double Rectangle_B
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.GCCLJPAKIDBJJMGMEPJJLIOCHAEMGHGIDANK;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.GCCLJPAKIDBJJMGMEPJJLIOCHAEMGHGIDANK != value)
                {
                    this.GCCLJPAKIDBJJMGMEPJJLIOCHAEMGHGIDANK = value;
                    this.OnPropertyChanged("Rectangle_B");
                }
            }
        }

        /// <summary>
        /// Read by D and Dp for complex sections after division by π; the D setter stores value × π
        /// here.
        /// </summary>
        public double Circuit_O
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.PBBBCFIIHOMJOJFBCJIFLNMNBGMNEMNDGEDO;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.PBBBCFIIHOMJOJFBCJIFLNMNBGMNEMNDGEDO != value)
                {
                    this.PBBBCFIIHOMJOJFBCJIFLNMNBGMNEMNDGEDO = value;
                    this.OnPropertyChanged("Circuit_O");
                }
            }
        }

        /// <summary>
        /// Only Dp reads this, as the diameter of a circle of equal area: 0.7854 gives
        /// 2·√(0.7854/π) = 1.0.
        /// </summary>
        public double Surface_A
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.GOKHCDCGOFJKEDCJBLADLFOLHJEMJLBMJDKE;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.GOKHCDCGOFJKEDCJBLADLFOLHJEMJLBMJDKE != value)
                {
                    this.GOKHCDCGOFJKEDCJBLADLFOLHJEMJLBMJDKE = value;
                    this.OnPropertyChanged("Surface_A");
                }
            }
        }

        /// <summary>
        /// D, Dp and the D setter pass this through unchanged for wall sections.
        /// </summary>
        public double Wall_D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.HHALIAIHHFBDBIMGGFFMMMCJJMFCHABMHJIE;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.HHALIAIHHFBDBIMGGFFMMMCJJMFCHABMHJIE != value)
                {
                    this.HHALIAIHHFBDBIMGGFFMMMCJJMFCHABMHJIE = value;
                    this.OnPropertyChanged("Wall_D");
                }
            }
        }

        public double Pipe_Dw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.BCEJAKKHLNEMPECJAKDGHPBBAHHFDJFKGDOI;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.BCEJAKKHLNEMPECJAKDGHPBBAHHFDJFKGDOI != value)
                {
                    this.BCEJAKKHLNEMPECJAKDGHPBBAHHFDJFKGDOI = value;
                    this.OnPropertyChanged("Pipe_Dw");
                }
            }
        }

        public double Pipe_Dz
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.FFAGJKKOLCILKBEGJLPIOKMDOCHOPGCLDPJO;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (this.FFAGJKKOLCILKBEGJLPIOKMDOCHOPGCLDPJO != value)
                {
                    this.FFAGJKKOLCILKBEGJLPIOKMDOCHOPGCLDPJO = value;
                    this.OnPropertyChanged("Pipe_Dz");
                }
            }
        }

        /// <summary>
        /// Circular and square sections return their own size, rectangle and complex sections
        /// return perimeter divided by π, wall returns Wall_D, and any other section yields 0. For
        /// example, Rectangle_A 0.4 and Rectangle_B 0.6 give (0.8 + 1.2) / π ≈ 0.637.
        /// </summary>
        public double D
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                switch (this.CurrentSection)
                {
                    case AllSections.S00_Circular:
                        return this.Circle_D;
                    case AllSections.S01_Square:
                        return this.Square_A;
                    case AllSections.S02_Rectangle:
                        return (2.0 * this.Rectangle_A + 2.0 * this.Rectangle_B) / Math.PI;
                    case AllSections.S03_Complex:
                        return this.Circuit_O / Math.PI;
                    case AllSections.S04_Wall:
                        return this.Wall_D;
                    default:
                        return 0.0;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Inverts the getter for each section by writing through the other properties, so
                // their notifications fire; no notification for D is raised here, and an unlisted
                // section leaves every value unchanged.
                AllSections currentSection = this.CurrentSection;
                if (currentSection != AllSections.S00_Circular)
                {
                    if (currentSection != AllSections.S01_Square)
                    {
                        if (currentSection != AllSections.S02_Rectangle)
                        {
                            if (currentSection != AllSections.S03_Complex)
                            {
                                if (currentSection == AllSections.S04_Wall)
                                {
                                    this.Wall_D = value;
                                }
                            }
                            else
                            {
                                // For example, value 1.0 stores Circuit_O ≈ 3.1416, which the
                                // getter divides back to 1.0.
                                this.Circuit_O = value * Math.PI;
                            }
                        }
                        else
                        {
                            // num is half the perimeter implied by value, split evenly so A equals
                            // B, so only the perimeter survives a round trip. Setting 0.637 gives
                            // num ≈ 1.0 and A = B = 0.5, and reading D back gives 0.637 again, but
                            // a former 0.4 × 0.6 shape is not restored.
                            double num = value * Math.PI / 2.0;
                            this.Rectangle_A = num / 2.0;
                            this.Rectangle_B = num / 2.0;
                        }
                    }
                    else
                    {
                        this.Square_A = value;
                    }
                }
                else
                {
                    this.Circle_D = value;
                }
            }
        }

        public double N0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A non-wall section with D above 1.5 scales linearly, so D 3.0 gives 2.0; every
                // other case, wall sections included, returns 1.0.
                if (this.D > 1.5 && this.CurrentSection != AllSections.S04_Wall)
                {
                    return this.D / 1.5;
                }
                if (this.D >= 0.3 || this.CurrentSection == AllSections.S04_Wall)
                {
                    return 1.0;
                }
                return 1.0;
            }
        }

        public double D0
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Two linear pieces meet at D = 1, where both give 2.0: D 2.0 yields 3.0, D 0.6
                // yields 1.4 and D 0 yields 0.5, while a negative D falls through to 1.0.
                if (this.D >= 1.0)
                {
                    return this.D + 1.0;
                }
                if (this.D >= 0.0)
                {
                    return 1.5 * this.D + 0.5;
                }
                return 1.0;
            }
        }

        /// <summary>
        /// 这个D，不需要修正，已经是规范规定的尺寸
        /// </summary>
        public double Dp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike D, a rectangle uses the diameter of a circle with the same area,
                // 2·√(A·B/π), so A 0.4 and B 0.6 give about 0.553. A complex section takes the
                // larger of Circuit_O/π and the diameter of a circle of area Surface_A. A circular
                // section returns SecondValue whatever CurrentType is, and a section outside the
                // five listed returns 1.0.
                AllSections currentSection = this.CurrentSection;
                if (currentSection != AllSections.S00_Circular)
                {
                    if (currentSection == AllSections.S01_Square)
                    {
                        return this.Square_A;
                    }
                    if (currentSection == AllSections.S02_Rectangle)
                    {
                        return 2.0 * Math.Sqrt(this.Rectangle_A * this.Rectangle_B / Math.PI);
                    }
                    if (currentSection == AllSections.S03_Complex)
                    {
                        return Math.Max(this.Circuit_O / Math.PI, 2.0 * Math.Sqrt(this.Surface_A / Math.PI));
                    }
                    if (currentSection != AllSections.S04_Wall)
                    {
                        return 1.0;
                    }
                    return this.Wall_D;
                }
                else
                {
                    if (this.CurrentType != AllTypes.T02_SteelPipeClosed)
                    {
                        return this.SecondValue;
                    }
                }
                return this.SecondValue;
            }
        }

        public double BetaX
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Maps M as 1 → 1.0, 2 → 0.6, 3 → 0.5 and 4 or more → 0.45; zero or a negative M
                // gives 0.0.
                if (this.M == 3)
                {
                    return 0.5;
                }
                if (this.M == 2)
                {
                    return 0.6;
                }
                if (this.M == 1)
                {
                    return 1.0;
                }
                if (this.M >= 4)
                {
                    return 0.45;
                }
                return 0.0;
            }
        }

        public double BetaY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Uses the same table as BetaX, applied to N, so N 6 gives 0.45.
                if (this.N == 3)
                {
                    return 0.5;
                }
                if (this.N == 2)
                {
                    return 0.6;
                }
                if (this.N == 1)
                {
                    return 1.0;
                }
                if (this.N >= 4)
                {
                    return 0.45;
                }
                return 0.0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetR1Value()
        {
            // A null R11 or R12 reads as 0 through GetValueOrDefault. If one is below
            // double.Epsilon and the other above it, the larger one is returned; otherwise the
            // smaller one is. R11 null with R12 2.0 gives 2.0, R11 3.0 with R12 5.0 gives 3.0, and
            // both null give 0.
            if (this.R11.GetValueOrDefault() < double.Epsilon && this.R12.GetValueOrDefault() > double.Epsilon)
            {
                return this.R12.GetValueOrDefault();
            }
            if (this.R12.GetValueOrDefault() < double.Epsilon && this.R11.GetValueOrDefault() > double.Epsilon)
            {
                return this.R11.GetValueOrDefault();
            }
            return Math.Min(this.R11.GetValueOrDefault(), this.R12.GetValueOrDefault());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double GetR2Value()
        {
            // Makes the same choice for R21 and R22: R21 0 with R22 4.0 gives 4.0, where a plain
            // minimum would have returned 0.
            if (this.R21.GetValueOrDefault() < double.Epsilon && this.R22.GetValueOrDefault() > double.Epsilon)
            {
                return this.R22.GetValueOrDefault();
            }
            if (this.R22.GetValueOrDefault() < double.Epsilon && this.R21.GetValueOrDefault() > double.Epsilon)
            {
                return this.R21.GetValueOrDefault();
            }
            return Math.Min(this.R21.GetValueOrDefault(), this.R22.GetValueOrDefault());
        }
    }
}
