namespace Bamboo
{
    /// <summary>
    /// Трехмерная плоскость
    /// </summary>
    public struct Plane
    {
        /// <summary>
        /// Точка на плоскости
        /// </summary>
        public Point3D Point;

        /// <summary>
        /// Вектор нормали плоскости
        /// </summary>
        public VECTOR3D Vector;

        /// <summary>
        /// Создание плоскости по точке и вектору
        /// </summary>
        /// <param name="v"></param>
        /// <param name="pt"></param>
        public Plane(VECTOR3D v, Point3D pt)
        {
            // v is stored as given and is not normalized.
            Point = pt; Vector = v;
        }

        /// <summary>
        /// Создание плоскости по трем точкам
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <param name="pt3"></param>
        public Plane(Point3D pt1, Point3D pt2, Point3D pt3)
        {
            Point = pt1;
            // The normal is built from the edges pt1→pt2 and pt1→pt3, and pt1 becomes the stored
            // point.
            Vector = (pt2 - pt1) & (pt3 - pt1);
            Vector = Vector.Normal;
        }
    }
}
