/*
 * Checks the Geometry types on small hand-made figures: convex hulls and the inputs they refuse,
 * 2D segment intersection, segments against a plane, coordinate frames under shift and rotation,
 * and ordering of point lists. Expected values are hand-computed from these coordinates.
 */
using Geometry;
using Xunit;

public class GeometryTests
{
    [Fact]
    public void HullDropsInnerPointsAndRefusesALine()
    {
        var creator = new Hull2DCreator();
        // (1, 1) lies inside the square made by the other four points, so the hull must keep only
        // the four corners, with area 2 × 2 = 4.
        var points = new[] { new Point2D(0, 0), new Point2D(2, 0), new Point2D(1, 1), new Point2D(2, 2), new Point2D(0, 2) };
        var hull = creator.CreateHullGraham(points);
        Assert.Equal(4, hull.GetPoints().Count());
        Assert.Equal(4, hull.Area, 6);
        Assert.True(hull.IsPointInsidePolygon(new Point2D(1, 1.5)));
        Assert.False(hull.IsPointInsidePolygon(new Point2D(3, 1)));
        // Three points on one line have no area, so no hull is made.
        Assert.False(creator.TryCreateHullGraham(new[] { new Point2D(0, 0), new Point2D(1, 1), new Point2D(2, 2) }, out _));
        // Two points are too few and are expected to raise ArgumentException, while the collinear
        // cases return false from the Try form.
        Assert.Throws<ArgumentException>(() => creator.CreateHullGraham(points.Take(2)));
        Assert.False(creator.TryCreateHullGraham(new[] { new Point2D(0, 0), new Point2D(2, 0), new Point2D(1, 0) }, out _));
        // Four collinear points, one repeated, must also be refused with an exception.
        Assert.Throws<ArgumentException>(() => creator.CreateHullGraham(new[] { new Point2D(1, 0), new Point2D(0, 0), new Point2D(2, 0), new Point2D(1, 0) }));
        // These two x values differ by 0.00002, and the comparer is expected to count them as one
        // point.
        Assert.Single(new HashSet<Point3D>(new[] { new Point3D(0.00099f, 0, 0), new Point3D(0.00101f, 0, 0) }, new Point3DEqualityComparer()));
    }

    [Fact]
    public void SegmentsCrossOnlyWithinBothSegments()
    {
        var a = new Segment2D(new Point2D(0, 0), new Point2D(2, 2));
        // The two diagonals of the 2 × 2 square cross at their midpoint (1, 1).
        Assert.Equal(new Point2D(1, 1), a.GetIntersection(new Segment2D(new Point2D(0, 2), new Point2D(2, 0))));
        // The lines y = x and x + y = 3 meet at (1.5, 1.5), which lies on a but outside the second
        // segment's x range of 3 to 4, so no intersection is returned.
        Assert.Null(a.GetIntersection(new Segment2D(new Point2D(3, 0), new Point2D(4, -1))));
        // This segment has slope 1 like a and is offset from it, so they never meet.
        Assert.Null(a.GetIntersection(new Segment2D(new Point2D(0, 1), new Point2D(2, 3))));
    }

    [Fact]
    public void SegmentMeetsPlaneAndParallelIsRefused()
    {
        var plane = new Plane(new Point3D(0, 0, 1), new Point3D(0, 0, 1));
        bool state = false;
        // The segment runs from z = 0 to z = 2 at x = y = 1, so it meets the plane z = 1 at (1, 1,
        // 1).
        var hit = new Segment3D(new Point3D(1, 1, 0), new Point3D(1, 1, 2)).GetPlaneIntersection(ref state, plane);
        Assert.Equal(new Point3D(1, 1, 1), hit);
        // A segment along x at z = 0 is parallel to the plane, and an exception is expected.
        Assert.Throws<Exception>(() => new Segment3D(new Point3D(0, 0, 0), new Point3D(1, 0, 0)).GetPlaneIntersection(ref state, plane));
    }

    [Fact]
    public void FrameMapsGlobalToLocalAfterShiftAndRotation()
    {
        var frame = new Frame(new Point3D(1, 0, 0), new Point3D(1, 1, 0), new Point3D(0, 0, 0));
        // The same global point is mapped three times, so each result reflects only the shift or
        // rotation just applied.
        Assert.Equal(new Point3D(2, 0, 0), frame.GetCoordsInFrame(new Point3D(1, 2, 0)));
        frame.Shift(new Point3D(1, 0, 0));
        Assert.Equal(new Point3D(1, 0, 0), frame.GetCoordsInFrame(new Point3D(1, 2, 0)));
        frame.Rotate(new Point3D(0, 0, 1), 90f);
        Assert.Equal(new Point3D(0, -1, 0), frame.GetCoordsInFrame(new Point3D(1, 2, 0)));
        // A frame built from zero vectors is expected to throw.
        Assert.Throws<Exception>(() => new Frame(new Point3D(), new Point3D(), new Point3D(1, 0, 0)));
    }

    [Fact]
    public void PointsSortedAroundAndByDistance()
    {
        var square = new List<Point3D> { new(0, 0, 0), new(1, 1, 0), new(1, 0, 0), new(0, 1, 0) };
        square.RoundSort();
        // After sorting, neighbours must be adjacent corners 1 apart, never opposite corners,
        // which are √2 apart.
        Assert.Equal(1f, square[0].Sub(square[1]).GetVectorLength(), 4);
        Assert.Equal(1f, square[1].Sub(square[2]).GetVectorLength(), 4);
        // A point on an edge keeps its place on the boundary, in the list and in the array sort.
        var withMiddle = new List<Point3D> { new(2, 2, 0), new(1, 0, 0), new(2, 0, 0), new(0, 2, 0), new(0, 0, 0) };
        var asArray = withMiddle.ToArray();
        withMiddle.RoundSort();
        asArray.RoundSort();
        foreach (var sorted in new[] { withMiddle.ToArray(), asArray })
            Assert.Equal(8, sorted.Select((p, i) => p.Sub(sorted[(i + 1) % 5]).GetVectorLength()).Sum(), 4);
        var line = new List<Point3D> { new(0, 0, 0), new(3, 0, 0), new(1, 0, 0), new(2, 0, 0) };
        line.SortByDistance();
        // Points on one line come out ordered by distance, 0, 1, 2, 3.
        Assert.Equal(new[] { 0f, 1f, 2f, 3f }, line.Select(p => p._x));
    }
}
