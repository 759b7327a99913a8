/*
 * Checks Point2D, Point3D, VECTOR2D and VECTOR3D: building from numbers, text and bytes, the
 * operators, even-odd containment in polygons, and vector products, angles and rotations. Inputs
 * are small integers, so each expected value can be worked out by hand.
 */
using System;
using Bamboo;
using Xunit;

namespace Bamboo.Tests
{
    public class PointVectorTests
    {
        [Fact]
        public void Points_BuildFromNumbersBytesAndTextThenCompareAndMeasure()
        {
            var a = new Point2D("1.5,2.5");
            var b = new Point2D(new double[] { 4.5, 6.5 });
            Assert.Equal(new Point2D(1.5, 2.5), a);
            Assert.Equal(a, new Point2D(a.Bytes));
            Assert.Equal("1.5,2.5", a.ToString());
            // Adding points gives a point, while subtracting gives the VECTOR2D between them,
            // (3,4).
            Assert.Equal(new Point2D(6, 9), a + b);
            Assert.Equal(new VECTOR2D(3, 4), b - a);
            // & gives the squared distance 9 + 16 = 25, and | gives the distance 5.
            Assert.Equal(25, a & b);
            Assert.Equal(5, a | b);
            Assert.True(a < b && b > a);
            // The second coordinate decides first: 1 < 2 gives true. When the second coordinates
            // are equal, 5 against 0 gives false.
            Assert.True(Point2D.Cmp(new Point2D(5, 1), new Point2D(0, 2)));
            Assert.False(Point2D.Cmp(new Point2D(5, 2), new Point2D(0, 2)));
            // With arguments 1 and 0, (2,1) about (1,1) is expected at (1,2), a quarter turn
            // counterclockwise.
            Near.Equal(1, 2, new Point2D(2, 1).Rotation(new Point2D(1, 1), 1, 0));

            var p = new Point3D("1,2,3");
            Assert.True(p == new Point3D(new double[] { 1, 2, 3 }));
            Assert.True(p == new Point3D(p.Bytes));
            Assert.True(p.Equals(new Point3D(1, 2, 3)));
            Assert.Equal("1,2,3", p.ToString());
            Assert.True(p + new Point3D(1, 1, 1) == new Point3D(2, 3, 4));
            Assert.Equal(Math.Sqrt(14), new Point3D(0, 0, 0) | p, 12);
            // These points differ only in the last coordinate, 4 against 3.
            Assert.True(new Point3D(1, 2, 4) > p);
        }

        [Fact]
        public void Points_FromMalformedInputAreTheOrigin()
        {
            Assert.Equal(new Point2D(0, 0), new Point2D(new byte[8]));
            // A single field is too few for two coordinates, and the result is expected to be the
            // origin.
            Assert.Equal(new Point2D(0, 0), new Point2D("7"));
            Assert.True(new Point3D(new byte[16]).isZero);
            Assert.True(new Point3D("1,2").isZero);
        }

        [Fact]
        public void Inside_CountsRayCrossingsOnBothSides()
        {
            var square = new[] { new Point2D(0, 0), new Point2D(10, 0), new Point2D(10, 10), new Point2D(0, 10) };
            // A ray from the point crosses the square once from (5,5) and twice or not at all from
            // (15,5).
            Assert.True(new Point2D(5, 5).Inside(square));
            Assert.False(new Point2D(15, 5).Inside(square));
            Assert.True(new Point2D(5, 0).Inside(square));   // on an edge that lies along the ray

            // the ray passes through two vertices of a diamond
            var diamond = new[] { new Point2D(0, -5), new Point2D(5, 0), new Point2D(0, 5), new Point2D(-5, 0) };
            Assert.True(new Point2D(0, 0).Inside(diamond));
            Assert.False(new Point2D(6, 0).Inside(diamond));
        }

        [Fact]
        public void Vectors_ProductsLengthNormalAnglesAndRotations()
        {
            var a = new VECTOR2D(3, 4);
            var b = new VECTOR2D(1, 2);
            // * is the dot product 3 + 8 = 11, and & is the cross product 3·2 − 4·1 = 2.
            Assert.Equal(11, a * b);
            Assert.Equal(2, a & b);
            Assert.Equal(5, a.Length);
            Assert.Equal(0.6, a.Normal.X, 12);
            Assert.Equal(0.8, a.Normal.Y, 12);
            // Angles without an argument fall in 0..2π, so straight down is 1.5π. Against (1,0)
            // the result is signed, giving −π/2.
            Assert.Equal(1.5 * Math.PI, new VECTOR2D(0, -1).Angle(), 12);
            Assert.Equal(-0.5 * Math.PI, new VECTOR2D(0, 1).Angle(new VECTOR2D(1, 0)), 12);
            // Rotate90 turns counterclockwise by default and clockwise when passed false.
            Assert.Equal(new VECTOR2D(-4, 3), a.Rotate90());
            Assert.Equal(new VECTOR2D(4, -3), a.Rotate90(false));
            Assert.Equal(-4, a.Rotate(Math.PI / 2).X, 12);
            Assert.Equal(3, a.Rotate(Math.PI / 2).Y, 12);

            var x = new VECTOR3D(1, 0, 0);
            var y = new VECTOR3D(0, 1, 0);
            // x & y is the cross product, which gives the z unit vector.
            Assert.Equal(new VECTOR3D(0, 0, 1), x & y);
            Assert.Equal(0, x * y);
            Assert.Equal(Math.PI / 2, x.Angle(y), 12);
            Near.Equal(0, 0.6, 0.8, new VECTOR3D(0, 3, 4).Normal);
            Near.Equal(0, 1, 0, x.Rotate(new VECTOR3D(1, 1, 0), Math.PI));
            // A vector lying along the rotation axis stays where it is.
            Near.Equal(2, 2, 0, new VECTOR3D(2, 2, 0).Rotate(new VECTOR3D(1, 1, 0), 1));
        }
    }
}
