namespace ResultsModule
{
	using System;
	using System.Linq;
	using GeoMechanicSoilAnalysis.Research;

	/// <summary>
	/// Struct contain pile kx, kt ,kp, kb, kr values.
	/// </summary>
	public struct RobotPileK
	{
		#region Fields

		/// <summary>
		/// The eight flags are public and mutable. Since this is a struct, any assignment or pass
		/// by value copies all of them.
		/// </summary>
		public bool kx;

		public bool kt;

		public bool kp;

		public bool kb;

		public bool kr;

		public bool isPullPileEnabled;

		public bool isSetAllPileData;

		public bool ReplaceDirXonY;
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="RobotPileK"/> struct.
		/// </summary>
		/// <param name="kx">The KX.</param>
		/// <param name="kt">The KT.</param>
		/// <param name="kp">The KP.</param>
		/// <param name="kb">The KB.</param>
		/// <param name="kr">The KR.</param>
		/// <param name="isSetAllPileData">if set to <c>true</c> [is set all pile data].</param>
		/// <param name="isPullPileEnabled">if set to <c>true</c> [is pull pile enabled].</param>
		/// <param name="ReplaceDirXonY">if set to <c>true</c> [replace dir xon y].</param>
		public RobotPileK(
		  bool kx,
		  bool kt,
		  bool kp,
		  bool kb,
		  bool kr,
		  bool isSetAllPileData,
		  bool isPullPileEnabled,
		  bool ReplaceDirXonY
		  )
		{
		  this.kx = kx;
		  this.kt = kt;
		  this.kp = kp;
		  this.kb = kb;
		  this.kr = kr;
		  this.isSetAllPileData = isSetAllPileData;
		  this.isPullPileEnabled = isPullPileEnabled;
		  this.ReplaceDirXonY = ReplaceDirXonY;
		}
		#endregion

		#region ConvertToBoolTable

		/// <summary>
		/// Gets as table; we use it comaparer which desided wheter delegate set or got
		/// </summary>
		/// <value>As table.</value>
		public bool[] ConvertToBoolTable
		{
			get
			{
				// The array index order is fixed: 0 kx, 1 kt, 2 kp, 3 kb, 4 kr, 5
				// isSetAllPileData, 6 isPullPileEnabled, 7 ReplaceDirXonY. Each call builds a new
				// array, so changing the result does not change the struct.
				bool[] robotPileKAsBoolTable = new bool[8];
				robotPileKAsBoolTable[0] = kx;
				robotPileKAsBoolTable[1] = kt;
				robotPileKAsBoolTable[2] = kp;
				robotPileKAsBoolTable[3] = kb;
				robotPileKAsBoolTable[4] = kr;
				robotPileKAsBoolTable[5] = isSetAllPileData;
				robotPileKAsBoolTable[6] = isPullPileEnabled;
				robotPileKAsBoolTable[7] = ReplaceDirXonY;
				return robotPileKAsBoolTable;
			}
		}

		#endregion

		#region ConvertFromBoolTable object method

		/// <summary>
		/// Convert returned from source relation array values to values of RobotK struct
		/// </summary>
		/// <param name="_robotPileKAsBoolTable">The _robot pile K as bool table.</param>
		/// <returns></returns>
		public bool ConvertFromBoolTable(bool[] _robotPileKAsBoolTable)
		{
			// A null array or one whose length is not eight is rejected with false, and every
			// field is left as it was. The fields are never partly updated.
			if (_robotPileKAsBoolTable == null || _robotPileKAsBoolTable.Count() != 8)
			{
				return false;
			}

			// This overwrites the fields of this struct instance. If it is called on a copy, such
			// as a value returned by a property, only that copy changes.
			kx = _robotPileKAsBoolTable[0];
			kt = _robotPileKAsBoolTable[1];
			kp = _robotPileKAsBoolTable[2];
			kb = _robotPileKAsBoolTable[3];
			kr = _robotPileKAsBoolTable[4];
			isSetAllPileData = _robotPileKAsBoolTable[5];
			isPullPileEnabled = _robotPileKAsBoolTable[6];
			ReplaceDirXonY = _robotPileKAsBoolTable[7];
			return true;
		}
		#endregion

	}
}
