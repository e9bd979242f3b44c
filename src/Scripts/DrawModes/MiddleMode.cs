/*
 * Produces a middle point: the midpoint of two picked points, the midpoint of a picked section, or
 * the first stored vector of a picked circle or arc. A circle, arc or section needs only one pick,
 * so Update finishes right after it, while two points need two picks. The result is drawn as a
 * point and stored in the slot Init appends.
 */
using System;
using TMPro;
using UnityEngine;

public class MiddleMode : DrawMode
{
    public MiddleMode() : base(new GetObjectType[] {
            GetObjectType.point | GetObjectType.circle | GetObjectType.arc | GetObjectType.section,
            GetObjectType.point },
        GetObjectType.point,
        true,
        false,
        true)
    {}

    public override void Update()
    {
        base.Update();
        // The mask test is true when the first pick's type lies within circle, arc or section; a
        // plain point keeps the second slot open.
        if ((GetObjectType.circle | GetObjectType.arc | GetObjectType.section).HasFlag(types[0])
            && Input.GetMouseButtonDown(0) && gameObjects[0] != null)
        {
            // Shrinks to the single pick before registering, then restores two slots so the mode
            // is ready for its next use.
            Array.Resize(ref gameObjects, 1);
            Array.Resize(ref types, 1);
            AddToUpdateScript();
            Array.Resize(ref gameObjects, 2);
            Array.Resize(ref types, 2);
            Finish();
        }
    }

    public override void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other)
    {
        Vector v;
        if (types[0] == GetObjectType.point)
        {
            v = (new LobachevskiyFunctions.Section(parameters[0][0], parameters[1][0])).GetMiddle();
        }
        else if (GetObjectType.circlelike.HasFlag(types[0]))
        {
            v = parameters[0][0];
        }
        else
        {
            v = new LobachevskiyFunctions.Section(parameters[0][0], parameters[0][1]).GetMiddle();
        }
        parameters[^1][0] = v;
        gameObject.transform.localPosition = v.ToVector3();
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
