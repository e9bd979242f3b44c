/*
 * Finds where two curves (a circle, arc, section, line or ray) cross and produces up to two
 * dependent points. The object this mode creates shows the first intersection. Init also registers
 * a second, non-movable point with the same inputs, which DrawOtherPoint places at the second
 * intersection. NewIntersect builds both curves from their stored vectors and asks Intersector for
 * the crossings, and each point keeps its result in parameters[2][0]. When a point has no crossing
 * to show, its draw method throws.
 */
using LobachevskiyFunctions;
using System;
using TMPro;
using UnityEngine;
using Ray = LobachevskiyFunctions.Ray;


public class IntersectMode : DrawMode
{
    public IntersectMode() : base(new GetObjectType[] {
            GetObjectType.circle | GetObjectType.arc | GetObjectType.section | GetObjectType.line | GetObjectType.ray,
            GetObjectType.circle | GetObjectType.arc | GetObjectType.section | GetObjectType.line | GetObjectType.ray },
        GetObjectType.point,
        true,
        false,
        true)
    {}

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        // Which crossing comes first is decided by the order Intersector returns, so the two
        // points split according to that order.
        Vector[] points = NewIntersect(parameters, types);
        if (points.Length == 0)
        {
            throw new NotFiniteNumberException("no intersection");
        }
        // Slot 2 comes right after the two inputs' parameters.
        parameters[2][0] = points[0];
        gameObject.transform.localPosition = points[0].ToVector3();
    }
    /// <summary>
    /// Makes room for this point's result, then creates the dependent second point.
    /// </summary>
    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other, ref GameObject[] gameObjects)
    {
        Array.Resize(ref parameters, 3);
        Array.Resize(ref parameters[2], 1);

        // The second point starts at (0, -100, 0) and is moved on its first draw. It gets the same
        // types and picked objects, so it follows the same two inputs, and it reuses
        // GetStandardPoints and PostInit.
        UpdateScriptSupport eventUpdate = new UpdateScriptSupport(pointGetter.Create(new Vector3(0, -100, 0), CanMove.not),
                    DrawOtherPoint,
                    types,
                    GetStandardPoints,
                    GetObjectType.point,
                    gameObjects,
                    InitOtherPoint,
                    PostInit);

        script.Add(eventUpdate);
    }
    /// <summary>
    /// Gives the second point the same three-slot layout, so GetStandardPoints reads that point's
    /// own result from parameters[2][0].
    /// </summary>
    private void InitOtherPoint(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other, ref GameObject[] gameObjects)
    {
        Array.Resize(ref parameters, 3);
        Array.Resize(ref parameters[2], 1);
    }
    /// <summary>
    /// Works like Draw, but for the second crossing.
    /// </summary>
    public void DrawOtherPoint(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        Vector[] points = NewIntersect(parameters, types);
        // With a single crossing the second point has nothing to show, while the first point still
        // draws.
        if (points.Length < 2)
        {
            throw new NotFiniteNumberException("no intersection");
        }
        parameters[2][0] = points[1];
        gameObject.transform.localPosition = points[1].ToVector3();
    }
    /// <summary>
    /// Dispatches on the exact type of each input: circles use two stored vectors, arcs use three,
    /// and lines, sections and rays use two, all read in stored order. It tests with equality
    /// rather than HasFlag, so a type value holding several flags matches no branch and reaches the
    /// ArgumentException.
    /// </summary>
    private Vector[] NewIntersect(Vector[][] parameters, GetObjectType[] types)
    {
        // The first input is a circle; the inner tests pick the matching overload for the second
        // input.
        if (types[0] == GetObjectType.circle)
        {
            Circle a = new(parameters[0][0], parameters[0][1]);
            if (types[1] == GetObjectType.circle)
            {
                Circle b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.arc)
            {
                Arc b = new(parameters[1][0], parameters[1][1], parameters[1][2]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.line)
            {
                Line b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.section)
            {
                Section b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.ray)
            {
                Ray b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
        }
        // The first input is an arc, built from its three stored vectors.
        if (types[0] == GetObjectType.arc)
        {
            Arc a = new(parameters[0][0], parameters[0][1], parameters[0][2]);
            if (types[1] == GetObjectType.circle)
            {
                Circle b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.arc)
            {
                Arc b = new(parameters[1][0], parameters[1][1], parameters[1][2]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.line)
            {
                Line b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.section)
            {
                Section b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.ray)
            {
                Ray b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
        }
        // The first input is a line through its two stored vectors.
        if (types[0] == GetObjectType.line)
        {
            Line a = new(parameters[0][0], parameters[0][1]);
            if (types[1] == GetObjectType.circle)
            {
                Circle b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.arc)
            {
                Arc b = new(parameters[1][0], parameters[1][1], parameters[1][2]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.line)
            {
                Line b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.section)
            {
                Section b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.ray)
            {
                Ray b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
        }

        // The first input is a section between its two stored vectors.
        if (types[0] == GetObjectType.section)
        {
            Section a = new(parameters[0][0], parameters[0][1]);
            if (types[1] == GetObjectType.circle)
            {
                Circle b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.arc)
            {
                Arc b = new(parameters[1][0], parameters[1][1], parameters[1][2]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.line)
            {
                Line b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.section)
            {
                Section b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.ray)
            {
                Ray b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
        }
        // The first input is a ray built from its two stored vectors.
        if (types[0] == GetObjectType.ray)
        {
            Ray a = new(parameters[0][0], parameters[0][1]);
            if (types[1] == GetObjectType.circle)
            {
                Circle b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.arc)
            {
                Arc b = new(parameters[1][0], parameters[1][1], parameters[1][2]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.line)
            {
                Line b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.section)
            {
                Section b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
            if (types[1] == GetObjectType.ray)
            {
                Ray b = new(parameters[1][0], parameters[1][1]);
                return Intersector.Intersect(a, b);
            }
        }

        // Reached for any pair outside the 25 combinations above; the message names both types.
        throw new ArgumentException($"В IntersectMode что-то не так: {types[0]}, {types[1]}\n{parameters[0]}\n{parameters[1]}");
    }

    /// <summary>
    /// Each of the two points reports its own intersection as its single standard point.
    /// </summary>
    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] { parameters[2][0] };
    }
}
