/*
 * Drives the whole program through Example.Run with scripts of mode and click lines and checks the
 * printed descriptions. The scene lives in the engine's static lists, so the constructor destroys
 * every object earlier tests left, found through their Transforms, and test parallelization is off
 * so scripts never share a scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    public JobTests()
    {
        foreach (Transform transform in Object.FindObjectsOfType<Transform>())
        {
            Object.Destroy(transform.gameObject);
        }
    }

    private static string Run(string input)
    {
        return Example.Run(new StringReader(input));
    }

    [Fact]
    public void PointsAndNewText()
    {
        // Clicks on empty space make two movable points, and the text mode then adds a number
        // showing 1.000.
        Assert.Equal("point yes at 1.000000, 2.000000\npoint yes at -3.000000, 4.000000\nnumber yes at 5.000000, 5.000000 \"1.000\"\n",
            Run("mode StandardPointMode\nclick 1 2\nclick -3 4\nmode CreateNewTextMode\nclick 5 5\n"));
    }

    [Fact]
    public void TextCopiedToPoint()
    {
        // The section (0,0)–(10,0) has size ln 3 ≈ 1.099. After the click at (5.36, 0) and then on
        // the point at (-5,-5), a number with that text is expected there, and no point.
        string output = Run("mode SectionSizeMode\nclick 0 0\nclick 10 0\nmode StandardPointMode\nclick -5 -5\nmode CreateNewTextMode\nclick 5.36 0\nclick -5 -5\n");
        Assert.Contains("number yes at -5.000000, -5.000000 \"1.099\"", output);
        Assert.DoesNotContain("point yes at -5.000000, -5.000000", output);
    }

    [Fact]
    public void Section()
    {
        Assert.Contains("section not from -10.000000, 0.000000 to 10.000000, 0.000000", Run("mode StandardSectionMode\nclick -10 0\nclick 10 0\n"));
    }

    [Fact]
    public void Ray()
    {
        // The ray is drawn to 0.999·R = 19.98.
        Assert.Contains("ray not from 0.000000, 0.000000 to 19.980000, 0.000000", Run("mode StandardRayMode\nclick 0 0\nclick 5 0\n"));
    }

    [Fact]
    public void IntersectSections()
    {
        // The two diameters cross at the origin. Clicks at (5,0) and (0,5) land on the sections,
        // and the -0 values come from tiny negative coordinates.
        Assert.EndsWith("section not from -0.000000, -10.000000 to -0.000000, 10.000000\npoint not at 0.000000, 0.000000\n",
            Run("mode StandardSectionMode\nclick -10 0\nclick 10 0\nclick 0 -10\nclick 0 10\nmode IntersectMode\nclick 5 0\nclick 0 5\n"));
    }

    [Fact]
    public void SectionsThatDontCrossShowNoPoint()
    {
        // The section from (-10,0) to (-5,0) never reaches x = 0, so no fixed crossing point may
        // print.
        Assert.DoesNotContain("point not", Run("mode StandardSectionMode\nclick -10 0\nclick -5 0\nclick 0 -10\nclick 0 10\nmode IntersectMode\nclick -7 0\nclick 0 5\n"));
    }

    [Fact]
    public void LineSymmetry()
    {
        // Reflecting (0,5) across the x-axis diameter gives (0,-5).
        Assert.Contains("point not at 0.000000, -5.000000",
            Run("mode StandardSectionMode\nclick -10 0\nclick 10 0\nmode StandardPointMode\nclick 0 5\nmode LineSymmetryMode\nclick 5 0\nclick 0 5\n"));
    }

    [Fact]
    public void Middle()
    {
        string output = Run("mode MiddleMode\nclick 0 0\nclick 10 0\nmode StandardSectionMode\nclick 0 0\nclick 0 10\nmode MiddleMode\nclick 0 4\n");
        // The clicks on empty space create the ends (0,0) and (10,0): with length 0.5,
        // tanh(atanh(0.5)/2)·20 ≈ 5.358984. The click at (0,4) picks the vertical section itself,
        // whose middle is (0, 5.358984).
        Assert.Contains("point not at 5.358984, 0.000000", output);
        Assert.Contains("point not at -0.000000, 5.358984", output);
    }

    [Fact]
    public void SectionSize()
    {
        string output = Run("mode SectionSizeMode\nclick 0 0\nclick 10 0\nclick 3 4\nclick -6 2\n");
        Assert.Contains("\"1.099\"", output);
        Assert.Contains("\"0.966\"", output);
    }

    [Fact]
    public void AngleBetweenLines()
    {
        string output = Run("mode AngleBetweenLinesMode\nclick 10 0\nclick 0 0\nclick 0 10\nmode StandardRayMode\nclick 0 0\nclick 0 -5\nmode StandardSectionMode\nclick 10 0\nclick -10 0\nmode AngleBetweenLinesMode\nclick 0 -3\nclick 5 0\n");
        // The clicks pick the downward ray, then the section running towards (-10,0). The turn
        // from direction (0,-1) to (-1,0) is −π/2, printed as -1.571.
        Assert.Contains("number not at 13.952833, 13.952833 \"1.571\"", output);
        Assert.Contains("number not at -13.952833, -13.952833 \"-1.571\"", output);
    }

    [Fact]
    public void AreaOfTriangle()
    {
        Assert.Contains("\"0.490\"", Run("mode AreaOfTriangleMode\nclick 0 0\nclick 10 0\nclick 0 10\n"));
    }

    [Fact]
    public void PointWinsOverCurve()
    {
        // The point at (0,0.3) is 0.2 from the click and scores 0.2, while the section, 0.1 away,
        // scores 0.6. The point is picked, so the mode still waits for more and makes no result.
        Assert.DoesNotContain("point not", Run("mode StandardSectionMode\nclick -10 0\nclick 10 0\nmode StandardPointMode\nclick 0 0.3\nmode MiddleMode\nclick 0 0.1\n"));
    }

    [Fact]
    public void SlotTakesOnlyItsTypes()
    {
        // The ray within reach of (3,0) doesn't fit the slot, so a new point is created there
        // instead.
        Assert.Contains("point yes at 3.000000, 0.000000", Run("mode StandardRayMode\nclick 0 0\nclick 5 0\nmode SectionSizeMode\nclick 3 0\n"));
    }

    [Fact]
    public void NoPointWhereTheModeMakesNone()
    {
        // The click at (0,5) is on empty space, and this mode is expected to create no point
        // there.
        Assert.DoesNotContain("at 0.000000, 5.000000", Run("mode StandardSectionMode\nclick -10 0\nclick 10 0\nmode LineSymmetryMode\nclick 5 0\nclick 0 5\n"));
    }
}
