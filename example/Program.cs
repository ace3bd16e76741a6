// The host's part of a run: builds one small room as a scene would, then runs frames at 60 a
// second through the stand-in's loop with a fixed input sequence, and prints what happened.
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.Cameras;

static class Program
{
    /// <summary>
    /// The constructor adds the object to Host.objects at once. No frame is running yet, so its
    /// scripts get Awake, OnEnable and Start only at the start of the next Host.Frame.
    /// </summary>
    static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = position;
        return go;
    }

    /// <summary>
    /// The trigger flag picks a trigger volume, as used here for the doors and the key, or a solid
    /// box, as used for the player.
    /// </summary>
    static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// One second of mono sound: 44100 samples at 44100 Hz gives a length of 44100 / 44100 = 1, so
    /// a source playing it stops after 60 frames.
    /// </summary>
    static AudioClip Clip(string name) => AudioClip.Create(name, 44100, 1, 44100, false);

    /// <summary>
    /// Holds the button for one frame, then releases it for one more. Input.EndFrame copies the
    /// held set, so GetButtonDown is true only in the first frame, and the release leaves the
    /// button clear for the next Press.
    /// </summary>
    static void Press(string button)
    {
        Host.SetButton(button, true);
        Host.Frame();
        Host.SetButton(button, false);
        Host.Frame();
    }

    /// <summary>
    /// Each frame the player moves a fifth of the remaining way, so the gap shrinks by a factor of
    /// 0.8. From 5 units it takes 21 frames to fall under 0.05 (5 × 0.8^21 ≈ 0.046), and the player
    /// never lands exactly on the goal. The transform is set directly, while the Vertical axis
    /// reads 1 for any script that checks input.
    /// </summary>
    static void WalkTo(GameObject player, Vector3 goal)
    {
        Host.SetAxis("Vertical", 1);
        while (Vector3.Distance(player.transform.position, goal) > 0.05f)
        {
            player.transform.position = Vector3.Lerp(player.transform.position, goal, 0.2f);
            Host.Frame();
        }
        // One extra frame lets scripts see the axis back at 0 before the next step.
        Host.SetAxis("Vertical", 0);
        Host.Frame();
    }

    static void Main()
    {
        // Application.persistentDataPath returns Host.DataFolder, so PlayerPrefs.txt and any
        // SaveData file go under this temporary folder.
        Host.DataFolder = Path.Combine(Path.GetTempPath(), "scripts-example");
        // Clears what an earlier Reset left and makes "enzb" the active scene name. PlayerPrefs
        // are dropped from memory and reread from DataFolder on next use.
        Host.Reset("enzb");
        // Removes keys read back from an earlier run's file, so the doc173 check reflects this run
        // only.
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.InitState(7);

        var blinker = Make("blinker", Vector3.zero);
        // Scripts reach the blinker only through the fields set below, since GameObject.Find and
        // FindWithTag skip inactive objects.
        blinker.SetActive(false);
        Make("objective", Vector3.zero, "Objective").AddComponent<TextMesh>().text = "NONE";
        // Host.Point looks up this camera by its MainCamera tag every frame and casts the mouse
        // ray from it.
        var camera = Make("camera", new Vector3(0, 1.6f, 0), "MainCamera");
        camera.AddComponent<Camera>();

        var statue = Make("173_2", new Vector3(0, 0, 20));
        // The model and head are separate root objects, not children of the statue, so moving the
        // statue does not carry them along.
        var model = Make("model", statue.transform.position);
        model.AddComponent<Animator>();
        var head = Make("head", statue.transform.position);
        head.AddComponent<LookatTarget>();

        var player = Make("Player", Vector3.zero, "Player");
        player.AddComponent<Rigidbody>();
        Box(player, new Vector3(0.5f, 2, 0.5f), false);
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        var handler = player.AddComponent<AnimationHandler1>();
        handler.sculpt = statue;
        handler.blinker = blinker;
        handler.saveSound = Clip("save");
        head.GetComponent<LookatTarget>().target = player.transform;

        var body = statue.AddComponent<Rigidbody>();
        var statueSound = statue.AddComponent<AudioSource>();
        statueSound.clip = Clip("scrape");
        var sculpt = statue.AddComponent<sculpbehaviour>();
        sculpt.target = player.transform;
        sculpt.Body = body;
        sculpt.audioSource = statueSound;
        sculpt.blinker = blinker;
        sculpt.thrust = 2;
        sculpt.model = model;
        sculpt.modelHead = head;

        // A single inactive prompt is shared by both doors and the key.
        var prompt = Make("prompt", Vector3.zero);
        prompt.SetActive(false);
        var door = Make("door", new Vector3(0, 0, 5));
        Box(door, new Vector3(3, 2, 2), true);
        // This Animator's Play only records the state name, so IsName("doorclose") holds until
        // another Play.
        door.AddComponent<Animator>().Play("doorclose");
        door.AddComponent<DoorBehaviour>().interactor = prompt;

        var lockedDoor = Make("locked door", new Vector3(6, 0, 5));
        Box(lockedDoor, new Vector3(3, 2, 2), true);
        lockedDoor.AddComponent<Animator>().Play("doorclose");
        var czDoor = lockedDoor.AddComponent<DoorBehCZ>();
        czDoor.interactor = prompt;
        var key = Make("key", new Vector3(3, 0, 8));
        Box(key, new Vector3(1, 2, 1), true);
        key.AddComponent<AudioSource>().clip = Clip("pickup");
        var pickup = key.AddComponent<DoorKeyPickup>();
        pickup.theScript = czDoor;
        pickup.interactor = prompt;

        Make("saver", Vector3.zero, "PieceOfShit");
        Make("document", new Vector3(6, 0, 10)).AddComponent<documentation>().doc173 = true;

        // Math.Round(0.5 × 60) = 30 frames; later, Run(0.3f) gives 18.
        Host.Run(0.5f);
        WalkTo(player, new Vector3(0, 0, 5));
        Console.WriteLine("At the door, prompt shown: " + prompt.activeSelf);
        Press("Fire1");
        Host.Run(0.3f);
        Console.WriteLine("Door opened: " + door.GetComponent<DoorBehaviour>().opened);
        WalkTo(player, new Vector3(6, 0, 5));
        Press("Fire1");
        Console.WriteLine("Locked door before the key, opened: " + czDoor.opened);
        WalkTo(player, new Vector3(3, 0, 8));
        Press("Fire1");
        // Destroy takes effect at the end of a frame, and a destroyed object then equals null, so
        // key == null shows whether the key was destroyed during Press.
        Console.WriteLine("Key taken: " + (key == null) + ", door locked: " + czDoor.locked);
        WalkTo(player, new Vector3(6, 0, 5));
        Press("Fire1");
        Console.WriteLine("Locked door after the key, opened: " + czDoor.opened);
        WalkTo(player, new Vector3(6, 0, 10));
        Console.WriteLine("Document key doc173 recorded: " + PlayerPrefs.HasKey("doc173"));

        Vector3 seen = statue.transform.position;
        Host.Run(1);
        Console.WriteLine("Statue moved while watched: " + Vector3.Distance(seen, statue.transform.position));
        // Yaw 180 turns the player from facing +z, where the statue started, to facing -z.
        player.transform.eulerAngles = new Vector3(0, 180, 0);
        Vector3 unseen = statue.transform.position;
        Host.Run(1);
        Console.WriteLine("Statue moved while unwatched: " + Vector3.Distance(unseen, statue.transform.position));

        // KeyCode.F6 becomes the key name "f6". It is held for one frame and released for one, as
        // in Press.
        Host.SetKey(KeyCode.F6, true);
        Host.Frame();
        Host.SetKey(KeyCode.F6, false);
        Host.Frame();
        // A missing key reads as 0 from GetFloat and as an empty string from GetString.
        Console.WriteLine("Quick save: curScene=" + PlayerPrefs.GetString("curScene") + " playerx=" + PlayerPrefs.GetFloat("playerx")
            + " playerz=" + PlayerPrefs.GetFloat("playerz") + " playerdir=" + PlayerPrefs.GetFloat("playerdir")
            + " sculpz=" + PlayerPrefs.GetFloat("sculpz"));
    }
}
