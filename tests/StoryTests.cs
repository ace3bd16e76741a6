/*
 * Plays through story triggers and timed sequences: the intro, a character running to a table, the
 * triggeredAlex scene, the pocket dimension, the vent fall, a video briefing, death screens,
 * objective copying, one-shot triggers, timed events and random set dressing. Spots are size-2
 * trigger boxes with their own named sound, and Enter moves the player into them. Host.Run spans
 * bracket each timed change with one point just before it and one just after. Several tests
 * rebuild after Host.Reset with a later stage to check that the sequence jumps straight to its end
 * state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

public class StoryTests : Scene
{
    /// <summary>
    /// A spot's clip takes the spot's name, so a trigger sound is heard as "sound: name plays
    /// name".
    /// </summary>
    GameObject Spot(string name, float x)
    {
        var s = Obj(name, at: new Vector3(x, 0, 0));
        Box(s);
        Sound(s);
        return s;
    }

    /// <summary>
    /// Overloads the base Handler and stores the new player in the player field, so Enter can be
    /// used afterwards.
    /// </summary>
    AnimationHandler1 Handler(float stage = 0)
    {
        player = Player(new Vector3(0, 0, -10));
        return Handler(player, stage);
    }

    [Fact]
    public void Job24_Intro()
    {
        player = Player(new Vector3(0, 0, -10));
        // The player stays inactive until the intro activates it.
        player.SetActive(false);
        var intro = Obj("intro");
        Add<activatPlay>(intro, a => a.player = player);
        Host.Frame();
        Assert.True(Screen.lockCursor && !Cursor.visible);
        Press("Submit");
        Assert.True(player.activeSelf);
        Assert.False(intro.activeSelf);
        // A second intro gets no Submit press. It activates its target between 61.8 s and 62.1 s.
        var late = Obj(active: false);
        Add<activatPlay>(Obj(), a => a.player = late);
        Host.Run(61.8f, 0.1f);
        Assert.False(late.activeSelf);
        Host.Run(0.3f, 0.1f);
        Assert.True(late.activeSelf);

        Host.Reset();
        player = Player(new Vector3(0, 0, -10));
        var text = Add<TextMesh>(Obj());
        var target = Obj("table", at: new Vector3(0, 0, 10));
        var agent = Add<NavMeshAgent>(Obj("maynard", at: new Vector3(5, 0, 0)));
        var run = Spot("run", 20);
        var m = Add<mayRun>(run, r => { r.target = target.transform; r.agent = agent; r.colNogo = Obj(active: false); r.anim = Add<Animator>(Obj()); r.urgentCall = Sound(Obj("call")); r.head = Obj("head").transform; r.fuckerbitch = text; r.YOUPIECEOFFUCKINGSHIT = Sound(Obj("voice")); r.iSincerelyHopeThatYouWillDieInExtremePainAndSuffering = Add<Animator>(Obj()); });
        // After 6.1 s the objective text is set, including the line break.
        Host.Run(6.1f);
        Assert.Equal("GET SOME BREAKFAST IN THE \nCAFETERIA", text.text);
        // Entering the run spot at x 20 plays its clip. 0.6 s later the may flag and needLerp are
        // on, and four seconds after that the blocker is active and the agent has reached the
        // table.
        Enter(new Vector3(20, 0, 0));
        Assert.True(Heard("sound: run plays run"));
        Host.Run(0.6f);
        Assert.True(m.anim.GetBool("may") && m.needLerp);
        Host.Run(4);
        Assert.True(m.colNogo.activeSelf);
        Near(target.transform.position, agent.transform.position);
    }

    [Fact]
    public void Job25_AlexScene()
    {
        GameObject objective = null, statue = null, mtf = null, lever = null, doorES = null, alex = null;
        // Build creates a fresh scene at the given stage. The locals are captured so that
        // assertions reach the latest copies.
        triggeredAlex Build(float stage)
        {
            Handler(stage);
            objective = Objective();
            statue = Obj("statue");
            mtf = Obj("mtf", active: false);
            lever = Obj("lever", active: false);
            doorES = Obj("door");
            alex = Obj("alex", active: false);
            Add<Animator>(alex);
            Add<NavMeshAgent>(alex);
            return Add<triggeredAlex>(Spot("alex trigger", 0), t => { t.anim = Add<Animator>(Obj()); t.alex = alex; t.alexPoint = Obj().transform; t.repannounc = Clip("announce"); t.boom = Clip("boom"); t.statuya = statue; t.mtfGroup = mtf; t.hczLever = lever; t.doorES = doorES; });
        }
        var t = Build(0);
        // The 0.6 s wait before entering shows that stage 0 leaves the objective at NONE.
        Host.Run(0.6f);
        Assert.Equal("NONE", Text(objective));
        Enter(Vector3.zero);
        Assert.True(alex.activeSelf && t.anim.GetBool("alexkick"));
        // 7.1 s after entering, the player is moved to (60, 2.1, -1.5) and the stage becomes 2.
        Host.Run(7.1f);
        Near(new Vector3(60, 2.1f, -1.5f), player.transform.position);
        Assert.Equal(2, player.GetComponent<AnimationHandler1>().stage);
        Host.Run(5);
        Assert.True(mtf.activeSelf);
        Assert.False(statue.activeSelf || doorES.activeSelf);
        // The lever appears between 7.1 + 5 + 187.8 = 199.9 s and 200.3 s after entering, together
        // with the new objective.
        Host.Run(187.8f, 0.1f);
        Assert.False(lever.activeSelf);
        Host.Run(0.4f, 0.1f);
        Assert.True(lever.activeSelf);
        Assert.Equal("GET TO SCP-079 IN THE\nHEAVY CONTAINMENT ZONE", Text(objective));

        Host.Reset();
        // At stage 2 the end state is applied at once: lever on, extrasAbout saved, statue and
        // door off.
        Build(2);
        Host.Run(0.6f);
        Assert.True(lever.activeSelf && PlayerPrefs.HasKey("extrasAbout"));
        Assert.False(statue.activeSelf || doorES.activeSelf);
        Assert.Equal("GET TO SCP-079 IN THE\nHEAVY CONTAINMENT ZONE", Text(objective));
    }

    [Fact]
    public void Job26_PocketDimension()
    {
        Handler();
        var objective = Objective();
        // The transporter sends the player to x 100, where the exporter spot sits, so entering one
        // sets off the other.
        Add<PDTransporter>(Spot("to pd", 0), p => p.destination = new Vector3(100, 0, 0));
        Obj("oldboi");
        var random = Add<PlayRandomSoundFTTT>(Obj("random"), r => r.clips = new[] { Clip("whisper") });
        var shaft = Obj("shaft", at: new Vector3(10, 0, 0));
        var lift = Obj("lift");
        lift.transform.parent = shaft.transform;
        var trooger = Obj("trooger", active: false);
        Add<PDExporter>(Spot("out of pd", 100), p => { p.destination = new Vector3(200, 0, 0); p.RandomSound = random; p.THEFUCKINGELEVATORYOUBITCH = lift.transform; p.trooger = trooger; });
        Add<FogSequenceTrigger>(Spot("fog", 300), f => f.RandomSound = random);
        // Standard error is captured across the hop and restored before asserting that nothing was
        // written to it.
        var errors = new System.IO.StringWriter();
        var stderr = System.Console.Error;
        System.Console.SetError(errors);
        Enter(Vector3.zero);
        Host.Frame();
        Near(new Vector3(100, 0, 0), player.transform.position);
        Host.Run(0.6f);
        System.Console.SetError(stderr);
        Assert.Equal("", errors.ToString());
        Near(new Vector3(200, 0, 0), player.transform.position);
        // The exporter leaves the player at x 200 facing 90° yaw.
        Assert.Equal(90, player.transform.eulerAngles.y, 2);
        // 35.1 s later the stage is 2, the objective points to the elevator shaft, the lift has
        // moved locally and the trooper object is active.
        Host.Run(35.1f);
        Assert.Equal(2, player.GetComponent<AnimationHandler1>().stage);
        Assert.Equal("GO TO THE BROKEN ELEVATOR\nSHAFT", Text(objective));
        Near(new Vector3(-15.5f, -1.17f, 3.89f), lift.transform.localPosition);
        Assert.True(trooger.activeSelf);
        Enter(new Vector3(300, 0, 0));
        Assert.True(Trig(player, "3001"));
        // 2.7 s after entering the fog spot, the player is at (-188, 0, -58), the fog end distance
        // is 10 and the random sounds are off. The fog clip follows within a further 2.5 s.
        Host.Run(2.7f);
        Near(new Vector3(-188, 0, -58), player.transform.position);
        Assert.Equal(10, RenderSettings.fogEndDistance);
        Assert.False(random.enabled);
        Host.Run(2.5f);
        Assert.True(Heard("sound: fog plays fog"));
    }

    [Fact]
    public void Job27_VentFall()
    {
        Host.Reset("ez");
        player = Player(new Vector3(0, 0, -10));
        var music = Sound(Obj("moose"));
        music.Play();
        var logo = Obj("logo", active: false);
        var death = Obj("death");
        Add<Animator>(death);
        Add<fallvent>(Spot("vent", 0), f => { f.deathObject = death; f.superCoolLogoEpic = logo; f.mooseMan = music; });
        Enter(Vector3.zero);
        // The vent sets derp on both the player and the death object, and moves the player one
        // frame later.
        Assert.True(Trig(player, "derp") && Trig(death, "derp"));
        Host.Frame();
        Near(new Vector3(28.7f, 0, -56), player.transform.position);
        Host.Run(2.1f);
        // The music stops within 2.1 s and the logo shows by 3.1 s, while the scene is still ez.
        // By 9.3 s in total enzb has been loaded.
        Assert.False(music.isPlaying);
        Host.Run(1);
        Assert.True(logo.activeSelf);
        Assert.Equal("ez", SceneManager.GetActiveScene().name);
        Host.Run(6.2f);
        Assert.Equal("enzb", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Job28_VideoBriefing()
    {
        GameObject trig = null, blocker = null, trooger = null, lift = null;
        TextMesh text = null;
        playMyas Build(float stage)
        {
            Handler(stage);
            Objective();
            text = Add<TextMesh>(Obj());
            trig = Obj("triggr", active: false);
            blocker = Obj("blocker", active: false);
            trooger = Obj("trooger", active: false);
            lift = Obj("elevoootor");
            return Add<playMyas>(Spot("video", 0), p => { p.movTexture = new MovieTexture(); p.mats = new Material(); p.triggr = trig; p.blocker = blocker; p.shit = text; p.trooger = trooger; });
        }
        var p = Build(0);
        // Waiting 0.6 s before entering lets stage-0 setup finish first.
        Host.Run(0.6f);
        Enter(Vector3.zero);
        Assert.True(blocker.activeSelf && p.movTexture.isPlaying);
        Assert.Same(p.movTexture, p.mats.mainTexture);
        // The trigger object turns on between 79.8 s and 80.1 s after entering. At that point the
        // blocker is cleared, the objective text is set and the stage rises to 1.
        Host.Run(79.8f, 0.1f);
        Assert.False(trig.activeSelf);
        Host.Run(0.3f, 0.1f);
        Assert.True(trig.activeSelf);
        Assert.False(blocker.activeSelf);
        Assert.Equal("ENABLE REMOTE DOOR CONTROL", text.text);
        Assert.Equal(1, player.GetComponent<AnimationHandler1>().stage);

        // At stages 1 and 2 the briefing state is applied without entering: the trigger at stage
        // 1, the trooper at stage 2.
        foreach (var stage in new[] { 1f, 2f })
        {
            Host.Reset();
            Build(stage);
            Host.Run(0.6f);
            Assert.Equal(stage == 1, trig.activeSelf);
            Assert.Equal(stage == 2, trooger.activeSelf);
            Assert.StartsWith(stage == 1 ? "ENABLE" : "GO TO", text.text);
        }
        // The lift from the last, stage-2 build ends at the same local position as in the pocket
        // dimension test.
        Near(new Vector3(-15.5f, -1.17f, 3.89f), lift.transform.localPosition);
    }

    [Fact]
    public void Job29_DeathScreens()
    {
        // tobedscren acts when activated and loads uded.
        Obj(active: false).AddComponent<tobedscren>().gameObject.SetActive(true);
        Host.Frame();
        Assert.Equal("uded", SceneManager.GetActiveScene().name);
        Host.Reset("hcz");
        var dead = Obj("dead");
        Add<todedscren>(dead);
        Host.Frame();
        Assert.Equal("uded", SceneManager.GetActiveScene().name);
        // todedscren's object survives the frame that loads uded and is destroyed by the next
        // frame.
        Assert.False(dead == null);
        Host.Frame();
        Assert.True(dead == null);
    }

    [Fact]
    public void Job30_ObjectiveDisplay()
    {
        var objective = Objective("FIND THE EXIT");
        var copy = Add<TextMesh>(Obj());
        // The copy follows the objective text every frame, not just once.
        Add<setobjective>(copy.gameObject, s => s.objective = objective.GetComponent<TextMesh>());
        Host.Frame();
        Assert.Equal("FIND THE EXIT", copy.text);
        objective.GetComponent<TextMesh>().text = "RUN";
        Host.Frame();
        Assert.Equal("RUN", copy.text);
    }

    [Fact]
    public void Job31_OneShotTriggers()
    {
        player = Player(new Vector3(0, 0, -50));
        // Visit walks into a spot and back out to z -50, so every visit counts as a fresh entry.
        void Visit(float x)
        {
            Enter(new Vector3(x, 0, 0));
            Enter(new Vector3(x, 0, -50));
        }
        int Count(string line) => Host.Lines.Count(l => l == line);
        Add<activateSound>(Spot("a", 0));
        Add<playSoundOnTrigger>(Spot("b", 10));
        var shot = Sound(Obj("shot"));
        var shotup = Spot("c", 20);
        Add<PlaySndShotup>(shotup, p => p.ShotupAudioSource = shot);
        var smoke = Obj("smoke", active: false);
        Add<burstsc>(Spot("d", 30), b => b.smok = smoke);
        var scp = Obj("scp", active: false);
        var scare = Obj("scare", active: false);
        var door = Obj("door");
        // The door is put in the doorclose state, which the ambush needs along with chance 0.
        Add<Animator>(door).Play("doorclose");
        Add<ScpAmbush>(Spot("e", 40), s => { s.ScpObject = scp; s.JumpScareObject = scare; s.doorToClose = door; s.chance = 0; });
        var target = Obj("target", at: new Vector3(60, 0, 20));
        var agent = Obj("agent", at: new Vector3(60, 0, 10));
        Add<NavMeshAgent>(agent);
        Add<sasha>(Spot("f", 60), s => { s.agent = agent; s.target = target.transform; });
        var weapon = Obj("weapon", active: false);
        var pickup = Spot("g", 70);
        Add<ssgpickupper>(pickup, s => s.WeaponObject = weapon);
        var swap = Obj("swap", active: false);
        Add<enablThatShit>(swap, e => { e.toenable = Obj("new", active: false); e.car = Obj("car"); e.buildings = Obj("buildings"); });
        var seat = Spot("h", 80);
        Add<Animator>(seat);
        Add<hairsiton>(seat);
        Host.Frame();
        // Each of the first five spots is visited twice, yet every sound is expected exactly once.
        foreach (var x in new[] { 0f, 10, 20, 30, 40 }) { Visit(x); Visit(x); }
        Assert.Equal(1, Count("sound: a plays a"));
        Assert.Equal(1, Count("sound: b plays b"));
        Assert.Equal(1, Count("sound: d plays d"));
        Assert.True(Heard("sound: shot plays shot") && smoke.activeSelf && scp.activeSelf && scare.activeSelf);
        // The jump scare is gone within 0.2 s. The shot spot's own clip plays by 1.1 s, and the
        // spot is destroyed by 2.1 s.
        Host.Run(0.2f);
        Assert.False(scare.activeSelf);
        Host.Run(0.9f);
        Assert.True(Heard("sound: c plays c"));
        Host.Run(1);
        Assert.True(shotup == null);
        // The agent starts toward its target, past z 10 within a second, and is destroyed by 3.1
        // s.
        Visit(60);
        Host.Run(1);
        Assert.True(agent.transform.position.z > 10);
        Host.Run(2.1f);
        Assert.True(agent == null);
        // The weapon is enabled on entry, and the pickup spot is destroyed one frame later.
        Enter(new Vector3(70, 0, 0));
        Assert.True(weapon.activeSelf);
        Host.Frame();
        Assert.True(pickup == null);
        swap.SetActive(true);
        Host.Frame();
        // GameObject.Find only returns active objects. Finding "new" shows it was switched on; car
        // and buildings can no longer be found.
        Assert.True(GameObject.Find("new") && !GameObject.Find("car") && !GameObject.Find("buildings"));
        // Sitting sets the seat and player flags. Five seconds later the player is near (419.2,
        // 22, 264.1), within 0.5, facing 165°.
        Visit(80);
        Assert.True(Trig(seat, "dothemario") && Trig(player, "may"));
        Host.Run(5);
        Near(new Vector3(419.2f, 22, 264.1f), player.transform.position, 0.5f);
        Assert.Equal(165, player.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void Job31_AmbushNeedsChanceAndClosedDoor()
    {
        player = Player(new Vector3(0, 0, -50));
        var door = Obj("door");
        var state = Add<Animator>(door);
        var scp = Obj("scp", active: false);
        // The three cases tried are chance 1 with the door closed, chance 0 with it open, and
        // chance 0 with it closed. Only the last one releases the SCP.
        var ambush = Add<ScpAmbush>(Spot("e", 0), s => { s.ScpObject = scp; s.JumpScareObject = Obj(active: false); s.doorToClose = door; s.chance = 1; });
        state.Play("doorclose");
        Enter(Vector3.zero);
        Enter(new Vector3(0, 0, -50));
        Assert.False(scp.activeSelf);
        ambush.chance = 0;
        state.Play("dooropen");
        Enter(Vector3.zero);
        Enter(new Vector3(0, 0, -50));
        Assert.False(scp.activeSelf);
        state.Play("doorclose");
        Enter(Vector3.zero);
        Assert.True(scp.activeSelf);
    }

    [Fact]
    public void Job32_TimedEvents()
    {
        player = Player(new Vector3(0, 0, -10));
        var a = Obj("a");
        Add<Animator>(a);
        Add<DelayedAnimationTrigger>(a);
        var b = Obj("b");
        Sound(b);
        var clip = Add<Animation>(b);
        Add<DelayedAudioAnimationPlayer>(b);
        var c = Obj("c");
        var light = Add<Light>(c);
        light.enabled = false;
        Sound(c);
        Add<lightTur>(c);
        var rain = Sound(Obj("rain music"));
        Add<rainSound>(Spot("rain", 0), r => r.moosic = rain);
        // The light turns on between 1.9 s and 2.1 s, with its sound, and b's animation and audio
        // play by 3.1 s.
        Host.Run(1.9f);
        Assert.False(light.enabled);
        Assert.Equal(0, rain.volume, 2);
        Host.Run(0.2f);
        Assert.True(light.enabled && Heard("sound: c plays c"));
        Host.Run(1);
        Assert.True(clip.isPlaying && b.GetComponent<AudioSource>().isPlaying);
        // Rain volume is still 0 at 54.8 s and reaches 1 by 55.8 s. a's 3001 flag is set by 56.8
        // s.
        Host.Run(51.7f);
        Assert.Equal(0, rain.volume, 2);
        Host.Run(1);
        Assert.Equal(1, rain.volume, 2);
        Assert.False(Trig(a, "3001"));
        Host.Run(1);
        Assert.True(Trig(a, "3001"));
        // Entering the rain spot brings the volume back to 0 within a second.
        Enter(Vector3.zero);
        Host.Run(1);
        Assert.Equal(0, rain.volume, 2);
    }

    [Fact]
    public void Job33_RandomSetDressing()
    {
        var one = Obj(active: false);
        var two = Obj(active: false);
        Add<randomAct>(Obj(), r => { r.obj1 = one; r.obj2 = two; });
        var draws = new[] { Obj(active: false), Obj(active: false), Obj(active: false) };
        Add<mysterDraw>(Obj(), m => m.objects = draws);
        var door = Obj();
        Add<Rigidbody>(door);
        Add<randDorr>(door);
        var tumble = Obj();
        Add<Rigidbody>(tumble);
        Add<randDorr1>(tumble);
        var huck = Obj();
        Add<olyHuck>(huck);
        // Thanks to the seed set in the Scene constructor, the random picks are the same on every
        // run.
        Host.Frame();
        // Exactly one of the pair is active, and exactly one of the three draws.
        Assert.True(one.activeSelf ^ two.activeSelf);
        Assert.Equal(1, draws.Count(d => d.activeSelf));
        // Rotations are recorded so the next second can show that all three bodies turned.
        var before = (door.transform.rotation, tumble.transform.rotation, huck.transform.rotation);
        Host.Run(1);
        Assert.True(before.Item1 != door.transform.rotation);
        Assert.True(before.Item2 != tumble.transform.rotation);
        Assert.True(before.Item3 != huck.transform.rotation);
    }
}
