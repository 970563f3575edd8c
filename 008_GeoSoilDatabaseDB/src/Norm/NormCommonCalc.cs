using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using System.Windows.Media;

namespace GeoSoilDatabase.DB.Norm
{
    /// <summary>
    /// 持力力层计算
    /// </summary>
    public static class NormCommonCalc
    {
        #region 一般计算配置

        /// <summary>
        /// a,b 拟合斜率,截距
        /// </summary>
        /// <param name="x">计算X变量值</param>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        public static Double GetLineY(Double x, Double A, Double B)
        {
            // Straight line y = A*x + B; with A = 2, B = 1 and x = 3 it returns 7.
            return A * x + B;
        }

        /// <summary>
        /// 计算液限指数区间的粘土状态ID
        /// </summary>
        /// <param name="soilStateCollection"></param>
        /// <param name="IDL"></param>
        /// <param name="isSet_IL">是用IL 还是 IDL</param>
        /// <returns></returns>
        public static SoilState GetSoilState(ObjectQuery<SoilState> soilStateCollection, Double IDL, Boolean isSet_IL)
        {
            //粘土流动状态 判定

            SoilState soilState = null;

            // A null collection yields null, the same result as when no range matches.
            if (soilStateCollection != null)
            {
                //粘土状态 基元素判别法 按液性指数
                var idlResult = from p in soilStateCollection
                                where IDL >= p.IDMin && IDL <= p.IDMax
                                && p.IDMin != p.IDMax
                                select p;

                //粘土状态 基元素判别法 按塑性指数
                var ilResult = from p in soilStateCollection
                               where IDL >= p.ILMin && IDL <= p.ILMax
                               && p.ILMin != p.ILMax
                               select p;

                // Both queries are built, but only the one picked below is run against the store.
                IQueryable<SoilState> iQ;

                // When isSet_IL is true the value is matched against ILMin..ILMax, otherwise
                // against IDMin..IDMax; both bounds are inclusive and zero-width ranges are
                // skipped.
                if (isSet_IL)
                {
                    iQ = ilResult;
                }
                else
                {
                    iQ = idlResult;
                }
                // Where ranges share a bound, the first row the store returns wins, since the
                // query has no ordering.
                if (iQ.Count() > 0)
                {
                    soilState = iQ.First();
                }
            }

            return soilState;
        }

        /// <summary>
        /// 计算土位移模量
        /// </summary>
        /// <param name="E0"></param>
        /// <param name="poisson"></param>
        /// <returns></returns>
        public static Double GetM0(Double E0, Double poisson)
        {
            // Factor (1+ν)(1-2ν)/(1-ν); for ν = 0.3 it is 1.3*0.4/0.7 ≈ 0.743, so M0 ≈ 1.346*E0.
            // It grows without limit as ν nears 1 and is zero at ν = 0.5.
            Double temp = ((1 + poisson) * (1 - 2 * poisson)) / (1 - poisson);

            return E0 / temp;
        }

        /// <summary>
        /// 土变形模量
        /// </summary>
        /// <param name="E0"></param>
        /// <param name="beta"></param>
        /// <returns></returns>
        public static Double GetE(Double E0, Double beta)
        {
            // A zero beta gives infinity or NaN, not an exception, because this is double
            // division.
            return E0 / beta;
        }

        /// <summary>
        /// 土位移模量
        /// </summary>
        /// <param name="M0"></param>
        /// <param name="beta"></param>
        /// <returns></returns>
        public static Double GetM(Double M0, Double beta)
        {
            return M0 / beta;
        }

        /// <summary>
        /// 计算 法向应力条件下土对桩侧的摩擦系数 利用回归材料
        /// </summary>
        /// <param name="Sn">土的密实度</param>
        /// <param name="FIU_inDegree">土的内摩擦角</param>
        /// <returns></returns>
        public static Double GetMiFrictionCoef(Double Sn, Double FIU_inDegree)
        {
            // Sn scales the friction angle, which is given in degrees and turned to radians; Sn =
            // 1 and 30° gives tan(24°) ≈ 0.445.
            return Math.Tan(0.8 * Sn * FIU_inDegree * Math.PI / 180.0);
        }

        /// <summary>
        /// 获取符合WPF标准的RGB  提供给Xaml
        /// </summary>
        /// <param name="colourR"></param>
        /// <param name="colourG"></param>
        /// <param name="colourB"></param>
        /// <returns></returns>
        public static int GetUserColor(byte colourR, byte colourG, byte colourB)
        {
            // The six hex digits RRGGBB as a number, without alpha: for R=255, G=0, B=0 this is
            // 16711680. Computed directly, so the soil catalogue needs no presentation assembly.
            return (colourR << 16) | (colourG << 8) | colourB;
        }


        /// <summary>
        /// 根据两点式求出
        /// </summary>
        /// <param name="x1">坐标1_X</param>
        /// <param name="x2">坐标2_X</param>
        /// <param name="y1">坐标1_Y</param>
        /// <param name="y2">坐标2_Y</param>
        /// <param name="A">Y=A*X+B A</param>
        /// <param name="B">Y=A*X+B B</param>
        public static void GetLineParametersAB(Double x1, Double x2, Double y1, Double y2, out Double A, out Double B)
        {
            // Equal x1 and x2 make A infinite or NaN, and B follows from it.
            A = (y2 - y1) / (x2 - x1);

            B = y1 - A * x1;
        }

        #endregion
    }
}
