/*
 * Measures the length of a picked section, or the distance between two picked points, and shows it
 * as a number label at the section's middle. A section needs only one pick, so Update registers
 * with that single input and finishes, while two points need two picks. The length is stored as a
 * number Vector in the slot Init appends, with the value in x and 1 in y.
 */
using System;
using TMPro;
using UnityEngine;

public class SectionSizeMode : DrawMode
{
    public SectionSizeMode() : base(new GetObjectType[] {
            GetObjectType.point | GetObjectType.section,
            GetObjectType.point},
        GetObjectType.number,
        true,
        false,
        true)
    { }

    public override void Update()
    {
        base.Update();
        if (GetObjectType.section.HasFlag(types[0])
            && Input.GetMouseButtonDown(0) && gameObjects[0] != null)
        {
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
        LobachevskiyFunctions.Section section;
        // For a section input, its two stored vectors are the ends; otherwise the ends are the two
        // picked points.
        if (GetObjectType.section.HasFlag(types[0]))
        {
            section = new LobachevskiyFunctions.Section(parameters[0][0], parameters[0][1]);
        }
        else
        {
            section = new LobachevskiyFunctions.Section(parameters[0][0], parameters[1][0]);
        }
        double size = section.Size();
        textMeshPro.text = $"{size:0.000}";
        parameters[^1][0] = new Vector(size, 1);
        gameObject.transform.localPosition = section.GetMiddle().ToVector3();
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
