/*
 * Keeps one result object in step with its inputs. Each Update copies the inputs' standard points
 * into parameters, lets the mode's draw delegate place the result, then stores the result's own
 * standard points for objects built on it. The constructor runs init, one Update and postInit, so
 * a result is drawn as soon as it is made, and other carries the mode's per-object state across
 * frames.
 */
using System;
using TMPro;
using UnityEngine;

public class UpdateScriptSupport
{
    public readonly GameObject gameObject;
    private readonly LineRenderer lineRenderer;
    private readonly TextMeshPro textMeshPro;
    private readonly DrawDelegate draw;
    private readonly GetStandardPointsDelegate getStandardPoints;
    private readonly GetObjectType[] types;
    private GameObject[] gameObjects;
    private Vector[][] parameters;
    private object[] other = new object[0];

    public UpdateScriptSupport(GameObject gameObject, DrawDelegate draw, GetObjectType[] types, GetStandardPointsDelegate getStandardPoints,
        GetObjectType type, GameObject[] gameObjects, InitDelegate init, InitDelegate postInit)
    {
        this.gameObject = gameObject;
        this.draw = draw;
        this.types = types;
        this.getStandardPoints = getStandardPoints;
        this.gameObjects = gameObjects;
        gameObject.GetComponent<WhatIsThat>().type = type;
        lineRenderer = gameObject.GetComponent<LineRenderer>();
        textMeshPro = gameObject.GetComponent<TextMeshPro>();
        parameters = new Vector[gameObjects.Length][];
        CopyParameters();
        init(ref parameters, lineRenderer, textMeshPro, gameObject, types, ref other, ref this.gameObjects);
        Update();
        postInit(ref parameters, lineRenderer, textMeshPro, gameObject, types, ref other, ref this.gameObjects);
    }

    private void CopyParameters()
    {
        for (int i = 0; i < gameObjects.Length; i++)
        {
            // Each input gets a new array, so the draw may replace entries without touching the
            // input's own points.
            parameters[i] = (Vector[])gameObjects[i].GetComponent<WhatIsThat>().standardPoints.Clone();
        }
    }

    public void Update()
    {
        CopyParameters();
        try
        {
            draw(ref parameters, lineRenderer, textMeshPro, gameObject, types, ref other);
            gameObject.GetComponent<WhatIsThat>().standardPoints = getStandardPoints(ref parameters, types);
            gameObject.SetActive(true);
        }
        catch (NotFiniteNumberException)
        {
            // An inactive object is skipped by FindObjectsOfType, so it can't be picked or
            // printed, yet Update keeps retrying and shows it again once the draw succeeds.
            gameObject.SetActive(false);
        }
    }
}
