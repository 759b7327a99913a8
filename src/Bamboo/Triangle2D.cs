/*
 * Two-dimensional triangle with a degeneracy test, a point-in-triangle test and ear-clipping
 * triangulation of a polygon. Every side test goes through Line2D.Position, with 0 read as lying
 * on the line. FangXiang returns a winding value that Section compares with Position results to
 * recognise convex corners. Section removes vertices from the list it is given as it clips ears.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Bamboo
{
    public partial struct Triangle2D
    {
        public Point2D P1;
        public Point2D P2;
        public Point2D P3;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Triangle2D(Point2D p1, Point2D p2, Point2D p3)
        {
            P1 = p1;
            P2 = p2;
            P3 = p3;
        }
    }

    /// <summary>
    /// 二维三角形
    /// </summary>
    public partial struct Triangle2D
    {
        /// <summary>
        /// 是否为空
        /// </summary>
        public bool isZero
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Comparisons are exact: coinciding vertices, or P3 on the line through P1 and P2,
                // make the triangle degenerate.
                if (P1 == P2 || P1 == P3 || P2 == P3)
                {
                    return true;
                }
                if (Line1.Position(P3) == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 第一条边
        /// </summary>
        /// <returns></returns>
        public Line2D Line1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Line2D(P1, P2);
            }
        }

        /// <summary>
        /// 第二条边
        /// </summary>
        /// <returns></returns>
        public Line2D Line2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Line2D(P2, P3);
            }
        }

        /// <summary>
        /// 第三条边
        /// </summary>
        /// <returns></returns>
        public Line2D Line3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Line2D(P3, P1);
            }
        }

        /// <summary>
        /// 点是否在三角形内
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Intersection(Point2D pt)
        {
            // A point on the line through an edge is inside only if it lies on that edge segment,
            // so Contains decides alone. Otherwise the point must be on the same side of all three
            // edges, which works for either winding.
            var v1 = Line1.Position(pt);
            if (v1 == 0)
            {
                return Line1.Contains(pt);
            }
            var v2 = Line2.Position(pt);
            if (v2 == 0)
            {
                return Line2.Contains(pt);
            }
            var v3 = Line3.Position(pt);
            if (v3 == 0)
            {
                return Line3.Contains(pt);
            }
            if (v1 == v2 && v2 == v3)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 凹多边形三角网
        /// </summary>
        /// <param name="ps"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Triangle2D> Section(List<Point2D> ps)
        {
            // Fewer than three points, or three degenerate ones, give null rather than an empty
            // list.
            if (ps.Count < 3)
            {
                return null;
            }
            if (ps.Count == 3)
            {
                Triangle2D lt = new Triangle2D(ps[0], ps[1], ps[2]);
                if (lt.isZero)
                {
                    return null;
                }
                return new List<Triangle2D>() { lt };
            }
            // Any winding other than 1 or -1, such as 0 from zero area, returns null.
            int fx = FangXiang(ps);
            if (fx != 1 && fx != -1)
            {
                return null;
            }
            List<Triangle2D> tp = new List<Triangle2D>();
            // Each pass walks corners i, iv, ifv with wrap-around, removes at most one vertex and
            // restarts from i = 0. The caller's list ends with three points, or is only partly
            // reduced when null is returned.
            while (ps.Count > 3)
            {
                int cnt = ps.Count;
                for (int i = 0; i < cnt; i++)
                {
                    int iv = i == cnt - 1 ? 0 : i + 1;
                    int ifv = iv == cnt - 1 ? 0 : iv + 1;
                    if (ps[i] == ps[iv])
                    {
                        ps.RemoveAt(iv);
                        break;
                    }
                    Line2D l = new Line2D(ps[i], ps[iv]);
                    // The corner at iv is convex when ifv lies on the winding's side of edge i→iv.
                    // A collinear ifv gives 0 and is skipped.
                    if (fx == l.Position(ps[ifv]))
                    {
                        Triangle2D nt = new Triangle2D(ps[i], ps[iv], ps[ifv]);
                        bool v = true;
                        // Intersection counts boundary points, so any other vertex inside or on
                        // the candidate ear blocks it.
                        for (int j = 0; j < cnt; j++)
                        {
                            if (j != i && j != iv && j != ifv && nt.Intersection(ps[j]))
                            {
                                v = false;
                                break;
                            }
                        }
                        if (v)
                        {
                            // A degenerate ear adds no triangle, but its vertex is still removed.
                            if (!nt.isZero)
                            {
                                tp.Add(nt);
                            }
                            ps.RemoveAt(iv);
                            break;
                        }
                    }
                }
                // A pass with no removal would repeat forever, so null is returned instead.
                if (ps.Count == cnt)
                {
                    return null;// 一轮下来没有可切的角
                }
            }
            Triangle2D t = new Triangle2D(ps[0], ps[1], ps[2]);
            if (!t.isZero)
            {
                tp.Add(t);
            }
            return tp;
        }

        /// <summary>
        /// 多边形方向, 1:顺, -1:逆
        /// </summary>
        /// <param name="ps"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int FangXiang(List<Point2D> ps)
        {
            int fxj = 2;
            // Edges from point i to i + 1 are tried in turn, but not the closing edge. If every
            // other point gives the same Position value, that value is returned; it is 0 when they
            // all lie on the edge's line.
            for (int i = 0; i < ps.Count - 1; i++)
            {
                if (ps[i] == ps[i + 1])
                {
                    continue;
                }
                Line2D l = new Line2D(ps[i], ps[i + 1]);
                bool isc = true;
                fxj = 2;
                for (int j = 0; j < ps.Count; j++)
                {
                    if (j == i || j == i + 1)
                    {
                        continue;
                    }
                    int v = l.Position(ps[j]);
                    if (fxj == 2)
                    {
                        fxj = v;
                    }
                    else if (fxj != v)
                    {
                        isc = false;
                        break;
                    }
                }
                if (isc)
                {
                    return fxj;
                }
            }
            //没有一条边让其他点都在同一侧时(如星形), 按面积的正负定方向
            double s = 0;
            for (int i = 0; i < ps.Count; i++)
            {
                Point2D a = ps[i], b = ps[(i + 1) % ps.Count];
                s += (a.X - b.X) * (a.Y + b.Y);
            }
            return s > 0 ? -1 : s < 0 ? 1 : 0;
        }
    }
}
