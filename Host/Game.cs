// Plays the engine's part for a player: starts the first scene, runs frames at 1/60 s, turns
// commands into the engine's input and prints what the player would see. Program and the tests
// drive it.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Count of Engine.Log lines already printed; Printout prints only the lines past it, and the
    /// count holds across scenes because LoadScene never clears Log.
    /// </summary>
    static int logShown;

    /// <summary>
    /// Register must come first, since LoadScene looks the name up in Engine.Scenes; the frame then
    /// runs the new scene's Start methods before anything is printed.
    /// </summary>
    public static void Start(string firstScene)
    {
        Scenes.Register();
        Engine.LoadScene(firstScene);
        Engine.Frame();
    }

    public static void Wait(float seconds)
    {
        // Rounds to whole frames: 0.5 s gives 30 frames, and anything under half a frame gives
        // none.
        for (int frames = (int)Math.Round(seconds / Engine.FrameTime); frames > 0; frames--)
            Engine.Frame();
    }

    public static void Hold(string name = null)
    {
        Collider collider = name == null ? null : Find(name)?.GetComponent<Collider>();
        // The press lands at the centre of the Collider's rect, (400, 350) for a button at screenY
        // 320; with no name, an unknown name or no Collider it goes to (-1, -1), outside every
        // rect Scenes makes.
        Input.mousePosition = collider == null
            ? new Vector3(-1, -1, 0)
            : new Vector3(collider.rect.center.x, collider.rect.center.y, 0);
        Input.mouseHeld = true;
        Engine.Frame();
    }

    public static void Release()
    {
        Input.mouseHeld = false;
        Engine.Frame();
    }

    public static void Tap(string name = null)
    {
        Hold(name);
        Release();
    }

    public static void Key(KeyCode key)
    {
        Input.keys.Add(key);
        // One frame with the key newly down, then one with it newly released.
        Engine.Frame();
        Input.keys.Remove(key);
        Engine.Frame();
    }

    public static void Click(string label)
    {
        GUI.click = label;
        // Frame clears GUI.click at its end, so only the first of these frames can answer a
        // button, and only one whose text equals the label.
        Engine.Frame();
        Engine.Frame();
    }

    // A touch that moves dx pixels, kept until a fixed step has read it.
    public static void Drag(float dx)
    {
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(dx, 0) } };
        // Frame returns its count of fixed steps; with 0.02 s steps and 1/60 s frames some frames
        // take none, so frames run until one has.
        while (Engine.Frame() == 0)
        {
        }
        Input.touches = new Touch[0];
    }

    /// <summary>
    /// The first match in Engine.Objects, active or not; where names repeat, as Displaytime does in
    /// main, the later ones are never found.
    /// </summary>
    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name);

    public static string Look(string name)
    {
        GameObject o = Find(name);
        if (o == null)
            return name + ": no such object";
        Transform t = o.transform;
        var s = new StringBuilder($"{o.name}: active {o.activeSelf}, position {t.position}, euler {t.eulerAngles}, scale {t.localScale}");
        var renderer = o.GetComponent<Renderer>();
        if (renderer != null)
            s.Append($", renderer {(renderer.enabled ? "on" : "off")} {renderer.material?.name}");
        var graphic = o.GetComponent<Graphic>();
        if (graphic != null)
            s.Append($", {(graphic.enabled ? "shown" : "hidden")} {graphic.material?.name}{(graphic is Text text ? " \"" + text.text.Replace("\n", " / ") + "\"" : "")}");
        var bar = o.GetComponent<Scrollbar>();
        if (bar != null)
            s.Append($", size {bar.size:0.000}");
        var animation = o.GetComponent<Animation>();
        if (animation?.playing != null)
            s.Append(", playing " + animation.playing);
        return s.ToString();
    }

    // The texts on screen, the buttons to tap, the GUI of the last frame and the new log lines.
    public static string Printout()
    {
        var s = new StringBuilder($"-- {Engine.Scene}, {Time.time:0.00} s\n");
        foreach (GameObject o in Engine.Objects.Where(o => o.activeSelf))
        {
            var text = o.GetComponent<Text>();
            if (text != null && text.enabled && text.text != "")
                s.Append($"{o.name}: {text.text.Replace("\n", " / ")}\n");
        }
        // Every active object with a Collider counts as a button, whatever its tag.
        var buttons = Engine.Objects.Where(o => o.activeSelf && o.GetComponent<Collider>() != null).Select(o => o.name);
        if (buttons.Any())
            s.Append("buttons: " + string.Join(", ", buttons) + "\n");
        // What the repaint pass of the last frame drew.
        if (GUI.drawn.Count > 0)
            s.Append("gui: " + string.Join(" ", GUI.drawn) + "\n");
        foreach (string line in Engine.Log.Skip(logShown))
            s.Append("log: " + line + "\n");
        logShown = Engine.Log.Count;
        return s.ToString();
    }
}
