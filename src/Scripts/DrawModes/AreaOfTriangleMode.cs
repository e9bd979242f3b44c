/*
 * Computes π minus the sum of the three angles of the triangle given by three picked points. It
 * shows the result as a number label placed where two medians cross and stores it in the slot that
 * Init appends.
 */
using LobachevskiyFunctions;
using System;
using TMPro;
using UnityEngine;

public class AreaOfTriangleMode : DrawMode
{
    public AreaOfTriangleMode() : base(new GetObjectType[] {
            GetObjectType.point,
            GetObjectType.point,
            GetObjectType.point},
        GetObjectType.number,
        true,
        false,
        true)
    { }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        Vector A = parameters[0][0], B = parameters[1][0], C = parameters[2][0];
        Section AB = new(A, B), BC = new(B, C), CA = new(C, A);
        // Each term is the absolute angle at one vertex, between the side leaving it and the line
        // to its other neighbour.
        double angle = Math.PI - AB.GetAbsAngleFromLine(new Line(A, C)) - BC.GetAbsAngleFromLine(new Line(B, A)) - CA.GetAbsAngleFromLine(new Line(C, B));
        // Wraps the result into 0..2π: for example, -0.5 becomes 2π - 0.5, and exactly 2π is left
        // as it is.
        while (angle > 2 * Math.PI)
        {
            angle -= 2 * Math.PI;
        }
        while (angle < 0)
        {
            angle += 2 * Math.PI;
        }

        // These are the medians from A and from B, each to the middle of the opposite side.
        Vector[] v = Intersector.Intersect(new Line(A, BC.GetMiddle()), new Line(B, CA.GetMiddle()));
        textMeshPro.text = $"{angle:0.000}";
        parameters[^1][0] = new Vector(angle, 1);
        // The label text and the stored value are already updated when this throws.
        if (v.Length == 0)
        {
            throw new NotFiniteNumberException("медианы не пересеклись");
        }
        gameObject.transform.localPosition = v[0].ToVector3();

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
