/*
 * A section between two picked points: Draw renders it on the line renderer through
 * DrawerLobachevskiy, and its standard points are the two endpoints in pick order.
 */
using TMPro;
using UnityEngine;

public class StandardSectionMode : DrawMode
{

    public StandardSectionMode() : base(new GetObjectType[] { GetObjectType.point, GetObjectType.point }, GetObjectType.section, true, false, true)
    { }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        DrawerLobachevskiy.DrawSection(parameters[0][0], parameters[1][0], lineRenderer);
    }
    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[]{ parameters[0][0], parameters[1][0] };
    }
}
