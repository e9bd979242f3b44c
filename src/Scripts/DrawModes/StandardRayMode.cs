/*
 * A ray defined by two picked points: Draw renders it on the line renderer through
 * DrawerLobachevskiy, and its standard points are those two points in pick order.
 */
using TMPro;
using UnityEngine;

internal class StandardRayMode : DrawMode
{
    public StandardRayMode() : base(new GetObjectType[] { GetObjectType.point, GetObjectType.point }, GetObjectType.ray, true, false, true)
    {}

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        DrawerLobachevskiy.DrawRay(parameters[0][0], parameters[1][0], lineRenderer);
    }
    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] { parameters[0][0], parameters[1][0] };
    }

}
