/*
 * Derives pile capacities, deformation modulus and internal friction angle of non-cohesive soil
 * from the density index ID, with no state shared between methods. GetNonCohesiveCapacityTQ takes
 * four tabulated capacities (side or end) from the soil record and interpolates linearly between
 * the breakpoints 1.0, 0.67, 0.33 and 0.2, getting slope and intercept from
 * NormCommonCalc.GetLineParametersAB. GetNonCohesiveE0 evaluates a quadratic in ID whose
 * coefficients depend on the group string. GetNonCohesiveFIU evaluates a straight line whose
 * coefficients come from the property record.
 */
using System;
using System.Data.Entity.Core.Objects;

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// 非粘性土的计算项
    /// </summary>
    public static class NormNonCohesiveCalc
    {
        /// <summary>
        /// Breakpoints on the ID axis; each pair of neighbours bounds one interpolation segment, so
        /// changing a value moves where each tabulated capacity applies.
        /// </summary>
        private const Double ID100_ID067_COEF = 1.0;             //  ID插值系数

        private const Double ID067_ID033_COEF = 0.67;            //  ID插值系数
        private const Double ID033_ID020_COEF = 0.33;            //  ID插值系数

        private const Double ID020_ID0_COEF = 0.2;               //  ID插值系数

        #region 非粘性土配置

        /// <summary>
        /// 计算极限端阻力 , 极限侧阻力
        /// </summary>
        /// <param name="nonCohesiveSoil"></param>
        /// <param name="ID"></param>
        /// <param name="isGetT">T极限侧阻力 否则计算Q极限端阻力</param>
        /// <returns></returns>
        public static Double GetNonCohesiveCapacityTQ(NonCohesiveSoil nonCohesiveSoil, Double ID, Boolean isGetT)
        {
            // These stay at zero when ID is below 0.2, so the method then returns 0 instead of
            // extrapolating.
            Double A = 0, B = 0;

            Double TQ100, TQ067, TQ033, TQ020;

            if (isGetT)
            {
                TQ100 = (Double)nonCohesiveSoil.PileSurfCapacity100;
                TQ067 = (Double)nonCohesiveSoil.PileSurfCapacity067;
                TQ033 = (Double)nonCohesiveSoil.PileSurfCapacity033;
                TQ020 = (Double)nonCohesiveSoil.PileSurfCapacity020;
            }
            else
            {
                TQ100 = (Double)nonCohesiveSoil.PileEndCapacity100;
                TQ067 = (Double)nonCohesiveSoil.PileEndCapacity067;
                TQ033 = (Double)nonCohesiveSoil.PileEndCapacity033;
                TQ020 = (Double)nonCohesiveSoil.PileEndCapacity020;
            }

            // Each segment is the line through two neighbouring table points, and above 1.0 the
            // top line extrapolates. For example, ID 0.5 with TQ067 80 and TQ033 40 gives A about
            // 117.6 and B about 1.18, so the result is 60. ID exactly 0.67 falls to the middle
            // segment, which also passes through TQ067, so the curve has no jump there.
            if (ID > ID067_ID033_COEF)
            {
                NormCommonCalc.GetLineParametersAB(ID100_ID067_COEF, ID067_ID033_COEF, TQ100, TQ067, out A, out B);
            }
            else if (ID > ID033_ID020_COEF)
            {
                NormCommonCalc.GetLineParametersAB(ID067_ID033_COEF, ID033_ID020_COEF, TQ067, TQ033, out A, out B);
            }
            else if (ID >= ID020_ID0_COEF)
            {
                NormCommonCalc.GetLineParametersAB(ID033_ID020_COEF, ID020_ID0_COEF, TQ033, TQ020, out A, out B);
            }

            return ID * A + B;
        }


        /// <summary>
        /// 非粘性土的变形模量
        /// </summary>
        /// <param name="nonCohesiveProperty"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static Double GetNonCohesiveE0(NonCohesiveProperty nonCohesiveProperty, Double ID)
        {
            Double A, B, C;

            String group = nonCohesiveProperty.Group;

            // Strings compare by value; a group that matches none of the three leaves all
            // coefficients at zero, giving E0 of 0.
            if (group == Norm.Resource.Group11)
            {
                C = 62671;
                B = 123102;
                A = 54221;
            }
            else if (group == Resource.Group12)
            {
                C = 31467;
                B = 57455;
                A = 78788;
            }
            else if (group == Resource.Group14)
            {
                B = 28284;
                A = 55736;
                C = 18471;
            }
            else
            {
                B = 0;
                A = 0;
                C = 0;
            }


            // For Group11 at ID 0.5 the bracket is 13555.25 + 61551 + 62671 = 137777.25 before
            // scaling.
            Double result = (A * ID * ID + B * ID + C) * 1000;//MPa转 KPa

            return result;
        }

        /// <summary>
        /// 非粘性土的内摩擦角
        /// </summary>
        /// <param name="nonCohesiveProperty"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static Double GetNonCohesiveFIU(NonCohesiveProperty nonCohesiveProperty, Double ID)
        {
            Double A, B;

            A = (Double)nonCohesiveProperty.ShearAngleCurveCoefA;

            B = (Double)nonCohesiveProperty.ShearAngleCurveCoefB;

            // The linear fit gives degrees, the unit GetMiFrictionCoef takes.
            return A * ID + B;
        }
        #endregion
    }
}
