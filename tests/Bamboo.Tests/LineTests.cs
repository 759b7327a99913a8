/*
 * Checks Line2D, Line3D and FLine2D against coordinates traceable by hand, with the segment from
 * the origin to (3,4) as the main fixture: length 5 and unit direction (0.6,0.8). The Near helpers
 * compare results to nine places. Crossing tests return integer codes, and each code is pinned to
 * a case built to produce it.
 */
using System;
using System.Collections.Generic;
using Bamboo;
using Xunit;

namespace Bamboo.Tests
{
    public class LineTests
    {
        [Fact]
        public void Line2D_MeasuresCrossesOffsetsExtendsAndRotates()
        {
            var l = new Line2D(0, 0, 3, 4);
            Assert.Equal(5, l.Length);
            Assert.Equal(Math.Atan2(4, 3), l.Angle, 12);
            // These three numbers satisfy 4x − 3y + 0 = 0 at both ends, (0,0) and (3,4).
            Assert.Equal(new double[] { 4, -3, 0 }, l.FanCen);
            Assert.Equal(4, l & new Point2D(5, 0), 12);
            // The foot of (5,0) is its dot product with the unit direction, 3, times (0.6,0.8),
            // which gives (1.8,2.4).
            Near.Equal(1.8, 2.4, l.RecentlyPt(new Point2D(5, 0)));
            Assert.True(l.Parallel(new Line2D(1, 0, 4, 4), 0.001));
            Assert.False(l.Parallel(new Line2D(0, 0, 3, 0), 0.001));
            // The overload without a tolerance is checked separately from the one with 0.001.
            Assert.True(new Line2D(0, 0, 1, 0).Parallel(new Line2D(0, 1, 1, 1)));
            Assert.False(l.Parallel(new Line2D(0, 0, 3, 0)));

            var cross = new Line2D(0, 4, 3, 0);
            // Solving (3t,4t) = (3s,4−4s) gives t = 0.5, so the crossing is at (1.5,2).
            Near.Equal(1.5, 2, l.IntersectPt(cross));

            // Offset(1) moves by the left-hand unit normal (−0.8,0.6), so (0,0) goes to (−0.8,0.6)
            // and (3,4) goes to (2.2,4.6).
            var o = l.Offset(1);
            Near.Equal(-0.8, 0.6, o.StartPoint);
            Near.Equal(2.2, 4.6, o.EndPoint);
            // Each end moves 5 along the direction: the start goes back by (3,4), the end goes
            // forward by (3,4).
            Near.Equal(-3, -4, l.YanSpt(5));
            Near.Equal(6, 8, l.YanEpt(5));
            var r = l.Rotation(new Point2D(0, 0), Math.PI / 2);
            Near.Equal(-4, 3, r.EndPoint);

            Assert.True(l.Contains(new Point2D(1, 1)));
            Assert.False(l.Contains(new Point2D(4, 4)));
            // A level of 2 lies within the y range 0..4 and 5 does not. At y = 2 the segment is at
            // x = 1.5.
            Assert.True(l.isLevel(2));
            Assert.False(l.isLevel(5));
            Assert.Equal(1.5, l.LevelPoint(2), 12);
            Assert.Equal("0,0,3,4", l.ToString());
            // A segment rebuilt from its Bytes prints the same text.
            Assert.Equal("0,0,3,4", new Line2D(l.Bytes).ToString());
        }

        [Fact]
        public void Line2D_IntersectTellsCrossingTouchingOverlapAndApart()
        {
            var l = new Line2D(0, 0, 3, 4);
            // Expected codes: 2 for a proper crossing, and 3 when the other segment starts at
            // (1.5,2), the midpoint of l.
            Assert.Equal(2, l.Intersect(new Line2D(0, 4, 3, 0)));
            Assert.Equal(3, l.Intersect(new Line2D(1.5, 2, 5, 2)));
            // Code 1 is for the shared endpoint (3,4), and 0 for segments that never meet.
            Assert.Equal(1, l.Intersect(new Line2D(3, 4, 6, 8)));
            Assert.Equal(0, l.Intersect(new Line2D(10, 0, 11, 0)));
        }

        [Fact]
        public void Line2D_HitByCircle()
        {
            var centre = new Point2D(0, 0);
            // Every case uses a circle of radius 2 about the origin.
            Assert.True(new Line2D(1, 1, 9, 9).Intersect(centre, 2));        // an end inside
            Assert.True(new Line2D(-5, 1, 5, 1).Intersect(centre, 2));       // passes through
            Assert.False(new Line2D(5, 5, 9, 9).Intersect(centre, 2));       // far away
            Assert.False(new Line2D(-1.5, 5, 5, -1.5).Intersect(centre, 2)); // crosses the circle's box, 2.47 from the centre
            Assert.True(new Line2D(-1.9, 1.9, 1.9, 1.9).Intersect(centre, 2));  // ends outside the circle, inside its box
            // The nearest point of this segment is its end (−1.5,1.95), √6.0525 ≈ 2.46 from the
            // centre, which is outside the radius.
            Assert.False(new Line2D(-3, 1.95, -1.5, 1.95).Intersect(centre, 2)); // its line passes, the segment stops short
        }

        [Fact]
        public void Line2D_Offset2LAndDistanceOfAZeroLengthSegment()
        {
            // A width of 2 is split as 1 on each side, with the left (+y) copy first.
            var two = new Line2D(0, 0, 10, 0).Offset2L(2);
            Assert.Equal("0,1,10,1", two[0].ToString());
            Assert.Equal("0,-1,10,-1", two[1].ToString());

            var point = new Line2D(1, 1, 1, 1);
            var same = point.Offset2L(2);
            // A zero-length segment yields two copies of itself. Its distance to (4,5) falls back
            // to the distance between points: √(9+16) = 5.
            Assert.Equal(new[] { "1,1,1,1", "1,1,1,1" }, new[] { same[0].ToString(), same[1].ToString() });
            Assert.Equal(5, point & new Point2D(4, 5), 12);
        }

        [Fact]
        public void Line2D_RecentlyPtOfVerticalAndHorizontalSegments()
        {
            // Feet on axis-aligned segments keep the segment's fixed coordinate and take the other
            // from the point.
            Near.Equal(2, 7, new Line2D(2, 0, 2, 10).RecentlyPt(new Point2D(5, 7)));
            Near.Equal(5, 3, new Line2D(0, 3, 10, 3).RecentlyPt(new Point2D(5, 7)));
        }

        [Fact]
        public void Line2D_OrderBySortsFromTheStartOfTheSegment()
        {
            var up = new List<Point2D> { new Point2D(0, 8), new Point2D(0, 2), new Point2D(0, 5) };
            // Points are sorted by how far they lie from the segment's start, so the reversed
            // segment below gives descending x.
            new Line2D(0, 0, 0, 10).OrderBy(up);
            Assert.Equal(new[] { new Point2D(0, 2), new Point2D(0, 5), new Point2D(0, 8) }, up);

            var back = new List<Point2D> { new Point2D(2, 0), new Point2D(8, 0), new Point2D(5, 0) };
            new Line2D(10, 0, 0, 0).OrderBy(back);
            Assert.Equal(new[] { new Point2D(8, 0), new Point2D(5, 0), new Point2D(2, 0) }, back);

            var one = new List<Point2D> { new Point2D(3, 3) };
            new Line2D(0, 0, 0, 0).OrderBy(one);
            Assert.Equal(new[] { new Point2D(3, 3) }, one);

            var two = new List<Point2D> { new Point2D(3, 3), new Point2D(1, 1) };
            new Line2D(1, 1, 1, 1).OrderBy(two);
            // With a zero-length segment the list is expected to keep its given order, even though
            // (1,1) sits at the start.
            Assert.Equal(new[] { new Point2D(3, 3), new Point2D(1, 1) }, two);
        }

        [Fact]
        public void Line3D_DirectionFootProjectionsContainsAndParallel()
        {
            var l = new Line3D(new Point3D(0, 0, 0), new Point3D(2, 2, 2));
            Near.Equal(2, 2, 2, l.Vector);
            Assert.Equal(Math.Sqrt(12), l.Length, 12);
            // The foot of (2,0,1) on direction (1,1,1) is (3/3)·(1,1,1) = (1,1,1).
            Near.Equal(1, 1, 1, l.LatelyPoint(new Point3D(2, 0, 1)));
            Assert.True(l.Contains(new Point3D(1, 1, 1)));
            Assert.False(l.Contains(new Point3D(1, 1, 3)));

            var m = new Line3D(1, 2, 3, 4, 5, 6);
            // ZLine drops the third coordinate, XLine the first and YLine the second.
            Assert.Equal("1,2,4,5", m.ZLine.ToString());
            Assert.Equal("2,3,5,6", m.XLine.ToString());
            Assert.Equal("1,3,4,6", m.YLine.ToString());
            Assert.True(l.Parallel(new Line3D(1, 0, 0, 4, 3, 3)));
            Assert.False(l.Parallel(new Line3D(0, 0, 0, 1, 0, 0)));
            // A zero-length segment is expected to count as parallel.
            Assert.True(l.Parallel(new Line3D(5, 5, 5, 5, 5, 5)));
        }

        [Fact]
        public void Line3D_ExtendEndAlongItsOwnDirection()
        {
            var l = new Line3D(0, 0, 0, 1, 2, 3).ExtendEnd(2);
            // The end moves 2 along the unit direction (1,2,3)/√14.
            var step = 2 / Math.Sqrt(14);
            Assert.True(l.SP == new Point3D(0, 0, 0));
            Near.Equal(1 + step, 2 + 2 * step, 3 + 3 * step, l.EP);

            var zero = new Line3D(1, 1, 1, 1, 1, 1).ExtendEnd(3);
            // A zero-length segment is expected to extend along +z, so (1,1,1) goes to (1,1,4).
            Near.Equal(1, 1, 4, zero.EP);
        }

        [Fact]
        public void FLine2D_ParallelVerticalAndCrossingPoint()
        {
            var f = new FLine2D(new Point2D(0, 0), new Point2D(1, 1));
            Assert.True(f.Parallel(new FLine2D(0, 1, 1, 2)));
            Assert.True(f.Vertical(new FLine2D(1, -1)));
            Assert.False(f.Vertical(new FLine2D(1, 0)));
            // y = x meets the segment on x + y = 2 at (1,1). Parallel lines give null.
            Near.Equal(1, 1, f.IntersectPt(new Line2D(0, 2, 2, 0)).Value);
            Assert.Null(f.IntersectPt(new FLine2D(0, 1, 1, 2)));
        }

        [Fact]
        public void FLine2D_IntersectTellsHowASegmentMeetsTheLine()
        {
            var f = new FLine2D(0, 0, 1, 1);
            // Expected codes: 1 crosses inside the segment, 3 starts on the line at (1,1), 4 ends
            // on it, and 5 lies along it.
            Assert.Equal(1, f.Intersect(new Line2D(0, 2, 2, 0)));
            Assert.Equal(3, f.Intersect(new Line2D(1, 1, 2, 0)));
            Assert.Equal(4, f.Intersect(new Line2D(2, 0, 1, 1)));
            Assert.Equal(5, f.Intersect(new Line2D(2, 2, 3, 3)));
            Assert.Equal(0, f.Intersect(new Line2D(2, 0, 3, 0)));
            // A zero-length segment off the line gives 0, like one that is apart.
            Assert.Equal(0, f.Intersect(new Line2D(1, 0, 1, 0)));
        }
    }
}
