/*
 * Measures the angle between two line-like objects, or the angle at a vertex given by three
 * points, and shows it as a number label. Update reshapes the inputs after the first pick: a
 * line-like first object cuts them to two, both line-like, while a point keeps three inputs with
 * the second one as the vertex. Finish restores three inputs and the wide second-slot mask for the
 * next use. Draw builds the two lines, requires that they cross, and places the label on a
 * bisector near the crossing.
 */
using LobachevskiyFunctions;
using System;
using TMPro;
using UnityEngine;

public class AngleBetweenLinesMode : DrawMode
{
    public AngleBetweenLinesMode() : base(new GetObjectType[] {
            GetObjectType.point | GetObjectType.section | GetObjectType.line | GetObjectType.ray,
            GetObjectType.point | GetObjectType.section | GetObjectType.line | GetObjectType.ray,
            GetObjectType.point},
        GetObjectType.number,
        true,
        false,
        true)
    { }

    public override void Update()
    {
        base.Update();
        if (now == 1 && Input.GetMouseButtonDown(0) &&
            gameObjects[0] != null)
        {
            // HasFlag is true when every bit of the first pick's type lies inside the line-like
            // mask.
            if (GetObjectType.linelike.HasFlag(types[0]))
            {
                Array.Resize(ref gameObjects, 2);
                Array.Resize(ref types, 2);
                getObjectTypes[now] = GetObjectType.linelike;
                n = 2;
            }
            else
            {
                getObjectTypes[now] = GetObjectType.point;
            }
        }
    }

    public override void Finish()
    {
        base.Finish();
        Array.Resize(ref gameObjects, 3);
        Array.Resize(ref types, 3);
        n = 3;
        getObjectTypes[1] = GetObjectType.point | GetObjectType.section | GetObjectType.line | GetObjectType.ray;
    }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        Line line1, line2;
        if (GetObjectType.linelike.HasFlag(types[0]))
        {
            line1 = new(parameters[0][0], parameters[0][1]);
            line2 = new(parameters[1][0], parameters[1][1]);
        }
        else
        {
            // In the point form the second pick is the vertex, and each line runs from it to one
            // of the outer points.
            line1 = new(parameters[1][0], parameters[0][0]);
            line2 = new(parameters[1][0], parameters[2][0]);
        }
        Vector[] vs = Intersector.Intersect(line1, line2);
        if (vs.Length == 0)
        {
            throw new NotFiniteNumberException("прямые не пересекаются");
        }
        double angle = line1.GetAngleFromLine(line2);
        Line bisector = line1.GetBisectors(line2)[0];
        // The first bisector is negated for a negative angle, so the side the label sits on
        // follows the sign of the angle.
        if (angle < 0)
        {
            bisector = -bisector;
        }
        // The label distance scales with the camera: an orthographicSize of 21 gives radius 5, and
        // a size of 42 gives radius 2.5.
        double zoom = 21 / Camera.main.orthographicSize;
        Vector point = Intersector.Intersect(bisector, new Circle(vs[0], 5 * zoom))[0];
        textMeshPro.text = $"{angle:0.000}";
        // Numbers are carried as a Vector with the value in x and 1 in y, stored in the extra slot
        // that Init appends.
        parameters[^1][0] = new Vector(angle, 1); 
        gameObject.transform.localPosition = point.ToVector3();
    }
    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other, ref GameObject[] gameObjects)
    {
        Array.Resize(ref parameters, parameters.Length + 1);
        Array.Resize(ref parameters[^1], 1);
    }
    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] { parameters[^1][0] };
    }
}
