/*
 * Assertion helpers for these tests that compare each coordinate of a 2D point, 3D point or 3D
 * vector in turn.
 */
using Bamboo;
using Xunit;

namespace Bamboo.Tests
{
    // Compares coordinates to 9 decimal places.
    static class Near
    {
        public static void Equal(double x, double y, Point2D actual)
        {
            Assert.Equal(x, actual.X, 9);
            Assert.Equal(y, actual.Y, 9);
        }

        public static void Equal(double x, double y, double z, Point3D actual)
        {
            Assert.Equal(x, actual.X, 9);
            Assert.Equal(y, actual.Y, 9);
            Assert.Equal(z, actual.Z, 9);
        }

        /// <summary>
        /// The vector is copied into a Point3D so the point overload does the comparison.
        /// </summary>
        public static void Equal(double x, double y, double z, VECTOR3D actual)
        {
            Equal(x, y, z, new Point3D(actual.X, actual.Y, actual.Z));
        }
    }
}
