/*
 * Defines a mutable two-coordinate point value that is built from numbers, a two-element array, a
 * 16-byte buffer or text, and serialised back to bytes or a comma-joined string. Arithmetic
 * operators move the point by another point, a VECTOR2D or a scalar, and the difference of two
 * points produces a VECTOR2D. Comparison operators order points by X and then Y, while Cmp orders
 * them by Y and then X. Rotation turns the point about a centre, and Inside tests it against a
 * polygon by counting crossings of a horizontal line through the point.
 */
using System;
using System.Runtime.CompilerServices;

namespace Bamboo
{
    public struct Point2D
    {
        public double X;
        public double Y;

        /// <summary>
        /// A positive w rounds both coordinates to w decimal places, so (1.236, 4.0, 2) gives
        /// (1.236 → 1.24, 4.0). Zero or a negative w keeps the values as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2D(double nX, double nY, int w = 0)
        {
            if (w > 0)
            {
                this.X = Math.Round(nX, w);
                this.Y = Math.Round(nY, w);
            }
            else
            {
                this.X = nX;
                this.Y = nY;
            }
        }

        /// <summary>
        /// Reads only the first two elements and ignores any later ones.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2D(double[] pt)
        {
            this.X = pt[0];
            this.Y = pt[1];
        }

        /// <summary>
        /// Only a buffer of exactly 16 bytes is decoded, in the same layout the Bytes property
        /// writes. Any other length silently yields the origin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2D(byte[] b)
        {
            if (b.Length == 16)
            {
                this.X = BitConverter.ToDouble(b, 0);
                this.Y = BitConverter.ToDouble(b, 8);
            }
            else
            {
                this.X = 0.0;
                this.Y = 0.0;
            }
        }

        /// <summary>
        /// The text is parsed into doubles by EvmeFen.StrToArr. Fewer than two values gives the
        /// origin, and values after the second are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2D(string v)
        {
            double[] values = EvmeFen.StrToArr<double>(v);
            if (values.Length > 1)
            {
                this.X = values[0];
                this.Y = values[1];
            }
            else
            {
                this.X = 0.0;
                this.Y = 0.0;
            }
        }

        /// <summary>
        /// Packs X into bytes 0 to 7 and Y into bytes 8 to 15, using BitConverter's machine byte
        /// order, so the byte[] constructor can read the buffer back.
        /// </summary>
        public byte[] Bytes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                byte[] b = new byte[16];
                Array.Copy(BitConverter.GetBytes(X), 0, b, 0, 8);
                Array.Copy(BitConverter.GetBytes(Y), 0, b, 8, 8);
                return b;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public Point2D operator +(Point2D p1, Point2D p2)
        {
            return new Point2D(p1.X + p2.X, p1.Y + p2.Y);
        }

        /// <summary>
        /// Subtracting two points gives the displacement from p2 to p1 as a vector, not another
        /// point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public VECTOR2D operator -(Point2D p1, Point2D p2)
        {
            return new VECTOR2D(p1.X - p2.X, p1.Y - p2.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public Point2D operator -(Point2D p1, VECTOR2D v)
        {
            return new Point2D(p1.X - v.X, p1.Y - v.Y);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public Point2D operator +(Point2D p1, VECTOR2D v)
        {
            return new Point2D(p1.X + v.X, p1.Y + v.Y);
        }

        /// <summary>
        /// The scalar is added to both coordinates, so (1,2) + 3 gives (4,5).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public Point2D operator +(Point2D p, double v)
        {
            return new Point2D(p.X + v, p.Y + v);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public Point2D operator -(Point2D p, double v)
        {
            return new Point2D(p.X - v, p.Y - v);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public Point2D operator *(Point2D p, double v)
        {
            return new Point2D(p.X * v, p.Y * v);
        }

        /// <summary>
        /// Division by zero is not checked and follows IEEE rules, giving infinities or NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public Point2D operator /(Point2D p, double v)
        {
            return new Point2D(p.X / v, p.Y / v);
        }

        /// <summary>
        /// Compares exactly with no tolerance, so points that differ only by rounding noise are
        /// unequal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public bool operator ==(Point2D p1, Point2D p2)
        {
            return p1.X == p2.X && p1.Y == p2.Y;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public bool operator !=(Point2D p1, Point2D p2)
        {
            return p1.X != p2.X || p1.Y != p2.Y;
        }

        /// <summary>
        /// Orders lexicographically: X decides first, and Y only breaks ties, so (2,0) &gt; (1,9)
        /// is true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public bool operator >(Point2D p1, Point2D p2)
        {
            if (p1.X > p2.X)
            {
                return true;
            }
            else
            {
                if (p1.X == p2.X && p1.Y > p2.Y)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public bool operator <(Point2D p1, Point2D p2)
        {
            if (p1.X < p2.X)
            {
                return true;
            }
            else
            {
                if (p1.X == p2.X && p1.Y < p2.Y)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the squared distance, which avoids a square root when only distances are
        /// compared, e.g. (0,0) &amp; (3,4) gives 25.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public double operator &(Point2D p1, Point2D p2)
        {
            VECTOR2D v = p1 - p2;
            return v.X * v.X + v.Y * v.Y;
        }

        /// <summary>
        /// The true Euclidean distance, built on the &amp; operator, so (0,0) | (3,4) gives 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public double operator |(Point2D p1, Point2D p2)
        {
            return Math.Sqrt(p1 & p2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (!(obj is Point2D)) { return false; }
            Point2D p = (Point2D)obj;
            if (p.X == this.X && p.Y == this.Y)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each coordinate uses the current culture's number format, and a comma joins the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return (X.ToString() + ',' + Y.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator string(Point2D p)
        {
            return p.X.ToString() + ',' + p.Y.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator Point2D(string s)
        {
            return new Point2D(s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator Point3D(Point2D p)
        {
            return new Point3D(p.X, p.Y, 0);
        }

        /// <summary>
        /// Narrows both coordinates to float, so precision beyond single precision is lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator System.Drawing.PointF(Point2D p)
        {

            return new System.Drawing.PointF((float)p.X, (float)p.Y);

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator Point2D(System.Drawing.PointF p)
        {

            return new Point2D(p.X, p.Y);

        }

        /// <summary>
        /// Rotates about pt, with Si and Co used as the sine and cosine of the angle. For example,
        /// (1,0) about the origin with Si=1 and Co=0 becomes (0,1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2D Rotation(Point2D pt, double Si, double Co)
        {
            double dx = X - pt.X;
            double dy = Y - pt.Y;
            double nx = dx * Co - dy * Si + pt.X;
            double ny = dx * Si + dy * Co + pt.Y;
            return new Point2D(nx, ny);
        }

        /// <summary>
        /// Builds each polygon edge in turn and intersects it with a horizontal line through this
        /// point. Crossings are tallied as left or right of the point, and the point counts as
        /// inside only when both tallies are odd. An empty array leaves both tallies at zero and
        /// returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Inside(Point2D[] ps)
        {
            Line2D edge;
            int left = 0;
            int right = 0;
            for (int i = 0; i < ps.Length; i++)
            {
                // The first iteration closes the polygon by joining the last vertex back to the
                // first.
                if (i == 0)
                {
                    edge = new Line2D(ps[ps.Length - 1], ps[0]);
                }
                else
                {
                    edge = new Line2D(ps[i - 1], ps[i]);
                }
                FLine2D ray = new FLine2D(X, Y, X + 1.0, Y);
                int kind = ray.Intersect(edge);
                if (kind == 0) { continue; }
                switch (kind)
                {
                    // The X of the intersection point decides which side the crossing is counted
                    // on.
                    case 1:
                        Point2D? hit = ray.IntersectPt(edge);
                        if (hit.Value.X < X)
                        {
                            left++;
                        }
                        else
                        {
                            right++;
                        }
                        break;
                    // The edge is counted only when its second endpoint lies above the line. This
                    // keeps a vertex shared by two edges from being tallied twice.
                    case 3:
                        if (edge.Y2 > Y)
                        {
                            if (edge.X1 < X)
                            {
                                left++;
                            }
                            else
                            {
                                right++;
                            }
                        }
                        break;
                    // Mirrors case 3 using the first endpoint, so only the edge extending above
                    // the line is counted.
                    case 4:
                        if (edge.Y1 > Y)
                        {
                            if (edge.X2 < X)
                            {
                                left++;
                            }
                            else
                            {
                                right++;
                            }
                        }
                        break;
                    // For any other nonzero result, a point within the edge's X span returns true
                    // at once, so a point lying on that edge counts as inside.
                    default:
                        if ((X >= edge.X1 && X <= edge.X2) || (X >= edge.X2 && X <= edge.X1))
                        {
                            return true;
                        }
                        break;
                }
            }
            // A point with crossings on only one side, or none, lies outside whatever the parity.
            if (left == 0 || right == 0)
            {
                return false;
            }
            return left % 2 > 0 && right % 2 > 0;
        }

        /// <summary>
        /// Unlike the &lt; operator, this orders by Y first and uses X only to break ties, so (5,1)
        /// sorts before (0,2).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Cmp(Point2D a, Point2D b)
        {
            if (a.Y < b.Y)
            {
                return true;
            }
            return a.Y == b.Y && a.X < b.X;
        }
    }
}
