/*
 * Turns a hyperbolic section or ray into a 64-point polyline. Points are spaced evenly along the
 * real axis of the Line's map and carried back into the disk by its inverse. A section runs from A
 * to B; a ray stops at 0.999, just short of the disk edge at 1, so a ray from the origin ends at
 * 19.98.
 */
using LobachevskiyFunctions;
using UnityEngine;

public static class DrawerLobachevskiy
{
    private const int count = 64;
    private const double nearEdge = 0.999;

    public static void DrawSection(Vector a, Vector b, LineRenderer lineRenderer)
    {
        Line line = new(a, b);
        Draw(line, line.length, lineRenderer);
    }

    public static void DrawRay(Vector a, Vector b, LineRenderer lineRenderer)
    {
        Draw(new Line(a, b), nearEdge, lineRenderer);
    }

    // from the line's start to end along its real axis
    private static void Draw(Line line, double end, LineRenderer lineRenderer)
    {
        Vector3[] positions = new Vector3[count];
        for (int i = 0; i < count; i++)
        {
            positions[i] = Figure.ToVector(line.ApplyInverse(end * i / (count - 1), 1)).ToVector3();
        }
        lineRenderer.positionCount = count;
        lineRenderer.SetPositions(positions);
    }
}
