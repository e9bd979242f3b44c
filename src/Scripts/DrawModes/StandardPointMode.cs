/*
 * A basic point made from one picked point: Init destroys the extra display object passed to it,
 * nothing is drawn, and the standard points are the picked point's own stored vectors.
 */
using TMPro;
using UnityEngine;

public class StandardPointMode : DrawMode
{
    public StandardPointMode() : base(new GetObjectType[] { GetObjectType.point }, GetObjectType.point,true, false, true)
    {}

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
    }
    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other, ref GameObject[] gameObjects)
    {
        GameObject.Destroy(gameObject);
    }
    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return parameters[0];
    }
}
