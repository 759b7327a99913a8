/*
 * Checks Box2D overlap, union, growth, rotation and serialization, then Triangle2D point tests and
 * Section, which splits a polygon into triangles. Section results are judged by count and by total
 * area, with each triangle's area taken as half the absolute cross product of two edge vectors. It
 * also checks that Triangle keeps pointers to the caller's points and that a Plane from three
 * points has a unit normal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bamboo;
using Xunit;

namespace Bamboo.Tests
{
    public class ShapeTests
    {
        [Fact]
        public void Box2D_OverlapsUnionSizeRotationBytesAndText()
        {
            var b = new Box2D(0, 0, 10, 10);
            Assert.True(b.Intersection(new Box2D(5, 5, 15, 15)));
            Assert.False(b.Intersection(new Box2D(11, 0, 12, 1)));
            // Segments count when they cross an edge or lie wholly inside, as (2,2)–(8,8) does.
            Assert.True(b.Intersection(new Line2D(-5, 5, 5, 5)));
            Assert.True(b.Intersection(new Line2D(2, 2, 8, 8)));
            Assert.False(b.Intersection(new Line2D(-5, 20, 5, 20)));
            // A point on the edge x = 10 counts as inside, and x = 11 does not.
            Assert.True(b.Intersection(new Point2D(10, 3)));
            Assert.False(b.Intersection(new Point2D(11, 3)));
            Assert.Equal("0,0,20,15", b.Union(new Box2D(5, 5, 20, 15)).ToString());
            // Expand(1) pushes every side out by 1.
            Assert.Equal("-1,-1,11,11", b.Expand(1).ToString());
            Assert.Equal("0,0,10,10", new Box2D(b.Bytes).ToString());

            var flat = new Box2D(new Point2D(0, 0), new Point2D(4, 2));
            Assert.Equal(4, flat.Width);
            Assert.Equal(2, flat.Height);
            Assert.Equal(new Point2D(2, 1), flat.Center);
            // A quarter turn about (2,1) swaps the 4 by 2 extent to 2 by 4, so the new box runs
            // from (1,−1) to (3,3). All four turned corners come back through the out parameter.
            var turned = flat.Rotation(flat.Center, Math.PI / 2, out Point2D[] corners);
            Assert.Equal(4, corners.Length);
            Near.Equal(1, -1, new Point2D(turned.X1, turned.Y1));
            Near.Equal(3, 3, new Point2D(turned.X2, turned.Y2));
        }

        [Fact]
        public void Box2D_UnionWithAnEmptyBoxIsTheOther()
        {
            var b = new Box2D(1, 2, 3, 4);
            // A zero-area box, or one built from too few bytes, is expected to leave the other box
            // unchanged in a union.
            Assert.Equal("1,2,3,4", new Box2D(5, 5, 5, 5).Union(b).ToString());
            Assert.Equal("1,2,3,4", b.Union(new Box2D(new byte[3])).ToString());
        }

        [Fact]
        public void Triangle2D_PointInsideEmptyAndSectionOfAConcavePolygon()
        {
            var t = new Triangle2D(new Point2D(0, 0), new Point2D(10, 0), new Point2D(0, 10));
            Assert.True(t.Intersection(new Point2D(2, 2)));
            // (5,0) on an edge counts as inside. (8,8) lies past the hypotenuse x + y = 10.
            Assert.True(t.Intersection(new Point2D(5, 0)));
            Assert.False(t.Intersection(new Point2D(8, 8)));
            Assert.False(t.Intersection(new Point2D(20, 0)));   // on the line of an edge, past its end
            Assert.False(t.isZero);
            // Three points in a line make a zero-area triangle.
            Assert.True(new Triangle2D(new Point2D(0, 0), new Point2D(1, 1), new Point2D(2, 2)).isZero);

            var polygon = new List<Point2D> { new Point2D(0, 0), new Point2D(10, 0), new Point2D(10, 10), new Point2D(5, 3), new Point2D(0, 10) };
            // The shoelace sum for this concave pentagon is 130, so its area is 65. Five vertices
            // give 5 − 2 = 3 triangles.
            var parts = Triangle2D.Section(polygon);
            Assert.Equal(3, parts.Count);
            Assert.Equal(65, parts.Sum(p => Math.Abs((p.P2 - p.P1) & (p.P3 - p.P1)) / 2), 9);
            Assert.All(parts, p => Assert.False(p.isZero));
        }

        [Fact]
        public void Triangle2D_SectionWithThreeVerticesInLineAndOfAStar()
        {
            // (0,0), (5,5) and (10,10) lie in a line. The shoelace area is 150 / 2 = 75.
            var inLine = new List<Point2D> { new Point2D(0, 0), new Point2D(10, 0), new Point2D(10, 10), new Point2D(5, 5), new Point2D(0, 10) };
            var parts = Triangle2D.Section(inLine);
            Assert.Equal(75, parts.Sum(p => Math.Abs((p.P2 - p.P1) & (p.P3 - p.P1)) / 2), 9);

            // no edge has all the other vertices on one side
            var star = new List<Point2D> { new Point2D(10, 0), new Point2D(1, 1), new Point2D(0, 10), new Point2D(-1, 1), new Point2D(-10, 0), new Point2D(-1, -1), new Point2D(0, -10), new Point2D(1, -1) };
            parts = Triangle2D.Section(star);
            // Each of the eight shoelace terms is 10, so the area is 40, and eight vertices give 6
            // triangles.
            Assert.Equal(6, parts.Count);
            Assert.Equal(40, parts.Sum(p => Math.Abs((p.P2 - p.P1) & (p.P3 - p.P1)) / 2), 9);
        }

        [Fact]
        public void Triangle2D_SectionOfThreeOrFewerPoints()
        {
            // Two points, or three in a line, give null. Three points not in a line give exactly
            // one triangle.
            Assert.Null(Triangle2D.Section(new List<Point2D> { new Point2D(0, 0), new Point2D(1, 0) }));
            Assert.Null(Triangle2D.Section(new List<Point2D> { new Point2D(0, 0), new Point2D(1, 0), new Point2D(2, 0) }));
            Assert.Single(Triangle2D.Section(new List<Point2D> { new Point2D(0, 0), new Point2D(1, 0), new Point2D(0, 1) }));
        }

        [Fact]
        public unsafe void Triangle_PointsAtTheCallersPoints()
        {
            var a = new Point3D(1, 2, 3);
            var b = new Point3D(4, 5, 6);
            var c = new Point3D(7, 8, 9);
            // Triangle keeps the addresses of the three ref locals, not copies. Setting a field of
            // b to 40 afterwards shows through Point2, so those locals must stay alive and in
            // place while t is in use.
            var t = new Triangle(ref a, ref b, ref c);
            Assert.True(*t.Point1 == a && *t.Point2 == b && *t.Point3 == c);
            b.X = 40;
            Assert.Equal(40, t.Point2->X);
        }

        [Fact]
        public void Plane_FromThreePointsHasAUnitNormal()
        {
            // The edges (2,0,0) and (0,3,0) cross to (0,0,6), which normalizes to (0,0,1). The
            // first point is kept as the plane's point.
            var p = new Plane(new Point3D(0, 0, 1), new Point3D(2, 0, 1), new Point3D(0, 3, 1));
            Assert.True(p.Point == new Point3D(0, 0, 1));
            Near.Equal(0, 0, 1, p.Vector);
        }
    }
}
