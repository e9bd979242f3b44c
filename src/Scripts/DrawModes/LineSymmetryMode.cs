/*
 * Reflects a picked point in a picked line-like object and draws the image as a new point, stored
 * in the slot Init appends. The mirror is always the full line through the object's two stored
 * vectors, so a section or ray reflects as if it were extended.
 */
using System;
using TMPro;
using UnityEngine;
using LobachevskiyFunctions;

public class LineSymmetryMode : DrawMode
{
    public LineSymmetryMode() : base(new GetObjectType[] {
            GetObjectType.linelike,
            GetObjectType.point },
        GetObjectType.point,
        false,
        false,
        true)
    { }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        parameters[^1][0] = (new Line(parameters[0][0], parameters[0][1])).Simmetry(parameters[1][0]);
        gameObject.transform.localPosition = parameters[^1][0].ToVector3();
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
