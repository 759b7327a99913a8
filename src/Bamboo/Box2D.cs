/*
 * Axis-aligned rectangle held as two corners (X1, Y1) and (X2, Y2), with overlap and containment
 * tests, union, translation, expansion, rotation into a bounding box and a 32-byte form. The
 * overlap and containment tests compare X1 with X2 and Y1 with Y2 directly, so they expect X1 <=
 * X2 and Y1 <= Y2. Width and Height take absolute differences instead. A box whose two corners
 * coincide counts as empty, and Union skips such a box.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using ST = Bamboo.EncryptString;

namespace Bamboo
{
    public struct Box2D
    {
        public double X1;
        public double Y1;
        public double X2;
        public double Y2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Box2D(double nX1, double nY1, double nX2, double nY2)
        {
            this.X1 = nX1;
            this.Y1 = nY1;
            this.X2 = nX2;
            this.Y2 = nY2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Box2D(Point2D p1, Point2D p2)
        {
            this.X1 = p1.X;
            this.Y1 = p1.Y;
            this.X2 = p2.X;
            this.Y2 = p2.Y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Box2D(byte[] b)
        {
            // Reads four doubles in X1, Y1, X2, Y2 order at offsets 0, 8, 16 and 24, in
            // BitConverter's machine byte order, which is the layout Bytes writes, so new
            // Box2D(box.Bytes) restores the values. Any other length gives the all-zero box, which
            // isZero reports as empty.
            if (b.Length == 32)
            {

                this.X1 = BitConverter.ToDouble(b, 0);
                this.Y1 = BitConverter.ToDouble(b, 8);
                this.X2 = BitConverter.ToDouble(b, 16);
                this.Y2 = BitConverter.ToDouble(b, 24);
            }
            else
            {
                this.X1 = 0;
                this.Y1 = 0;
                this.X2 = 0;
                this.Y2 = 0;
            }
        }

        #region Intersect

        /// <summary>
        /// 相交
        /// </summary>
        /// <param name="b">另一个对象</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean Intersection(Box2D b)
        {
            // Boxes are disjoint only if, on some axis, the larger lower bound exceeds the smaller
            // upper bound. Touching counts as overlap: X ranges [0,2] and [2,4] give 2 > 2, which
            // is false.
            if (Math.Max(this.X1, b.X1) > Math.Min(this.X2, b.X2)
                || Math.Max(this.Y1, b.Y1) > Math.Min(this.Y2, b.Y2))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 直线是否经过包含
        /// </summary>
        /// <param name="L"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Intersection(Line2D L)
        {
            // A segment that starts inside or on the box counts even when it crosses no edge.
            // Otherwise, any positive Line2D.Intersect result against one of the four edges (X1
            // side, Y2 side, X2 side, Y1 side) counts.
            if (Intersection(L.StartPoint))
            {
                return true;
            }
            if (L.Intersect(new Line2D(this.X1, this.Y1, this.X1, this.Y2)) > 0)
            {
                return true;
            }
            if (L.Intersect(new Line2D(this.X1, this.Y2, this.X2, this.Y2)) > 0)
            {
                return true;
            }
            if (L.Intersect(new Line2D(this.X2, this.Y2, this.X2, this.Y1)) > 0)
            {
                return true;
            }
            if (L.Intersect(new Line2D(this.X2, this.Y1, this.X1, this.Y1)) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 点是否包含
        /// </summary>
        /// <param name="P"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Intersection(Point2D P)
        {
            // Bounds are inclusive: a point on an edge or corner is contained. With X1 > X2 or Y1
            // > Y2, no point passes.
            if (P.X < this.X1 || P.X > this.X2 || P.Y < this.Y1 || P.Y > this.Y2)
            {
                return false;
            }
            return true;
        }

        #endregion


        #region 重载运算符 +-
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Box2D operator +(Box2D b, Point2D v)
        {
            return new Box2D(b.X1 + v.X, b.Y1 + v.Y, b.X2 + v.X, b.Y2 + v.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Box2D operator -(Box2D b, Point2D v)
        {
            return new Box2D(b.X1 - v.X, b.Y1 - v.Y, b.X2 - v.X, b.Y2 - v.Y);
        }
        #endregion

        /// <summary>
        /// 转为字节
        /// </summary>
        /// <returns></returns>
        public byte[] Bytes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                byte[] b = new byte[32];
                Array.Copy(BitConverter.GetBytes(this.X1), 0, b, 0, 8);
                Array.Copy(BitConverter.GetBytes(this.Y1), 0, b, 8, 8);
                Array.Copy(BitConverter.GetBytes(this.X2), 0, b, 16, 8);
                Array.Copy(BitConverter.GetBytes(this.Y2), 0, b, 24, 8);
                return b;
            }
        }

        /// <summary>
        /// 宽
        /// </summary>
        public double Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Math.Abs(this.X2 - this.X1);
            }
        }

        /// <summary>
        /// 高
        /// </summary>
        public double Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Math.Abs(this.Y2 - this.Y1);
            }
        }

        /// <summary>
        /// 中心点
        /// </summary>
        public Point2D Center
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Point2D((this.X1 + this.X2) / 2, (this.Y1 + this.Y2) / 2);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Box2D Union(Box2D b)
        {
            if (this.isZero)
            {
                return b;
            }
            else if (b.isZero)
            {
                return new Box2D(this.X1, this.Y1, this.X2, this.Y2);
            }
            // Covers both boxes, taking lower bounds from X1, Y1 and upper bounds from X2, Y2
            // through EvmeFen.Min and EvmeFen.Max.
            return new Box2D(EvmeFen.Min(X1, b.X1), EvmeFen.Min(Y1, b.Y1), EvmeFen.Max(X2, b.X2), EvmeFen.Max(Y2, b.Y2));
        }

        /// <summary>
        /// 空对象
        /// </summary>
        public bool isZero
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Both axes must collapse, and they are compared exactly. So (1, 1, 1, 5) has zero
                // width but is not empty, and Union still uses it.
                return this.X1 == this.X2 && this.Y1 == this.Y2;
            }
        }

        /// <summary>
        /// 矩形旋转一定角度后的最小外矩形这个最小外矩形的边与X轴平行
        /// </summary>
        /// <param name="a">弧度</param>
        /// <returns>box</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Box2D Rotation(Point2D pt, double a, out Point2D[] ps)
        {
            // Corners are rotated about pt by a radians (x' = px + dx·cos − dy·sin, y' = py +
            // dx·sin + dy·cos) and stored in ps as (X1,Y1), (X1,Y2), (X2,Y2), (X2,Y1); the result
            // is the axis-aligned box around them. Example: (0,0,2,1) about the origin with a =
            // π/2 gives corners of about (0,0), (−1,0), (−1,2), (0,2), and the box (−1,0,0,2).
            ps = new Point2D[4];
            double sin = Math.Sin(a);
            double cos = Math.Cos(a);
            double 横左x = this.X1 - pt.X;
            double 竖上y = this.Y1 - pt.Y;

            double 横右x = this.X2 - pt.X;
            double 竖下y = this.Y2 - pt.Y;

            ps[0] = new Point2D(pt.X + 横左x * cos - 竖上y * sin, pt.Y + 横左x * sin + 竖上y * cos);
            ps[1] = new Point2D(pt.X + 横左x * cos - 竖下y * sin, pt.Y + 横左x * sin + 竖下y * cos);
            ps[2] = new Point2D(pt.X + 横右x * cos - 竖下y * sin, pt.Y + 横右x * sin + 竖下y * cos);
            ps[3] = new Point2D(pt.X + 横右x * cos - 竖上y * sin, pt.Y + 横右x * sin + 竖上y * cos);

            // The corner variables are reused to hold the extremes, so the result has X1 <= X2 and
            // Y1 <= Y2 even when the input box is unordered.
            横左x = ps.Min(p => p.X); 竖上y = ps.Min(p => p.Y);
            横右x = ps.Max(p => p.X); 竖下y = ps.Max(p => p.Y);
            return new Box2D(横左x, 竖上y, 横右x, 竖下y);
        }

        /// <summary>
        /// 字符串格式
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Coordinates come in X1, Y1, X2, Y2 order, each formatted with the current culture
            // and joined by separators from ST.ejmAsiCMZ.
            return this.X1.ToString() + ST.ejmAsiCMZ(78) + this.Y1.ToString()
            + ST.ejmAsiCMZ(84) + this.X2.ToString() + ST.ejmAsiCMZ(90) + this.Y2.ToString();
        }

        /// <summary>
        /// 扩大矩形范围
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Box2D Expand(double v)
        {
            // A negative v shrinks the box. Shrinking past half the width or height leaves X1 > X2
            // or Y1 > Y2, which the box and point Intersection tests treat as empty.
            return new Box2D(this.X1 - v, this.Y1 - v, this.X2 + v, this.Y2 + v);
        }
    }
}
