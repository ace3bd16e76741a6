/*
 * Tests the door, key, lift, card-reader, tram, lever and nuke-button scripts in a simulated scene
 * inherited from Scene, driving them through Host frame by frame and checking animator parameters,
 * component flags, logged sounds and the active scene. The constructor puts the player at z = -10
 * and creates one inactive prompt object. Every interactive script gets that prompt as its
 * interactor, and the tests read prompt.activeSelf to see whether the player counts as in reach.
 * Each test builds its own objects, then alternates Enter calls, Fire1 presses and timed runs, so
 * the order of steps inside a test matters.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class DoorTests : Scene
{
    /// <summary>
    /// Starts inactive, so an active prompt in an assertion means a script under test switched it
    /// on.
    /// </summary>
    readonly GameObject prompt;

    public DoorTests()
    {
        // Starts the player ten units from the door at the origin, so nothing is in reach until a
        // test calls Enter.
        player = Player(new Vector3(0, 0, -10));
        prompt = Obj("prompt", active: false);
    }

    /// <summary>
    /// Adds a box collider and an Animator started in the given state. The tests replay states such
    /// as "dooropen" or "opening" before a press, because the scripts' answer to Fire1 depends on
    /// that state.
    /// </summary>
    GameObject Door(Vector3 at, string state = "doorclose")
    {
        var door = Obj("door", at: at);
        Box(door);
        Add<Animator>(door).Play(state);
        return door;
    }

    [Fact]
    public void Job17_Doors()
    {
        var door = Door(Vector3.zero);
        var anim = door.GetComponent<Animator>();
        var d = Add<DoorBehaviour>(door, x => x.interactor = prompt);
        // A second door at x = 10 that has to ignore presses until the player has entered the
        // doorBoi box at (10, 0, -5), which deactivates that box (checked further down).
        var inert = Door(new Vector3(10, 0, 0));
        var d2 = Add<DoorBehaviour>(inert, x => x.interactor = prompt);
        var boi = Obj("boi", at: new Vector3(10, 0, -5));
        Box(boi);
        Add<doorBoi>(boi, b => b.doorToClose = inert);
        var auto = Obj("auto", at: new Vector3(0, 0, 20));
        Add<Animator>(auto);
        Add<AutoOpenDoor>(auto, a => a.character = player);
        // After half a second the auto door at z = 20 must still not be triggered, since the
        // player is 30 units away.
        Host.Run(0.5f);
        Assert.False(Trig(auto, "character_nearby"));
        Enter(Vector3.zero);
        Assert.True(prompt.activeSelf);
        // Fire1 is held for one frame by hand. On that frame the door has to open and set
        // shouldkys, and the flag has to clear again within 0.25 s.
        Host.SetButton("Fire1", true);
        Host.Frame();
        Host.SetButton("Fire1", false);
        Assert.True(d.opened && anim.GetBool("shouldkys"));
        Host.Run(0.25f);
        Assert.False(anim.GetBool("shouldkys"));
        // Pressing while the door shows "dooropen" closes it. Pressing during "opening" must
        // change neither opened nor shouldkys.
        anim.Play("dooropen");
        Press("Fire1");
        Assert.False(d.opened);
        anim.Play("opening");
        Press("Fire1");
        Assert.False(d.opened || anim.GetBool("shouldkys"));
        Enter(new Vector3(0, 0, -10));
        Assert.False(prompt.activeSelf);

        anim.Play("doorclose");
        // The NPC has to exist for a frame before it moves onto the door, so the second frame is
        // the one where it arrives. Its arrival alone opens the door.
        var npc = Npc("npc");
        Host.Frame();
        npc.transform.position = Vector3.zero;
        Host.Frame();
        Assert.True(anim.GetBool("shouldkys"));

        Enter(new Vector3(10, 0, 0));
        Press("Fire1");
        Assert.False(d2.opened || prompt.activeSelf);
        Enter(new Vector3(10, 0, -5));
        Assert.False(boi.activeSelf);
        Enter(new Vector3(10, 0, 0));
        Press("Fire1");
        Assert.True(d2.opened);

        // Five units from the auto door at z = 20 counts as nearby.
        Enter(new Vector3(0, 0, 15));
        Assert.True(Trig(auto, "character_nearby"));
        // Created inactive so that switching it on is what makes DoorSounds play its clip, which
        // is logged as "sound: sounds plays creak".
        var sounds = Obj("sounds", active: false);
        Add<AudioSource>(sounds);
        Add<DoorSounds>(sounds, s => s.clips = new[] { Clip("creak") });
        sounds.SetActive(true);
        Host.Frame();
        Assert.True(Heard("sound: sounds plays creak"));
    }

    [Fact]
    public void Job18_LockedDoorAndKey()
    {
        // The DoorBehCZ door is expected to start locked: the first press at the door leaves it
        // closed.
        var cz = Add<DoorBehCZ>(Door(Vector3.zero), x => x.interactor = prompt);
        var key = Obj("key", at: new Vector3(5, 0, 0));
        Box(key);
        Sound(key);
        Add<DoorKeyPickup>(key, k => { k.theScript = cz; k.interactor = prompt; });
        var anti = Obj("anti", at: new Vector3(-5, 0, 0));
        Box(anti);
        Sound(anti);
        Add<DoorAntiBeh>(anti, a => a.interactor = prompt);
        Host.Run(0.5f);
        Enter(Vector3.zero);
        Assert.True(prompt.activeSelf);
        Press("Fire1");
        Assert.False(cz.opened);
        Enter(new Vector3(5, 0, 0));
        // Picking up the key destroys the key object, unlocks the door, hides the prompt and plays
        // the key clip on a separate "One shot audio" object, so the sound survives the key's
        // destruction.
        Press("Fire1");
        Assert.True(key == null);
        Assert.False(cz.locked || prompt.activeSelf);
        Assert.True(Heard("sound: One shot audio plays key") && GameObject.Find("One shot audio").GetComponent<AudioSource>().isPlaying);
        Enter(Vector3.zero);
        Press("Fire1");
        Assert.True(cz.opened);
        Enter(new Vector3(-5, 0, 0));
        Assert.True(prompt.activeSelf);
        // The DoorAntiBeh object answers a press only by playing its own AudioSource.
        Press("Fire1");
        Assert.True(anti.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Job19_Lift()
    {
        var car = Obj("car");
        // A car three units wide around the origin, so the player at z = -1.2 is inside it and the
        // player at z = -2.5 is not.
        Box(car, 3);
        var move = Add<elevMove>(car);
        var carAnim = Add<Animator>(car);
        var door = Door(new Vector3(0, 0, -2));
        var anim = door.GetComponent<Animator>();
        Add<AudioSource>(door);
        var ride = Sound(Obj("ride"));
        var e = Add<DoorBehElev>(door, x => { x.interactor = prompt; x.elemator = carAnim; x.elevatSound = ride; x.elevatArrive = Clip("chime"); x.buttSound = Clip("button"); x.elev = car; });
        Enter(new Vector3(0, 0, -2.5f));
        // Pressing from outside while the car is at the door opens the door after 1.3 s and does
        // not send the car.
        Press("Fire1");
        Host.Run(1.3f);
        Assert.True(e.opened);
        Assert.False(carAnim.GetBool("go"));

        anim.Play("doorclose");
        car.transform.position = new Vector3(0, 10, 0);
        // With the car ten units away, a press sends it ("go" set) and starts the ride sound.
        // Within 8 s the door chime must be logged twice, the door opens on arrival, and it closes
        // again 1.3 s later.
        Press("Fire1");
        Assert.True(carAnim.GetBool("go") && ride.isPlaying);
        Host.Run(8);
        Assert.Equal(2, Host.Lines.Count(l => l == "sound: door plays chime"));
        Assert.True(e.opened);
        Host.Run(1.3f);
        Assert.False(e.opened);

        car.transform.position = Vector3.zero;
        anim.Play("dooropen");
        carAnim.ResetTrigger("go");
        Enter(new Vector3(0, 0, -1.2f));
        // Standing at z = -1.2 is inside the car, so elevMove reports onTrigger.
        Assert.True(move.onTrigger);
        Press("Fire1");
        Assert.True(e.opened);
        Host.Run(1);
        Assert.True(carAnim.GetBool("go"));
        // Raises the car by 0.1 per frame, five units in all. The player is expected to end at y
        // 5.32 (three decimals), carried along with the car.
        for (int i = 1; i <= 50; i++)
        {
            car.transform.position = new Vector3(0, i * 0.1f, 0);
            Host.Frame();
        }
        Assert.Equal(5.32f, player.transform.position.y, 3);
    }

    [Fact]
    public void Job20_LiftRideToShaft()
    {
        var car = Obj("elevoootor");
        var ride = Obj("ride");
        Box(ride);
        Add<AudioSource>(ride);
        // Only the compElev trigger is set up, and entering it is enough to start the ride without
        // any press.
        Add<compElev>(ride, c => { c.auder = Sound(Obj("hum")); c.going = Clip("going"); c.sayeth = Clip("sayeth"); });
        Enter(Vector3.zero);
        Host.Run(0.5f);
        // Within half a second the player must be placed at (5, 0, 17.5) with yaw 340 and the
        // jumpthere trigger set.
        Near(new Vector3(5, 0, 17.5f), player.transform.position);
        Assert.Equal(340, player.transform.eulerAngles.y, 2);
        Assert.True(Trig(player, "jumpthere"));
        Host.Run(4);
        Assert.True(car.transform.position.y < 0);
        // The rest of the ride ends by loading the "shaft" scene, which destroys the trigger
        // object.
        Host.Run(40, 0.1f);
        Assert.Equal("shaft", SceneManager.GetActiveScene().name);
        Assert.True(ride == null);
    }

    [Fact]
    public void Job21_CardReader()
    {
        var reader = Obj("reader");
        Box(reader);
        Sound(reader);
        var load = Obj("load", active: false);
        Add<Renderer>(load);
        var ambient = Sound(Obj("ambient"));
        ambient.Play();
        var music = Sound(Obj("music"));
        var pics = new[] { new Texture2D(1, 1) };
        // Only the first picture is supplied, so the load screen must show exactly that texture.
        Add<CardToHczLoader>(reader, c => { c.interactor = prompt; c.loadScreen = load; c.clips = pics; c.ambientMus = ambient; c.musicLoad = music; });
        Enter(Vector3.zero);
        Press("Fire1");
        Assert.True(load.activeSelf);
        Assert.Same(pics[0], load.GetComponent<Renderer>().material.mainTexture);
        Assert.False(ambient.isPlaying);
        Assert.True(music.isPlaying && reader.GetComponent<AudioSource>().isPlaying);
        // The scene switches to "hcz" one second after the press. The reader object is gone one
        // frame later.
        Host.Run(1);
        Assert.Equal("hcz", SceneManager.GetActiveScene().name);
        Host.Frame();
        Assert.True(reader == null);
    }

    [Fact]
    public void Job22_Tram()
    {
        var tray = Obj("tray");
        var stop = Obj("stop");
        Box(stop);
        Sound(stop);
        var tram = Add<Renderer>(Obj("tram"));
        var next = Obj("next");
        Add<Animator>(next);
        Add<DoorBehaviour>(next).enabled = false;
        var text = Add<TextMesh>(Obj());
        var anim = Add<Animator>(Obj());
        // The didthing counter marks the ride's stages: 1 after the first second, with the tram
        // texture scrolling, and 2 by about 4.1 s, when the tray is at y 4 and the announcement
        // flag is on.
        var g = Add<TrayGo>(stop, g => { g.interactor = prompt; g.tray = tray.transform; g.tram = tram; g.anim = anim; g.animc = Add<Animator>(Obj()); g.nextDoor = next; g.muzofon = Sound(Obj("muzofon")); g.brchd = Sound(Obj("brchd")); g.fuckerbitch = text; g.YOUPIECEOFFUCKINGSHIT = Sound(Obj("voice")); g.iSincerelyHopeThatYouWillDieInExtremePainAndSuffering = Add<Animator>(Obj()); });
        Enter(Vector3.zero);
        // The press starts on a frame with no physics step and is held into the next one.
        Host.SetButton("Fire1", true);
        Host.Frame(0);
        Press("Fire1");
        Host.Run(1);
        Assert.Equal(1, g.didthing);
        Assert.True(tram.material.GetTextureOffset("_MainTex").y < 0);
        Host.Run(3.1f);
        Assert.Equal(2, g.didthing);
        Assert.Equal(4, tray.transform.position.y, 1);
        Assert.True(anim.GetBool("announcement"));
        // After four more seconds the text shows the closing message, the next door's
        // DoorBehaviour is enabled and the music plays.
        Host.Run(4);
        Assert.StartsWith("GET TO YOUR ROOM", text.text);
        Assert.True(next.GetComponent<DoorBehaviour>().enabled);
        Assert.True(g.muzofon.isPlaying);
        // A second press after the ride must not move the tray again.
        Press("Fire1");
        Host.Run(1);
        Assert.Equal(4, tray.transform.position.y, 1);
    }

    [Fact]
    public void Job23_LeverAndNukeButton()
    {
        GameObject objective = null, alex = null;
        // Builds a fresh setup at the given AnimationHandler1 stage: handler, objective, lever and
        // an inactive alex trigger. It reassigns the captured objective and alex variables, so the
        // assertions always read the newest objects.
        leverRDC Lever(float stage)
        {
            Handler(player, stage);
            objective = Objective();
            var lever = Obj("lever");
            Box(lever);
            Sound(lever);
            alex = Obj("alex trigger", active: false);
            return Add<leverRDC>(lever, x => { x.interactor = prompt; x.anim = Add<Animator>(Obj()); x.alexTrigger = alex; });
        }
        var l = Lever(0);
        // At stage 0 the lever stays off until the player presses it.
        Host.Run(0.6f);
        Assert.False(l.activated);
        Enter(Vector3.zero);
        Press("Fire1");
        Assert.True(l.activated && alex.activeSelf && l.anim.GetBool("nuke"));
        // 1.5 s after the pull, the objective text changes and the handler advances to stage 1.
        Host.Run(1.5f);
        Assert.Equal("TRY GETTING OUT THROUGH GATE B", Text(objective));
        Assert.Equal(1, player.GetComponent<AnimationHandler1>().stage);

        var nuke = Obj("nuke", at: new Vector3(5, 0, 0));
        Box(nuke);
        var button = Add<NukeButton>(nuke, n => { n.interactor = prompt; n.anim = Add<Animator>(Obj()); });
        Enter(new Vector3(5, 0, 0));
        Press("Fire1");
        Assert.True(button.anim.GetBool("nuke"));

        // The destroys take effect on the next frame. The setup is then rebuilt at stage 1, and
        // the lever must turn itself on from that stage within 0.6 s, with no press.
        Object.Destroy(l.gameObject);
        Object.Destroy(player.GetComponent<AnimationHandler1>());
        Host.Frame();
        var restored = Lever(1);
        Host.Run(0.6f);
        Assert.True(restored.activated && alex.activeSelf);
    }
}
