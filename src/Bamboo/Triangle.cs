/*
 * Holds raw pointers to three caller-owned Point3D values rather than copies, so writes through
 * them reach the originals.
 */
using System.Runtime.CompilerServices;

namespace Bamboo
{
    public class Triangle
    {
        public unsafe Point3D* Point1;
        public unsafe Point3D* Point2;
        public unsafe Point3D* Point3;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Triangle(ref Point3D pt1, ref Point3D pt2, ref Point3D pt3)
        {
            unsafe
            {
                // Unsafe.AsPointer does not pin, so the pointers stay valid only while the points
                // keep their address.
                Point1 = (Point3D*)Unsafe.AsPointer(ref pt1);
                Point2 = (Point3D*)Unsafe.AsPointer(ref pt2);
                Point3 = (Point3D*)Unsafe.AsPointer(ref pt3);
            }
        }
    }
}
