/*
 * Bit flags for object kinds, so one slot can accept several.
 */
using System;

[Flags]
public enum GetObjectType
{
    point = 1,
    section = 2,
    line = 4,
    ray = 8,
    circle = 16,
    arc = 32,
    number = 64,
    linelike = section | line | ray,
    circlelike = circle | arc
}
