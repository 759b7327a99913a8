/*
 * Represents a 3D affine transform as a 4×4 matrix of doubles, with fields named by column then
 * row. Static factories build translation, axis rotations, axis-angle rotation, mirror and scale
 * matrices. The product operator composes two transforms, and the other `*` overloads apply a
 * transform to 3D and 2D points and vectors. GetArray and the explicit cast flatten the matrix
 * into a 16-element column-major array; the cast negates and re-projects the translation first.
 * Most operations read only the upper 3×3 block and the C3 translation column, assuming the bottom
 * row is 0,0,0,1.
 */
using System;

namespace Bamboo
{
    //матрица трансформации
    public struct Matrax3D
    {
        /// <summary>
        /// In `CxRy`, x is the column and y the row. Multiplication and the point and vector
        /// transforms never read C0R3, C1R3, C2R3 or C3R3.
        /// </summary>
        public double C0R0, C1R0, C2R0, C3R0,
	                C0R1, C1R1, C2R1, C3R1,
	                C0R2, C1R2, C2R2, C3R2,
	                C0R3, C1R3, C2R3, C3R3;

        /// <summary>
        /// The array is read in column-major order: vs[0..3] fill column 0, vs[12..14] are the
        /// translation. Entries past index 15 are ignored, and null or fewer than 16 values gives
        /// the identity. For this struct, `new Matrax3D()` with no arguments does not reach this
        /// constructor and yields all zeros; `new Matrax3D(null)` yields the identity.
        /// </summary>
        public Matrax3D(params double[] vs)
        {
            if (vs != null && vs.Length > 15)
            {
                C0R0 = vs[0]; C0R1 = vs[1]; C0R2 = vs[2]; C0R3 = vs[3];
                C1R0 = vs[4]; C1R1 = vs[5]; C1R2 = vs[6]; C1R3 = vs[7];
                C2R0 = vs[8]; C2R1 = vs[9]; C2R2 = vs[10]; C2R3 = vs[11];
                C3R0 = vs[12]; C3R1 = vs[13]; C3R2 = vs[14]; C3R3 = vs[15];
            }
            else
            {
                C0R0 = 1; C0R1 = 0; C0R2 = 0; C0R3 = 0;
                C1R0 = 0; C1R1 = 1; C1R2 = 0; C1R3 = 0;
                C2R0 = 0; C2R1 = 0; C2R2 = 1; C2R3 = 0;
                C3R0 = 0; C3R1 = 0; C3R2 = 0; C3R3 = 1;
            }
        }

        /// <summary>
        /// VectorX, VectorY and VectorZ read across rows 0–2 of the 3×3 block, taking one entry
        /// from each of columns 0–2. VectorM reads the translation column.
        /// </summary>
        public VECTOR3D VectorX { get { return new VECTOR3D(C0R0, C1R0, C2R0); } }
        public VECTOR3D VectorY { get { return new VECTOR3D(C0R1, C1R1, C2R1); } }
        public VECTOR3D VectorZ { get { return new VECTOR3D(C0R2, C1R2, C2R2); } }
        public VECTOR3D VectorM { get { return new VECTOR3D(C3R0, C3R1, C3R2); } }

        //умножение матриц
        public static Matrax3D operator *(Matrax3D a, Matrax3D b)
        {
            double[] M = new double[16];
            // Row of a times column of b over the 3×3 blocks, so `(a*b)*p` equals `a*(b*p)`: b is
            // applied first. Example: Translated(1,0,0) * RotateMatrixZ(π/2) sends (1,0,0) to
            // (0,1,0), then to (1,1,0).
            M[0] = a.C0R0 * b.C0R0 + a.C1R0 * b.C0R1 + a.C2R0 * b.C0R2;
            M[1] = a.C0R1 * b.C0R0 + a.C1R1 * b.C0R1 + a.C2R1 * b.C0R2;
            M[2] = a.C0R2 * b.C0R0 + a.C1R2 * b.C0R1 + a.C2R2 * b.C0R2;

            M[4] = a.C0R0 * b.C1R0 + a.C1R0 * b.C1R1 + a.C2R0 * b.C1R2;
            M[5] = a.C0R1 * b.C1R0 + a.C1R1 * b.C1R1 + a.C2R1 * b.C1R2;
            M[6] = a.C0R2 * b.C1R0 + a.C1R2 * b.C1R1 + a.C2R2 * b.C1R2;

            M[8] = a.C0R0 * b.C2R0 + a.C1R0 * b.C2R1 + a.C2R0 * b.C2R2;
            M[9] = a.C0R1 * b.C2R0 + a.C1R1 * b.C2R1 + a.C2R1 * b.C2R2;
            M[10] = a.C0R2 * b.C2R0 + a.C1R2 * b.C2R1 + a.C2R2 * b.C2R2;

            // New translation = a's 3×3 block times b's translation, plus a's translation.
            M[12] = a.C0R0 * b.C3R0 + a.C1R0 * b.C3R1 + a.C2R0 * b.C3R2 + a.C3R0;
            M[13] = a.C0R1 * b.C3R0 + a.C1R1 * b.C3R1 + a.C2R1 * b.C3R2 + a.C3R1;
            M[14] = a.C0R2 * b.C3R0 + a.C1R2 * b.C3R1 + a.C2R2 * b.C3R2 + a.C3R2;
            // M[3], M[7] and M[11] stay 0 and C3R3 is forced to 1, whatever row 3 of either
            // operand held.
            M[15] = 1f;
            return new Matrax3D(M);

        }

        //умножение на вектор
        public static Point3D operator *(Matrax3D a, Point3D p)
        {
            // x' = x·C0R0 + y·C1R0 + z·C2R0 + C3R0, and likewise for rows 1 and 2.
            return new Point3D((p.X * a.C0R0) + (p.Y * a.C1R0) + (p.Z * a.C2R0) + a.C3R0, (p.X * a.C0R1) + (p.Y * a.C1R1) + (p.Z * a.C2R1) + a.C3R1, (p.X * a.C0R2) + (p.Y * a.C1R2) + (p.Z * a.C2R2) + a.C3R2);
        }

        //умножение на вектор
        public static VECTOR3D operator *(Matrax3D a, VECTOR3D p)
        {
            // Uses the same formula as the Point3D overload, so the translation column is added to
            // the vector too.
            return new VECTOR3D((p.X * a.C0R0) + (p.Y * a.C1R0) + (p.Z * a.C2R0) + a.C3R0, (p.X * a.C0R1) + (p.Y * a.C1R1) + (p.Z * a.C2R1) + a.C3R1, (p.X * a.C0R2) + (p.Y * a.C1R2) + (p.Z * a.C2R2) + a.C3R2);
        }

        /// <summary>
        /// Трансформация двухмерной точки согласно матрице
        /// </summary>
        /// <param name="a"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Point2D operator *(Matrax3D a, Point2D p)
        {
            // Uses only the upper-left 2×2 entries and the first two translation entries; z and
            // column 2 are not read.
            return new Point2D((p.X * a.C0R0) + (p.Y * a.C1R0) + a.C3R0, (p.X * a.C0R1) + (p.Y * a.C1R1) + a.C3R1, 0);
        }

        public static VECTOR2D operator *(Matrax3D a, VECTOR2D p)
        {
            return new VECTOR2D((p.X * a.C0R0) + (p.Y * a.C1R0) + a.C3R0, (p.X * a.C0R1) + (p.Y * a.C1R1) + a.C3R1);
        }

        /// <summary>
        /// Смещение матрицы
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        public void Move(double x, double y, double z)
        {
            // Mutates this struct in place. Calling it on a copy, such as a value returned from a
            // property, leaves the original unchanged.
            VECTOR3D M = new VECTOR3D(x, y, z);

            // Each translation entry is reduced by the scalar VECTOR3D product of (x,y,z) with the
            // column-0, column-1 or column-2 entries taken down rows 0–2.
            C3R0 -= new VECTOR3D(C0R0, C0R1, C0R2) * M;
            C3R1 -= new VECTOR3D(C1R0, C1R1, C1R2) * M;
            C3R2 -= new VECTOR3D(C2R0, C2R1, C2R2) * M;
        }

        /// <summary>
        /// Создание матрицы а смещением на x,y,z
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public static Matrax3D Translated(double x, double y, double z)
        {
            double[] M = new double[16];

            M[0] = 1; M[5] = 1; M[10] = 1;
            // Example: Translated(1,2,3) * (0,0,0) gives (1,2,3).
            M[12] = x; M[13] = y; M[14] = z; M[15] = 1;

            return new Matrax3D(M);
        }

        /// <summary>
        /// Матрица вращения вокруг X
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static Matrax3D RotateMatrixX(double a)
        {
            // Counter-clockwise about +X for positive a: y' = y·cos − z·sin and z' = y·sin +
            // z·cos. Example: a = π/2 sends (0,1,0) to (0,0,1).
            double cos = System.Math.Cos(a);
            double sin = System.Math.Sin(a);

            double[] M = new double[16];

            M[0] = 1;
            M[5] = cos; M[6] = sin;
            M[9] = -sin; M[10] = cos;
            M[15] = 1;

            return new Matrax3D(M);
        }

        /// <summary>
        /// Матрица вращения вокруг Y
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static Matrax3D RotateMatrixY(double a)
        {
            double cos = System.Math.Cos(a);
            double sin = System.Math.Sin(a);

            double[] M = new double[16];

            // Gives x' = x·cos + z·sin and z' = −x·sin + z·cos. Example: a = π/2 sends (0,0,1) to
            // (1,0,0).
            M[0] = cos; M[2] = -sin;
            M[5] = 1;
            M[8] = sin; M[10] = cos;
            M[15] = 1;

            return new Matrax3D(M);
        }

        /// <summary>
        /// Матрица вращения вокруг Z
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public static Matrax3D RotateMatrixZ(double a)
        {
            double cos = System.Math.Cos(a);
            double sin = System.Math.Sin(a);

            double[] M = new double[16];

            // Gives x' = x·cos − y·sin and y' = x·sin + y·cos. Example: a = π/2 sends (1,0,0) to
            // (0,1,0).
            M[0] = cos; M[1] = sin;
            M[4] = -sin; M[5] = cos;
            M[10] = 1;
            M[15] = 1;

            return new Matrax3D(M);
        }

        /// <summary>
        /// Трансформированная матрица
        /// </summary>
        /// <returns></returns>
        public Matrax3D Transpose()
        {
            // R starts all zero, so its translation column stays 0 and the three products below
            // are 0 for finite inputs.
            Matrax3D R = new Matrax3D();
            R.C0R3 = R.C0R3 * -C0R3;
            R.C1R3 = R.C1R3 * -C1R3;
            R.C2R3 = R.C2R3 * -C2R3;
            R.C3R3 = 1;

            // Each entry is a 2×2 cofactor placed at the mirrored position, which builds the
            // adjugate of the 3×3 block. Dividing it by the determinant below gives the inverse of
            // that block.
            R.C0R0 = C1R1 * C2R2 - C1R2 * C2R1;
            R.C1R0 = C1R2 * C2R0 - C1R0 * C2R2;
            R.C2R0 = C1R0 * C2R1 - C1R1 * C2R0;

            R.C0R1 = C0R2 * C2R1 - C0R1 * C2R2;
            R.C1R1 = C0R0 * C2R2 - C0R2 * C2R0;
            R.C2R1 = C0R1 * C2R0 - C0R0 * C2R1;

            R.C0R2 = C0R1 * C1R2 - C0R2 * C1R1;
            R.C1R2 = C0R2 * C1R0 - C0R0 * C1R2;
            R.C2R2 = C0R0 * C1R1 - C0R1 * C1R0;

            // When the determinant is 0, these double divisions produce infinities or NaN; no
            // exception is thrown.
            double v = this.Value;

            R.C0R0 /= v;
            R.C0R1 /= v;
            R.C0R2 /= v; R.C1R0 /= v; R.C1R1 /= v; R.C1R2 /= v; R.C2R0 /= v; R.C2R1 /= v; R.C2R2 /= v;

            return R;
        }

        public double[] GetArray()
        {
            // Copies the 3×3 block and translation as stored into column-major order. Slots 3, 7
            // and 11 are always 0 and slot 15 is 1.
            double[] M = new double[16];
            M[0] = C0R0;
            M[1] = C0R1;
            M[2] = C0R2;
            M[4] = C1R0;
            M[5] = C1R1;
            M[6] = C1R2;
            M[8] = C2R0;
            M[9] = C2R1;
            M[10] = C2R2;
            M[12] = C3R0;
            M[13] = C3R1;
            M[14] = C3R2;
            M[15] = 1;
            return M;
        }

        public static explicit operator double[](Matrax3D m)
        {
            // Unlike GetArray, the translation written to slots 12–14 is the negated product of
            // each row of the 3×3 block with the stored translation.
            VECTOR3D vm = new VECTOR3D(m.C3R0, m.C3R1, m.C3R2);
            double[] M = new double[16];
            M[0] = m.C0R0;
            M[1] = m.C0R1;
            M[2] = m.C0R2;
            M[4] = m.C1R0;
            M[5] = m.C1R1;
            M[6] = m.C1R2;
            M[8] = m.C2R0;
            M[9] = m.C2R1;
            M[10] = m.C2R2;
            // Row 0 (C0R0, C1R0, C2R0) combined with vm. Rows 1 and 2 follow the same pattern.
            M[12] = -(new VECTOR3D(m.C0R0, m.C1R0, m.C2R0) * vm);
            M[13] = -(new VECTOR3D(m.C0R1, m.C1R1, m.C2R1) * vm);
            M[14] = -(new VECTOR3D(m.C0R2, m.C1R2, m.C2R2) * vm);
            M[15] = 1;
            return M;
        }

        /// <summary>
        /// Сложение матриц
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Matrax3D operator +(Matrax3D a, Matrax3D b)
        {
            // Adds element by element over all 16 fields, including C3R3. The sum of two
            // identities therefore has C3R3 = 2.
            return new Matrax3D() { C0R0 = a.C0R0 + b.C0R0, C0R1 = a.C0R1 + b.C0R1, C0R2 = a.C0R2 + b.C0R2, C0R3 = a.C0R3 + b.C0R3, C1R0 = a.C1R0 + b.C1R0, C1R1 = a.C1R1 + b.C1R1, C1R2 = a.C1R2 + b.C1R2, C1R3 = a.C1R3 + b.C1R3, C2R0 = a.C2R0 + b.C2R0, C2R1 = a.C2R1 + b.C2R1, C2R2 = a.C2R2 + b.C2R2, C2R3 = a.C2R3 + b.C2R3, C3R0 = a.C3R0 + b.C3R0, C3R1 = a.C3R1 + b.C3R1, C3R2 = a.C3R2 + b.C3R2, C3R3 = a.C3R3 + b.C3R3 };
        }

        /// <summary>
        /// Вычитание матриц
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Matrax3D operator -(Matrax3D a, Matrax3D b)
        {
            return new Matrax3D() { C0R0 = a.C0R0 - b.C0R0, C0R1 = a.C0R1 - b.C0R1, C0R2 = a.C0R2 - b.C0R2, C0R3 = a.C0R3 - b.C0R3, C1R0 = a.C1R0 - b.C1R0, C1R1 = a.C1R1 - b.C1R1, C1R2 = a.C1R2 - b.C1R2, C1R3 = a.C1R3 - b.C1R3, C2R0 = a.C2R0 - b.C2R0, C2R1 = a.C2R1 - b.C2R1, C2R2 = a.C2R2 - b.C2R2, C2R3 = a.C2R3 - b.C2R3, C3R0 = a.C3R0 - b.C3R0, C3R1 = a.C3R1 - b.C3R1, C3R2 = a.C3R2 - b.C3R2, C3R3 = a.C3R3 - b.C3R3 };
        }

        /// <summary>
        /// Определитель матрицы
        /// </summary>
        public double Value
        {
            get
            {
                // Determinant of the upper-left 3×3 block only, expanded by the rule of Sarrus;
                // row 3 and column 3 do not contribute.
                return (C0R0 * C1R1 * C2R2 + C0R1 * C1R2 * C2R0 + C0R2 * C1R0 * C2R1 - C0R2 * C1R1 * C2R0 - C0R1 * C1R0 * C2R2 - C0R0 * C1R2 * C2R1);
            }
        }

        /// <summary>
        /// Матрица относительно вектора
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static Matrax3D MirrorMatrix(VECTOR3D v)
        {
            // Starts from the identity so the translation column is zero and C3R3 is 1.
            Matrax3D M = new Matrax3D(null);
            double a = v.Length;
            // The block becomes 2·v·vᵀ/|v|² − I. It keeps v and negates directions perpendicular
            // to it; for example, v = (1,0,0) gives diag(1,−1,−1). A zero-length v gives 0/0,
            // which makes the entries NaN.
            M.C0R0 = (v.X * v.X) * 2 / a / a - 1;
            M.C1R1 = (v.Y * v.Y) * 2 / a / a - 1;
            M.C2R2 = (v.Z * v.Z) * 2 / a / a - 1;
            M.C1R0 = M.C0R1 = v.X * v.Y * 2 / a / a;
            M.C2R0 = M.C0R2 = v.X * v.Z * 2 / a / a;
            M.C2R1 = M.C1R2 = v.Z * v.Y * 2 / a / a;
            return M;
        }

        /// <summary>
        /// Матрица вращения вокруг вектора
        /// </summary>
        /// <param name="ang"></param>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static Matrax3D Rotate(double ang, VECTOR3D dir)
        {
            // Identity start leaves the translation at zero.
            Matrax3D M = new Matrax3D(null);
            dir = dir.Normal;
            double co = Math.Cos(ang), si = Math.Sin(ang), s = 1 - co;

            // The off-diagonal signs put the sine terms opposite to RotateMatrixZ. With dir along
            // +Z, this equals RotateMatrixZ(−ang); for example, ang = π/2 sends (1,0,0) to
            // (0,−1,0).
            M.C0R0 = dir.X * dir.X * (s) + co;
            M.C0R1 = dir.X * dir.Y * (s) - dir.Z * si;
            M.C0R2 = dir.X * dir.Z * (s) + dir.Y * si;

            M.C1R0 = dir.Y * dir.X * s + dir.Z * si;
            M.C1R1 = dir.Y * dir.Y * s + co;
            M.C1R2 = dir.Y * dir.Z * s - dir.X * si;

            M.C2R0 = dir.Z * dir.X * s - dir.Y * si;
            M.C2R1 = dir.Z * dir.Y * s + dir.X * si;
            M.C2R2 = dir.Z * dir.Z * s + co;

            return M;
        }

        /// <summary>
        /// Матрица масштабирования
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public static Matrax3D ScaleMatrix(double x, double y, double z)
        {
            // Overwrites the identity diagonal, so the translation stays zero.
            return new Matrax3D(null) { C0R0 = x, C1R1 = y, C2R2 = z };
        }

        public override string ToString()
        {
            // Each printed line lists one column (C0 first), following the constructor's array
            // order. Values are shown right-aligned in width 5 with two decimals.
            string str = "({0,5:F2} {1,5:F2} {2,5:F2} {3,5:F2}\n{4,5:F2} {5,5:F2} {6,5:F2} {7,5:F2}\n{8,5:F2} {9,5:F2} {10,5:F2} {11,5:F2}\n{12,5:F2} {13,5:F2} {14,5:F2} {15,5:F2})\n";
            return string.Format(str, C0R0, C0R1, C0R2, C0R3, C1R0, C1R1, C1R2, C1R3, C2R0, C2R1, C2R2, C2R3, C3R0, C3R1, C3R2, C3R3);
        }

    }
}
