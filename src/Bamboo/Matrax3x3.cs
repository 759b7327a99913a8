/*
 * 3x3 double matrix stored in nine fields named by column then row (C1R0 is column 1, row 0), with
 * determinant, transpose, adjugate, inverse, products and rotation builders. The constructors
 * disagree on order: the nine-parameter one and the CreateRotate helpers fill row by row, while
 * the params one fills column by column. So the same numbers can end up transposed depending on
 * which overload binds. Products with VECTOR3D and Point3D pair the vector with columns, and the
 * axis-angle builders lay out their terms to suit that product.
 */
using System;
using System.Runtime.CompilerServices;
using ST = Bamboo.EncryptString;

namespace Bamboo
{
    /// <summary>
    /// 3X3矩阵
    /// </summary>
    public partial struct Matrax3x3
    {
        public double C0R0;
        public double C1R0;
        public double C2R0;
        public double C0R1;
        public double C1R1;
        public double C2R1;
        public double C0R2;
        public double C1R2;
        public double C2R2;

        /// <summary>
        /// 矩阵初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrax3x3(params double[] vs)
        {
            // Nine or more values are read column by column (vs[1] becomes C0R1), and any extra
            // values are ignored; null or fewer than nine gives the identity. Nine separate double
            // arguments bind to the nine-parameter constructor instead, since C# prefers a
            // normal-form match over a params expansion.
            if (vs != null && vs.Length > 8)
            {
                this.C0R0 = vs[0];////1
                this.C0R1 = vs[1];
                this.C0R2 = vs[2];

                this.C1R0 = vs[3];
                this.C1R1 = vs[4];////1
                this.C1R2 = vs[5];

                this.C2R0 = vs[6];
                this.C2R1 = vs[7];
                this.C2R2 = vs[8];///1
                return;
            }
            this.C0R0 = 1;                   ////1
            this.C1R0 = 0;
            this.C2R0 = 0;

            this.C0R1 = 0;
            this.C1R1 = 1;                   ////1
            this.C2R1 = 0;

            this.C0R2 = 0;
            this.C1R2 = 0;
            this.C2R2 = 1;                   ////1
        }

        /// <summary>
        /// 矩阵初始化
        /// </summary>
        /// <param name="m0"></param>
        /// <param name="m1"></param>
        /// <param name="m2"></param>
        /// <param name="m3"></param>
        /// <param name="m4"></param>
        /// <param name="m5"></param>
        /// <param name="m6"></param>
        /// <param name="m7"></param>
        /// <param name="m8"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrax3x3(double m0, double m1, double m2, double m3, double m4, double m5, double m6, double m7, double m8)
        {
            // Row-major order: (1,2,3, 4,5,6, 7,8,9) sets C1R0 = 2 and C0R1 = 4.
            this.C0R0 = m0;
            this.C1R0 = m1;
            this.C2R0 = m2;

            this.C0R1 = m3;
            this.C1R1 = m4;
            this.C2R1 = m5;

            this.C0R2 = m6;
            this.C1R2 = m7;
            this.C2R2 = m8;
        }

        /// <summary>
        /// 值
        /// </summary>
        public double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Determinant by the rule of Sarrus: three forward diagonal products minus three
                // backward ones. Example: the identity gives 1, and diag(2,3,4) gives 24.
                return C0R0 * C1R1 * C2R2 + C1R0 * C2R1 * C0R2 + C2R0 * C0R1 * C1R2
                    - C2R0 * C1R1 * C0R2 - C1R0 * C0R1 * C2R2 - C0R0 * C2R1 * C1R2;
            }
        }

        /// <summary>
        /// 矩阵初始化
        /// </summary>
        /// <param name="a">角度</param>
        /// <param name="v">矢量</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrax3x3(double a, VECTOR3D v)
        {
            // v is used as given, so the result is a pure rotation only for a unit-length v;
            // Rotate normalizes first. Each term is the Rodrigues entry with row and column
            // swapped (C1R0 holds xy(1−cos) + z·sin). Because the vector product pairs with
            // columns, multiplying this matrix by a vector turns it by a about v following the
            // right-hand rule.
            var cos = Math.Cos(a);
            var sin = Math.Sin(a);
            var m1 = 1 - cos;
            C0R0 = v.X * v.X * m1 + cos; C1R0 = v.X * v.Y * m1 + v.Z * sin; C2R0 = v.X * v.Z * m1 - v.Y * sin;
            C0R1 = v.X * v.Y * m1 - v.Z * sin; C1R1 = v.Y * v.Y * m1 + cos; C2R1 = v.Y * v.Z * m1 + v.X * sin;
            C0R2 = v.X * v.Z * m1 + v.Y * sin; C1R2 = v.Y * v.Z * m1 - v.X * sin; C2R2 = v.Z * v.Z * m1 + cos;
        }

        /// <summary>
        /// 矩阵初始化
        /// </summary>
        /// <param name="vf">矢量</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrax3x3(VECTOR3D vf)
        {
            // The axis is vf & (0,0,1), normalized, and the angle is minus vf.Angle measured to
            // the Z axis. The nine terms follow the same layout as the angle-and-axis constructor.
            VECTOR3D v = ((vf & new VECTOR3D(0, 0, 1)).Normal);
            double a = -vf.Angle(new VECTOR3D(0, 0, 1));
            double cos = Math.Cos(a);
            double sin = Math.Sin(a);
            double m1 = 1 - cos;
            C0R0 = v.X * v.X * m1 + cos; C1R0 = v.X * v.Y * m1 + v.Z * sin; C2R0 = v.X * v.Z * m1 - v.Y * sin;
            C0R1 = v.X * v.Y * m1 - v.Z * sin; C1R1 = v.Y * v.Y * m1 + cos; C2R1 = v.Y * v.Z * m1 + v.X * sin;
            C0R2 = v.X * v.Z * m1 + v.Y * sin; C1R2 = v.Y * v.Z * m1 - v.X * sin; C2R2 = v.Z * v.Z * m1 + cos;
        }

        /// <summary>
        ///  矩阵转置
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrax3x3 Transpose()
        {
            // Feeding the fields in column order to the row-major constructor swaps rows and
            // columns.
            return new Matrax3x3(C0R0, C0R1, C0R2, C1R0, C1R1, C1R2, C2R0, C2R1, C2R2);
        }

        /// <summary>
        /// 矩阵相伴
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrax3x3 Adjoint()
        {
            // Adjugate: each entry is the cofactor of the mirrored position, for example C0R1 =
            // C2R1·C0R2 − C0R1·C2R2, the cofactor of row 0, column 1. Every field is assigned in
            // the initializer, so the result does not depend on the constructor call.
            return new Matrax3x3
            {
                C0R0 = C1R1 * C2R2 - C2R1 * C1R2, C0R1 = C2R1 * C0R2 - C0R1 * C2R2, C0R2 = C0R1 * C1R2 - C1R1 * C0R2,
                C1R0 = C2R0 * C1R2 - C1R0 * C2R2, C1R1 = C0R0 * C2R2 - C2R0 * C0R2, C1R2 = C1R0 * C0R2 - C0R0 * C1R2,
                C2R0 = C1R0 * C2R1 - C2R0 * C1R1, C2R1 = C2R0 * C0R1 - C0R0 * C2R1, C2R2 = C0R0 * C1R1 - C1R0 * C0R1
            };
        }

        /// <summary>
        /// 反矩阵
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrax3x3 Inverse()
        {
            // When Value is 0, the double division yields infinities or NaN rather than an
            // exception.
            return Adjoint() / Value;
        }

        /// <summary>
        /// 字符串
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Values go in row by row (C0R0, C1R0, C2R0 first) to a format string from
            // ST.ejmAsiCMZ.
            string format = ST.ejmAsiCMZ(0);
            return string.Format(format, C0R0, C1R0, C2R0, C0R1, C1R1, C2R1, C0R2, C1R2, C2R2);
        }
    }

    public partial struct Matrax3x3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrax3x3 operator /(Matrax3x3 m, double n)
        {
            return new Matrax3x3(m.C0R0 / n, m.C1R0 / n, m.C2R0 / n, m.C0R1 / n, m.C1R1 / n, m.C2R1 / n, m.C0R2 / n, m.C1R2 / n, m.C2R2 / n);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrax3x3 operator *(Matrax3x3 ma, Matrax3x3 mb)
        {
            // Standard product ma·mb: the entry at row r, column c is row r of ma dotted with
            // column c of mb, and the results go to the row-major constructor. Example: with ma as
            // the identity, the result equals mb.
            return new Matrax3x3(
            ma.C0R0 * mb.C0R0 + ma.C1R0 * mb.C0R1 + ma.C2R0 * mb.C0R2, ma.C0R0 * mb.C1R0 + ma.C1R0 * mb.C1R1 + ma.C2R0 * mb.C1R2, ma.C0R0 * mb.C2R0 + ma.C1R0 * mb.C2R1 + ma.C2R0 * mb.C2R2,
            ma.C0R1 * mb.C0R0 + ma.C1R1 * mb.C0R1 + ma.C2R1 * mb.C0R2, ma.C0R1 * mb.C1R0 + ma.C1R1 * mb.C1R1 + ma.C2R1 * mb.C1R2, ma.C0R1 * mb.C2R0 + ma.C1R1 * mb.C2R1 + ma.C2R1 * mb.C2R2,
            ma.C0R2 * mb.C0R0 + ma.C1R2 * mb.C0R1 + ma.C2R2 * mb.C0R2, ma.C0R2 * mb.C1R0 + ma.C1R2 * mb.C1R1 + ma.C2R2 * mb.C1R2, ma.C0R2 * mb.C2R0 + ma.C1R2 * mb.C2R1 + ma.C2R2 * mb.C2R2
            );
        }

        /// <summary>
        /// 矩阵 * 转为 Vector3
        /// </summary>
        /// <param name="m"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static VECTOR3D operator *(Matrax3x3 m, VECTOR3D v)
        {
            // Each component dots v with a column, not a row: X = C0R0·x + C0R1·y + C0R2·z, which
            // is the same as row vector v times the matrix. Example: CreateRotateZ(a) * (1,0,0)
            // gives (cos a, −sin a, 0).
            return new VECTOR3D(m.C0R0 * v.X + m.C0R1 * v.Y + m.C0R2 * v.Z, m.C1R0 * v.X + m.C1R1 * v.Y + m.C1R2 * v.Z, m.C2R0 * v.X + m.C2R1 * v.Y + m.C2R2 * v.Z);
        }

        /// <summary>
        /// 矩阵 * 转为 Point3D
        /// </summary>
        /// <param name="m"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Point3D operator *(Matrax3x3 m, Point3D v)
        {
            // Uses the same column pairing as the VECTOR3D product.
            return new Point3D(m.C0R0 * v.X + m.C0R1 * v.Y + m.C0R2 * v.Z, m.C1R0 * v.X + m.C1R1 * v.Y + m.C1R2 * v.Z, m.C2R0 * v.X + m.C2R1 * v.Y + m.C2R2 * v.Z);
        }
    }

    public partial struct Matrax3x3
    {
        /// <summary>
        /// 依X轴旋转
        /// </summary>
        /// <param name="a">角度</param>
        /// <returns>矩阵</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrax3x3 CreateRotateX(double a)
        {
            double cos = Math.Cos(a);
            double sin = Math.Sin(a);
            // The arguments are row-major, so row 1 is (0, cos, −sin). Through the vector product,
            // (0,1,0) maps to (0, cos a, −sin a).
            return new Matrax3x3(1.0D, 0, 0, 0, cos, -sin, 0, sin, cos);
        }

        /// <summary>
        /// 依Y轴旋转
        /// </summary>
        /// <param name="a">角度</param>
        /// <returns>矩阵</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrax3x3 CreateRotateY(double a)
        {
            double cos = Math.Cos(a);
            double sin = Math.Sin(a);
            return new Matrax3x3(cos, 0, sin, 0, 1.0D, 0, -sin, 0, cos);
        }

        /// <summary>
        /// 依Z轴旋转
        /// </summary>
        /// <param name="a">角度</param>
        /// <returns>矩阵</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrax3x3 CreateRotateZ(double a)
        {
            double cos = Math.Cos(a);
            double sin = Math.Sin(a);
            return new Matrax3x3(cos, -sin, 0, sin, cos, 0, 0, 0, 1.0D);
        }

        /// <summary>
        /// 围绕矢量旋转
        /// </summary>
        /// <param name="v">矢量</param>
        /// <param name="a">角度</param>
        /// <returns>矩阵</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Matrax3x3 Rotate(VECTOR3D v, double a)
        {
            // Twelve arguments bind to the params constructor, which reads the first nine column
            // by column and ignores the trailing 0, 0, 1. The stored entries then match the
            // angle-and-axis constructor, with the axis normalized here.
            VECTOR3D vx = v.Normal;
            double cos = Math.Cos(a);
            double sin = Math.Sin(a);
            double x1 = 1 - cos;
            return new Matrax3x3(
             vx.X * vx.X * x1 + cos, vx.X * vx.Y * x1 - vx.Z * sin, vx.X * vx.Z * x1 + vx.Y * sin,
             vx.X * vx.Y * x1 + vx.Z * sin, vx.Y * vx.Y * x1 + cos, vx.Y * vx.Z * x1 - vx.X * sin,
             vx.Z * vx.X * x1 - vx.Y * sin, vx.Z * vx.Y * x1 + vx.X * sin, vx.Z * vx.Z * x1 + cos,
             0, 0, 1);
        }
    }
}
