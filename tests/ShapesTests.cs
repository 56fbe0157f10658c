/*
 * Unit tests for the Easy.Shapes geometry: vertices and vectors, lines and line lists, polyline
 * measures, construction, containment, offset and simplification, lists of polylines, and the
 * static list helpers. Poly builds a polyline from flat x,y pairs, and the two Same overloads
 * compare vertices or whole polylines to six decimals, so expectations read as coordinate lists.
 * Square returns a fresh clockwise 10 x 10 square on each call, because several tests change the
 * polyline they work on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Easy.Shapes;
using Xunit;

public class ShapesTests
{
    static Polyline Poly(params double[] xy)
    {
        Polyline pl = new Polyline();
        // The numbers are read in pairs; an odd count makes xy[i + 1] throw
        // IndexOutOfRangeException.
        for (int i = 0; i < xy.Length; i += 2) pl.Add(new Vertex(xy[i], xy[i + 1]));
        return pl;
    }

    static void Same(double x, double y, Vertex v)
    {
        Assert.Equal(x, v.X, 6);
        Assert.Equal(y, v.Y, 6);
    }

    static void Same(Polyline expected, Polyline actual)
    {
        // Counts must match before the vertices are compared one by one.
        Assert.Equal(expected.Count, actual.Count);
        for (int i = 0; i < expected.Count; i++) Same(expected[i].X, expected[i].Y, actual[i]);
    }

    // (0,0) (0,10) (10,10) (10,0) (0,0): clockwise, area -100 by the shoelace sum
    static Polyline Square() { return Poly(0, 0, 0, 10, 10, 10, 10, 0, 0, 0); }

    [Fact]
    public void VertexAndVectorMath()
    {
        // A 3-4-5 right triangle.
        Assert.Equal(5, new Vertex(0, 0).DistanceTo(new Vertex(3, 4)), 9);

        Vertex v = new Vertex(2, 1);
        v.RotateDegrees(90, new Vertex(1, 1));   // (1,0) about (1,1) a quarter turn anticlockwise: (0,1)
        Same(1, 2, v);
        v = new Vertex(1, 0);
        // Rotate takes radians about the origin: (1,0) turned by pi gives (-1,0), and Translate
        // then adds (2,3).
        v.Rotate(Math.PI);
        Same(-1, 0, v);
        v.Translate(2, 3);
        Same(1, 3, v);
        // A vertex plus a vector gives a vertex: (1,2) + (2,3) = (3,5).
        Same(3, 5, new Vertex(1, 2) + new Vector(2, 3));

        Vector x = new Vector(1, 0), y = new Vector(0, 1);
        // AngleWith is the unsigned angle between the vectors; GetAngleClockwise measures
        // clockwise from x.
        Assert.Equal(Math.PI / 2, x.AngleWith(y), 9);
        Assert.Equal(3 * Math.PI / 2, x.GetAngleClockwise(y), 9);   // clockwise from x to y is three quarters
        Assert.Equal(Math.PI / 2, x.GetAngleClockwise(new Vector(0, -1)), 9);
        // Against a zero vector, GetAngleClockwise returns 0 while AngleWith throws.
        Assert.Equal(0, x.GetAngleClockwise(new Vector()), 9);
        Assert.Throws<Exception>(() => x.AngleWith(new Vector()));
        Assert.Equal(2 * Math.Atan(0.1), new Vector(-1, 0.1).GetAngle(new Vector(-1, -0.1)), 9);   // across the negative x axis

        // The normal of (x,y) is (y,-x), a quarter turn clockwise: (1,2) gives (2,-1).
        Vector n = new Vector(1, 2).GetNormal();
        Assert.Equal(new[] { 2.0, -1.0 }, new[] { n.X, n.Y });
        Vector p = new Vector(2, 0).Project(new Vector(3, 4));   // 6 / 4 * (2,0)
        Assert.Equal(new[] { 3.0, 0.0 }, new[] { p.X, p.Y });
        // 1 x 3 + 2 x 4 = 11.
        Assert.Equal(11, new Vector(1, 2).DotProduct(new Vector(3, 4)));
        Vector l = new Vector(3, 4);
        // SetLength keeps the direction: (3,4) has length 5, so 10 doubles it to (6,8).
        l.SetLength(10);
        Assert.Equal(new[] { 6.0, 8.0 }, new[] { l.X, l.Y });
    }

    [Fact]
    public void LinesIntersectProjectAndMeasure()
    {
        Vertex i;
        // The diagonals of the 2 x 2 square cross at (1,1); the parallel pair below has no point
        // in common.
        Assert.True(new Line(new Vertex(0, 0), new Vertex(2, 2)).GetIntersection(new Line(new Vertex(0, 2), new Vertex(2, 0)), out i));
        Same(1, 1, i);
        Assert.False(new Line(new Vertex(0, 0), new Vertex(2, 0)).GetIntersection(new Line(new Vertex(0, 1), new Vertex(2, 1)), out i));
        Assert.True(new Line(new Vertex(0, 0), new Vertex(4, 0)).GetIntersection(new Line(new Vertex(2, 0), new Vertex(6, 0)), out i));
        Same(3, 0, i);   // the middle of the overlap 2..4
        // Vertical segments overlapping from 2 to 4 also give the middle, y 3.
        Assert.True(new Line(new Vertex(0, 0), new Vertex(0, 4)).GetIntersection(new Line(new Vertex(0, 2), new Vertex(0, 6)), out i));
        Assert.Equal(3, i.Y, 6);
        Line a = new Line(new Vertex(0, 0), new Vertex(1, 1)), b = new Line(new Vertex(3, 0), new Vertex(2, 1));
        Assert.False(a.GetIntersection(b, out i));   // the lines meet at (1.5,1.5), beyond both
        Assert.False(a.IsIntersecting(b));
        // Extended, a (y = x) and b (y = 3 - x) meet where x = 1.5; y = x and y = x + 1 never
        // meet.
        Assert.True(a.GetIntersectionInfinite(b, out i));
        Same(1.5, 1.5, i);
        Assert.False(a.GetIntersectionInfinite(new Line(new Vertex(0, 1), new Vertex(1, 2)), out i));

        Line x = new Line(new Vertex(0, 0), new Vertex(4, 0));
        // The foot of the perpendicular from (1,3) on the segment along the x axis is (1,0).
        Assert.True(x.GetPerpendicular(new Vertex(1, 3), out i));
        Same(1, 0, i);
        // The foot of (5,3) would be (5,0), past the end at 4, so false is returned and i is the
        // end (4,0); the infinite version gives (5,0).
        Assert.False(x.ProjectPerpendicular(new Vertex(5, 3), out i));
        Same(4, 0, i);
        Same(5, 0, x.ProjectPerpendicularInfinite(new Vertex(5, 3)));
        // false measures to the segment's end (4,0), giving sqrt(1 + 9); true measures to the
        // infinite line, giving 3.
        Assert.Equal(Math.Sqrt(10), x.DistanceTo(new Vertex(5, 3), false), 9);
        Assert.Equal(3, x.DistanceTo(new Vertex(5, 3), true), 9);
        Assert.Equal(Side.Above, x.OnWhichSideOfTheHorizontalLine(new Vertex(1, 1)));
        Assert.Equal(Side.Underneeth, x.OnWhichSideOfTheHorizontalLine(new Vertex(1, -1)));
        Assert.Equal(Side.On, x.OnWhichSideOfTheHorizontalLine(new Vertex(9, 0)));
        // The side relative to a vertical line is undefined for a horizontal line.
        Assert.Equal(Side.Undefined, x.OnWhichSideOfTheVerticalLine(new Vertex(1, 1)));
        Line up = new Line(new Vertex(0, 0), new Vertex(0, 4));
        Assert.Equal(Side.Left, up.OnWhichSideOfTheVerticalLine(new Vertex(-1, 1)));
        Assert.Equal(Side.Right, up.OnWhichSideOfTheVerticalLine(new Vertex(1, 1)));
        // (2,0.0001) lies within the tolerance 0.001; (2,1) does not.
        Assert.True(x.IsPointOnLine(new Vertex(2, 0.0001), 0.001));
        Assert.False(x.IsPointOnLine(new Vertex(2, 1), 0.001));
        Same(2, 0, x.GetMiddle());
        x.Offset(1);   // along the normal (0,-4), one unit
        Same(0, -1, x.Start);

        LineList ll = new LineList { new Line(new Vertex(0, 5), new Vertex(5, 5)), new Line(new Vertex(0, 2), new Vertex(2, 0)) };
        // The segment from (0,0) to (2,2) crosses the diagonal at (1,1); the one from (3,0) to
        // (4,1) reaches neither line.
        Assert.True(ll.IsIntersecting(new Line(new Vertex(0, 0), new Vertex(2, 2))));
        Assert.False(ll.IsIntersecting(new Line(new Vertex(3, 0), new Vertex(4, 1))));
        int closest;
        // (1,4) is 1 from the line at y 5 and about 2.12 from the diagonal x + y = 2, so index 0
        // is closest; an empty list gives false.
        Assert.True(ll.GetClosestIndex(new Vertex(1, 4), out closest));
        Assert.Equal(0, closest);
        Assert.False(new LineList().GetClosestIndex(new Vertex(0, 0), out closest));
        ll.OrderLines();   // lowest y first
        Same(0, 2, ll[0].Start);
        List<Vertex> lv;
        ll.GetVertices(out lv);
        Assert.Equal(3, lv.Count);
    }

    [Fact]
    public void PolylineMeasures()
    {
        Polyline sq = Square();
        // The perimeter is four sides of 10.
        Assert.Equal(40, sq.GetLength(), 6);
        Assert.Equal(-100, sq.GetArea(), 6);
        Same(5, 5, sq.GetCOG());
        double left, top, right, bottom;
        sq.GetBounds(out left, out top, out right, out bottom);
        // Top is the largest y and bottom the smallest: 10 and 0.
        Assert.Equal(new[] { 0.0, 10, 10, 0 }, new[] { left, top, right, bottom });
        Bounds bounds = sq.GetBounds();
        Assert.Equal(100, bounds.GetArea(), 6);
        Same(5, 5, bounds.GetCenter());

        // a 2 x 2 square standing on a corner: 4 axis-aligned, 2 after a turn of 45 degrees
        Polyline diamond = Poly(1, 0, 0, 1, -1, 0, 0, -1, 1, 0);
        Assert.Equal(4, diamond.GetBounds().GetArea(), 6);
        Assert.Equal(2, diamond.GetSmallestBoundingBox(8).GetArea(), 6);
        Assert.Equal(100, Square().GetSmallestBoundingBox(3).GetArea(), 6);   // turned by 120 or 240 degrees it grows

        Polyline open = Poly(0, 0, 0, 10, 10, 10, 10, 0);
        // Close appends the first vertex only when it is missing: 4 vertices become 5, and a
        // second Close leaves 5.
        Assert.False(open.IsClosed());
        open.Close();
        Assert.True(open.IsClosed());
        Assert.Equal(5, open.Count);
        open.Close();
        Assert.Equal(5, open.Count);

        Assert.True(sq.IsClockwise);
        sq.Reverse();
        Assert.False(sq.IsClockwise);
        // OrderClockwise turns the reversed square back, so from (0,0) the next corner is (0,10)
        // again.
        sq.OrderClockwise();
        Assert.True(sq.IsClockwise);
        Same(0, 10, sq[1]);
    }

    [Fact]
    public void ShapesRectangleAndCircle()
    {
        Polyline r = new Polyline();
        r.SetToRectangle(new Vertex(1, 1), 2, 4);   // length along y, width along x
        // With width 4 about x 1, x runs from -1 to 3; with length 2 about y 1, y runs from 0 to
        // 2. The corners go clockwise, so the area is -(4 x 2).
        Same(Poly(-1, 2, 3, 2, 3, 0, -1, 0, -1, 2), r);
        Assert.Equal(-8, r.GetArea(), 6);

        Polyline c = new Polyline();
        // The 4 acts as the diameter: every vertex lies 2 from the centre. The first vertex is at
        // angle 0, (3,2), and 21 vertices allow 20 steps plus the closing one.
        c.SetToCircle(new Vertex(1, 2), 4);
        Assert.True(c.Count >= 21);
        Assert.All(c, v => Assert.Equal(2, v.DistanceTo(new Vertex(1, 2)), 6));
        Same(3, 2, c[0]);
        Same(1, 4, c[5]);   // 5 of 20 steps: a quarter turn
        Assert.True(c.IsClosed());
    }

    [Fact]
    public void Containment()
    {
        Polyline sq = Square();
        Assert.True(sq.IsInside(5, 5));
        // (15,5) lies right of the square.
        Assert.False(sq.IsInside(15, 5));
        Assert.True(sq.IsInside(Poly(2, 2, 2, 8, 8, 8, 8, 2, 2, 2)));
        Assert.True(sq.IsInside(Poly(5, 2, 0, 5, 5, 8, 5, 2)));   // its corner (0,5) on the square's edge
        // The triangle reaches x 15, so it is not inside.
        Assert.False(sq.IsInside(Poly(5, 5, 15, 5, 15, 8, 5, 5)));
        List<Vertex> inside = new List<Vertex>(), outside = new List<Vertex>();
        Polyline other = Poly(5, 5, 15, 5, 15, 8);
        // Of the triangle's corners, (5,5) lies inside the square, while (15,5) and (15,8) lie
        // outside.
        sq.GetVerticesInside(other, ref inside);
        sq.GetVerticesOutside(other, ref outside);
        Same(5, 5, inside.Single());
        Assert.Equal(2, outside.Count);
    }

    [Fact]
    public void OffsetOutwardAndInward()
    {
        Polyline sq = Square();
        // One unit outward gives a 12 x 12 square, area 144, with the same centre (5,5).
        Assert.True(sq.Offset(1));
        Assert.Equal(144, Math.Abs(sq.GetArea()), 6);
        Bounds b = sq.GetBounds();
        Same(5, 5, b.GetCenter());
        Assert.Equal(12, b.GetWidth(), 6);

        sq = Square();
        // One unit inward gives 8 x 8, area 64, and the polyline stays closed.
        Assert.True(sq.Offset(-1));
        Assert.Equal(64, Math.Abs(sq.GetArea()), 6);
        Assert.Equal(8, sq.GetBounds().GetWidth(), 6);
        Assert.True(sq.IsClosed());

        // two points enclose no area: 'outside' turns the offset along the normal (0,-10) round
        Polyline line = Poly(0, 0, 10, 0);
        Assert.True(line.Offset(2, true));
        Same(Poly(0, 2, 10, 2), line);
        // A single point cannot be offset, so the call returns false.
        Assert.False(Poly(1, 1).Offset(1));
    }

    [Fact]
    public void Simplification()
    {
        // the bump (5,10.2) lies 0.2 from the top: within the margin, so the top moves up through it
        Polyline pl = Poly(0, 0, 0, 10, 5, 10.2, 10, 10, 10, 0, 0, 0);
        pl.Simplify(0.5);
        // The bump is gone; the top now runs at 10.2 from (0,10.2) to (10,10.2), above the old
        // corners, which stay.
        Same(Poly(0, 0, 0, 10, 0, 10.2, 10, 10.2, 10, 10, 10, 0, 0, 0), pl);
        // (10,0) lies 1.64 off the line from (0,0) to (12,2): the first line ends at (11,1), and moves by (10,0)'s 0.9 at most
        pl = Poly(0, 0, 10, 0, 11, 1, 12, 2, 12, 10, 0, 10);
        pl.Simplify(1);
        // Only the start is checked: it stays within 1 of (0,0).
        Assert.True(pl[0].DistanceTo(new Vertex(0, 0)) < 1);

        // (5,8) is a dent in the top: the hull leaves it out
        Polyline hull;
        Poly(0, 0, 10, 0, 10, 10, 5, 8, 0, 10).ConvexHullMelkman(out hull);
        // The hull is closed, first and last vertices alike, with four other corners around an
        // area of 100.
        Assert.Equal(hull[0].X, hull[hull.Count - 1].X);
        Assert.Equal(4, hull.Skip(1).Count());
        Assert.DoesNotContain(hull, v => v.X == 5);
        Assert.Equal(100, Math.Abs(hull.GetArea()), 6);

        // 0.1 off the line is within 1: dropped
        pl = Poly(0, 0, 5, 0.1, 10, 0);
        // The manipulator returns the result through the ref parameter.
        new PolylineManipulator().SimplifyThroughPoints(1, false, ref pl);
        Same(Poly(0, 0, 10, 0), pl);
        PolylineManipulator manipulator = new PolylineManipulator();
        pl = Poly(0, 0, 5, 3, 10, 0);
        // (5,3) lies 3 off the line, more than 1, so all three points stay.
        manipulator.SimplifyThroughPoints(1, false, ref pl);
        Assert.Equal(3, pl.Count);
        pl = Poly(0, 0, 5, 0.1, 10, 0);   // the same manipulator: nothing of the call before is left
        manipulator.SimplifyThroughPoints(1, false, ref pl);
        Same(Poly(0, 0, 10, 0), pl);

        // closed, the bump (5,-0.1) outside: dropped, and with bOutside the bottom moves out through it
        pl = Poly(0, 0, 5, -0.1, 10, 0, 10, 10, 0, 10, 0, 0);
        new PolylineManipulator().SimplifyThroughPoints(1, false, ref pl);
        Same(Poly(0, 0, 10, 0, 10, 10, 0, 10, 0, 0), pl);
        pl = Poly(0, 0, 5, -0.1, 10, 0, 10, 10, 0, 10, 0, 0);
        new PolylineManipulator().SimplifyThroughPoints(1, true, ref pl);
        // With true, the bottom edge moves to y -0.1, so the dropped bump stays enclosed.
        Same(Poly(0, -0.1, 10, -0.1, 10, 0, 10, 10, 10, 10, 0, 10, 0, -0.1), pl);

        // the closing vertex twice: the first and the last vertex left are the same
        pl = Poly(0, 0, 10, 0, 10, 10, 0, 10, 0, 0, 0, 0);
        // Running on a task with a 10 second limit makes a call that never returns fail the test
        // instead of hanging it.
        Assert.True(System.Threading.Tasks.Task.Run(() => new PolylineManipulator().SimplifyThroughPoints(1, false, ref pl)).Wait(10000));
        Same(Poly(0, 0, 10, 0, 10, 10, 0, 10, 0, 0), pl);
    }

    [Fact]
    public void PointsNearestScaleAndClean()
    {
        List<Vertex> lv = new List<Vertex>();
        // The first, second and last points picked along the line are checked; the second, (5,0),
        // is not an input vertex.
        Poly(0, 0, 4, 0, 10, 0).GetVertices(3, ref lv);
        Same(0, 0, lv[0]);
        Same(5, 0, lv[1]);
        Same(10, 0, lv[lv.Count - 1]);

        Polyline sq = Square();
        Vertex nearest = new Vertex();
        // true gives the nearest vertex, (10,0); false gives the nearest point on an edge, (10,2),
        // straight right of (9,2).
        sq.GetNearest(true, new Vertex(9, 2), ref nearest);
        Same(10, 0, nearest);
        sq.GetNearest(false, new Vertex(9, 2), ref nearest);
        Same(10, 2, nearest);

        Polyline pl = Poly(1, 1, 2, 3);
        // Scaling about (1,1) doubles the offset: (2,3) becomes (1,1) + 2 x (1,2) = (3,5). About
        // the origin, every coordinate doubles.
        pl.Scale(new Vertex(1, 1), 2);
        Same(Poly(1, 1, 3, 5), pl);
        pl.Scale(new Vertex(0, 0), 2);
        Same(Poly(2, 2, 6, 10), pl);
        // ReverseY negates each y.
        pl.ReverseY();
        Same(Poly(2, -2, 6, -10), pl);

        pl = Poly(0, 0, 0, 0.0001, 1, 1, 1, 1);
        // (0,0.0001) counts as the same point as (0,0), and the repeated (1,1) goes too.
        pl.RemoveDoubles();
        Same(Poly(0, 0, 1, 1), pl);
        // The first match wins: (0,0) is found at index 0, not at the closing index 4; a point
        // that is not a vertex gives -1.
        Assert.Equal(2, sq.GetFirstMatchingPoint(new Vertex(10, 10)));
        Assert.Equal(0, sq.GetFirstMatchingPoint(new Vertex(0, 0)));
        Assert.Equal(-1, sq.GetFirstMatchingPoint(new Vertex(3, 3)));

        LineList ll = new LineList
        {
            new Line(new Vertex(0, 0), new Vertex(10, 0)),
            new Line(new Vertex(10, 0), new Vertex(10, 10)),
            new Line(new Vertex(10, 10), new Vertex(0, 0)),
        };
        // The start of each line plus the end of the last: 3 lines give 4 vertices. An empty list
        // gives an empty polyline.
        Same(Poly(0, 0, 10, 0, 10, 10, 0, 0), Polyline.GetPolyVertices(ll));
        Assert.Empty(Polyline.GetPolyVertices(new LineList()));
    }

    [Fact]
    public void Polylines()
    {
        Polylines pls = new Polylines();
        // An empty collection reports -1 points, and a point can't be added before AddPolygon.
        Assert.Equal(-1, pls.GetNumberOfPoints());
        Assert.False(pls.AddPointToLastPolygon(new Vertex(1, 1)));
        pls.AddPolygon();
        pls.AddPointToLastPolygon(new Vertex(0, 0));
        pls.AddPointToLastPolygon(new Vertex(4, 0));
        pls.AddPointToLastPolygon(new Vertex(9, 9));
        // Removing (9,9) leaves (4,0) as the last point and a count of 2, so index 2 is out of
        // range.
        Assert.True(pls.RemoveLastAddedPoint());
        Vertex v = new Vertex();
        Assert.True(pls.GetLastPointAdded(ref v));
        Same(4, 0, v);
        Assert.Equal(2, pls.GetNumberOfPoints());
        Assert.False(pls.GetPoint(2, ref v));

        Polylines squares = new Polylines { Poly(0, 0, 0, 2, 2, 2, 2, 0, 0, 0), Poly(1, 1, 1, 3, 3, 3, 3, 1, 1, 1) };
        Vertex low = new Vertex(), high = new Vertex();
        // The box around both squares runs from (0,0) to (3,3).
        squares.GetBoundingBox(ref low, ref high);
        Same(0, 0, low);
        Same(3, 3, high);

        Polylines nested = new Polylines { Poly(0, 0, 0, 10, 10, 10, 10, 0, 0, 0), Poly(2, 2, 2, 4, 4, 4, 4, 2, 2, 2) };
        // The inner square is filtered out; only the outer one, width 10, is left.
        Assert.Equal(10, nested.GetFilteredOutInnerPolygons().Single().GetBounds().GetWidth(), 6);

        // two 2 x 2 squares overlapping in a 1 x 1 square: an outline of 8 corners around 4 + 4 - 1
        Polyline outer = squares.GetOuterPolyline();
        Assert.True(outer.IsClosed());
        // 8 corners plus the closing vertex; the area is 4 + 4 - 1 = 7.
        Assert.Equal(9, outer.Count);
        Assert.Equal(7, Math.Abs(outer.GetArea()), 6);
    }

    [Fact]
    public void ListHelpers()
    {
        List<Vertex> lv = new List<Vertex> { new Vertex(1, 1), new Vertex(0, 5), new Vertex(1, 1.00001), new Vertex(-1, 1) };
        // With tolerance 0.001, (1,1) matches index 0; searching from index 1 finds (1,1.00001) at
        // index 2, so two indexes match in all.
        Assert.Equal(0, VertexList.IndexOf(lv, new Vertex(1, 1), 0.001));
        Assert.Equal(2, VertexList.IndexOf(lv, new Vertex(1, 1), 1, 0.001));
        List<int> indexes = new List<int>();
        Assert.Equal(2, VertexList.IndexesOf(lv, new Vertex(1, 1), 0.001, ref indexes));
        List<int> doubles = new List<int>();
        // One double: index 2 repeats index 0 within the tolerance.
        Assert.Equal(1, VertexList.GetDoubles(0.001, lv, ref doubles));
        Assert.Equal(2, doubles.Single());
        VertexList.OrderVertices(ref lv);   // by y, then by x
        // y 1 comes before y 5, and at y 1 the smaller x, -1, comes first.
        Same(-1, 1, lv[0]);
        Same(0, 5, lv[3]);

        List<Vector> vectors = new List<Vector> { new Vector(3, 4), new Vector(1, 0), new Vector(0, 2) };
        VectorList.OrderVectors(ref vectors);
        // Ordered by magnitude: (1,0) is 1, (0,2) is 2, (3,4) is 5.
        Assert.Equal(new[] { 1.0, 2, 5 }, vectors.Select(x => x.GetMagnitude()));

        IntersectionInfo info = new IntersectionInfo(true);
        info.lvTangents.AddRange(new[] { new Vertex(0, 0), new Vertex(1, 1), new Vertex(0, 0.0001) });
        info.liTangentLinesPart.AddRange(new[] { 1, 2, 3 });
        info.liTangentLinesContainer.AddRange(new[] { 4, 5, 6 });
        // Both tangents within 0.001 of (0,0) go, (0,0) and (0,0.0001), together with the entries
        // at the same positions in both index lists; index 1's 2 and 5 remain.
        info.RemoveTangent(new Vertex(0, 0), 0.001);
        Same(1, 1, info.lvTangents.Single());
        Assert.Equal(2, info.liTangentLinesPart.Single());
        Assert.Equal(5, info.liTangentLinesContainer.Single());
    }
}
