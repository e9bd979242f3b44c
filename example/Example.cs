// The host's part: plays Unity for the program (the camera, the frame loop, the mouse) and prints what it made.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using TMPro;
using UnityEngine;

public static class Example
{
    public static void Main()
    {
        Console.Write(Run(Console.In));
    }

    // reads `mode NAME` and `click X Y` lines, then describes every live object
    public static string Run(TextReader input)
    {
        // The invariant culture makes printed numbers use a decimal point on any machine, matching
        // the explicit parsing of click coordinates below.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // A camera has to exist before any click, because DrawMode.Update turns the mouse position
        // into world coordinates through Camera.main.
        new GameObject("Main Camera", typeof(Camera)).GetComponent<Camera>().orthographicSize = 21;
        // Adding the UpdateScript component runs its Awake at once, which sets DrawMode.script and
        // DrawMode.pointGetter before any mode can pick or build.
        UpdateScript updateScript = new GameObject("UpdateScript", typeof(UpdateScript)).GetComponent<UpdateScript>();
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "click")
            {
                Input.Press(new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
                // In the first frame the button is down, so the current mode takes the click.
                // RunFrame then clears the button, so the second frame only redraws every built
                // object once more.
                MonoBehaviour.RunFrame();
                MonoBehaviour.RunFrame();
            }
            else if (words.Length == 2 && words[0] == "mode")
            {
                // The name must be a type in DrawMode's assembly with a parameterless constructor,
                // and an unknown name throws. Each switch makes a fresh mode, so the picks the old
                // mode had gathered are dropped.
                updateScript.drawMode = (DrawMode)Activator.CreateInstance(typeof(DrawMode).Assembly.GetType(words[1], true));
            }
        }
        StringBuilder output = new StringBuilder();
        // Only objects on active GameObjects are listed, so results hidden after a failed draw
        // don't print.
        foreach (WhatIsThat whatIsThat in UnityEngine.Object.FindObjectsOfType<WhatIsThat>())
        {
            GameObject gameObject = whatIsThat.gameObject;
            output.Append($"{whatIsThat.type} {whatIsThat.canMove} ");
            LineRenderer lineRenderer = gameObject.GetComponent<LineRenderer>();
            if (lineRenderer != null)
            {
                // A curve is described by the first and last points of its polyline.
                output.Append($"from {new Vector(lineRenderer.GetPosition(0))} to {new Vector(lineRenderer.GetPosition(lineRenderer.positionCount - 1))}");
            }
            else
            {
                output.Append($"at {new Vector(gameObject.transform.localPosition)}");
            }
            TextMeshPro textMeshPro = gameObject.GetComponent<TextMeshPro>();
            if (textMeshPro != null)
            {
                output.Append($" \"{textMeshPro.text}\"");
            }
            output.AppendLine();
        }
        return output.ToString();
    }
}
