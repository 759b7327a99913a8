/*
 * Checks the EvmeFen helpers on literal inputs: angle conversion, Min and Max, Girth, SWIP,
 * in-place sorts driven by an integer comparison or a boolean predicate, StrToArr parsing, and
 * LianJie, which yields one index into the right-hand array per left-hand point.
 */
using System;
using System.Collections.Generic;
using Bamboo;
using Xunit;

namespace Bamboo.Tests
{
    public class EvmeFenTests
    {
        [Fact]
        public void EvmeFen_AnglesMinMaxGirthAndSwap()
        {
            Assert.Equal(180, Math.PI.ToDu(), 12);
            Assert.Equal(Math.PI, 180.0.ToHu(), 12);
            Assert.Equal(3, 2.0.Max(3));
            Assert.Equal(2, 2.0.Min(3));
            Assert.Equal(2 * Math.PI, 1.0.Girth(), 12);
            double b = 1, c = 2;
            // The receiver is 0.0; the assertion checks only that b and c have traded values
            // through ref.
            0.0.SWIP(ref b, ref c);
            Assert.Equal((2.0, 1.0), (b, c));
        }

        [Fact]
        public void EvmeFen_InsertionSortsOfListsAndArrays()
        {
            var list = new List<int> { 3, 1, 2 };
            // The comparison is negative when the first item should come first, so x - y sorts
            // ascending and y - x, below, descending.
            list.OrderBy((x, y) => x - y);
            Assert.Equal(new[] { 1, 2, 3 }, list);

            var array = new[] { 1, 3, 2 };
            array.OrderBy((x, y) => y - x);
            Assert.Equal(new[] { 3, 2, 1 }, array);

            var points = new List<Point2D> { new Point2D(0, 2), new Point2D(5, 1), new Point2D(0, 1) };
            // Negating Cmp is expected to order by the second coordinate, and by the first only on
            // a tie: (0,1), (5,1), (0,2).
            points.OrderBool((p, q) => !Point2D.Cmp(p, q));
            Assert.Equal(new[] { new Point2D(0, 1), new Point2D(5, 1), new Point2D(0, 2) }, points);
        }

        [Fact]
        public void StrToArr_EmptyFieldsAndNullGiveTheDefault()
        {
            Assert.Equal(new[] { 1, 2.5 }, "1,2.5".StrToArr<double>());
            // An empty field becomes default(T), so the middle of "1,,3" is 0. A null string gives
            // a one-element array holding that default.
            Assert.Equal(new[] { 1, 0, 3 }, "1,,3".StrToArr<int>());
            Assert.Equal(new[] { 0 }, ((string)null).StrToArr<int>());
        }

        [Fact]
        public void LianJie_JoinsEachLeftPointToTheMatchingOrNearestRightPoint()
        {
            var left = new[] { new Point2D(100, 10), new Point2D(205, 10), new Point2D(400, 10) };
            var right = new[] { new Point2D(100, -10), new Point2D(200, -10), new Point2D(300, -10), new Point2D(400, -10) };
            // 100 and 400 match right points exactly, at indexes 0 and 3. 205 matches none and
            // takes index 1, since 200 is 5 away and 300 is 95.
            Assert.Equal(new[] { 0, 1, 3 }, EvmeFen.LianJie(new Point2D(0, 0), new Point2D(1000, 0), left, right));

            // 290 in the right half lies nearer 300 than 200; 120 lies nearer the first right point
            right = new[] { new Point2D(100, -10), new Point2D(200, -10), new Point2D(300, -10) };
            Assert.Equal(new[] { 0, 2 }, EvmeFen.LianJie(new Point2D(0, 0), new Point2D(1000, 0), new[] { new Point2D(100, 10), new Point2D(290, 10) }, right));
            Assert.Equal(new[] { 0, 2 }, EvmeFen.LianJie(new Point2D(0, 0), new Point2D(1000, 0), new[] { new Point2D(120, 10), new Point2D(300, 10) }, right));
        }
    }
}
