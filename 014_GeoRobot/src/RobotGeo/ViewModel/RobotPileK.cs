/*
 * Bundles eight on/off pile flags into one value type and converts them to and from an
 * eight-element bool array. Index order is fixed: kx, kt, kp, kb, kr, isSetAllPileData,
 * isPullPileEnabled, ReplaceDirXonY. This order follows the constructor parameters, not the field
 * declarations, where isPullPileEnabled comes before isSetAllPileData.
 */
using System;
using System.Linq;

namespace RobotGeo.ViewModel
{
    public struct RobotPileK
    {
        public bool kx;
        public bool kt;
        public bool kp;
        public bool kb;
        public bool kr;
        public bool isPullPileEnabled;
        public bool isSetAllPileData;
        public bool ReplaceDirXonY;

        /// <summary>
        /// Parameters six and seven come in the order isSetAllPileData, isPullPileEnabled, the
        /// reverse of the field order, so positional calls must follow this signature.
        /// </summary>
        public RobotPileK(bool kx, bool kt, bool kp, bool kb, bool kr, bool isSetAllPileData, bool isPullPileEnabled, bool ReplaceDirXonY)
        {
            this.kx = kx;
            this.kt = kt;
            this.kp = kp;
            this.kb = kb;
            this.kr = kr;
            this.isPullPileEnabled = isPullPileEnabled;
            this.isSetAllPileData = isSetAllPileData;
            this.ReplaceDirXonY = ReplaceDirXonY;
        }

        /// <summary>
        /// Builds a new array on each read, so changing the returned array leaves the struct
        /// unchanged.
        /// </summary>
        public bool[] ConvertToBoolTable
        {
            get 
            {
                bool[] result = new bool[8];

                result[0] = this.kx;
                result[1] = this.kt;
                result[2] = this.kp;
                result[3] = this.kb;
                result[4] = this.kr;
                result[5] = this.isSetAllPileData;
                result[6] = this.isPullPileEnabled;
                result[7] = this.ReplaceDirXonY;

                return result;
            }
        }

        /// <summary>
        /// Because this is a struct, calling this on a copy, such as a value returned by a
        /// property, updates only that copy.
        /// </summary>
        public bool ConvertFromBoolTable(bool[] _robotPileKAsBoolTable)
        {
            // Only an array of exactly eight entries is accepted; a null array or one of seven
            // entries returns false and leaves every field as it was.
            if (_robotPileKAsBoolTable != null && _robotPileKAsBoolTable.Count() == 8)
            {
                this.kx = _robotPileKAsBoolTable[0];
                this.kt = _robotPileKAsBoolTable[1];
                this.kp = _robotPileKAsBoolTable[2];
                this.kb = _robotPileKAsBoolTable[3];
                this.kr = _robotPileKAsBoolTable[4];
                this.isSetAllPileData = _robotPileKAsBoolTable[5];
                this.isPullPileEnabled = _robotPileKAsBoolTable[6];
                this.ReplaceDirXonY = _robotPileKAsBoolTable[7];

                return true;
            }
            else
            {
                return false;
            }
        }
    }

}
