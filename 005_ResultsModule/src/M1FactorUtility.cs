/*
 * Maps a relation value to an m1 coefficient by nearest-neighbour lookup in a fixed table whose
 * first column ascends. Values outside the range are clamped to the boundary rows used.
 */
using System;

namespace ResultsModule
{
	public static class M1FactorUtility
	{
		#region Sk tabeli m1
		/// <summary>
		/// Tabele wg Tablicy 9 s³aboœci utworów p³ywowych wg PN-81/B-03020.
		/// </summary>
		static double[,] TableContainer = 
		  {
			  {-3.90, 0.332},
			  {-3.10, 0.333},
			  {-2.90, 0.334},
			  {-2.70, 0.335},
			  {-2.60, 0.336},
			  {-2.55, 0.337},
			  {-2.50, 0.340},
			  {-2.40, 0.346},
			  {-2.35, 0.350},
			  { 2.10, 0.925},
			  { 2.15, 0.950},
			  { 2.20, 0.958},
			  { 2.25, 0.969},
			  { 2.28, 0.975},
			  { 2.30, 0.980},
			  { 2.43, 0.993},
			  { 2.55, 0.995},
			  { 2.60, 0.9969},
			  { 3.20, 0.9998},
			  { 3.25, 0.9999}
		  };

		#endregion Sk tabeli m1

		/// <summary>
		/// Zwraca wartoœæ m1 na podstawie podanej wartoœci rodzaju gruntu (Lc).
		/// </summary>
		/// <param name="relationValue">The relation value.</param>
		/// <returns></returns>
		public static double GetM1Value(double relationValue)
		{
		  // At or above the last key, 3.25, the result is 0.9999.
		  if (relationValue >= TableContainer[TableContainer.GetLength(0) - 1, 0])
		  {
			return TableContainer[TableContainer.GetLength(0) - 1, 1];
		  }
		  else if (relationValue <= TableContainer[6, 0])
		  {
			// Row 6 (key -2.50) is the low clamp, so rows 0 to 5 are never returned.
			return TableContainer[6, 1];
		  }

		  double middle;

		  for (int i = 0; i < TableContainer.GetLength(0) - 1; i++)
		  {
			// The first pair of neighbouring keys that encloses the value decides the result.
			if (TableContainer[i, 0] <= relationValue && TableContainer[i + 1, 0] >= relationValue)
			{
			  middle = Math.Round((TableContainer[i, 0] + TableContainer[i + 1, 0]) / 2, 2);
			  // Only values strictly past the rounded midpoint take the upper row. For example,
			  // 2.50 lies between 2.43 and 2.55 with midpoint 2.49, so it yields 0.995.
			  if (middle < relationValue)
			  {
				return TableContainer[i + 1, 1];
			  }
			  else
			  {
				return TableContainer[i, 1];
			  }
			}
		  }

		  // Reached only when no pair encloses the value, as with NaN.
		  return 0.0d;
		}
	}
}
