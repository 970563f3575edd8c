/*
 * Evaluates values for cohesive soil as functions of the liquidity index IL. Pile side or end
 * capacity is taken from four values stored on a soil record and interpolated piecewise over IL.
 * The friction coefficient and friction angle are straight lines whose coefficients are read from
 * records. E0 and C are polynomials whose hard-coded coefficients are picked by comparing the
 * consolidation-type string with resource strings. A lookup returns a soil state ID by testing IL
 * or a void ratio against stored ranges, and the methods share no state beyond the breakpoint
 * constants.
 */
using System;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using BIMCommonUtils;
using System.Diagnostics.CodeAnalysis;
using GeoSoilDatabase.Properties;

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// 规范对应的粘性土计算。
    /// </summary>
    public static class NormCohesiveCalc
    {
        /// <summary>
        /// IL breakpoints that split GetCohesiveCapacityTQ into below 0, [0, 0.5) and [0.5, 0.75].
        /// </summary>
        private const double IL_Zero = 0d;
        private const double IL_Half = 0.5;
        private const double IL_ThreeQuarter = 0.75;

        #region [---GetCohesiveCapacityTQ---]
        /// <summary>
        /// 按规范进行桩侧阻力极限值和桩端阻力极限值的插值计算
        /// </summary>
        /// <param name="cohesiveSoil">粘性土</param>
        /// <param name="IL">液性指数</param>
        /// <param name="isGetT">是否返回桩侧阻力极限值；<br>true为返回桩侧阻力极限值，</br>false为返回桩端阻力极限值</param>
        /// <returns>桩侧阻力极限值（返回单位KPa）或桩端阻力极限值（返回单位KPa）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetCohesiveCapacityTQ(CohesiveSoil cohesiveSoil, double IL, bool isGetT)
        {
            // Both start at zero, so an IL above 0.75 matches no branch and yields 0. A NaN IL
            // also matches none and yields NaN, since NaN times 0 is NaN.
            double A = 0, B = 0;//直线方程参数
            double capacityL0, capacity000, capacity050, capacity075;
            // isGetT only chooses which four stored capacities are used; the interpolation below
            // is the same for side and end capacity.
            if (isGetT)
            {
                #region 桩侧阻力极限值
                capacityL0 = (double)cohesiveSoil.PileSurfCapacity_L_0;
                capacity000 = (double)cohesiveSoil.PileSurfCapacity000;
                capacity050 = (double)cohesiveSoil.PileSurfCapacity050;
                capacity075 = (double)cohesiveSoil.PileSurfCapacity075;
                #endregion
            }
            else
            {
                #region 桩端阻力极限值
                capacityL0 = (double)cohesiveSoil.PileEndCapacity_L_0;
                capacity000 = (double)cohesiveSoil.PileEndCapacity000;
                capacity050 = (double)cohesiveSoil.PileEndCapacity050;
                capacity075 = (double)cohesiveSoil.PileEndCapacity075;
                #endregion
            }
            // Below zero, A stays 0, so the result is the flat value capacityL0 whatever IL is.
            if (IL < IL_Zero)
            {
                #region 液性指数小于0
                B = capacityL0;
                #endregion
            }
            else if (IL < IL_Half)
            {
                #region 液性指数大于等于0且小于0.5
                // The slope A and intercept B come from GetLineParametersAB, given the interval
                // ends 0 and 0.5 and the capacities stored for them. For example, A = -40 and B =
                // 80 at IL = 0.25 give 0.25 × -40 + 80 = 70.
                NormCommonCalc.GetLineParametersAB(IL_Zero, IL_Half, capacity000, capacity050, out A, out B);
                #endregion
            }
            else if (IL <= IL_ThreeQuarter)
            {
                #region 液性指数大于等于0.5且小于等于0.75
                NormCommonCalc.GetLineParametersAB(IL_Half, IL_ThreeQuarter, capacity050, capacity075, out A, out B);
                #endregion
            }
            // The same slope-intercept form serves every branch; the constant branch and the
            // unmatched case rely on A being 0.
            return IL * A + B;
        }
        #endregion

        #region [---GetCohesiveMiFrictionCoef---]
        /// <summary>
        /// 按规范进行土与桩侧摩擦系数计算
        /// </summary>
        /// <param name="cohesiveSoil">粘性土</param>
        /// <param name="IL">液性指数</param>
        /// <returns>摩擦系数</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetCohesiveMiFrictionCoef(CohesiveSoil cohesiveSoil, double IL)
        {
            // Unlike the capacity, this is a single line over all IL, with no clamping or
            // segments.
            double A = (double)cohesiveSoil.FrictionCoefA;
            double B = (double)cohesiveSoil.FrictionCoefB;
            return A * IL + B;
        }
        #endregion

        #region [---GetCohesiveFIU---]
        /// <summary>
        /// 按抗剪强度摩擦角直线方程计算内摩擦角
        /// </summary>
        /// <param name="cohesiveProperty">粘性土属性</param>
        /// <param name="IL">液性指数</param>
        /// <returns>内摩擦角（度）</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetCohesiveFIU(CohesiveProperty cohesiveProperty, double IL)
        {
            // Both coefficients come from the property record, so the angle changes linearly with
            // IL and has no range limit.
            double a1 = (double)cohesiveProperty.ShearAngleCurveCoefA;
            double a0 = (double)cohesiveProperty.ShearAngleCurveCoefB;
            // The line gives degrees, the unit GetMiFrictionCoef takes.
            return a1 * IL + a0;
        }
        #endregion

        #region [---GetCohesiveE0---]
        /// <summary>
        /// 根据固结类型按曲线方程计算土的压缩模量（E0）
        /// </summary>
        /// <param name="g_Consolid">固结类型</param>
        /// <param name="IL">液性指数</param>
        /// <returns>压缩模量</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetCohesiveE0(string g_Consolid, double IL)
        {
            // Coefficients stay zero when the string matches no resource, which makes the method
            // return 0.
            double a3 = 0;
            double a2 = 0;
            double a1 = 0;
            double a0 = 0;
            if (g_Consolid == Resources.Multi_932)
            {
                a3 = -133600;
                a2 = 257474;
                a1 = -191824;
                a0 = 67231;
            }
            else if (g_Consolid == Resources.Multi_931)
            {
                a3 = -132628;
                a2 = 226067;
                a1 = -149388;
                a0 = 49577;
            }
            else if (g_Consolid == Resources.Multi_929)
            {
                a3 = -61062;
                a2 = 112453;
                a1 = -86587;
                a0 = 33857;
            }
            else if (g_Consolid == Resources.Multi_934)
            {
                a3 = -21043;
                a2 = 52149;
                a1 = -52131;
                a0 = 22418;
            }
            // The cubic in IL is scaled by 1000. At IL = 0 with the first coefficient set, it
            // returns 67231 × 1000 = 67,231,000.
            return (a3 * IL * IL * IL + a2 * IL * IL + a1 * IL + a0) * 1000;
        }
        #endregion

        #region [---GetCohesiveC---]
        /// <summary>
        /// 根据固结类型按曲线方程计算土的C值
        /// </summary>
        /// <param name="cohesiveProperty">粘性土属性</param>
        /// <param name="IL">液性指数</param>
        /// <returns>C值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetCohesiveC(CohesiveProperty cohesiveProperty, double IL)
        {
            // a4 is zero in every branch, so the quartic term never contributes; an unmatched type
            // returns 0.
            double a4 = 0;
            double a3 = 0;
            double a2 = 0;
            double a1 = 0;
            double a0 = 0;
            string g_Consolid = cohesiveProperty.ConsolidationType;
            // The branches are tested in a different order than in GetCohesiveE0, but string
            // equality makes them exclusive, so the order does not change the result.
            if (g_Consolid == Resources.Multi_931)
            {
                a4 = 0.0;
                a3 = 0.0;
                a2 = 18.86;
                a1 = -53.35;
                a0 = 50;
            }
            else if (g_Consolid == Resources.Multi_932)
            {
                a4 = 0.0;
                a3 = 0.0;
                a2 = 12.63;
                a1 = -42.72;
                a0 = 40;
            }
            else if (g_Consolid == Resources.Multi_929)
            {
                a4 = 0.0;
                a3 = -68.0;
                a2 = 127.0;
                a1 = -90.0;
                a0 = 30;
            }
            else if (g_Consolid == Resources.Multi_934)
            {
                a4 = 0.0;
                a3 = 0.0;
                a2 = 14.92;
                a1 = -56.18;
                a0 = 60;
            }
            // For the first branch at IL = 0.5: 18.86 × 0.25 - 53.35 × 0.5 + 50 = 28.04, and ×
            // 1000 gives 28040.
            return 1000.0 * (a4 * IL * IL * IL * IL + a3 * IL * IL * IL + a2 * IL * IL + a1 * IL + a0);
        }
        #endregion

        #region [---GetCohesiveCampSoilID---]
        /// <summary>
        /// 根据孔隙比或液性指数查找土的状态
        /// </summary>
        /// <param name="soilStateCollection">土的状态记录集</param>
        /// <param name="IDL">指定的孔隙比或液性指数</param>
        /// <param name="isInputIL">查询土的状态时是否以液性指数为查询条件</param>
        /// <returns>土的状态</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int GetCohesiveCampSoilID(ObjectQuery<SoilState> soilStateCollection, double IDL, bool isInputIL)
        {
            // 0 is returned both for a null collection and when no range matches.
            int retVal = 0;
            if (soilStateCollection != null)
            {
                // Both bounds are inclusive. Rows whose minimum equals their maximum are skipped,
                // so degenerate ranges never match. The query is composed on the ObjectQuery and
                // runs only when it is enumerated.
                var q = isInputIL
                    ? from c in soilStateCollection
                      where IDL >= c.ILMin
                      && IDL <= c.ILMax
                      && c.ILMin != c.ILMax
                      select c
                    : from c in soilStateCollection
                      where IDL >= c.IDMin
                      && IDL <= c.IDMax
                      && c.IDMin != c.IDMax
                      select c;
                // Count() and First() each run the query separately against the store.
                if (q.Count() > 0)
                {
                    // With no ordering, a value on a shared boundary of two ranges gets whichever
                    // matching row the store returns first.
                    var q1 = q.First();
                    retVal = (int)q1.StateID;
                }
            }
            return retVal;
        }
        #endregion
    }
}
