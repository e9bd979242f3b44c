/*
 * Tags a scene object with its kind, movability and defining points.
 */
using UnityEngine;

public class WhatIsThat : MonoBehaviour
{
    public GetObjectType type;
    public CanMove canMove;
    public Vector[] standardPoints;
}
