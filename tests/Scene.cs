/*
 * Base class for every test fixture. The constructor resets Host to the enzb scene, clears a data
 * folder for the fixture, seeds Random and creates the main camera. Static helpers build tagged
 * objects with components, clips, colliders, a player, a statue handler, NPCs, objective text and
 * menu buttons. Input helpers hold a button, key or mouse button down for one Host frame and
 * release it on the next. Enter, Aim, Click and LookAway use the cam field, and Enter also needs
 * player, which a test must assign first. Parallel runs are disabled because Host, PlayerPrefs and
 * Time are shared static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as a scene would and drives the stand-in's frame loop and input.</summary>
public abstract class Scene
{
    protected readonly GameObject cam;

    protected Scene()
    {
        // The data folder is named after the fixture class, so fixtures never read each other's
        // save files.
        Host.DataFolder = Path.Combine(Path.GetTempPath(), "scripts-tests", GetType().Name);
        Host.Reset("enzb");
        // The folder is deleted after the reset, so every test starts without leftover saves.
        if (Directory.Exists(Host.DataFolder)) Directory.Delete(Host.DataFolder, true);
        // Seeding with 3 makes the random choices repeat on every run.
        UnityEngine.Random.InitState(3);
        cam = Obj("camera", "MainCamera");
        cam.AddComponent<Camera>();
        // The mouse starts at the screen centre, where Click and Aim also put it.
        Host.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
    }

    protected static GameObject Obj(string name = "o", string tag = "Untagged", Vector3 at = default, bool active = true)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = at;
        go.SetActive(active);
        return go;
    }

    protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        var c = go.AddComponent<T>();
        // The optional setter runs right after AddComponent, before any frame, so fields are ready
        // for the component's first update.
        set?.Invoke(c);
        return c;
    }

    /// <summary>
    /// Clips are mono at 100 samples per second, so their length in seconds equals the argument:
    /// 0.1 gives 10 samples.
    /// </summary>
    protected static AudioClip Clip(string name = "clip", float seconds = 1) =>
        AudioClip.Create(name, (int)(100 * seconds), 1, 100, false);

    /// <summary>
    /// The clip takes the object's name, so Host lines read as in "sound: run plays run".
    /// </summary>
    protected static AudioSource Sound(GameObject go) => Add<AudioSource>(go, a => a.clip = Clip(go.name));

    protected static BoxCollider Box(GameObject go, float size = 2, bool trigger = true) =>
        Add<BoxCollider>(go, b => { b.size = Vector3.one * size; b.isTrigger = trigger; });

    /// <summary>The player: a body that sets off triggers, an animator and a sound source.</summary>
    protected static GameObject Player(Vector3 at = default, bool handler = false)
    {
        var p = Obj("Player", "Player", at);
        // A rigidbody and a solid size-1 box let the player set off trigger volumes.
        Add<Rigidbody>(p);
        Box(p, 1, false);
        Add<Animator>(p);
        Sound(p);
        if (handler) Handler(p);
        return p;
    }

    /// <summary>The player's AnimationHandler1, with a far, idle statue and an inactive blinker.</summary>
    protected static AnimationHandler1 Handler(GameObject p, float stage = 0) =>
        Add<AnimationHandler1>(p, h => { h.stage = stage; h.sculpt = Obj("sculpt", at: p.transform.position + new Vector3(0, 0, 50)); Add<sculpbehaviour>(h.sculpt).enabled = false; h.blinker = Obj(active: false); });

    /// <summary>A body tagged NPC, parked away from the triggers.</summary>
    protected static GameObject Npc(string name)
    {
        // NPCs sit at z -10, clear of spots placed along z 0.
        var npc = Obj(name, "NPC", new Vector3(0, 0, -10));
        Add<Rigidbody>(npc);
        Box(npc, 1, false);
        return npc;
    }

    protected GameObject player;

    /// <summary>
    /// The player field must be set before this is called; the move takes effect in the frame that
    /// follows.
    /// </summary>
    protected void Enter(Vector3 at)
    {
        player.transform.position = at;
        Host.Frame();
    }

    protected static GameObject Objective(string text = "NONE")
    {
        var o = Obj("objective", "Objective");
        Add<TextMesh>(o).text = text;
        // A voice object named Otvechator, with a sound and an animator, is created next to the
        // objective text.
        var voice = Obj("Otvechator");
        Sound(voice);
        Add<Animator>(voice);
        return o;
    }

    protected static string Text(GameObject go) => go.GetComponent<TextMesh>().text;
    protected static bool Trig(GameObject go, string name) => go.GetComponent<Animator>().GetBool(name);
    protected static bool Heard(string line) => Host.Lines.Contains(line);

    /// <summary>
    /// The button is down for one frame and up for the next; Key does the same for keyboard keys.
    /// </summary>
    protected static void Press(string button)
    {
        Host.SetButton(button, true);
        Host.Frame();
        Host.SetButton(button, false);
        Host.Frame();
    }

    protected static void Key(string key)
    {
        Host.SetKey(key, true);
        Host.Frame();
        Host.SetKey(key, false);
        Host.Frame();
    }

    /// <summary>A menu button: a box in front of the camera with a renderer and a sound.</summary>
    protected static GameObject Button(Vector3 at = default)
    {
        // A default at maps to (0, 0, 5) in front of the camera, so an explicit origin also lands
        // there.
        var b = Obj("button", at: at == default ? new Vector3(0, 0, 5) : at);
        Box(b, 1, false);
        Add<Renderer>(b);
        Sound(b);
        return b;
    }

    protected void Aim(GameObject target)
    {
        Point(target);
        Host.Frame();
    }

    void Point(GameObject target)
    {
        Host.SetMousePosition(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
        // A null or destroyed target leaves the camera's direction unchanged.
        if (target) cam.transform.LookAt(target.transform.position);
    }

    protected void Click(GameObject target = null)
    {
        Point(target);
        Host.SetMouseButton(0, true);
        Host.Frame();
        Host.SetMouseButton(0, false);
        Host.Frame();
    }

    protected void LookAway()
    {
        // A 180° yaw turns the camera away from objects placed ahead along z.
        cam.transform.eulerAngles = new Vector3(0, 180, 0);
        Host.Frame();
    }

    /// <summary>
    /// The check uses Euclidean distance and must be strictly below the tolerance.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) =>
        Assert.True(Vector3.Distance(expected, actual) < tolerance, $"expected {expected}, got {actual}");

    protected static Color Tint(GameObject go) => go.GetComponent<Renderer>().material.color;
    /// <summary>
    /// start is pure red and end is pure green.
    /// </summary>
    protected static readonly Color start = new Color(1, 0, 0), end = new Color(0, 1, 0);
}
