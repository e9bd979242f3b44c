/*
 * Checks the hyperbolic geometry directly, without a scene: intersections clipped to each figure's
 * range and ordered along the first figure, crossings of circles, signed angles, reflection and
 * midpoints. Distances are hyperbolic section sizes, so the equalities test the geometry rather
 * than disk coordinates. Near accepts a squared difference below 1e-12.
 */
using System;
using LobachevskiyFunctions;
using Xunit;
using Ray = LobachevskiyFunctions.Ray;

public class GeometryTests
{
    private static void Near(Vector expected, Vector actual)
    {
        Assert.True((expected - actual).SquaredSize() < 1e-12, $"{expected} != {actual}");
    }

    private static double Distance(Vector a, Vector b)
    {
        return new Section(a, b).Size();
    }

    [Fact]
    public void IntersectKeepsEachFigureToItsRange()
    {
        // The sections share only their end (10,0), which the eps in Section.Contains keeps.
        Near(new Vector(10, 0), Intersector.Intersect(new Section(new(0, 0), new(10, 0)), new Section(new(10, 0), new(10, 5)))[0]);
        // The full line through (10,0) is reached by no point of a section that stops at (9,0).
        Assert.Empty(Intersector.Intersect(new Section(new(0, 0), new(9, 0)), new Line(new(10, 0), new(10, 5))));

        Section across = new(new(-3, -5), new(-3, 5));
        // A ray pointing away from x = -3 misses the section there, while the reversed ray reaches
        // it.
        Assert.Empty(Intersector.Intersect(new Ray(new(0, 0), new(5, 0)), across));
        Assert.Single(Intersector.Intersect(new Ray(new(0, 0), new(-5, 0)), across));

        Line upwards = new(new(0, 0), new(0, 5));
        // A line through the origin is a diameter, and the circle centred at the origin through
        // (10,0) meets it at (0,±10). (0,10) comes first because the line runs towards (0,5).
        Vector[] both = Intersector.Intersect(upwards, new Circle(new(0, 0), new Vector(10, 0)));
        Assert.Equal(2, both.Length);
        Near(new Vector(0, 10), both[0]);
        Near(new Vector(0, -10), both[1]);
        // The arc runs counterclockwise from (10,0) only as far as the direction of (0,5), so only
        // the upper crossing remains.
        Vector[] onArc = Intersector.Intersect(new Arc(new(0, 0), new(10, 0), new(0, 5)), upwards);
        Near(new Vector(0, 10), Assert.Single(onArc));
    }

    [Fact]
    public void IntersectCircles()
    {
        // Each circle passes through the other's centre, so the crossings are mirror images on x =
        // 0, each as far from (-5,0) as (5,0) is.
        Vector[] points = Intersector.Intersect(new Circle(new(-5, 0), new Vector(5, 0)), new Circle(new(5, 0), new Vector(-5, 0)));
        Assert.Equal(2, points.Length);
        Assert.Equal(0, points[0].x, 9);
        Assert.Equal(-points[0].y, points[1].y, 9);
        Assert.Equal(Distance(new(-5, 0), new(5, 0)), Distance(new(-5, 0), points[0]), 9);

        // Small circles of radius 0.5 centred far apart share no point.
        Assert.Empty(Intersector.Intersect(new Circle(new(-10, 0), 0.5), new Circle(new(10, 0), 0.5)));
    }

    [Fact]
    public void AngleFromLineIsCounterclockwise()
    {
        Line xAxis = new(new(0, 0), new(10, 0));
        Line across = new(new(5, -5), new(5, 5));
        Assert.Equal(Math.PI / 2, xAxis.GetAngleFromLine(across), 9);
        Assert.Equal(-Math.PI / 2, across.GetAngleFromLine(xAxis), 9);
        // Reversing the other line flips its direction and so the sign of the angle.
        Assert.Equal(-Math.PI / 2, xAxis.GetAngleFromLine(-across), 9);
    }

    [Fact]
    public void SimmetryKeepsDistancesToTheLine()
    {
        Line line = new(new(5, -5), new(8, 5));
        Vector p = new(-2, 7), image = line.Simmetry(p);
        // Reflection keeps distances to the points of the line, and applying it twice returns p.
        Assert.Equal(Distance(p, new(5, -5)), Distance(image, new(5, -5)), 9);
        Assert.Equal(Distance(p, new(8, 5)), Distance(image, new(8, 5)), 9);
        Near(p, line.Simmetry(image));
    }

    [Fact]
    public void MiddleIsHalfWay()
    {
        Section section = new(new(3, 4), new(-6, 2));
        Vector middle = section.GetMiddle();
        Assert.Equal(section.Size() / 2, Distance(new(3, 4), middle), 9);
        Assert.Equal(section.Size() / 2, Distance(middle, new(-6, 2)), 9);
    }
}
