/*
 * Provides helpers for doubles (angle conversion, min/max, swap, circumference), stable in-place
 * insertion sorts for lists and arrays, and comma-separated text parsing, which the Point3D string
 * constructor uses. LianJie matches left-side points with right-side points by their positions
 * along a line. It works in stages over one shared table dt: direct matches first, then the
 * nearest free neighbour for the first half, then for the second half, and last for an unmatched
 * middle point. Each claim made through AC removes the chosen right index from every other row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
namespace Bamboo
{
    public static class EvmeFen
    {
        /// <summary>
        /// The conversions below use Math.PI, not these fields.
        /// </summary>
        public static double PI = 3.141592653589793;
        public static double PI2 = 6.283185307179586;
        #region 数值计算

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SWIP(this double a, ref double b, ref double c)
        {
            double temp = b; b = c; c = temp;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToDu(this double a)
        {
            // Radians to degrees: Math.PI gives 180.
            return a * (180 / Math.PI);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double ToHu(this double a)
        {
            // Degrees to radians: 90 gives Math.PI / 2.
            return a * (Math.PI / 180);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Max(this double a, double b)
        {
            // When a equals b, or either is NaN, the comparison is false and b is returned.
            return a > b ? a : b;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Min(this double a, double b)
        {
            // When a equals b, or either is NaN, the comparison is false and a is returned.
            return a > b ? b : a;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double Girth(this double r)
        {
            // Circumference 2πr: r = 1 gives 6.283….
            return Math.PI * r * 2;
        }
        #endregion 数值计算

        #region 列表排序
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OrderBy<U>(this List<U> Ls, Func<U, U, int> F)
        {
            for (int i = 1; i < Ls.Count; i++)
            {
                U p = Ls[i];
                int j = i - 1;
                for (; j >= 0; j--)
                { //后比先小，故交换顺序，将元素插入合适的地方
                    // Stop at the first earlier element that p is not smaller than; p then goes
                    // just after it.
                    if (F(p, Ls[j]) >= 0)
                        break;
                    Ls[j + 1] = Ls[j];
                }
                Ls[j + 1] = p;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OrderBool<U>(this List<U> Ls, Func<U, U, bool> F)
        {
            for (int i = 1; i < Ls.Count; i++)
            {
                U p = Ls[i];
                int j = i - 1;
                for (; j >= 0; j--)
                { //后比先小，故交换顺序，将元素插入合适的地方
                    if (F(p, Ls[j]))
                        break;
                    Ls[j + 1] = Ls[j];
                }
                Ls[j + 1] = p;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void OrderBy<U>(this U[] Ls, Func<U, U, int> F)
        {
            for (int i = 1; i < Ls.Length; i++)
            {
                U p = Ls[i];
                int j = i - 1;
                for (; j >= 0; j--)
                { //后比先小，故交换顺序，将元素插入合适的地方
                    if (F(p, Ls[j]) >= 0)
                        break;
                    Ls[j + 1] = Ls[j];
                }
                Ls[j + 1] = p;
            }
        }

        #endregion 列表排序
        #region 字符串转列表

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T[] StrToArr<T>(this string v)
        {
            if (v == null) return new T[] { default(T) };
            string[] ss = v.Split(new char[] { ',' });
            if (ss.Length == 0) return new T[] { default(T) };
            return ss.Select(c => ConvertTo<T>(c)).ToArray();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T ConvertTo<T>(string v)
        {
            // Blank or whitespace-only pieces map to default(T) and never reach the converter.
            // Text that the converter for T cannot read makes ConvertFrom throw.
            if (v.Trim() == "") return default(T);
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFrom(v);
        }


        #endregion 字符串转列表
        /// <summary>
        /// 点的联接计算
        /// </summary>
        /// <param name="sp">直线起点</param>
        /// <param name="ep">直线终点</param>
        /// <param name="Lps">左侧点列</param>
        /// <param name="Rps">右侧点列</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int[] LianJie(Point2D sp, Point2D ep, Point2D[] Lps, Point2D[] Rps)
        {
            // n is the line direction, l is the line's length, and n is then made unit length.
            VECTOR2D n = ep - sp;
            double l = n.Length;
            n = n.Normal;

            double[] vL, vR;
            // Each point's signed position along the line measured from sp, used for all later
            // distance tests.
            vL = Lps.Select(a => n * (a - sp)).ToArray();
            vR = Rps.Select(a => n * (a - sp)).ToArray();
            // One row per left point: [right index before, matched right index, right index
            // after]; -1 means none.
            int[,] dt = new int[Lps.Length, 3];
            for (int i = 0; i < Lps.Length; i++)
            {
                int preIndex, Index, nextIndex;
                preIndex = -1; Index = -1; nextIndex = -1;
                //查找右侧的点
                for (int jj = 0; jj < Rps.Length; jj++)
                {
                    // Only right points whose position lies in [50, l + 50] are candidates. The
                    // early breaks treat Rps as ordered by that position.
                    if (vR[jj] < 50 || vR[jj] > l + 50)
                        continue;

                    // Example: vL[i] = 100 and in-window positions 80, 100.5, 150 at indices 1, 2,
                    // 3 give the row [1, 2, 3]; without the 100.5 point it would be [1, -1, 3].
                    if (Math.Abs(vR[jj] - vL[i]) <= 1)
                    {
                        Index = jj;
                        preIndex = jj - 1;
                        nextIndex = jj + 1;
                        break;
                    }
                    else if (vR[jj] > vL[i])
                    {
                        Index = -1;
                        preIndex = jj - 1;
                        nextIndex = jj;
                        break;
                    }
                    else
                    {
                        preIndex = jj;
                    }
                }

                dt[i, 0] = preIndex;
                dt[i, 1] = Index;
                // jj + 1 on the last right point runs past the array, so it is stored as -1.
                dt[i, 2] = nextIndex == Rps.Length ? -1 : nextIndex;
            }
            //第一波联接完成，没有计算的点全部联接到3个点中距离自己最近的点
            Action<int, int> AC = new Action<int, int>((c, tt) =>
                {
                    for (int i = 0; i < Lps.Length; i++)
                    {
                        if (i != c)
                        {
                            if (dt[i, 0] == tt) dt[i, 0] = -1;
                            if (dt[i, 1] == tt) dt[i, 1] = -1;
                            if (dt[i, 2] == tt) dt[i, 2] = -1;
                        }
                        else
                        {
                            dt[i, 0] = dt[i, 2] = -1;
                            dt[i, 1] = tt;
                        }
                    }
                });
            // When several left points matched the same right point, the one processed last keeps
            // it.
            for (int i = 0; i < Lps.Length; i++)
            {
                if (dt[i, 1] > -1)
                    AC(i, dt[i, 1]);
            }

            // m is the half count. For an odd count, the middle row is handled separately and n1 =
            // 1 makes the second loop stop before it.
            int m = Lps.Length / 2, n1 = 0, odd = -1;
            if (Lps.Length % 2 > 0)
            {
                m = (Lps.Length - 1) / 2;
                n1 = 1;
                // An unmatched middle point is deferred (odd) until both halves have claimed their
                // points.
                if (dt[m, 1] > -1)// 处理中间点
                    AC(m, dt[m, 1]);
                else
                    odd = m;
            }
            //每次处理对称的两个点，遇到没有计算的点，就检查对称的分没有联接，如果对称的点联接，则采用对称的方案，否则采用离自己近的方案
            for (int i = 0; i < m; i++)
            {
                if (dt[i, 1] < 0)
                {
                    if (dt[i, 0] > -1 && dt[i, 2] > -1)
                    {
                        int l1, l2;
                        // Distances are truncated to int, so 3.2 and 3.7 tie at 3, and ties go to
                        // the right index after.
                        l1 = (int)Math.Abs(vR[dt[i, 0]] - vL[i]);
                        l2 = (int)Math.Abs(vR[dt[i, 2]] - vL[i]);
                        if (l1 < l2)
                            AC(i, dt[i, 0]);
                        else
                            AC(i, dt[i, 2]);
                    }
                    else if (dt[i, 0] > -1)
                        AC(i, dt[i, 0]);
                    else if (dt[i, 2] > -1)
                        AC(i, dt[i, 2]);
                }
            }
            // The second half runs from the last point back toward the middle, so points at both
            // ends claim before inner ones.
            for (int i = Lps.Length - 1; i >= m + n1; i--)
            {
                if (dt[i, 1] < 0)
                {
                    if (dt[i, 0] > -1 && dt[i, 2] > -1)
                    {
                        int l1, l2;
                        l1 = (int)Math.Abs(vR[dt[i, 0]] - vL[i]);
                        l2 = (int)Math.Abs(vR[dt[i, 2]] - vL[i]);
                        if (l1 < l2)
                            AC(i, dt[i, 0]);
                        else
                            AC(i, dt[i, 2]);
                    }
                    else if (dt[i, 0] > -1)
                        AC(i, dt[i, 0]);
                    else if (dt[i, 2] > -1)
                        AC(i, dt[i, 2]);
                }
            }
            if (odd > -1)
            {
                if (dt[odd, 0] > -1 && dt[odd, 2] > -1)
                {
                    int l1, l2;
                    l1 = (int)Math.Abs(vR[dt[odd, 0]] - vL[odd]);
                    l2 = (int)Math.Abs(vR[dt[odd, 2]] - vL[odd]);
                    // The middle point takes the right index after only when it is more than 1
                    // nearer: l1 = 5, l2 = 4 keeps the one before. This assignment bypasses AC.
                    if (l1> l2 + 1)
                        dt[odd, 1] = dt[odd, 2];
                    else
                        dt[odd, 1] = dt[odd, 0];
                }
                else if (dt[odd, 0] > -1)
                    dt[odd, 1] = dt[odd, 0];
                else if (dt[odd, 2] > -1)
                    dt[odd, 1] = dt[odd, 2];
            }
            // Result: for each left point, its right index or -1.
            int[] ir = new int[Lps.Length];
            for (int i = 0; i < Lps.Length; i++)
            {
                ir[i] = dt[i, 1];
            }
            return ir;
        }
    }
}
