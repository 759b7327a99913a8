using System;

namespace Bamboo
{
    /// <summary>
    /// Operators and helpers return new vectors and leave their operands unchanged.
    /// </summary>
    public struct VECTOR2D
    {
        public double X;
        public double Y;

        public VECTOR2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Скалярное произведение векторов
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns></returns>
        public static double operator *(VECTOR2D v1, VECTOR2D v2)
        {
            return v1.X * v2.X + v1.Y * v2.Y;
        }

        /// <summary>
        /// Умножение на число
        /// </summary>
        /// <param name="v"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public static VECTOR2D operator *(VECTOR2D v, double z)
        {
            return new VECTOR2D(v.X * z, v.Y * z);
        }

        /// <summary>
        /// Умножение на число
        /// </summary>
        /// <param name="z"></param>
        /// <param name="v"></param>
        /// <returns></returns>
        public static VECTOR2D operator *(double z, VECTOR2D v)
        {
            return new VECTOR2D(v.X * z, v.Y * z);
        }

        /// <summary>
        /// Деление на число
        /// </summary>
        /// <param name="v"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public static VECTOR2D operator /(VECTOR2D v, double z)
        {
            // Dividing by zero gives infinite or NaN components, not an exception.
            return new VECTOR2D(v.X / z, v.Y / z);
        }

        /// <summary>
        /// Взятие обратного вектора
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static VECTOR2D operator -(VECTOR2D v)
        {
            return new VECTOR2D(-v.X, -v.Y);
        }

        /// <summary>
        /// Равенство векторов
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool operator ==(VECTOR2D a, VECTOR2D b)
        {
            // Exact floating-point comparison with no tolerance.
            return a.X == b.X && a.Y == b.Y;
        }

        /// <summary>
        /// Неравенство
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool operator !=(VECTOR2D a, VECTOR2D b)
        {
            return !(a == b);
        }

        public static bool operator <(VECTOR2D a, VECTOR2D b)
        {
            // Lexicographic order: X decides first and Y only breaks ties. Equal vectors give
            // false for both < and >.
            if (a.X < b.X) { return true; } else if (a.X > b.X) return false;
            if (a.Y < b.Y) { return true; } else if (a.Y > b.Y) return false;
            return false;
        }

        public static bool operator >(VECTOR2D a, VECTOR2D b)
        {
            return b < a;
        }

        /// <summary>
        /// Смешанное произведение векторов
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static double operator &(VECTOR2D a, VECTOR2D b)
        {
            // This is the Z component of the 3D cross product. It is positive when b is
            // counterclockwise from a, e.g. (1,0) & (0,1) = 1.
            return a.X * b.Y - a.Y * b.X;
        }

        /// <summary>
        /// Сложение векторов
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static VECTOR2D operator +(VECTOR2D a, VECTOR2D b)
        {
            return new VECTOR2D(a.X + b.X, a.Y + b.Y);
        }

        /// <summary>
        /// Вычитание векторов
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static VECTOR2D operator -(VECTOR2D a, VECTOR2D b)
        {
            return new VECTOR2D(a.X - b.X, a.Y - b.Y);
        }
        /// <summary>
        /// Обратный вектор
        /// </summary>
        public VECTOR2D Reverse { get { return new VECTOR2D(-X, -Y); } }

        /// <summary>
        /// Установка X
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public VECTOR2D SetX(double x)
        {
            return new VECTOR2D(x, Y);
        }

        /// <summary>
        /// Установка Y
        /// </summary>
        /// <param name="y"></param>
        /// <returns></returns>
        public VECTOR2D SetY(double y)
        {
            return new VECTOR2D(X, y);
        }

        /// <summary>
        /// Длина вектора
        /// </summary>
        public double Length { get { return Math.Sqrt(X * X + Y * Y); } }

        /// <summary>
        /// Квадрат длины вектора, без взятия корня
        /// </summary>
        public double LengthNoSqrt { get { return X * X + Y * Y; } }

        /// <summary>
        /// Точка, на которую показывает вектор
        /// </summary>
        public Point2D Point { get { return new Point2D(X, Y, 0); } }

        /// <summary>
        /// Расчет расстояния до другого вектора
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double Distance(VECTOR2D v)
        {
            return Math.Sqrt((v.X - X) * (v.X - X) + (v.Y - Y) * (v.Y - Y));
        }

        /// <summary>
        /// Нормированный вектор
        /// </summary>
        public VECTOR2D Normal
        {
            get
            {
                double s = X * X + Y * Y;
                // A zero vector returns (0, 0) instead of dividing by zero.
                if (s == 0)
                    return new VECTOR2D(0, 0);
                else
                {
                    double t = 1.0 / Math.Sqrt(s);
                    return new VECTOR2D(X * t, Y * t);
                }
            }
        }

        /// <summary>
        /// Проверка на нулевой вектор
        /// </summary>
        public bool isZero { get { return X == 0 && Y == 0; } }

        /// <summary>
        /// Угол вектора
        /// </summary>
        /// <returns></returns>
        public double Angle()
        {
            if (isZero)
                return 0;
            // Acos gives [0, π], and a negative Y mirrors it, so the result lies in [0, 2π). For
            // example, (0,-1) gives 3π/2.
            double r = Math.Acos(X / Length);
            if (Y < 0)
                r = 2 * Math.PI - r;
            return r;
        }

        /// <summary>
        /// Угол к другому вектору
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public double Angle(VECTOR2D v)
        {
            double L = Length * v.Length;
            // If either vector has zero length, the result is 0.
            if (L == 0)
                return 0;
            double C = this * v;
            // The sign comes from the 2D cross product and is positive when v is counterclockwise
            // from this. Opposite vectors give +π.
            double t = X * v.Y - Y * v.X < 0 ? -1 : 1;
            // Rounding can push C / L just past ±1, where Acos returns NaN. The clamp keeps the
            // result in [-π, π].
            return Math.Acos(Math.Clamp(C / L, -1, 1)) * t;
        }

        public override string ToString()
        {
            // Rounds to 3 decimals for display only, not for stored values.
            return String.Format("({0}, {1})", Math.Round(X, 3), Math.Round(Y, 3));
        }



        public override bool Equals(object obj)
        {
            // Any other type, including null, compares unequal.
            if (!(obj is VECTOR2D)) return false;
            return this == (VECTOR2D)obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public VECTOR2D Rotate90(bool isfan = true)
        {
            // true turns counterclockwise, so (1,0) becomes (0,1). false turns clockwise.
            if (isfan)
                return new VECTOR2D(-Y, X);
            else
                return new VECTOR2D(Y, -X);
        }

        public VECTOR2D Rotate180()
        {
            return new VECTOR2D(-X, -Y);
        }

        public VECTOR2D Rotate(double a)
        {
            double c = Math.Cos(a);
            double s = Math.Sin(a);
            // Positive a turns the vector counterclockwise by a radians.
            return new VECTOR2D(X * c - Y * s, X * s + Y * c);
        }
    }
}
