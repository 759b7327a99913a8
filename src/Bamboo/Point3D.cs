/*
 * Stores a 3D point with exact value equality and a lexicographic X-then-Y-then-Z ordering. It
 * supports arithmetic with VECTOR3D, where subtracting two points yields a vector. A point
 * converts to Point2D by dropping Z. Bytes and the byte[] constructor round-trip the same 24-byte
 * layout. The string constructor parses the comma-separated form ToString produces through
 * EvmeFen.StrToArr.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
namespace Bamboo
{
    /// <summary>
    /// 三维坐标系下的坐标对象
    /// </summary>
    public struct Point3D
    {
        public double X;
        public double Y;
        public double Z;
        /// <summary>
        /// 以坐标值生成对象
        /// </summary>
        /// <param name="nX"></param>
        /// <param name="nY"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3D(double nX, double nY, double nZ)
        {
            X = nX;
            Y = nY;
            Z = nZ;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3D(double[] pt)
        {
            // Needs at least three elements; extra elements are ignored.
            X = pt[0];
            Y = pt[1];
            Z = pt[2];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3D(byte[] b)
        {
            // Any length other than exactly 24 yields the origin. BitConverter uses the machine's
            // byte order, which must match the one Bytes was written with.
            if (b.Length == 24)
            {
                X = BitConverter.ToDouble(b, 0);
                Y = BitConverter.ToDouble(b, 8);
                Z = BitConverter.ToDouble(b, 16);
            }
            else
            {
                X = 0;
                Y = 0;
                Z = 0;
            }
        }
        /// <summary>
        /// 重载坐标相加
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D operator +(Point3D p1, Point3D p2)
        {
            double nX = p1.X + p2.X;
            double nY = p1.Y + p2.Y;
            double nZ = p1.Z + p2.Z;
            return new Point3D(nX, nY, nZ);
        }
        /// <summary>
        /// 重载坐标相减，返回向量
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VECTOR3D operator -(Point3D p1, Point3D p2)
        {
            // Yields the vector from p2 to p1.
            return new VECTOR3D(p1.X - p2.X, p1.Y - p2.Y, p1.Z - p2.Z);
        }
        /// <summary>
        /// 重载是否相等
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(Point3D p1, Point3D p2)
        {
            // Exact comparison with no tolerance, so values differing only by rounding are
            // unequal, and a NaN coordinate never compares equal.
            return p1.X == p2.X && p1.Y == p2.Y && p1.Z == p2.Z;
        }
        /// <summary>
        /// 重载是否不等
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(Point3D p1, Point3D p2)
        {
            return p1.X != p2.X || p1.Y != p2.Y || p1.Z != p2.Z;
        }
        /// <summary>
        /// 重载距离
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double operator |(Point3D p1, Point3D p2)
        {
            // Straight-line distance, the same in either order: (0,0,0) | (3,4,0) gives 5.
            return (p2 - p1).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(Point3D p1, Point3D p2)
        {
            // Compares X, then Y, then Z. (1,5,0) > (1,2,9) is true because Y decides before Z is
            // reached. Equal points give false.
            if (p1.X > p2.X)
                return true;
            if (p1.X < p2.X)
                return false;

            if (p1.Y > p2.Y)
                return true;
            if (p1.Y < p2.Y)
                return false;
            if (p1.Z > p2.Z)
                return true;

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(Point3D p1, Point3D p2)
        {
            // Mirror of > with the same X, Y, Z precedence; equal points give false.
            if (p1.X < p2.X)
                return true;
            if (p1.X > p2.X)
                return false;

            if (p1.Y < p2.Y)
                return true;
            if (p1.Y > p2.Y)
                return false;
            if (p1.Z < p2.Z)
                return true;

            return false;
        }
        /// <summary>
        /// 重载点更新
        /// </summary>
        /// <param name="p"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D operator +(Point3D p, VECTOR3D v)
        {
            // Translates the point by the vector.
            return new Point3D(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        }
        /// <summary>
        /// 重载点更新
        /// </summary>
        /// <param name="p"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D operator -(Point3D p, VECTOR3D v)
        {
            return new Point3D(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        }
        /// <summary>
        /// 重载坐标缩放
        /// </summary>
        /// <param name="p"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D operator *(Point3D p, double z)
        {
            // Scales about the origin: (1,2,3) * 2 gives (2,4,6).
            return new Point3D(p.X * z, p.Y * z, p.Z * z);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            // Anything that is not a boxed Point3D, including null, is unequal.
            if (!(obj is Point3D)) return false;
            return this == (Point3D)obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Writes the "X,Y,Z" form that the string constructor reads back. The numbers use the
            // current culture's formatting.
            return X + "," + Y + "," + Z;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashing falls back to ValueType's default.
            return base.GetHashCode();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator Point2D(Point3D p)
        {
            // Drops Z and passes 0 as Point2D's third argument; To2D builds the same value.
            return new Point2D(p.X, p.Y, 0);
        }
        public Point2D To2D { [MethodImpl(MethodImplOptions.NoInlining)] get { return new Point2D(X, Y, 0); } }

        /// <summary>
        /// Exact test, so tiny nonzero coordinates do not count as zero.
        /// </summary>
        public bool isZero { [MethodImpl(MethodImplOptions.NoInlining)] get {return (X == 0) && (Y == 0) && (Z == 0); } }

        public byte[] Bytes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Layout: X in bytes 0–7, Y in 8–15, Z in 16–23, as the byte[] constructor reads
                // them.
                byte[] b = new byte[24];
                Array.Copy(BitConverter.GetBytes(X), 0, b, 0, 8);
                Array.Copy(BitConverter.GetBytes(Y), 0, b, 8, 8);
                Array.Copy(BitConverter.GetBytes(Z), 0, b, 16, 8);
                return b;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3D(string v)
        {
            // "1,2,3" gives (1,2,3) and "1,,3" gives (1,0,3). "1,2" or null yields the origin
            // because the count is not 3. Non-numeric text throws from the converter.
            double[] L = EvmeFen.StrToArr<double>(v);
            if (L.Length == 3)
            {
                X = L[0];
                Y = L[1];
                Z = L[2];
            }
            else
            {
                X = 0;
                Y = 0;
                Z = 0;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator Point3D(string s)
        {
            return new Point3D(s);
        }
    }
}
