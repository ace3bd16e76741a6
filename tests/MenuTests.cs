/*
 * Tests the main-menu scripts: new game, continue, quit, back-to-menu, graphics and fullscreen
 * toggles, quality, resolution fields, volume, extras and the document gallery. Each test builds
 * buttons with the Scene helpers, clicks or aims at them, and checks tints, materials, PlayerPrefs
 * keys, screen settings and the loaded scene. Several scripts need an object named "optdlyacih"
 * carrying optbut, which the tests add first. PlayerPrefs values stay in place across Host.Reset,
 * and the save and document tests depend on that.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void Job01_NewGame()
    {
        var b = Button();
        var load = Obj("load", active: false);
        Add<Renderer>(load);
        var options = Obj("options");
        var ambient = Sound(Obj("ambient"));
        var music = Sound(Obj("music"));
        var pics = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
        // When aimed, the button takes colorEnd. LookAway returns it to colorStart.
        Add<NewGameButton>(b, n => { n.colorStart = start; n.colorEnd = end; n.loadScreen = load; n.clips = pics; n.optionsMenu = options; n.ambientMus = ambient; n.musicLoad = music; });
        ambient.Play();
        Host.Frame();
        Assert.True(Cursor.visible);
        Assert.False(Screen.lockCursor);
        Assert.Equal(end, Tint(b));
        LookAway();
        Assert.Equal(start, Tint(b));
        // The click shows one of the two load pictures, stops the ambient track, plays the button
        // and load music and hides the options. "enzb" loads within 0.9 s, then "ez" 0.2 s later.
        Click(b);
        Assert.True(load.activeSelf);
        Assert.Contains(load.GetComponent<Renderer>().material.mainTexture, pics);
        Assert.False(ambient.isPlaying);
        Assert.True(b.GetComponent<AudioSource>().isPlaying && music.isPlaying);
        Assert.False(options.activeSelf);
        Host.Run(0.9f);
        Assert.Equal("enzb", SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("ez", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Tint shown by a load button that has no save to load.
    /// </summary>
    static readonly Color dead = new Color(0.2f, 0.2f, 0.2f);

    GameObject LoadButton()
    {
        var b = Button();
        // The same continue button each time, with its own inactive load screen and throwaway
        // options and audio objects.
        Add<loadb>(b, l => { l.colorStart = start; l.colorEnd = end; l.colorDead = dead; l.loadScreen = Obj("load", active: false); Add<Renderer>(l.loadScreen); l.clips = new[] { new Texture2D(1, 1) }; l.optionsMenu = Obj(); l.ambientMus = Sound(Obj()); l.musicLoad = Sound(Obj()); });
        return b;
    }

    [Fact]
    public void Job02_Continue()
    {
        var noSave = LoadButton();
        // With no save the button turns dead grey, yet it still loads "enzb" within 1.5 s.
        Click(noSave);
        Assert.Equal(dead, Tint(noSave));
        Host.Run(1.5f);
        Assert.Equal("enzb", SceneManager.GetActiveScene().name);
        Object.Destroy(noSave);

        GameObject player = null, statue = null, objective = null, intro = null;
        // Recreates the objects the continue path looks for. The sceneLoaded handler below calls
        // it on each "enzb" load, and gives every other scene a MainCamera.
        void Build()
        {
            player = Player(handler: true);
            statue = Obj("173_2", at: new Vector3(1, 1, 1));
            objective = Objective();
            intro = Obj("kenintrod");
        }
        Build();
        SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "enzb") Build(); else Add<Camera>(Obj("camera", "MainCamera")); };
        player.transform.position = new Vector3(3, 0, 4);
        player.transform.eulerAngles = new Vector3(0, 90, 0);
        // F6 stores the player's position and rotation. The statue's z is stored separately under
        // "sculpz".
        Key("f6");
        PlayerPrefs.SetFloat("sculpz", 7);
        SceneManager.LoadScene("menu");
        Host.Frame();
        var b = LoadButton();
        Click(b);
        // At 1.2 s the player is still at its fresh spawn at the origin. The saved pose is applied
        // 0.2 s later, and the statue goes to (0, 0, 7): only z comes from "sculpz", and x and y
        // become 0.
        Host.Run(1.2f);
        Assert.Equal(new Vector3(0, 0, 0), player.transform.position);
        Host.Run(0.2f);
        Assert.Equal(new Vector3(3, 0, 4), player.transform.position);
        Assert.Equal(90, player.transform.eulerAngles.y, 2);
        Assert.Equal(new Vector3(0, 0, 7), statue.transform.position);
        Assert.True(Trig(player, "skipCutsc"));
        Assert.Equal("DISABLE REMOTE DOOR CONTROL", Text(objective));
        Host.Run(1);
        Assert.False(intro.activeSelf);
    }

    [Fact]
    public void Job03_Quit()
    {
        var b = Button();
        Add<QuitButtonBehaviour>(b);
        // The click plays the button sound and quits one second later, not at once.
        Click(b);
        Assert.True(b.GetComponent<AudioSource>().isPlaying);
        Assert.False(Host.HasQuit);
        Host.Run(1);
        Assert.True(Host.HasQuit);

        Host.Reset();
        // ExitOnEnable quits only when its object is switched on. While the object stays inactive,
        // frames pass without quitting.
        var exit = Obj(active: false);
        Add<ExitOnEnable>(exit);
        Host.Frame();
        Assert.False(Host.HasQuit);
        exit.SetActive(true);
        Host.Frame();
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void Job04_BackToMenu()
    {
        Add<menbuttbeh>(Button());
        Click();
        Assert.Equal("menu", SceneManager.GetActiveScene().name);
        // tomenu and menupause must each, starting from "hcz" with time stopped, load "menu" and
        // set timeScale back to 1. A persistent object named "loadbutthead" is destroyed, while
        // one with another name survives.
        foreach (var type in new[] { typeof(tomenu), typeof(menupause) })
        {
            Host.Reset("hcz");
            var kept = Obj("loadbutthead");
            Object.DontDestroyOnLoad(kept);
            var other = Obj("kept");
            Object.DontDestroyOnLoad(other);
            Obj(active: false).AddComponent(type).gameObject.SetActive(true);
            Time.timeScale = 0;
            Host.Frame();
            Assert.Equal("menu", SceneManager.GetActiveScene().name);
            Assert.Equal(1, Time.timeScale);
            Assert.True(kept == null);
            Assert.False(other == null);
        }
    }

    [Fact]
    public void Job05_GraphicsToggles()
    {
        var opt = Add<optbut>(Obj("optdlyacih"));
        var b = Button();
        var yes = new Material();
        var off = new Material();
        var types = new[] { typeof(amboccb), typeof(bloomb), typeof(lensabb), typeof(noiceb), typeof(reflb), typeof(smmob) };
        foreach (var t in types)
        {
            // All six toggles sit on one button and share the two materials, so one click flips
            // every flag. The off material lives under disabledMaterial or OffMaterial depending
            // on the type.
            var c = b.AddComponent(t);
            t.GetField("yes").SetValue(c, yes);
            (t.GetField("disabledMaterial") ?? t.GetField("OffMaterial")).SetValue(c, off);
        }
        var flags = new[] { "ambientOcclusion", "bloom", "vignetting", "noise", "eyead", "smmou" };
        bool Flag(string f) => (bool)typeof(optbut).GetField(f).GetValue(opt);
        Host.Frame();
        // At start all six optbut flags are true and the button shows the yes material. One click
        // turns all of them off, and a second turns them back on.
        Assert.Same(yes, b.GetComponent<Renderer>().material);
        Assert.All(flags, f => Assert.True(Flag(f)));
        Click(b);
        Assert.Same(off, b.GetComponent<Renderer>().material);
        Assert.All(flags, f => Assert.False(Flag(f)));
        Click(b);
        Assert.All(flags, f => Assert.True(Flag(f)));
    }

    [Fact]
    public void Job06_Fullscreen()
    {
        Add<optbut>(Obj("optdlyacih"));
        var b = Button();
        var w = Add<windb>(b, w => { w.yes = new Material(); w.OffMaterial = new Material(); });
        Host.Frame();
        // The first frame shows OffMaterial. The first click turns fullscreen off and shows the
        // yes material, and the second turns it back on.
        Assert.Same(w.OffMaterial, b.GetComponent<Renderer>().material);
        Click(b);
        Assert.False(Screen.fullScreen);
        Assert.Same(w.yes, b.GetComponent<Renderer>().material);
        Click(b);
        Assert.True(Screen.fullScreen);
    }

    [Fact]
    public void Job07_Quality()
    {
        var b = Button();
        var q = Add<qualityb>(b, q => { q.shouldIncreaseLevel = true; q.colorStart = start; q.colorEnd = end; });
        var label = Obj();
        Add<TextMesh>(label);
        Add<displayQua>(label);
        string[] names = { "MINECRAFT", "MEH", "OK", "PRETTY GOOD", "BOOTIFUL", "REAL LIFE" };
        // Three increase clicks reach level 5, the last of the six labels.
        for (int i = 0; i < 3; i++) Click(b);
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal("REAL LIFE", Text(label));
        q.shouldIncreaseLevel = false;
        // Each decrease click steps one level down and the label follows. A further click at level
        // 0 stays at 0.
        for (int level = 4; level >= 0; level--)
        {
            Click(b);
            Assert.Equal(names[level], Text(label));
        }
        Click(b);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.Equal(end, Tint(b));
        LookAway();
        Assert.Equal(start, Tint(b));
    }

    (GameObject width, GameObject height) Fields()
    {
        // Width field at x = -2 and height field at x = 2, each showing its value in its own
        // TextMesh.
        GameObject Field(bool isWidth, float x)
        {
            var f = Button(new Vector3(x, 0, 5));
            Add<TextMesh>(f);
            Add<customInputF>(f, c => { c.isWidth = isWidth; c.textMesh = f.GetComponent<TextMesh>(); });
            return f;
        }
        return (Field(true, -2), Field(false, 2));
    }

    [Fact]
    public void Job08_Resolution()
    {
        var (width, height) = Fields();
        var options = Obj("options");
        var texts = Obj("texts", active: false);
        var preset = Button(new Vector3(0, 2, 5));
        Add<exactRevolu>(preset, e => { e.scWidth = 800; e.scHeight = 600; e.screenWidth = width; e.screenHeight = height; e.yourText = Add<TextMesh>(Obj()); e.optionsScreen = options; e.textos = texts; });
        var apply = Button(new Vector3(0, -2, 5));
        Add<setResoultion>(apply, s => { s.screenWidth = width; s.screenHeight = height; });
        var back = Button(new Vector3(2, 2, 5));
        Add<revolutionPresets>(back, r => { r.optionsScreen = options; r.textos = texts; });
        var close = Button(new Vector3(-2, 2, 5));
        Add<closebbe>(close, c => c.optionsScreen = options);
        Host.Frame();
        // Before any edit, the fields show 1280 and 720.
        Assert.Equal("1280", Text(width));
        Assert.Equal("720", Text(height));
        // The 800×600 preset writes 800 into the width field's theString and swaps the options
        // panel for the texts panel.
        Click(preset);
        Assert.True(texts.activeSelf);
        Assert.False(options.activeSelf);
        Assert.Equal("800", width.GetComponent<customInputF>().theString);
        Click(width);
        // In a focused field, letters are ignored and digits append, with "|" marking the focus.
        // So "a" then "5" turns 800 into "8005|", and apply uses that width with the preset height
        // 600.
        Key("a");
        Key("5");
        Assert.Equal("8005|", Text(width));
        Click(apply);
        Assert.Equal((8005, 600), (Screen.width, Screen.height));
        Click(back);
        Assert.True(options.activeSelf);
        Assert.False(texts.activeSelf);
        Click(close);
        Assert.False(options.activeSelf);
    }

    [Fact]
    public void Job08_ResolutionFieldRules()
    {
        var (width, height) = Fields();
        var apply = Button(new Vector3(0, -2, 5));
        Add<setResoultion>(apply, s => { s.screenWidth = width; s.screenHeight = height; });
        Click(width);
        // A four-digit field refuses a fifth digit. Five backspaces empty it and the spare one
        // does nothing. Typing 9, 0, 1, 2, 3 keeps only "9012".
        Key("1");
        Assert.Equal("1280|", Text(width));
        Key("backspace");
        Key("backspace");
        Key("backspace");
        Key("backspace");
        Key("backspace");
        Assert.Equal("|", Text(width));
        foreach (var k in new[] { "9", "0", "1", "2", "3" }) Key(k);
        Assert.Equal("9012|", Text(width));
        // Focusing the height field drops the width field's cursor, and the backspaces then edit
        // the height.
        Click(height);
        Assert.Equal("9012", Text(width));
        Key("backspace");
        Key("backspace");
        Key("backspace");
        Click(apply);
        // With width "9012" and the height field cleared, apply gives a 160×120 screen and sets
        // the height field's amount to 120.
        Assert.Equal((160, 120), (Screen.width, Screen.height));
        Assert.Equal(120, height.GetComponent<customInputF>().amount);
    }

    [Fact]
    public void Job09_Volume()
    {
        PlayerPrefs.SetFloat("volume", 0.25f);
        var go = Obj();
        var slider = Add<Slider>(go);
        var vol = Add<setvol>(go);
        // The listener is wired here, so moving the slider is what calls SetVolume.
        slider.onValueChanged.AddListener(v => vol.SetVolume());
        Host.Frame();
        // The stored volume 0.25 is loaded into the slider on the first frame.
        Assert.Equal(0.25f, slider.value);
        slider.value = 0.7f;
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("volume"));
    }

    extras Extra(string type, float x, GameObject panel = null) =>
        Add<extras>(Button(new Vector3(x, 0, 5)), e => { e.type = type; e.activated = true; e.optionsScreen = panel ?? Obj(type); e.colorStart = start; e.colorEnd = end; e.colorOff = Color.black; });

    [Fact]
    public void Job10_Extras()
    {
        Add<optbut>(Obj("optdlyacih"));
        var a = Extra("a", -2);
        var about = Extra("about", 0);
        var tape = Extra("tape", 2);
        var del = Extra("delsave", 4);
        // a and about list each other, so opening one closes the other's panel. delsave lists
        // nothing.
        a.objects = about.objects = new[] { a.gameObject, about.gameObject };
        del.objects = new GameObject[0];
        Click(a.gameObject);
        Assert.True(a.optionsScreen.activeSelf);
        // "about" stays closed until the "extrasAbout" key exists. Setting it to 0 is enough,
        // because only its presence is checked. "tape" is shown black and opens nothing.
        Click(about.gameObject);
        Assert.False(about.optionsScreen.activeSelf);
        Assert.Equal(Color.black, Tint(tape.gameObject));
        PlayerPrefs.SetFloat("extrasAbout", 0);
        Host.Frame();
        Click(about.gameObject);
        Assert.True(about.optionsScreen.activeSelf);
        Assert.False(a.optionsScreen.activeSelf);
        Click(tape.gameObject);
        Assert.False(tape.optionsScreen.activeSelf);

        var knob = Obj("knob");
        // While there is true, the knob's turn flag is on. Clicking the extras1 button clears
        // both.
        var turn = Add<TurnableButton>(knob, t => { t.anim = Add<Animator>(knob); t.there = true; });
        var e1 = Button(new Vector3(0, 2, 5));
        Add<extras1>(e1, e => e.optionsScreen = knob);
        Host.Frame();
        Assert.True(turn.anim.GetBool("turn"));
        Click(e1);
        Assert.False(turn.there);
        Assert.False(turn.anim.GetBool("turn"));

        var music = Sound(Obj("menu music"));
        var cassette = Button(new Vector3(0, -2, 5));
        Add<tapeThing>(cassette, t => t.menuMusic = music);
        // The cassette plays its own sound and lowers the menu music to 0.5 within a second. A
        // second click stops it and restores volume 1.
        Click(cassette);
        Assert.True(cassette.GetComponent<AudioSource>().isPlaying);
        Host.Run(1);
        Assert.Equal(0.5f, music.volume, 1);
        Click(cassette);
        Assert.False(cassette.GetComponent<AudioSource>().isPlaying);
        Host.Run(1);
        Assert.Equal(1, music.volume);

        var texts = Obj("texts", active: false);
        var hint = Button(new Vector3(-2, -2, 5));
        Add<javlafitta>(hint, j => j.texts = texts);
        // Clicking the hint changes nothing, but the next cassette click shows the texts and hides
        // the hint.
        Click(hint);
        Assert.True(hint.activeSelf);
        Click(cassette);
        Assert.True(texts.activeSelf);
        Assert.False(hint.activeSelf);

        // delsave removes "extrasAbout" and loads "logos" a second later.
        Click(del.gameObject);
        Assert.False(PlayerPrefs.HasKey("extrasAbout"));
        Host.Run(1);
        Assert.Equal("logos", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void Job11_DocumentGallery()
    {
        Add<optbut>(Obj("optdlyacih"));
        var names = Add<TextMesh>(Obj("namings"));
        // Only "doc173" is recorded, so the SCP-173 entry is unlocked and the SCP-096 entry is
        // not.
        PlayerPrefs.SetFloat("doc173", 0);
        var open = Button(new Vector3(-1, 0, 5));
        Add<menuDocument>(open, m => { m.title = "SCP-173"; m.zoom = new Vector3(-1, 0, 2); });
        var shut = Button(new Vector3(1, 0, 5));
        Add<menuDocument>(shut, m => { m.title = "SCP-096"; m.zoom = new Vector3(1, 0, 2); });
        // Aiming at an unlocked entry tints it white and shows its title. A click moves it to its
        // zoom point within two seconds, and a second click moves it back.
        Aim(open);
        Assert.Equal(Color.white, Tint(open));
        Assert.Equal("SCP-173", names.text);
        Click(open);
        Host.Run(2);
        Near(new Vector3(-1, 0, 2), open.transform.position);
        Click(open);
        Host.Run(2);
        Near(new Vector3(-1, 0, 5), open.transform.position);
        // A locked entry is tinted black, shows no name, and does not move when clicked.
        Aim(shut);
        Assert.Equal(Color.black, Tint(shut));
        Assert.Equal("", names.text);
        Click(shut);
        Host.Run(1);
        Assert.Equal(new Vector3(1, 0, 5), shut.transform.position);
    }

    [Fact]
    public void Job12_DocumentPickup()
    {
        var player = Player(new Vector3(0, 0, -10));
        var saver = Obj("saver", "PieceOfShit");
        // This document records both doc173 and docL3 when the player reaches it.
        Add<documentation>(Obj("doc"), d => { d.doc173 = true; d.docL3 = true; });
        Add<optbut>(Obj("optdlyacih"));
        Add<TextMesh>(Obj("namings"));
        var note = Button();
        Add<menuDocument>(note, m => m.title = "Dr. L's note 3");
        // The saver indicator stays hidden until pickup. Reaching the document at z = -1.5 shows
        // it, writes both keys, and hides it 2.1 s later, by which time the note entry has turned
        // white.
        Host.Run(2.5f);
        Assert.False(saver.activeSelf);
        Assert.Equal(Color.black, Tint(note));
        player.transform.position = new Vector3(0, 0, -1.5f);
        Host.Frame();
        Assert.True(saver.activeSelf);
        Assert.True(PlayerPrefs.HasKey("doc173") && PlayerPrefs.HasKey("docL3"));
        Host.Run(2.1f);
        Assert.False(saver.activeSelf);
        Assert.Equal(Color.white, Tint(note));

        // A later run keeps the record, and the same document is not recorded again.
        Host.Reset();
        player = Player(new Vector3(0, 0, -10));
        saver = Obj("saver", "PieceOfShit");
        Add<documentation>(Obj("doc"), d => d.doc173 = true);
        Host.Run(2.5f);
        player.transform.position = Vector3.zero;
        Host.Frame();
        Assert.True(PlayerPrefs.HasKey("docL3"));
        Assert.False(saver.activeSelf);
    }
}
