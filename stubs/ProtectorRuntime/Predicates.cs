// Stand-in for the protector's opaque predicates. The protector wrapped parts of the program's own
// code in tests whose answer only its runtime knows. Each id below answers the value that keeps the
// program's own code path at that call, read from the code around the call.
using System;
using System.Collections.Generic;

namespace OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK
{
    public static partial class BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG
    {
        private static readonly Dictionary<int, bool> Answers = new Dictionary<int, bool>
        {
            // 002 MenuModule Licensing.LicenseChecker.ResolveAssembly: false lets the wrapper
            // resolve the licence library's assemblies itself (true returns null at once).
            { 0, false },
            // 011 QuadeLio Licensing.LicenseChecker.ResolveAssembly: the same, false.
            { 8, false },
            // 001 KTableElements.KTableLines: true returns before Lines is set (null); false fills it.
            { 12, false },
            // 005 PileDataModel.LoadFromPile, LoadSectionFromPile, LoadDefaults: true returns at
            // once and loads nothing; false loads.
            { 32, false },
            { 36, false },
            { 40, false },
            // 007 KxChart.PositionValueLines: the positioning runs in the false branch.
            { 80, false },
            // 007 KxChart.CreateValueLabels, PositionValueLabels, CreateLevelLines,
            // CreatePointLabels, PositionPointLabels: each runs only when true.
            { 84, true },
            { 88, true },
            { 92, true },
            { 96, true },
            { 100, true },
            // 005 ResultsService.ClayLiquidity: the computation runs when false.
            { 124, false },
            // 005 ResultsService.LayersAboveOneMetterInThickness: false keeps the sum from the
            // first layer and the dry-first-layer case (true skips both).
            { 128, false },
            // 005 ResultsService.CalculateK and MultiplierKForPileFrictionForce: true returns a
            // constant before the rules are applied; false applies them.
            { 132, false },
            { 136, false },
            // 005 ResultsService.PileFrictionForce: the result array is built only when false.
            { 140, false },
            // 005 ResultsService.CalculateKx: the Kx computation runs only when true.
            { 144, true },
            // 005 ResultsService.SumOfNonLoamsAndSoilThicknessBelowCap: the computation runs when false.
            { 148, false },
        };

        /// <summary>Answer of the opaque predicate of the given id.</summary>
        public static bool MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(int id)
        {
            bool answer;
            if (!Answers.TryGetValue(id, out answer))
            {
                throw new ArgumentOutOfRangeException("id", id, "No answer is known for this predicate.");
            }
            return answer;
        }
    }
}

public static class SubD
{
    /// <summary>Opaque predicate of another table.</summary>
    public static bool SImpropert(int id)
    {
        switch (id)
        {
            // 007 KxChart.Resize: true returns before the chart is rescaled; false rescales it.
            case 144:
                return false;
            default:
                throw new System.ArgumentOutOfRangeException("id", id, "No answer is known for this predicate.");
        }
    }
}
