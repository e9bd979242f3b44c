/*
 * Makes a bare point object: a tag with no renderer, and its position as its only standard point,
 * which objects built on it read.
 */
using UnityEngine;

public class PointGetter
{
    public GameObject Create(Vector3 position, CanMove canMove)
    {
        GameObject point = new GameObject("point", typeof(WhatIsThat));
        point.transform.localPosition = position;
        WhatIsThat whatIsThat = point.GetComponent<WhatIsThat>();
        whatIsThat.type = GetObjectType.point;
        whatIsThat.canMove = canMove;
        whatIsThat.standardPoints = new Vector[] { new Vector(position) };
        return point;
    }
}
