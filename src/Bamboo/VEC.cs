/*
 * Stores a 3D vector. * between two vectors gives the dot product, & gives the cross product, and
 * * or / with a double scales. Comparison is lexicographic over X, Y and Z. The struct also
 * provides full and per-plane lengths, a unit Normal that maps the zero vector to zero, and the
 * angle between two vectors. Set methods return modified copies and leave the receiver unchanged,
 * and Rotate multiplies this vector by the value Matrax3D.Rotate returns.
 */
using System;
using System.Runtime.CompilerServices;
namespace Bamboo
{
    public struct VECTOR3D
    {
        public double X;
        public double Y;
        public double Z;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VECTOR3D(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double operator *(VECTOR3D v1, VECTOR3D v2)
        {
            // Dot product: (1,2,3) * (4,5,6) gives 32.
            return v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VECTOR3D operator *(VECTOR3D v, double z)
        {
            return new VECTOR3D(v.X * z, v.Y * z, v.Z * z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VECTOR3D operator *(double z, VECTOR3D v)
        {
            // Same scaling as v * z, so the factor may come first.
            return new VECTOR3D(v.X * z, v.Y * z, v.Z * z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VECTOR3D operator /(VECTOR3D v, double z)
        {
            // Dividing by zero follows IEEE rules and gives infinities or NaN, not an exception.
            return new VECTOR3D(v.X / z, v.Y / z, v.Z / z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(VECTOR3D a, VECTOR3D b)
        {
            return (a.X == b.X && a.Y == b.Y && a.Z == b.Z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(VECTOR3D a, VECTOR3D b)
        {
            return (a.X != b.X || a.Y != b.Y || a.Z != b.Z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator <(VECTOR3D a, VECTOR3D b)
        {
            // Compares X, then Y, then Z; equal vectors give false.
            if (a.X < b.X)
                return true;
            if (a.X > b.X)
                return false;

            if (a.Y < b.Y)
                return true;
            if (a.Y > b.Y)
                return false;

            if (a.Z < b.Z)
                return true;
            if (a.Z > b.Z)
                return false;
            else
                return false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator >(VECTOR3D a, VECTOR3D b)
        {
            // Defined through < with the operands swapped, so the two operators always agree.
            return b < a;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VECTOR3D operator &(VECTOR3D a, VECTOR3D b)
        {
            // Cross product, following the right-hand rule: (1,0,0) & (0,1,0) gives (0,0,1).
            return new VECTOR3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VECTOR3D operator +(VECTOR3D a, VECTOR3D b)
        {
            return new VECTOR3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VECTOR3D operator -(VECTOR3D a, VECTOR3D b)
        {
            return new VECTOR3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VECTOR3D operator -(VECTOR3D a)
        {
            return new VECTOR3D(-a.X, -a.Y, -a.Z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VECTOR3D SetX(double x)
        {
            // Returns a copy with one component replaced; the receiver is not changed.
            return new VECTOR3D(x, this.Y, this.Z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VECTOR3D SetY(double y)
        {
            return new VECTOR3D(this.X, y, this.Z);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VECTOR3D SetZ(double z)
        {
            return new VECTOR3D(this.X, this.Y, z);
        }
        public double Length { [MethodImpl(MethodImplOptions.NoInlining)] get { return Math.Sqrt(X * X + Y * Y + Z * Z); } }
        /// <summary>
        /// LengthXY, LengthYZ and LengthZX each leave out one axis: (3,4,12) gives 5 for LengthXY.
        /// </summary>
        public double LengthXY { [MethodImpl(MethodImplOptions.NoInlining)] get { return Math.Sqrt(X * X + Y * Y); } }
        public double LengthYZ { [MethodImpl(MethodImplOptions.NoInlining)] get { return Math.Sqrt(Y * Y + Z * Z); } }
        public double LengthZX { [MethodImpl(MethodImplOptions.NoInlining)] get { return Math.Sqrt(X * X + Z * Z); } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Distance(VECTOR3D v) { return Math.Sqrt((v.X - X) * (v.X - X) + (v.Y - Y) * (v.Y - Y) + (v.Z - Z) * (v.Z - Z)); }
        public VECTOR3D Normal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                double dist = X * X + Y * Y + Z * Z;
                // The zero vector maps to zero instead of dividing by zero.
                if (dist == 0)
                    return new VECTOR3D(0, 0, 0);
                else
                {
                    double distance = 1 / Math.Sqrt(dist);
                    // Scales by 1/length: (3,4,0) gives (0.6,0.8,0).
                    return new VECTOR3D(X * distance, Y * distance, Z * distance);
                }
            }
        }

        public bool isZero { [MethodImpl(MethodImplOptions.NoInlining)] get {return (X == 0) && (Y == 0) && (Z == 0); } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double Angle(VECTOR3D v)
        {
            double a = this * v;
            double b = this.Length * v.Length;
            // Returns 0 when either vector has zero length.
            if (b == 0) return 0;
            // The clamp keeps rounding error from pushing the cosine past ±1, where Acos would
            // return NaN. The result is in radians, from 0 to π.
            return Math.Acos(Math.Clamp(a / b, -1, 1));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Rounds to three decimals for display, e.g. (1.000,0.333,0.000).
            return string.Format("({0:F3},{1:F3},{2:F3})", Math.Round(X, 3), Math.Round(Y, 3), Math.Round(Z, 3));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (!(obj is VECTOR3D)) return false;
            return this == (VECTOR3D)obj;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VECTOR3D Rotate(VECTOR3D v, double a) { return Matrax3D.Rotate(a, v) * this; }
    }
}
