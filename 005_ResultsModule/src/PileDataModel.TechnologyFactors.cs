/*
 * Picks three correction factors, Sp, Ss and Sw, for one soil layer, using the pile's CurrentType
 * and CurrentTechnologie, the two flags below, and the layer's IsCohesive, IdIl and Symbol.
 * CalculateSSS sets each factor to 1.0 first. Range rules then overwrite them in source order, so
 * when several rules match the same IdIl, the last one wins. The method only reads model state and
 * never writes it, and the returned object is the whole result. The flags are plain
 * auto-properties, so they must be set before the call to change what it returns.
 */
using GeoCommonUtils.ControlUpdate;
using System;
using System.ComponentModel;

namespace ResultsModule
{
    public partial class PileDataModel: INotifyPropertyChanged, IDisposable, IControlUpdate
    {
        /// <summary>
        /// Two states of the pile that the rules below read: a filled pile, and a technology without
        /// injection. No screen of the program sets them, so they keep false until code does.
        /// </summary>
        public bool CurrentTypeIsFilled { get; set; }

        /// <summary>
        /// Of all the cases in CalculateSSS, only the micro-injection type reads this flag.
        /// CurrentTypeIsFilled is read only by the prefabricated concrete branches for beaten-in,
        /// T03 and T08.
        /// </summary>
        public bool CurrentTechnologieIsNotInjected { get; set; }

        /// <summary>
        /// Inlining is disabled so this method keeps its own frame in stack traces and profiling;
        /// the result does not depend on it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SpSsSw CalculateSSS(CalculationDataModel _soil)
        {
            // Every rule reads the layer through this local. The later assignments from _soil
            // inside the branches store the same reference again. A null layer throws on the first
            // member read, but Vibrex, Fundex, Atlas, Omega, micro-injection and the user type
            // never read it.
            var soil = _soil;
            // Constructor order is taken to be (Sp, Ss, Sw), matching the property names set
            // below. All three start at 1.0, the neutral factor returned when nothing applies.
            var ret = new SpSsSw(1.0, 1.0, 1.0);
            // Every case either returns or breaks. Only the steel pipe, steel shape and Franki
            // cases use break, which sends unmatched technologies to the final return.
            switch (CurrentType)
            {
                // Each technology is tested with its own if. Every branch returns inside itself
                // except T08, which ends at the shared return after the chain.
                case AllTypes.T01_PrefabricatedReinforcedConcrete:                                               //type 1.1
                    // The technology is read once into a local, so every test in this case
                    // compares the same value.
                    var techn_concr = CurrentTechnologie;
                    // Non-cohesive soil returns from inside its branch. Only cohesive soil goes on
                    // to the base-factor rules below.
                    if (techn_concr == AllTechnologies.T00_BeatenIn)                                             //(1)(1)
                    {
                        soil = _soil;
                        // Example for a non-cohesive layer: IdIl = 0.3 gives Sp 1.0, Ss 0.8 and Sw
                        // 0.5. Both IdIl = 0.9 and IdIl = -0.1 give Ss 0.8 and leave Sw at 1.0.
                        if (!soil.IsCohesive)                                                                    // PiASKi - 1
                        {
                            // Ss is 0.8 for every non-cohesive layer in this branch, whatever IdIl
                            // is. Only Sw depends on the range.
                            ret.Ss = 0.8;
                            //PiASKi - 6
                            if (soil.IdIl >= 0 && soil.IdIl <= 0.67)
                            {
                                ret.Ss = 0.8;
                                ret.Sw = 0.5;
                            }
                            //PiASKi - 2
                            if (soil.IdIl >= 0 && soil.IdIl <= 0.67)
                            {
                                ret.Sw = 0.5;
                            }
                            return ret;
                        }                                                                                        // end of PiASKi - 1
                        // PiASKi - 3
                        if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                        {
                            // The cohesive ranges here do not overlap: 0.2 to 0.5, below 0, and
                            // from 0.67 up. IdIl = 0.1 or 0.6 therefore matches none of them and
                            // keeps 1.0 for all three factors.
                            ret.Ss = 1.2;
                            ret.Sw = 1.1;
                        }
                        // PiASKi - 4
                        if (soil.IdIl < 0)
                        {
                            // A negative IdIl raises only Ss, so IdIl = -0.2 gives Ss 1.2 with Sw
                            // 1.0.
                            ret.Ss = 1.2;
                        }
                        // PiASKi - 5
                        if (soil.IdIl >= 0.67)
                        {
                            // The test is inclusive, so IdIl = 0.67 gives Ss 1.0 and Sw 0.7.
                            ret.Ss = 1.0;
                            ret.Sw = 0.7;
                        }
                        
                        // Both paths return here, so none of the technology checks further down
                        // run for a beaten-in pile.
                        if (CurrentTypeIsFilled)                                                                         // (2)
                        {
                            // PiASKi - 7
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.67)
                            {
                                ret.Sp = 1.0;
                            }
                            // In both the filled and unfilled branches only Sp is written, so Ss
                            // and Sw come from the three cohesive rules above.
                            return ret;
                        }
                        else                                                                                             // (3)(1) 
                        {
                            // PiASKi - 15
                            if (soil.IdIl > 0.67)
                            {
                                ret.Sp = 1.0;
                            }
                            // Sp changes only for IdIl above 0.67. At exactly 0.67 this test
                            // fails, and the 1.0 start value stays.
                            return ret;
                        }                                                                                                // end of (3)(1) 
                    }
                    // The rules in this branch overlap, so their order decides the result.
                    if (techn_concr == AllTechnologies.T01_VibratedIn)                                                   //(1)(2)
                    {
                        // Only non-cohesive soil gets factors here. Cohesive soil returns the
                        // neutral 1.0 factors.
                        soil = _soil;
                        if (!soil.IsCohesive)                                                                            // PiASKi - 16
                        {
                            // Traces for non-cohesive soil: IdIl = 0.1, 0.6 or 0.67 gives Ss 1.2
                            // and Sw 1.1, because the last check is strict. IdIl = -0.1 gives Ss
                            // 1.2 with Sw 1.0. IdIl = 0.8 gives Ss 1.0 and Sw 0.7.
                            ret.Ss = 0.8;
                            //PiASKi - 21
                            if (soil.IdIl >= 0 && soil.IdIl <= 0.67)
                            {
                                ret.Ss = 1.2;
                                ret.Sw = 1.1;
                            }
                            //PiASKi - 17
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                            {
                                ret.Ss = 1.2;
                                ret.Sw = 1.1;
                            }
                            //PiASKi - 18
                            if (soil.IdIl < 0)
                            {
                                ret.Ss = 1.2;
                            }
                            //PiASKi - 19
                            if (soil.IdIl > 0.67)
                            {
                                // This rule is the last one, so for IdIl above 0.67 it replaces
                                // the 0.8 start value of Ss.
                                ret.Ss = 1.0;
                                ret.Sw = 0.7;
                            }
                        }                                                                                                // end of PiASKi - 16
                        return ret;                      
                    }
                    if (techn_concr == AllTechnologies.T02_FlushedIn)                                                  //(1)(3)
                    {
                        soil = _soil;
                        // The defaults set first (1.2, 1.1) remain only for IdIl between 0.5 and
                        // 0.67 exclusive, or above 0.67 where only Ss drops. For example, IdIl =
                        // 0.6 gives 1.0 and 0.4, and IdIl = 0.8 gives Ss 0.9 with Sw 1.1.
                        if (!soil.IsCohesive)                                                                          // PiASKi - 23
                        {
                            // Traces for non-cohesive soil: IdIl = 0.3 meets the 0 to 0.67 rule
                            // and then the 0.2 to 0.5 rule, ending at 1.2 and 1.1. IdIl = -0.1
                            // keeps 1.2 and 1.1.
                            ret.Ss = 1.2;
                            ret.Sw = 1.1;
                            //PiASKi - 27
                            if (soil.IdIl >= 0 && soil.IdIl <= 0.67)
                            {
                                ret.Ss = 1.0;
                                ret.Sw = 0.4;
                            }
                            //PiASKi - 24
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                            {
                                ret.Ss = 1.2;
                                ret.Sw = 1.1;
                            }
                            //PiASKi - 25
                            if (soil.IdIl < 0)
                            {
                                ret.Ss = 1.2;
                            }
                            //PiASKi - 26
                            if (soil.IdIl > 0.7)
                            {
                                // This threshold is 0.7 rather than 0.67. IdIl = 0.68 matches no
                                // rule and keeps 1.2 and 1.1, while IdIl = 0.8 gets Ss 0.9 with Sw
                                // 1.1.
                                ret.Ss = 0.9;
                            }
                        }                                                                                             // end of PiASKi - 23   
                        return ret;
                    }
                    // Cohesive soil returns 1.0 for all three factors. For non-cohesive soil the
                    // result depends on CurrentTypeIsFilled as well as IdIl.
                    if (techn_concr == AllTechnologies.T03_BadgeredIn)                                                // (1)(4)
                    {
                        soil = _soil;
                        if (!soil.IsCohesive)                                                                         // PiASKi - 30 
                        {
                            // PiASKi - 34
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                            {
                                // Unfilled traces: IdIl = 0.3 gives Ss 0.8 and Sw 0.5. IdIl = -0.1
                                // gives only Ss 0.8. IdIl = 0.6 keeps 1.0 for all three.
                                ret.Ss = 0.8;
                                ret.Sw = 0.5;
                            }
                            //PiASKi - 35
                            if (soil.IdIl < 0)
                            {
                                ret.Ss = 0.8;
                            }
                            //PiASKi - 31
                            if (soil.IdIl > 0.67)
                            {
                                // This choice between Ss and Sp depends on CurrentTypeIsFilled.
                                // The filled case is overridden again by the block below.
                                if (!CurrentTypeIsFilled)                                                             // (4)(1)
                                {
                                    ret.Ss = 1.0;
                                }
                                else                                                                                  // (4)(2)
                                {
                                    ret.Sp = 1.0;
                                }
                            }
                            // When filled, this unconditionally replaces Ss and Sw set above,
                            // including the 0.8/0.5 from the 0.2 to 0.5 rule. Sp is kept.
                            if (CurrentTypeIsFilled)                                                                  // (4)(3)
                            {
                                // Filled piles end with Ss 0.6 and Sw 0.3 for every IdIl value,
                                // because this block comes after all the range rules.
                                ret.Ss = 0.6;
                                ret.Sw = 0.3;
                                //PiASKi - 33
                                if (soil.IdIl > 0.67)
                                {
                                    ret.Ss = 0.6;
                                    ret.Sw = 0.3;
                                    ret.Sp = 1.0;
                                }
                            }
                        }                                                                                              // end of PiASKi - 30  
                        return ret;
                    }
                    // Ss starts at 0.8 for non-cohesive soil. A layer that matches none of the
                    // ranges, such as IdIl = -0.2, returns Ss 0.8 with Sw 1.0.
                    if (techn_concr == AllTechnologies.T04_BadgeredIn)                                                //(1)(5)
                    {
                        soil = _soil;
                        if (!soil.IsCohesive)                                                                         // PiASKi - 36
                        {
                            ret.Ss = 0.8;
                            //PiASKi - 38
                            if (soil.IdIl >= 0 && soil.IdIl <= 0.67)
                            {
                                // Traces: IdIl = 0.1 or 0.6 gives Ss 0.6 and Sw 0.5. IdIl = 0.3
                                // also meets the 0.2 to 0.5 rule next and ends at Ss 0.8 and Sw
                                // 0.5. IdIl = 0.67 stays at 0.6 and 0.5, because the last rule is
                                // strict.
                                ret.Ss = 0.6;
                                ret.Sw = 0.5;
                            }
                            //PiASKi - 39 
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                            {
                                ret.Ss = 0.8;
                                ret.Sw = 0.5;
                            }
                            //PiASKi - 37
                            if (soil.IdIl > 0.67)
                            {
                                // Values from the earlier range rules are replaced once IdIl
                                // exceeds 0.67.
                                ret.Ss = 1.0;
                                ret.Sp = 1.0;
                                // Only the narrow band 0.67 < IdIl <= 0.7 gets 1.07. For example,
                                // IdIl = 0.69 gives Ss = Sp = 1.07, while IdIl = 0.71 gives 1.0.
                                if (soil.IdIl <= 0.7)                                                                 // (5)(1)
                                {
                                    ret.Ss = 1.07;
                                    ret.Sp = 1.07;
                                }
                            }
                        }                                                                                              // end of PiASKi - 36   
                        return ret;
                    }

                    // Only two IdIl ranges change anything here, and layers outside them keep 1.0
                    // for all three factors. For example, IdIl = 0.3 gives Ss 0.8 and Sw 0.5.
                    if (techn_concr == AllTechnologies.T05_BadgeredIn)                                                //(1)(6)
                    {
                        soil = _soil;
                        if (!soil.IsCohesive)                                                                         // PiASKi - 66
                        {
                            // PiASKi - 69 
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                            {
                                ret.Ss = 0.8;
                                ret.Sw = 0.5;
                            }
                            //PiASKi - 67
                            if (soil.IdIl > 0.67)
                            {
                                // Sw is not written here, so IdIl = 0.9 returns Ss 0.8 with Sw
                                // 1.0.
                                ret.Ss = 0.8;
                                ret.Sp = 1.0;
                            }
                        }                                                                                              // end of PiASKi - 66  
                        return ret;
                    }
                    // Ss starts at 1.0, so a non-cohesive layer outside the 0.2 to 0.5 range stays
                    // neutral. Inside that range it gets Ss 0.8 and Sw 0.5.
                    if (techn_concr == AllTechnologies.T06_BadgeredIn)                                                //(1)(7)
                    {
                        soil = _soil;
                        if (!soil.IsCohesive)                                                                         // PiASKi - 70 
                        {
                            ret.Ss = 1.0;
                            // PiASKi - 73 
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                            {
                                ret.Ss = 0.8;
                                ret.Sw = 0.5;
                            }
                            //PiASKi - 71
                            if (soil.IdIl > 0.67)
                            {
                                ret.Sp = 1.0;
                            }
                        }
                        return ret;
                    }
                    // Ss starts at 0.8. Every non-cohesive layer outside 0.2 to 0.5 therefore
                    // returns Ss 0.8 with Sw 1.0.
                    if (techn_concr == AllTechnologies.T07_BadgeredIn)                                                //(1)(8)
                    {
                        soil = _soil;
                        if (!soil.IsCohesive)                                                                         // PiASKi - 74 
                        {
                            ret.Ss = 0.8;
                            // PiASKi - 78 
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                            {
                                ret.Ss = 0.8;
                                ret.Sw = 0.5;
                            }
                            //PiASKi - 75
                            if (soil.IdIl > 0.67)
                            {
                                ret.Sp = 1.0;
                            }
                        }
                        return ret;
                    }
                    if (techn_concr == AllTechnologies.T08_BadgeredIn)                                                 //(1)(9)
                    {
                        // Unlike the branches above, this one falls through to the shared return
                        // after the if-chain instead of returning inside it. Any other technology
                        // value also ends there with the neutral factors.
                        soil = _soil;
                        if (!soil.IsCohesive)                                                                         // PiASKi - 79
                        {
                            // Traces: IdIl = 0.1 gives Ss 0.8. IdIl = 0.3 gives Ss 0.8 and Sw 0.5.
                            // IdIl = -0.1 gives Ss 0.9. IdIl = 0.9 gives Ss 1.0 when unfilled, and
                            // Ss 0.8 with Sw 0.5 when filled.
                            ret.Ss = 1.0;
                            //PiASKi - 81A
                            if (soil.IdIl >= 0 && soil.IdIl <= 0.67)
                                ret.Ss = 0.8;
                            //PiASKi - 81
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                            {
                                ret.Ss = 0.8;
                                ret.Sw = 0.5;
                            }
                            //PiASKi - 90
                            if (soil.IdIl < 0)
                                ret.Ss = 0.9;
                            //PiASKi - 80
                            if (soil.IdIl > 0.67)
                            {
                                // The two checks are mutually exclusive. Filled piles get all
                                // three factors, and unfilled ones only Ss.
                                if (!CurrentTypeIsFilled)
                                {
                                    ret.Ss = 1.0;
                                }
                                if (CurrentTypeIsFilled)
                                {
                                    ret.Ss = 0.8;
                                    ret.Sw = 0.5;
                                    ret.Sp = 1.0;
                                }
                            }
                        }                                                                                              // end of PiASKi - 79  
                    }
                    // A cohesive layer under T08 also arrives here, still holding 1.0 for all
                    // three factors.
                    return ret;

                // Only the beaten-in, vibrated-in and flushed-in technologies are handled for
                // closed pipes.
                case AllTypes.T02_SteelPipeClosed:                                                                    // type 1.2
                    var techn_closed_pipe = CurrentTechnologie;
                    if (techn_closed_pipe == AllTechnologies.T00_BeatenIn)                                            //(1)(1)
                    {
                        soil = _soil;
                        // Closed steel pipes apply the same rules to cohesive and non-cohesive
                        // soil, because IsCohesive is not read for beaten-in or vibrated-in
                        // installation.
                        if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                        {
                            ret.Ss = 1.0;
                            ret.Sw = 0.5;
                        }
                        return ret;
                    }                      
                    // Only Ss moves off 1.0 here, because Sw is written as 1.0. For example, IdIl
                    // = 0.5 gives Ss 1.1 with Sw 1.0.
                    if (techn_closed_pipe == AllTechnologies.T01_VibratedIn)                                         //(1)(2)
                    {
                        soil = _soil;
                        if (soil.IdIl >= 0 && soil.IdIl <= 0.67)
                        {
                            ret.Ss = 1.1;
                            ret.Sw = 1.0;
                        }
                        return ret;
                    }                     
                    // Flushed-in is the only closed-pipe technology that reads IsCohesive.
                    if (techn_closed_pipe == AllTechnologies.T02_FlushedIn)                                          //(1)(3)
                    {
                        soil = _soil;
                        if (!soil.IsCohesive)                                                                        // PiASKi - 100
                        {
                            ret.Ss = 1.0;
                            // PiASKi - 101 
                            if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                            {
                                ret.Ss = 1.0;
                                ret.Sw = 1.0;
                            }
                            // PiASKi - 102
                            if (soil.IdIl < 0)
                            {
                                ret.Ss = 1.0;
                                ret.Sw = 1.0;
                            }
                        }                                                                                              // end of PiASKi - 100   
                        return ret;
                    }
                    // Technologies not handled above leave the switch and reach the final return
                    // with neutral factors.
                    break;

                // None of the open-pipe branches read IsCohesive. Their lower bound of 0 means a
                // negative IdIl, such as -0.1, keeps 1.0 for all three factors.
                case AllTypes.T03_SteelPipeOppened:                                                                  // type 1.3
                    var steel_pipe_open = CurrentTechnologie;
                    if (steel_pipe_open == AllTechnologies.T00_BeatenIn)                                              //(1)(1)
                    {
                        soil = _soil;
                        // Example: IdIl = 0.5 gives Ss 0.9 and Sw 0.6. IdIl = 0.7 is outside the
                        // range and stays neutral.
                        if (soil.IdIl >= 0 && soil.IdIl <= 0.67)
                        {
                            ret.Ss = 0.9;
                            ret.Sw = 0.6;
                        }
                        return ret;
                    }                      
                    if (steel_pipe_open == AllTechnologies.T01_VibratedIn)                                           //(1)(2)
                    {
                        soil = _soil;                       
                        if (soil.IdIl >= 0 && soil.IdIl <= 0.67)                                                      // PiASKi - 87
                        {
                            ret.Ss = 1.1;
                            ret.Sw = 1.1;
                        }
                        return ret;
                    }                      
                    if (steel_pipe_open == AllTechnologies.T02_FlushedIn)                                            //(1)(3)
                    {
                        soil = _soil;
                        if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)                                                     
                        {
                            ret.Ss = 0.8;
                            ret.Sw = 0.5;
                        }
                        return ret;
                    }                  
                    break;

                // Each technology for steel shapes applies at most one rule.
                case AllTypes.T04_SteelFromShapes:                                                                  // type 1.4
                    var steel_shape = CurrentTechnologie;
                    if (steel_shape == AllTechnologies.T00_BeatenIn)                                                 //(1)(1)
                    {
                        soil = _soil;
                        // Both ends of the range are inclusive, so IdIl = 0.67 still gets Ss 1.0
                        // with Sw 0.5.
                        if (soil.IdIl >= 0.2 && soil.IdIl <= 0.67)
                        {
                            ret.Ss = 1.0;
                            ret.Sw = 0.5;

                        }
                        return ret;
                    }                      
                    if (steel_shape == AllTechnologies.T01_VibratedIn)                                               //(1)(2)
                    {
                        soil = _soil;
                        // Only non-cohesive soil with IdIl above 0.67 gets factors. Every other
                        // layer returns 1.0 for all three.
                        if (!soil.IsCohesive)
                        {
                            // PiASKi - 48
                            if (soil.IdIl > 0.67)
                            {
                                ret.Ss = 1.0;
                                ret.Sw = 1.0;
                            }
                        }
                        return ret;
                    }                     
                    if (steel_shape == AllTechnologies.T02_FlushedIn)                                                //(1)(3)
                    {
                        soil = _soil;
                        if (soil.IdIl >= 0.2 && soil.IdIl <= 0.67)                                                    // PiASKi - 49
                        {
                            ret.Ss = 1.0;
                            ret.Sw = 1.0;
                        }    
                        return ret;
                    }                      
                    break;

                // Franki piles read the layer only for beaten-in and vibrated-in.
                case AllTypes.T05_Franki:                                               // type 1.5
                    var franki = CurrentTechnologie;
                    if (franki == AllTechnologies.T00_BeatenIn)                         //(1)(1)
                    {
                        soil = _soil;
                        // The base values 0.9/0.6 apply to every non-cohesive layer. For IdIl
                        // above 0.67 they are raised to 1.4/1.2.
                        if (!soil.IsCohesive)
                        {
                            ret.Ss = 0.9;
                            ret.Sw = 0.6;
                            // PiASKi - 53
                            if (soil.IdIl > 0.67)
                            {
                                ret.Ss = 1.4;
                                ret.Sw = 1.2;
                            }
                        }
                        return ret;
                    }                      
                    if (franki == AllTechnologies.T01_VibratedIn)                      //(1)(2)
                    {
                        soil = _soil;
                        // PiASKi-58
                        if (soil.IdIl >= 0 && soil.IdIl <= 0.67)
                        {
                            // The vibrated-in rules overlap, so order matters. IdIl = 0.6 gives Ss
                            // 0.8 and Sw 0.5. IdIl = 0.3 also meets the next rule and ends at Ss
                            // 0.8 and Sw 0.6.
                            ret.Ss = 0.8;
                            ret.Sw = 0.5;
                        }
                        // PiASKi-59
                        if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                        {
                            ret.Ss = 0.8;
                            ret.Sw = 0.6;
                        }
                        // PiASKi -60
                        if (soil.IdIl < 0)
                        {
                            // For a negative IdIl, Ss ends at 0.8 whatever the layer. Only
                            // non-cohesive soil also gets Sw 0.6, while cohesive soil keeps Sw
                            // 1.0.
                            ret.Ss = 1.0;
                            if (soil.IsCohesive)                                         // PiASKi-61A
                            {
                                ret.Ss = 0.8;
                            }
                            if (!soil.IsCohesive)                                        // PiASKi-61A
                            {
                                ret.Ss = 0.8;
                                ret.Sw = 0.6;
                            }
                        }
                        // PiASKi -62
                        if (soil.IdIl > 0.67)                                        
                        {
                            // This test is strict, so IdIl = 0.67 keeps 0.8 and 0.5 from the first
                            // rule, while IdIl = 0.9 gives Ss 1.0 and Sw 0.6.
                            ret.Ss = 1.0;
                            ret.Sw = 0.6;
                        }
                        return ret;
                    }                      
                    if (franki == AllTechnologies.T02_FlushedIn)                       //(1)(3)
                    {
                        // Flushed-in Franki piles get no correction, so all three factors stay
                        // 1.0.
                        soil = _soil;

                        return ret;
                    }
                    break;

                // Vibro reads only the layer, not the technology. Cohesive soil gets 1.0 for all
                // three factors.
                case AllTypes.T06_Vibro:                                                //type 1.6
                    soil = _soil;
                    if (!soil.IsCohesive)
                    {
                        ret.Ss = 1.0;
                        ret.Sw = 1.0;
                        // Example: a non-cohesive layer with IdIl = 0.3 gives Ss 1.2 and Sw 1.1.
                        // With IdIl = 0.6 it stays at 1.0 and 1.0.
                        if (soil.IdIl >= 0.2 && soil.IdIl <= 0.5)
                        {
                            ret.Ss = 1.2;
                            ret.Sw = 1.1;
                        }
                    }
                    return ret;

                case AllTypes.T07_Vibrex:                                               //type 1.7
                    // Vibrex gets constant factors that do not depend on the soil layer.
                    ret.Sp = 1;
                    return ret;

                case AllTypes.T08_Fundex:                                               //type 1.8
                    // Fundex uses fixed factors of 1.2 for all three, whatever the soil.
                    ret.Ss = 1.2;
                    ret.Sw = 1.2;
                    ret.Sp = 1.2;
                    return ret;

                // TUBEX reads neither the technology nor IsCohesive, and only IdIl between 0 and
                // 0.75 changes the result.
                case AllTypes.T09_TUBEX:                                                //type 1.9
                    ret.Ss = 1.0;
                    soil = _soil;
                    // PiASKi 131
                    if (soil.IdIl >= 0 && soil.IdIl <= 0.75)
                    {
                        // Example: IdIl = 0.7 gives Sw 0.6. IdIl = 0.8 or -0.1 returns 1.0 for all
                        // three factors.
                        ret.Ss = 1.0;
                        ret.Sw = 0.6;
                    }
                    return ret;

                // Atlas uses fixed factors whatever the soil or technology.
                case AllTypes.T10_Atlas:                                                //type 1.10
                    // PiASKi-85
                    ret.Ss = 0.8;
                    ret.Sw = 0.5;
                    return ret;

                // Omega reads neither the layer nor the technology, so Ss is 1.0 and the other two
                // keep their start value.
                case AllTypes.T11_Omega:                                                //type 1.11
                    ret.Ss = 1.0;
                    return ret;

                // This case reads no layer data. Only the flag is consulted.
                case AllTypes.T12_MicroInjection:                                       //type 1.12
                    ret.Ss = 1.0;
                    // piASKi-136
                    if (CurrentTechnologieIsNotInjected)
                    {
                        ret.Sp = 1.0;
                    }
                    // piASKi-137
                    if (CurrentTechnologieIsNotInjected)
                    {
                        ret.Ss = 1.0;
                    }
                    return ret;

                // Unlike most cases, CFA chooses by the layer's Symbol instead of IsCohesive or
                // IdIl.
                case AllTypes.T13_CFA:                                                  //Type 1.13
                    var cfa = CurrentTechnologie;
                    // Every technology except beaten-in is handled by the soil-symbol test.
                    // Beaten-in CFA returns neutral factors.
                    if (cfa != AllTechnologies.T00_BeatenIn)                            //(1)(1)
                    {
                        // Soil.Symbol is compared with localized resource strings, so the match
                        // follows the current UI culture's resource values. The BeatenIn resource
                        // is compared as a soil symbol here.
                        if ((soil.Symbol == global::ResultsModule.Resource.ResultsModuleStrings.SoilSymbol_Pog) || (soil.Symbol == global::ResultsModule.Resource.ResultsModuleStrings.BeatenIn))
                            return ret;
                        else
                        {
                            // For a technology other than beaten-in, a layer whose Symbol matches
                            // the Ppi resource gets Ss 1.1. Every other symbol returns 1.0 for all
                            // three factors.
                            if (soil.Symbol == global::ResultsModule.Resource.ResultsModuleStrings.SoilSymbol_Ppi)
                            {
                                ret.Ss = 1.1;
                                return ret;
                            }                          
                        }                      
                    }
                    return ret;

                // Wolfsholz does not read the technology. It reads the symbol, IsCohesive and
                // IdIl, with rules that overlap and apply in order.
                case AllTypes.T14_Wolfsholz:                                            //Type 1.14
                    // Only the three listed soil symbols get factors. Any other Type keeps 1.0 for
                    // all three.
                    if ((soil.Symbol == global::ResultsModule.Resource.ResultsModuleStrings.SoilSymbol_Pog) || 
                        (soil.Symbol == global::ResultsModule.Resource.ResultsModuleStrings.BeatenIn) ||
                        (soil.Symbol == global::ResultsModule.Resource.ResultsModuleStrings.SoilSymbol_Ppi))                            // (1)(2)
                    {
                        if (!soil.IsCohesive)
                        {
                            // Any IdIl is either at most 0.75 or at least 0.2, so for an ordinary
                            // value this 0.8 is replaced. Traces: IdIl = 0.1 gives 1.0 and 0.85.
                            // IdIl = 0.5 gives 0.9 and 0.6. IdIl = 0.7 or 0.8 gives Ss 0.7, Sw 0.5
                            // and Sp 1.0.
                            ret.Ss = 0.8;
                            //PiASKi - 155
                            if (soil.IdIl <= 0.75)
                            {
                                ret.Ss = 1.0;
                                ret.Sw = 0.85;
                            }
                            //PiASKi - 156 
                            if (soil.IdIl >= 0.2)
                            {
                                ret.Ss = 0.9;
                                ret.Sw = 0.6;
                            }
                            //PiASKi - 157
                            if (soil.IdIl > 0.67)
                            {
                                ret.Ss = 0.7;
                                ret.Sw = 0.5;
                                ret.Sp = 1.0;
                            }
                        }
                        else
                        {
                            // In cohesive soil Sw is never written and only Ss and Sp vary.
                            ret.Ss = 1.0;
                            //PiASKi - 151
                            if (soil.IdIl <= 0.75)
                            {
                                ret.Ss = 1.0;
                                ret.Sp = 1.0;
                            }
                            //PiASKi - 152
                            if (soil.IdIl >= 0.2)
                            {
                                // Traces for cohesive soil: IdIl = 0.1 stays neutral. IdIl = 0.5
                                // gives Ss 0.9 and Sp 0.8. IdIl = 0.9 goes on to the last rule and
                                // ends at Ss 0.8 and Sp 0.7.
                                ret.Ss = 0.9;
                                ret.Sp = 0.8;
                            }
                            //PiASKi - 153
                            if (soil.IdIl > 0.67)
                            {
                                ret.Ss = 0.8;
                                ret.Sp = 0.7;
                            }
                        }
                    }
                    return ret;

                // Within Ppi soil, each technology test is a separate if. Only one of them can
                // match, because a single technology value is compared.
                case AllTypes.T15_BoredWithoutInjection:                                                                    //Type 1.15 
                    var bore_non_injected = CurrentTechnologie;
                    // Only the Ppi soil symbol is corrected. For any other symbol all three
                    // factors stay 1.0.
                    if (soil.Symbol == global::ResultsModule.Resource.ResultsModuleStrings.SoilSymbol_Ppi)                    // (1)(2)
                    {
                        if (bore_non_injected == AllTechnologies.T00_BeatenIn)
                        {
                            ret.Sp = 1;
                        }
                        if (bore_non_injected == AllTechnologies.T03_BadgeredIn)
                        {
                            if (soil.IdIl > 0.67)
                            {
                                ret.Ss = 1.0;
                                ret.Sp = 1.0;
                            }
                        }
                        if (bore_non_injected == AllTechnologies.T04_BadgeredIn)
                        {
                            if (soil.IdIl > 0.67)
                            {
                                // Example: Ppi soil, technology T04, IdIl = 0.8 gives Ss 0.7 and
                                // Sp 1.0. With IdIl = 0.6, all three factors stay 1.0.
                                ret.Ss = 0.7;
                                ret.Sp = 1.0;
                            }
                        }
                    }
                    return ret;

                // This case reads the Symbol, then the technology, and only the T04 rule uses
                // IdIl.
                case AllTypes.T16_BoredWithInjection:                                                                       //Type 1.16
                    var bore_injected = CurrentTechnologie;
                    // Technologies other than T04 and T00 give neutral factors even in Ppi soil.
                    if (soil.Symbol == global::ResultsModule.Resource.ResultsModuleStrings.SoilSymbol_Ppi)                    // (1)(1)
                    {
                        if (bore_injected == AllTechnologies.T04_BadgeredIn)
                        {
                            if (soil.IdIl > 0.67)
                            {
                                // Example: Ppi soil with T04 and IdIl = 0.9 gives Ss 0.7. IdIl =
                                // 0.67 fails the strict test and stays neutral.
                                ret.Ss = 0.7;
                                ret.Sp = 1.0;
                            }
                        }
                        if (bore_injected == AllTechnologies.T00_BeatenIn)
                        {
                            ret.Sp = 1.0;
                        }
                    }
                    return ret;
                // The user-defined type always returns the neutral 1.0 factors.
                case AllTypes.T00_User:
                    return ret;                    
            }
            // Reached by the types whose technology matched no branch, and by any type value not
            // listed in the switch.
            return ret;
        }
    }    
}
