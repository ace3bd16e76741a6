/*
 * Tests the enemy and NPC scripts: a statue that moves only when unwatched, two guard types, a
 * ghost, a watcher, chasers, followers and a tesla gate. Each test builds its enemy beside the
 * player created in the constructor, then steers the outcome by turning the player with Face,
 * moving it, or toggling a blinker object, and checks positions, animator values, logged sounds
 * and scene changes. Guard and Ghost build the shared setups, and Guard fills fields by name
 * through reflection so that one helper serves two unrelated script types.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.CinematicEffects;
using UnityStandardAssets.ImageEffects;
using Xunit;
using System.Linq;

public class EnemyTests : Scene
{
    public EnemyTests()
    {
        player = Player();
    }

    /// <summary>
    /// Sets the player's yaw and runs the given number of frames, so the scripts see the new facing
    /// before the next assertion.
    /// </summary>
    void Face(float yaw, int frames = 1)
    {
        player.transform.eulerAngles = new Vector3(0, yaw, 0);
        for (int i = 0; i < frames; i++) Host.Frame();
    }

    [Fact]
    public void Job34_Statue()
    {
        // While this object is active, the statue is treated as unwatched, like a blink.
        var blinker = Obj("blinker", active: false);
        var statue = Obj("173", at: new Vector3(0, 0, 10));
        var body = Add<Rigidbody>(statue);
        var model = Obj("model");
        var look = Add<Animator>(model);
        var head = Add<LookatTarget>(Obj("head"));
        var s = Add<sculpbehaviour>(statue, s => { s.target = player.transform; s.Body = body; s.audioSource = Add<AudioSource>(statue, a => a.clip = Clip("scrape", 10)); s.blinker = blinker; s.thrust = 5; s.model = model; s.modelHead = head.gameObject; });
        // The player faces +z toward the statue at z = 10, so for half a second the statue must
        // stay put, silent, with the model Animator and the head look disabled.
        Host.Run(0.5f);
        Near(new Vector3(0, 0, 10), statue.transform.position);
        Assert.False(s.audioSource.isPlaying || look.enabled || head.enabled);
        blinker.SetActive(true);
        Host.Run(0.5f);
        Assert.True(statue.transform.position.z < 9.9f && s.audioSource.isPlaying && look.enabled);
        // Ending the blink has to zero the body's velocity and stop the scrape sound within one
        // frame.
        blinker.SetActive(false);
        Host.Frame();
        Assert.Equal(Vector3.zero, body.velocity);
        Assert.False(s.audioSource.isPlaying);
        // Thirty frames facing away. The statue then closes in with its forward vector pointing
        // along -z toward the player, and the scrape plays.
        Face(180, 30);
        float z = statue.transform.position.z;
        Host.Run(0.5f);
        Assert.True(statue.transform.position.z < z);
        Near(new Vector3(0, 0, -1), statue.transform.forward);
        Assert.True(s.audioSource.isPlaying && head.enabled);
        player.transform.position = new Vector3(0, 0, 100);
        var far = statue.transform.position;
        Host.Run(1);
        Assert.True(Vector3.Distance(far, statue.transform.position) > 0.1f);
        // F6 stores the statue's current z under the "sculpz" key in PlayerPrefs.
        Host.SetKey(KeyCode.F6, true);
        Host.Frame();
        Assert.Equal(statue.transform.position.z, PlayerPrefs.GetFloat("sculpz"));
    }

    (T guard, GameObject body) Guard<T>(Vector3 at) where T : MonoBehaviour
    {
        // doctorAI and MTFBehaviour are only constrained to MonoBehaviour, so their fields are set
        // by name through reflection. A missing field fails here with a null FieldInfo. All four
        // voice fields share one clip array.
        var g = Obj("guard", at: at);
        Add<NavMeshAgent>(g);
        Add<Animator>(g);
        Add<AudioSource>(g);
        var clips = new[] { Clip("shout") };
        var spine = Obj("spine");
        Add<LookatTarget>(spine);
        var guard = Add<T>(g);
        foreach (var name in new[] { "heyYouStop", "notice", "getOut", "random" }) typeof(T).GetField(name).SetValue(guard, clips);
        typeof(T).GetField("transformer").SetValue(guard, g.transform);
        typeof(T).GetField("playerCenter").SetValue(guard, player.transform);
        typeof(T).GetField("spine").SetValue(guard, spine);
        return (guard, g);
    }

    [Fact]
    public void Job35_Guards()
    {
        // Layer 2 is Unity's built-in Ignore Raycast layer.
        player.layer = 2;
        player.transform.position = new Vector3(0, 0, 10);
        var (doctor, body) = Guard<doctorAI>(Vector3.zero);
        doctor.hisSpeed = 3;
        // The player is in plain view ten units ahead, so within a second the doctor notices and
        // walks past z = 2.
        Host.Run(1);
        Assert.True(doctor.noticed);
        Assert.True(body.transform.position.z > 2);
        doctor.hisSpeed = 0;
        body.transform.position = Vector3.zero;
        var wall = Obj("wall", at: new Vector3(0, 0, 5));
        Add<BoxCollider>(wall).size = new Vector3(4, 4, 1);
        player.transform.position = new Vector3(0, 0, 15);
        // With a wall in between, the doctor still counts the player as noticed after 7 s but
        // forgets by 9 s.
        Host.Run(7);
        Assert.True(doctor.noticed);
        Host.Run(2);
        Assert.False(doctor.noticed);
        // Standing half a unit away is noticed at once and fires necksnap.
        player.transform.position = new Vector3(0, 0, -0.5f);
        Host.Frame();
        Assert.True(doctor.noticed && Trig(player, "necksnap"));

        var (mtf, _) = Guard<MTFBehaviour>(new Vector3(50, 0, 0));
        Add<BoxCollider>(Obj("wall", at: new Vector3(50, 0, -3))).size = new Vector3(10, 4, 1);
        player.transform.position = new Vector3(50, 0, -5);
        // Behind the wall, a standing player goes unnoticed by the MTF guard, but once the Walking
        // bool is set it notices within a second.
        Host.Run(1);
        Assert.False(mtf.noticed);
        player.GetComponent<Animator>().SetBool("Walking", true);
        Host.Run(1);
        Assert.True(mtf.noticed);
    }

    [Fact]
    public void Job35_GuardSeesAheadOfWhereItWalked()
    {
        player.layer = 2;
        player.transform.position = new Vector3(0, 0, -8);
        var walking = player.GetComponent<Animator>();
        walking.SetBool("Walking", true);
        // The guard starts facing +z with the walking player eight units behind, so the noise, not
        // sight, is what turns it around. It then walks toward -z.
        var (doctor, body) = Guard<doctorAI>(Vector3.zero);
        doctor.hisSpeed = 2;
        Host.Run(1);
        Assert.True(doctor.noticed && body.transform.position.z < -0.5f);
        walking.SetBool("Walking", false);
        doctor.hisSpeed = 0;
        player.transform.position = new Vector3(0, 0, -40);
        Host.Run(9);
        Assert.False(doctor.noticed);
        // After losing the player, the guard keeps facing the way it walked. A player fifteen
        // units along that line is noticed in a single frame.
        player.transform.position = body.transform.position + new Vector3(0, 0, -15);
        Host.Frame();
        Assert.True(doctor.noticed);
    }

    (darkGhostBeh ghost, Renderer model, GameObject view) Ghost()
    {
        var view = Obj("view");
        Add<Camera>(view);
        Add<CameraZoom>(view);
        Add<ColorCorrectionCurves>(view);
        Add<LensAberrations>(view);
        // Placed at z = 5 and turned to yaw 180, facing back along -z.
        var ghost = Obj("ghost", at: new Vector3(0, 0, 5));
        ghost.transform.eulerAngles = new Vector3(0, 180, 0);
        Sound(ghost);
        var model = Add<Renderer>(Obj("model"));
        player.layer = 2;
        // Every field the ghost uses is wired here, including the camera whose zoom and image
        // effects it drives.
        var g = Add<darkGhostBeh>(ghost, g => { g.blinker = Obj("blinker", active: false); g.audioSource = Sound(Obj("kill")); g.target = player.transform; g.model = model.gameObject; g.playerCenter = player.transform; g.transformer = ghost.transform; g.theCamera = view; });
        return (g, model, view);
    }

    [Fact]
    public void Job36_Ghost()
    {
        var (g, model, view) = Ghost();
        Host.Frame();
        // The first frame in view sets seen and plays the ghost's own clip. Turning away then
        // hides the model and plays the kill clip.
        Assert.True(g.seen && Heard("sound: ghost plays ghost"));
        Face(180);
        Assert.False(model.enabled);
        Assert.True(Heard("sound: kill plays kill"));
        Host.Run(1);
        var zoom = view.GetComponent<CameraZoom>();
        var lens = view.GetComponent<LensAberrations>();
        // A second later the view is zoomed in below 55 degrees, within 0.11 of CameraZoom.hlt,
        // with saturation lowered, negative distortion and positive chromatic aberration.
        Assert.True(view.GetComponent<Camera>().fieldOfView < 55);
        Assert.InRange(view.GetComponent<Camera>().fieldOfView - zoom.hlt, 0, 0.11f);
        Assert.True(view.GetComponent<ColorCorrectionCurves>().saturation < 1 && lens.distortion.amount < 0 && lens.chromaticAberration.amount > 0);
        // The neck snap comes between 15 and 15.3 s after the ghost vanishes.
        Host.Run(15);
        Assert.False(Trig(player, "necksnap"));
        Host.Run(0.3f);
        Assert.True(Trig(player, "necksnap"));
    }

    [Fact]
    public void Job36_GhostKillsOnlyOnALongBlink()
    {
        var (g, model, _) = Ghost();
        Host.Frame();
        // A one-second blink must not make the ghost vanish, while a blink of 3.1 s does.
        g.blinker.SetActive(true);
        Host.Run(1);
        g.blinker.SetActive(false);
        Host.Run(4);
        Assert.True(model.enabled);
        g.blinker.SetActive(true);
        Host.Run(3.1f);
        Assert.False(model.enabled);
    }

    [Fact]
    public void Job36_GhostSeenOnlyWithinItsDistance()
    {
        var (g, model, _) = Ghost();
        // At z = -7 the ghost is too far to count as seen, at z = -1 it is seen, and walking back
        // out of range after being seen acts like looking away: the model hides and the kill clip
        // plays.
        Enter(new Vector3(0, 0, -7));
        Assert.False(g.seen);
        Enter(new Vector3(0, 0, -1));
        Assert.True(g.seen && model.enabled);
        Enter(new Vector3(0, 0, -7));
        Assert.False(model.enabled);
        Assert.True(Heard("sound: kill plays kill"));
    }

    [Fact]
    public void Job37_Watcher()
    {
        var watcher = Obj("watcher", at: new Vector3(0, 0, 30));
        watcher.transform.eulerAngles = new Vector3(0, 180, 0);
        Add<Rigidbody>(watcher);
        // Starts with health 50. One second unwatched raises it to 70 and brings the watcher more
        // than four units closer.
        var w = Add<EnemyScript>(watcher, e => { e.thePlayer = player.transform; e.enemySightedSFX = Clip("sighted"); e.health = 50; });
        Face(180);
        Host.Run(1);
        Assert.Equal(70, w.health, 0);
        Assert.True(watcher.transform.position.z < 26);
        watcher.transform.position = new Vector3(0, 0, 10);
        // Watched from ten units away, it stays put, health returns to 50, and the sighted clip
        // plays once.
        Face(0);
        Host.Run(1);
        Near(new Vector3(0, 0, 10), watcher.transform.position);
        Assert.Equal(50, w.health, 0);
        Assert.Equal(1, Host.Lines.Count(l => l == "sound: One shot audio plays sighted"));
        // With a wall between them, watching it does not change health.
        var wall = Obj("wall", at: new Vector3(0, 0, 5));
        Box(wall, 4, false);
        Host.Run(1);
        Assert.Equal(50, w.health, 0);
        wall.SetActive(false);
        // Once the wall is gone, the next stage loads "enzb" within 2.4 s and "Game Over" 0.2 s
        // later.
        Host.Run(2.4f);
        Assert.Equal("enzb", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("Game Over", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Job38_Chasers()
    {
        var chaser = Obj("chaser", at: new Vector3(0, 0, -10));
        var rb = Add<Rigidbody>(chaser);
        var anim = Add<Animator>(chaser);
        // Behind the player, the chaser advances with animSpeed 1. When the player turns toward
        // it, it freezes with animSpeed 0.
        Add<TargetChaser>(chaser, c => { c.target = player.transform; c.rb = rb; c.thrust = 10; });
        Host.Run(1);
        Assert.True(chaser.transform.position.z > -9);
        Assert.Equal(1, anim.GetFloat("animSpeed"));
        Face(180);
        var seen = chaser.transform.position;
        Host.Run(1);
        Near(seen, chaser.transform.position);
        Assert.Equal(0, anim.GetFloat("animSpeed"));
        Object.Destroy(chaser);

        Face(0);
        // AISpyDetect goes on a child of the player with exactly this name.
        var eyes = Obj("Exact name of where the detect script is attached");
        eyes.transform.parent = player.transform;
        Add<AISpyDetect>(eyes);
        var spy = Obj("spy", "AISpy", new Vector3(0, 0, -10));
        var ai = Add<AI>(spy);
        // After three seconds the spy must hold a distance between 4 and 5. Setting AIHealth to 50
        // makes it close to under 2.
        Host.Run(3);
        float d = Vector3.Distance(spy.transform.position, player.transform.position);
        Assert.True(d > 4 && d < 5);
        ai.AIHealth = 50;
        Host.Run(2);
        Assert.True(Vector3.Distance(spy.transform.position, player.transform.position) < 2);
        var mover = Obj("mover");
        Add<ForwardMover>(mover);
        Host.Run(1);
        // ForwardMover has to cover about four units along +z in one second.
        Near(new Vector3(0, 0, 4), mover.transform.position, 0.1f);
    }

    [Fact]
    public void Job39_Npcs()
    {
        var npc = Obj("npc", at: new Vector3(10, 0, 0));
        var agent = Add<NavMeshAgent>(npc);
        var anim = Add<Animator>(npc);
        Add<GenericNPCFollow>(npc, f => f.target = Obj("leader", at: new Vector3(10, 0, 10)).transform);
        var runner = Obj("runner");
        var runAnim = Add<Animator>(runner);
        Add<MaynardRunSpeed>(runner);
        var walker = Obj("walker", at: new Vector3(20, 0, 0));
        Box(walker);
        var walk = Add<Animator>(walker);
        Add<WalkAnimation>(walker);
        var chatter = Obj("chatter", at: new Vector3(30, 0, 0));
        Sound(chatter);
        Add<LookatMe>(chatter);
        Add<ProximityChatter>(chatter, p => p.soundsToSay = new[] { Clip("hello") });
        // The runner moves 0.05 per frame, and its expected WalkSpeed of 3 matches 60 frames per
        // second. In the same span the follower has to walk three units toward its leader.
        for (int i = 0; i < 60; i++)
        {
            runner.transform.position += new Vector3(0.05f, 0, 0);
            Host.Frame();
        }
        Assert.Equal(3, npc.transform.position.z, 0);
        Assert.Equal(3, anim.GetFloat("WalkSpeed"), 1);
        Assert.True(anim.GetBool("Walking"));
        Assert.Equal(3, runAnim.GetFloat("WalkSpeed"), 2);
        // The walker animates only when the player is at its position, not 13 units away.
        player.transform.position = new Vector3(20, 0, 0);
        Host.Frame();
        Assert.True(walk.GetBool("walking"));
        player.transform.position = new Vector3(33, 0, 0);
        Host.Frame();
        Assert.False(walk.GetBool("walking"));
        // One frame after the player stands three units along +x, the chatter is expected at yaw
        // 75.
        Assert.Equal(75, chatter.transform.eulerAngles.y, 1);
        Host.Run(16);
        Assert.True(Heard("sound: chatter plays hello"));
        // Ten units away, the chatter turns back to yaw 0.
        player.transform.position = new Vector3(40, 0, 0);
        Host.Frame();
        Assert.Equal(0, chatter.transform.eulerAngles.y, 1);
    }

    [Fact]
    public void Job40_TeslaGate()
    {
        player.transform.position = new Vector3(0, 0, 10);
        var gate = Obj("gate");
        Box(gate);
        Sound(gate);
        var zap = Add<Animation>(gate);
        var t = Add<teslaScript>(gate, t => { t.shock = Clip("shock"); t.windUp = Clip("windup"); t.powerUp = Clip("powerup"); });
        var rat = Npc("rat");
        Host.Frame();
        // The rat has to exist for a frame before it steps into the gate, as in the door test. Its
        // passage sets state 1, and half a second later state 2 plays the zap and shock.
        rat.transform.position = Vector3.zero;
        Host.Frame();
        rat.transform.position = new Vector3(0, 0, -10);
        Assert.Equal(1, t.state);
        Host.Run(0.5f);
        Assert.Equal(2, t.state);
        Assert.True(zap.isPlaying && Heard("sound: gate plays shock"));
        // The player standing in the gate during state 2 fires necksnap.
        player.transform.position = Vector3.zero;
        Host.Frame();
        Assert.True(Trig(player, "necksnap"));
        player.transform.position = new Vector3(0, 0, 10);
        // Two seconds later the gate is back at state 0. A player who steps in then is not hit at
        // once, but is hit within 0.55 s.
        Host.Run(2);
        Assert.Equal(0, t.state);
        player.GetComponent<Animator>().ResetTrigger("necksnap");
        player.transform.position = Vector3.zero;
        Host.Frame();
        Assert.False(Trig(player, "necksnap"));
        Host.Run(0.55f);
        Assert.True(Trig(player, "necksnap"));
    }
}
