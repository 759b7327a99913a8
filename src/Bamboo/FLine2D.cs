namespace Bamboo
{
    /// <summary>
    /// 二维坐标系下的直线，表达式 Ax + By + C = 0
    /// </summary>
    public struct FLine2D
    {
        /// <summary>
        /// A·x + B·y + C = 0 is not normalized, so Parallel and Vertical compare products exactly,
        /// with no tolerance.
        /// </summary>
        public double A;
        public double B;
        public double C;
        /// <summary>
        /// 用两点生成
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="ep"></param>
        public FLine2D(Point2D sp, Point2D ep)
        {
            this.A = ep.Y - sp.Y;
            this.B = sp.X - ep.X;
            this.C = ep.X * sp.Y - sp.X * ep.Y;
        }
        public FLine2D(double x1, double y1, double x2, double y2)
        {
            this.A = y2 - y1;
            this.B = x1 - x2;
            this.C = x2 * y1 - x1 * y2;
        }
        public FLine2D(Line2D l)
        {
            this.A = l.Y2 - l.Y1;
            this.B = l.X1 - l.X2;
            this.C = l.X2 * l.Y1 - l.X1 * l.Y2;
        }
        /// <summary>
        /// 平行于方向向量
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public FLine2D(double x, double y)
        {
            // A line through the origin along (x, y).
            this.A = y;
            this.B = -x;
            this.C = 0;
        }
        /// <summary>
        /// 该直线是否有效
        /// </summary>
        public bool Method { get { return ((A != 0) || (B != 0)); } }
        /// <summary>
        /// 是否与其它直线平行
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        public bool Parallel(FLine2D l)
        {
            // A line with A and B both 0 counts as parallel to every line, and coincident lines
            // also count.
            return A * l.B == l.A * B;
        }
        /// <summary>
        /// 是否垂直
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        public bool Vertical(FLine2D l)
        {
            return A * l.A + l.B * B == 0;
        }
        /// <summary>
        /// 判断直线与直线段的相交情况
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        public int Intersect(Line2D l)
        {
            // Returns 0 when apart or when the line or segment is invalid, and 1 when the ends lie
            // strictly on opposite sides. It returns 3 or 4 when only the start or only the end is
            // exactly on the line, and 5 when both are.
            if (!Method || !l.Method) return 0;//判断这条线的有效性
            double n1 = A * l.X1 + B * l.Y1 + C;
            double n2 = A * l.X2 + B * l.Y2 + C;
            if (n1 == 0 && n2 == 0) return 5;//线重合
            else if (n1 == 0) return 3;//起点在上
            else if (n2 == 0) return 4;//终点在上
            else if ((n1 > 0 && n2 < 0) || (n1 < 0 && n2 > 0)) return 1;//线相交
            else return 0;//不相交
        }
        /// <summary>
        /// 计算与线线的交点
        /// </summary>
        /// <param name="L"></param>
        /// <returns></returns>
        public Point2D? IntersectPt(FLine2D L)
        {
            if (Method && L.Method && !Parallel(L))
            {
                // Cramer's rule. Parallel rules out both B being 0, so y is never divided by 0.
                // Example: y = x with x + y = 2 gives (1,1).
                double x = (B * L.C - C * L.B) / (A * L.B - B * L.A);
                double y = B != 0 ? -(A * x + C) / B : -(L.A * x + L.C) / L.B;
                return new Point2D(x, y, 0);
            }
            return null;
        }
        /// <summary>
        /// 计算线与线段的交点
        /// </summary>
        /// <param name="L"></param>
        /// <returns></returns>
        public Point2D? IntersectPt(Line2D L)
        {
            return IntersectPt(new FLine2D(L));
        }
    }
}
