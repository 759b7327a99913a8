using System;
using System.Collections.Generic;
using Bamboo;

// Where two segments cross.
var a = new Line2D(0, 0, 3, 4);
var b = new Line2D(0, 4, 3, 0);
Console.WriteLine($"{a} and {b} cross ({a.Intersect(b)}) at {a.IntersectPt(b)}");

// The triangles of a concave polygon.
var polygon = new List<Point2D> { new Point2D(0, 0), new Point2D(10, 0), new Point2D(10, 10), new Point2D(5, 3), new Point2D(0, 10) };
foreach (var t in Triangle2D.Section(polygon))
{
    Console.WriteLine($"triangle {t.P1} / {t.P2} / {t.P3}");
}

// A box, and the box around it once turned by 45 degrees about its centre.
var box = new Box2D(0, 0, 4, 2);
Console.WriteLine($"box {box}, turned: {box.Rotation(box.Center, 45.0.ToHu(), out _)}");

// A 3D segment made 2 longer at its end.
var longer = new Line3D(0, 0, 0, 1, 2, 3).ExtendEnd(2);
Console.WriteLine($"extended end: {longer.EP}, length {longer.Length:F4}");
