/*
 * Creates a movable number label. If the first pick is a number, the label copies its value and
 * stands at the second picked point; if the first pick is a point, the label gets the value 1 and
 * stands there. Init moves the label to the last picked object, drops that object from the inputs
 * and destroys it when it is movable. PostInit then fills in the value, sizes the collider to the
 * text and empties the input list.
 */
using System;
using TMPro;
using UnityEngine;

public class CreateNewTextMode : DrawMode
{
    public CreateNewTextMode() : base(new GetObjectType[] {
            GetObjectType.point | GetObjectType.number,
            GetObjectType.point},
        GetObjectType.number,
        true,
        false,
        false)
    { }

    public override void Update()
    {
        base.Update();
        // A point as the first pick means there is no second pick, so the mode registers with that
        // single input and then restores two slots before Finish.
        if (types[0] == GetObjectType.point)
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
    {}

    public override void Init(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other, ref GameObject[] gameObjects)
    {
        gameObject.transform.localPosition = gameObjects[^1].transform.localPosition;
        if (gameObjects[^1].GetComponent<WhatIsThat>().canMove == CanMove.yes)
        {
            GameObject.Destroy(gameObjects[^1]);
        }
        Array.Resize(ref gameObjects, gameObjects.Length - 1);
        // There are two slots: the source in slot 0 and the label's own value in the last slot.
        Array.Resize(ref parameters, 2);
        Array.Resize(ref parameters[^1], 1);
        gameObject.GetComponent<WhatIsThat>().standardPoints = new Vector[] { new Vector(1, 1) };
        parameters[^1][0] = new Vector(1, 1);
        gameObject.GetComponent<WhatIsThat>().canMove = CanMove.yes;
    }
    public override void PostInit(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other, ref GameObject[] gameObjects)
    {
        if (types[0] == GetObjectType.point)
        {
            parameters[^1][0] = new Vector(1, 1);
        } 
        else
        {
            parameters[^1][0] = parameters[0][0];
        }
        // Only x, the number part, is shown.
        textMeshPro.text = $"{parameters[^1][0].x:0.000}";
        gameObject.GetComponent<BoxCollider>().size = new Vector3(textMeshPro.preferredWidth, textMeshPro.preferredHeight, 0.2f);
        // Emptying the caller's array through the ref leaves the label with no picked objects as
        // inputs.
        Array.Resize(ref gameObjects, 0);
    }

    protected override Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types)
    {
        return new Vector[] { parameters[^1][0] };
    }
}
