/*
 * Base of the click-driven tools: a mode gathers a fixed number of scene objects, one per slot,
 * and each slot accepts only the kinds in its getObjectTypes entry. The UpdateScript calls Update
 * every frame. Once the last slot is filled, AddToUpdateScript creates the result object and hands
 * it, the picked objects and their kinds, and the mode's Draw, Init, PostInit and
 * GetStandardPoints to an UpdateScriptSupport, which redraws it every frame. The static script and
 * pointGetter must be set first, as UpdateScript's Awake does.
 */
using System;
using TMPro;
using UnityEngine;

public delegate void DrawDelegate(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other);
public delegate void InitDelegate(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other, ref GameObject[] gameObjects);
public delegate Vector[] GetStandardPointsDelegate(ref Vector[][] parameters, GetObjectType[] types);

public abstract class DrawMode
{
    /// <summary>
    /// How close, in world units, a click must come to an object for that object to be picked.
    /// </summary>
    private const double pickDistance = 0.5;
    public static UpdateScript script;
    public static PointGetter pointGetter;
    protected GetObjectType[] getObjectTypes;
    protected GetObjectType type;
    protected GameObject[] gameObjects;
    protected GetObjectType[] types;
    /// <summary>
    /// now is the next slot to fill, from 0 up to n, the number of slots.
    /// </summary>
    protected int now, n;
    private readonly bool createPoints;
    private readonly CanMove resultCanMove;

    // unused: nothing in the modes shows what it does
    public DrawMode(GetObjectType[] getObjectTypes, GetObjectType type, bool createPoints, bool unused, bool fixResult)
    {
        this.getObjectTypes = getObjectTypes;
        this.type = type;
        this.createPoints = createPoints;
        // With fixResult set, results are marked CanMove.not; otherwise they are marked
        // CanMove.yes.
        resultCanMove = fixResult ? CanMove.not : CanMove.yes;
        n = getObjectTypes.Length;
        gameObjects = new GameObject[n];
        types = new GetObjectType[n];
    }

    public virtual void Update()
    {
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }
        Vector mouse = new Vector(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        GameObject picked = Pick(mouse);
        // With nothing in reach, a mode that creates points makes a new movable point at the
        // click, but only if the current slot accepts points.
        if (picked == null && createPoints && getObjectTypes[now].HasFlag(GetObjectType.point))
        {
            picked = pointGetter.Create(mouse.ToVector3(), CanMove.yes);
        }
        if (picked == null)
        {
            return;
        }
        gameObjects[now] = picked;
        // The kind actually picked is recorded per slot, since a slot's mask may allow several
        // kinds.
        types[now] = picked.GetComponent<WhatIsThat>().type;
        now++;
        if (now == n)
        {
            // AddToUpdateScript hands over the current arrays first, and only then does Finish
            // replace them for the next result.
            AddToUpdateScript();
            Finish();
        }
    }

    // a point or number within reach wins over a curve, else the nearest
    private GameObject Pick(Vector mouse)
    {
        GameObject picked = null;
        double best = double.MaxValue;
        foreach (WhatIsThat whatIsThat in UnityEngine.Object.FindObjectsOfType<WhatIsThat>())
        {
            // All of the object's kind bits must lie in the slot's mask, so a section passes a
            // linelike slot but fails a point slot.
            if (!getObjectTypes[now].HasFlag(whatIsThat.type))
            {
                continue;
            }
            // Any kind outside point and number counts as a curve and is measured to its polyline,
            // while points and numbers are measured to their position.
            bool curve = !(GetObjectType.point | GetObjectType.number).HasFlag(whatIsThat.type);
            double distance = curve ? Distance(mouse, whatIsThat.gameObject.GetComponent<LineRenderer>())
                : Math.Sqrt((mouse - whatIsThat.gameObject.transform.localPosition).SquaredSize());
            // Curves get a 0.5 penalty, so a point or number in reach beats them. For example, a
            // point 0.2 away scores 0.2, while a section 0.1 away scores 0.6.
            double score = curve ? distance + pickDistance : distance;
            // Only objects within 0.5 qualify, and on equal scores the one found first stays.
            if (distance <= pickDistance && score < best)
            {
                best = score;
                picked = whatIsThat.gameObject;
            }
        }
        return picked;
    }

    /// <summary>
    /// Gives the distance to the nearest polyline segment by projecting the point onto each
    /// segment, clamped to its ends. For (0,0)–(10,0) and the point (12,1), the part is 1.2,
    /// clamped to 1, which leaves (2,1), a distance of √5 ≈ 2.236. Fewer than two positions give
    /// double.MaxValue, which is never in reach.
    /// </summary>
    private static double Distance(Vector point, LineRenderer lineRenderer)
    {
        double distance = double.MaxValue;
        for (int i = 1; i < lineRenderer.positionCount; i++)
        {
            Vector from = new Vector(lineRenderer.GetPosition(i - 1));
            Vector along = lineRenderer.GetPosition(i) - from, toPoint = point - from;
            // A zero-length segment has no direction, so its start point stands in for the whole
            // segment.
            double part = along.SquaredSize() == 0 ? 0 : Math.Clamp((toPoint.x * along.x + toPoint.y * along.y) / along.SquaredSize(), 0, 1);
            distance = Math.Min(distance, Math.Sqrt((toPoint - along * part).SquaredSize()));
        }
        return distance;
    }

    /// <summary>
    /// New arrays are made rather than cleared, because the UpdateScriptSupport keeps the previous
    /// ones as its inputs.
    /// </summary>
    public virtual void Finish()
    {
        now = 0;
        gameObjects = new GameObject[n];
        types = new GetObjectType[n];
    }

    protected void AddToUpdateScript()
    {
        GameObject result;
        if (type == GetObjectType.point)
        {
            // A point result starts at (0, -100), outside the disk of radius 20 that the figures
            // use.
            result = pointGetter.Create(new Vector3(0, -100, 0), resultCanMove);
        }
        else if (type == GetObjectType.number)
        {
            result = new GameObject(type.ToString(), typeof(WhatIsThat), typeof(TextMeshPro), typeof(BoxCollider));
        }
        else
        {
            result = new GameObject(type.ToString(), typeof(WhatIsThat), typeof(LineRenderer));
        }
        result.GetComponent<WhatIsThat>().canMove = resultCanMove;
        // The delegates are bound to this mode instance, so it keeps serving the result after
        // Finish resets the picks.
        script.Add(new UpdateScriptSupport(result, Draw, types, GetStandardPoints, type, gameObjects, Init, PostInit));
    }

    /// <summary>
    /// Called every frame with fresh copies of the inputs' standard points, to place the result.
    /// </summary>
    public abstract void Draw(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other);

    /// <summary>
    /// Init runs once before the first draw and PostInit once after it, both from the support's
    /// constructor.
    /// </summary>
    public virtual void Init(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other, ref GameObject[] gameObjects)
    {}

    public virtual void PostInit(ref Vector[][] parameters, LineRenderer lineRenderer, TextMeshPro textMeshPro, GameObject gameObject, GetObjectType[] types, ref object[] other, ref GameObject[] gameObjects)
    {}

    /// <summary>
    /// Gives the result's own standard points, which objects built on it read.
    /// </summary>
    protected abstract Vector[] GetStandardPoints(ref Vector[][] parameters, GetObjectType[] types);
}
