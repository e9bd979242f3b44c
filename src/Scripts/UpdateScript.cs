/*
 * Frame driver: lets the current mode take clicks, then drops supports whose object was destroyed,
 * and redraws the rest in the order they were added. Since inputs exist before their results,
 * inputs redraw first.
 */
using System;
using UnityEngine;

public class UpdateScript : MonoBehaviour
{
    public DrawMode drawMode;
    private UpdateScriptSupport[] supports = new UpdateScriptSupport[0];

    private void Awake()
    {
        DrawMode.script = this;
        DrawMode.pointGetter = new PointGetter();
    }

    private void Update()
    {
        drawMode?.Update();
        supports = Array.FindAll(supports, support => support.gameObject != null);
        foreach (UpdateScriptSupport support in supports)
        {
            support.Update();
        }
    }

    public void Add(UpdateScriptSupport support)
    {
        Array.Resize(ref supports, supports.Length + 1);
        supports[^1] = support;
    }
}
