/*
 * Drives the player's AnimationHandler1 and other player-side components: walk, run and crouch
 * flags, F6 quick-save into PlayerPrefs, the statue neck-snap rule, the intro objective timer, the
 * notebook, pause and resume, and debug keys. Each test feeds input through Host, steps frames or
 * timed spans, then reads animator bools through Trig, PlayerPrefs keys, object activity or
 * Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : Scene
{
    [Fact]
    public void Job13_PlayerAnimationAndQuickSave()
    {
        // The player starts at z 2, which is the value later saved as playerz.
        var player = Player(new Vector3(1, 0, 2), handler: true);
        var h = player.GetComponent<AnimationHandler1>();
        h.saveSound = Clip("saved");
        h.stage = 1;
        Host.SetAxis("Horizontal", 1);
        // Running is expected only while both horizontal input and Run1 are held.
        Host.SetButton("Run1", true);
        Host.Frame();
        Assert.True(Trig(player, "Walking") && Trig(player, "Running"));
        Assert.True(Screen.lockCursor);
        Host.SetButton("Run1", false);
        // Releasing Run1 and holding Crouch1 switches the Running flag off and the Sitting flag
        // on.
        Host.SetButton("Crouch1", true);
        Host.Frame();
        Assert.False(Trig(player, "Running"));
        Assert.True(Trig(player, "Sitting"));
        Host.SetAxis("Horizontal", 0);
        Host.Frame();
        Assert.False(Trig(player, "Walking"));
        // F6 saves the scene name enzb, set by the Scene constructor's Host.Reset, along with the
        // player's z, the stage and a save sound.
        Key("f6");
        Assert.Equal("enzb", PlayerPrefs.GetString("curScene"));
        Assert.Equal(2, PlayerPrefs.GetFloat("playerz"));
        Assert.Equal(1, PlayerPrefs.GetFloat("stage"));
        Assert.True(Heard("sound: Player plays saved"));

        // The statue is moved 1.5 units in front of the player. There is no neck snap while the
        // blinker is inactive; activating the blinker triggers it.
        h.sculpt.transform.position = new Vector3(1, 0, 3.5f);
        Host.Frame();
        Assert.False(Trig(player, "necksnap"));
        h.blinker.SetActive(true);
        Host.Frame();
        Assert.True(Trig(player, "necksnap"));
    }

    [Fact]
    public void Job13_NoSaveInEzAndIntroObjective()
    {
        // In the ez scene F6 must not save anything.
        Host.Reset("ez");
        var player = Player(handler: true);
        var h = player.GetComponent<AnimationHandler1>();
        h.doIntro = true;
        h.saveDialogue = Obj("dialogue", active: false);
        var objective = Objective();
        Key("f6");
        Assert.False(PlayerPrefs.HasKey("curScene"));
        // A statue marked off screen does not snap the neck, even two units away.
        h.sculpt.GetComponent<sculpbehaviour>().isOffScreen = true;
        h.sculpt.transform.position = new Vector3(0, 0, 2);
        Host.Frame();
        Assert.False(Trig(player, "necksnap"));
        // The intro objective changes between 59.5 s and 61.5 s, and the save dialogue is
        // activated along with it.
        Host.Run(59.5f, 0.1f);
        Assert.Equal("NONE", Text(objective));
        Host.Run(2, 0.1f);
        Assert.Equal("DISABLE REMOTE DOOR CONTROL", Text(objective));
        Assert.True(h.saveDialogue.activeSelf);
    }

    [Fact]
    public void Job14_Notebook()
    {
        var book = Obj("book");
        var texts = Obj("texts", active: false);
        Add<bloknot>(book, b => { b.zoom = new Vector3(0, 1, 0); b.smooth = 2; b.texts = texts; });
        var book1 = Obj("book1");
        Add<bloknot1>(book1, b => b.zoom = new Vector3(0, 2, 0));
        // Tab and F5 are both pressed to open the notebook and show its texts.
        Press("Tab");
        Key("f5");
        Assert.True(texts.activeSelf);
        // After four seconds of smoothing, both books sit at their zoom positions.
        Host.Run(4);
        Near(new Vector3(0, 1, 0), book.transform.localPosition);
        Near(new Vector3(0, 2, 0), book1.transform.localPosition);
        Press("Tab");
        Key("f5");
        // After closing, the texts stay visible for about two seconds: still on at 1.9 s, off by
        // 2.1 s.
        Host.Run(1.9f);
        Assert.True(texts.activeSelf);
        Host.Run(0.2f);
        Assert.False(texts.activeSelf);
        Host.Run(3);
        Near(Vector3.zero, book.transform.localPosition);
        Near(Vector3.zero, book1.transform.localPosition);
    }

    [Fact]
    public void Job15_Pause()
    {
        var menu = Obj("menu");
        Add<pausemenua>(Obj(), p => p.daMenu = menu);
        var speech = Obj("speech");
        Sound(speech).Play();
        Add<pauseSpeech>(speech);
        var movie = new MovieTexture();
        var screen = Obj("screen");
        Add<Renderer>(screen);
        Sound(screen);
        Add<playMovie>(screen, p => p.movTexture = movie);
        var video = new MovieTexture();
        // movieStarted is set so this component's video counts as already playing when the pause
        // hits.
        Add<playMyas>(Obj(), p => { p.movTexture = video; p.movieStarted = true; });
        Host.Frame();
        Assert.False(menu.activeSelf);
        Assert.True(movie.isPlaying);
        // Setting timeScale to 0 is what brings up the menu and pauses the speech and both movies.
        Time.timeScale = 0;
        Host.Frame();
        Assert.True(menu.activeSelf);
        Assert.False(speech.GetComponent<AudioSource>().isPlaying);
        Assert.False(movie.isPlaying || video.isPlaying);
        var resume = Obj("resume", active: false);
        // resbuttb acts when it is activated, so it is added to an inactive object that is then
        // switched on.
        Add<resbuttb>(resume);
        resume.SetActive(true);
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.True(Screen.lockCursor);
        Assert.False(resume.activeSelf || menu.activeSelf);
        Assert.True(speech.GetComponent<AudioSource>().isPlaying && movie.isPlaying);
    }

    [Fact]
    public void Job16_DebugKeys()
    {
        var player = Player();
        var debug = Add<iWantToFuckingKillMyselfBecauseOfShitLikeThis>(player);
        // sceneswitch is kept across scene loads, so the number keys keep working after each load.
        Object.DontDestroyOnLoad(Add<sceneswitch>(Obj("switch")));
        // Holding v for one second moves the player about 32 units along z, within 0.6.
        Host.SetKey("v", true);
        Host.Run(1);
        Host.SetKey("v", false);
        Near(new Vector3(0, 0, 32), player.transform.position, 0.6f);
        Key("b");
        Assert.Equal(4, player.transform.position.y, 3);
        // While n is held the animator runs at speed 8; after release it is back to 1.
        Host.SetKey("n", true);
        Host.Frame();
        Assert.Equal(8, player.GetComponent<Animator>().speed);
        Host.SetKey("n", false);
        Host.Frame();
        Assert.Equal(1, player.GetComponent<Animator>().speed);
        // The elevator coroutine is started directly and checked 1.1 s later at (3.5, 0, 22).
        debug.StartCoroutine(debug.TransportToElevator());
        Host.Run(1.1f);
        Near(new Vector3(3.5f, 0, 22), player.transform.position, 0.1f);
        // Each key loads its scene, and the active scene name is checked after every load.
        foreach (var (key, scene) in new[] { ("1", "enzb"), ("2", "hcz"), ("3", "shaft"), ("4", "uz"), ("5", "tutorial"), ("6", "menu"), ("0", "ez/sd") })
        {
            Key(key);
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        Add<slowdown>(Obj());
        Host.Frame();
        Assert.Equal(0.3f, Time.timeScale);
    }
}
