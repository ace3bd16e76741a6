/*
 * Exercises weapon, sound, material, culling, look-at, overlay and movie components by building
 * each one on bare objects through the Scene helpers. Each test then runs single Host frames or
 * timed spans and asserts on transforms, component flags, material slots and the sound lines Host
 * records. Every referenced field is wired inside the Add callback, so the values are in place
 * before the first frame runs. Positions are picked so that expected numbers follow from plain
 * geometry, such as a wall face at a known depth.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class PictureTests : Scene
{
    [Fact]
    public void Job41_SuperShotgun()
    {
        var player = Player();
        // The player sits on layer 2 and the wall on layer 8. Only the wall matches the 1 << 8
        // mask given to the gun, so rays skip the player's own collider.
        player.layer = 2;
        Add<iWantToFuckingKillMyselfBecauseOfShitLikeThis>(player);
        var wall = Obj("wall", at: new Vector3(0, 0, 10));
        // A solid box of size 4 centred at z 10 has its near face at z 10 - 4 / 2 = 8. That is the
        // depth both debris assertions expect.
        Box(wall, 4, false);
        wall.layer = 8;
        // The debris template is parked at y -100, away from the scene. Its spawned copies are
        // found by Unity's "(Clone)" naming.
        var debris = Obj("debris", at: new Vector3(0, -100, 0));
        var bits = new[] { new Sprite(), new Sprite(), new Sprite() };
        Add<Image>(debris);
        Add<debrisAnim>(debris, d => { d.sprites = bits; d.FinalSprite = bits[1]; d.toDestr = debris; });
        var gun = Obj("gun");
        Add<Animator>(gun);
        Add<AudioSource>(gun);
        var frames = Enumerable.Range(0, 5).Select(i => new Sprite()).ToArray();
        var image = Add<Image>(Obj());
        var flash = Add<Light>(Obj());
        var other = Add<fuckingPieceOfHorseShitAssFuckeryBitchCunt>(Obj("other"), f => f.assHole = player.transform);
        var look = Add<ssglook>(Obj("sprite", at: new Vector3(5, 0, 5)));
        var ssg = Add<ssgScript>(gun, s => { s.GunImage = image; s.sprites = frames; s.sprOpen = frames[1]; s.sprLoad = frames[2]; s.sprClose = frames[3]; s.FinalSprite = frames[4]; s.ShotSound = Clip("shot"); s.OpenSound = Clip("open"); s.DSDBLOAD = Clip("load"); s.CloseSound = Clip("close"); s.shootLight = flash; s.myFuckingAss = other; s.myLayerMask = 1 << 8; s.debris = debris; s.deathSound = Sound(Obj()); s.gameObjectsToDisable = new GameObject[0]; });
        // One frame runs before the click so that every component has started before it sees
        // input.
        Host.Frame();
        Click();
        Assert.True(ssg.shooting && flash.enabled);
        var bit = GameObject.Find("debris(Clone)");
        // The first click's ray from the origin hits the wall face, so the debris copy lands at z
        // 8, compared to three decimals.
        Assert.Equal(8, bit.transform.position.z, 3);
        // A second click comes while the first shot is still running. The test expects exactly one
        // shot line, so a click during a shot must not fire again.
        Click();
        Assert.Equal(1, Host.Lines.Count(l => l == "sound: gun plays shot"));
        // After 0.4 s the whole open, load and close sequence has finished. The flash, the
        // shooting flag and the second component are all off, the final frame is shown, and the
        // debris copy is gone.
        Host.Run(0.4f);
        Assert.False(ssg.shooting || flash.enabled || other.enabled);
        Assert.True(Heard("sound: gun plays open") && Heard("sound: gun plays close"));
        Assert.Same(frames[4], image.sprite);
        Assert.True(bit == null);
        // The sprite at (5, 0, 5) must face the camera: its forward has to equal the unit vector
        // from the sprite to the camera.
        Near((cam.transform.position - look.transform.position).normalized, look.transform.forward);
        // The second component gets its own mask and template and is enabled alone. This shows it
        // casts its own ray, which also hits the face at z 8.
        other.myLayerMask = 1 << 8;
        other.debris = Obj("chip");
        other.enabled = true;
        Host.Frame();
        Assert.Equal(8, GameObject.Find("chip(Clone)").transform.position.z, 3);
    }

    [Fact]
    public void Job42_Shoot()
    {
        var bullet = Obj("bullet", at: new Vector3(0, -100, 0));
        Add<Rigidbody>(bullet);
        var spawn = Obj("spawn", at: new Vector3(0, 1, 1));
        // A single Fire1 press should spawn one bullet copy at the spawn point.
        Add<Shoot>(Obj("gun"), s => { s.Bullet = bullet.transform; s.Spawn = spawn.transform; });
        Press("Fire1");
        var shot = GameObject.Find("bullet(Clone)");
        // The expected z velocity is 4000 / 60 ≈ 66.7, compared to one decimal. Height stays at
        // the spawn's y of 1, and the bullet must already be past the spawn's z of 1.
        Assert.Equal(4000 / 60f, shot.GetComponent<Rigidbody>().velocity.z, 1);
        Assert.Equal(1, shot.transform.position.y);
        Assert.True(shot.transform.position.z > 1);
    }

    [Fact]
    public void Job43_RandomSounds()
    {
        // Clip("drip", 0.1f) makes a 10-sample clip at 100 Hz, which is 0.1 s long. Ten seconds of
        // running gives the random player time to pick it.
        Add<PlayRandomSoundFTTT>(Obj("random"), r => r.clips = new[] { Clip("drip", 0.1f) });
        Host.Run(10);
        Assert.True(Heard("sound: random plays drip"));
        foreach (var type in new[] { typeof(PlayerReact), typeof(MTFSpeech) })
        {
            // The object starts inactive so the clips field can be set by reflection before the
            // component's activation callbacks run.
            var go = Obj(type.Name, active: false);
            Add<AudioSource>(go);
            // GetField looks the field up by the name "clips". Both types need a public field of
            // that name, otherwise GetField returns null and SetValue throws.
            type.GetField("clips").SetValue(go.AddComponent(type), new[] { Clip("line") });
            go.SetActive(true);
            Host.Frame();
            Assert.True(Heard("sound: " + type.Name + " plays line"));
        }
    }

    [Fact]
    public void Job44_LipSync()
    {
        // 1000 mono samples at 100 Hz make a ten-second clip. Only the first 500 samples are set
        // to 0.5, so the second five seconds are silent.
        var clip = AudioClip.Create("speech", 1000, 1, 100, false);
        clip.SetData(Enumerable.Repeat(0.5f, 500).ToArray(), 0);
        var voice = Add<AudioSource>(Obj("voice"), a => a.clip = clip);
        var jaw = Obj("jaw");
        Add<lipfuck>(jaw, l => { l.audioSource = voice; l.thruste = 60; l.xRot = 10; l.sampleDataLength = 100; });
        voice.Play();
        Host.Run(0.5f);
        // Half a second in, the loud part is playing. The expected 40 matches xRot plus thruste
        // times the sample level: 10 + 60 × 0.5.
        Assert.Equal(40, jaw.transform.localEulerAngles.x, 1);
        Host.Run(5);
        // At 5.5 s playback is in the silent half, and the jaw rests at xRot, 10.
        Assert.Equal(10, jaw.transform.localEulerAngles.x, 1);
    }

    [Fact]
    public void Job45_AnimatedMaterials()
    {
        var fire = Add<Renderer>(Obj());
        Add<FireKinda>(fire.gameObject);
        var rain = new Material();
        Add<RainKinda1>(Obj(), r => r.lookAtThisFaaF = rain);
        var water = Add<Renderer>(Obj());
        Add<WaterKinda>(water.gameObject);
        var screen = Add<Renderer>(Obj());
        var one = new Material();
        var two = new Material();
        Add<blinkingScreen>(screen.gameObject, b => { b.material1 = one; b.material2 = two; });
        var lamp = Obj();
        // With chance at -1, the lamp ends the first frame at blinkRot's 90° yaw.
        var blink = Add<RotationBlinking>(lamp, r => { r.blinkRot = new Vector3(0, 90, 0); r.chance = -1; r.blinkDuration = 0.1f; });
        Host.Frame();
        var offset = fire.material.mainTextureOffset;
        // Fire scrolls its main texture by the same positive amount on both axes. Water's bump map
        // is checked the same way on the next line.
        Assert.True(offset.x > 0 && offset.x == offset.y);
        var bump = water.material.GetTextureOffset("_BumpMap");
        Assert.True(bump.x > 0 && bump.x == bump.y);
        var drop = rain.GetTextureOffset("_MainTex");
        Host.Frame();
        // The rain material's offset must change from one frame to the next.
        Assert.NotEqual(drop, rain.GetTextureOffset("_MainTex"));
        Assert.Same(one, screen.material);
        Assert.Equal(90, lamp.transform.localEulerAngles.y, 2);
        // With chance raised to 2 and a 0.1 s blink, one second later the lamp is back at 0° yaw.
        blink.chance = 2;
        Host.Run(1);
        Assert.Same(two, screen.material);
        Assert.Equal(0, lamp.transform.localEulerAngles.y, 2);
        // The screen swaps materials each second: one, then two, then one again.
        Host.Run(1);
        Assert.Same(one, screen.material);
    }

    [Fact]
    public void Job46_Culling()
    {
        var player = Player();
        var room = Add<Renderer>(Obj("room", at: new Vector3(0, 0, 30)));
        Add<RoomDerendering>(room.gameObject);
        var thing = Obj("thing");
        Add<DeactivateOD>(Obj(at: new Vector3(0, 0, 30)), d => d.obj = thing);
        // The player starts at the origin, where the room renderer and the watched object both
        // stay on.
        Host.Frame();
        Assert.True(room.enabled && thing.activeSelf);
        // Moving the player just 0.1 below z 0 is enough to hide the room and deactivate the
        // object.
        player.transform.position = new Vector3(0, 0, -0.1f);
        Host.Frame();
        Assert.False(room.enabled || thing.activeSelf);
    }

    [Fact]
    public void Job47_LookAndFollowHelpers()
    {
        var a = Add<LookAtSomeone>(Obj(), l => l.target = Obj(at: new Vector3(0, 5, 5)).transform);
        var b = Add<helooksatu>(Obj(at: new Vector3(10, 0, 0)), h => h.target = Obj(at: new Vector3(15, 5, 10)).transform);
        var c = Add<aNormalFuckingWorkingLookatScript>(Obj(at: new Vector3(20, 0, 0)), l => { l.target = Obj(at: new Vector3(20, 10, 10)).transform; l.smoothness = 2; });
        var turned = Obj();
        turned.transform.localEulerAngles = new Vector3(0, 30, 0);
        var pan = Add<audioPanManual>(Obj(), p => p.trans = turned);
        var mirror = Add<mirroCb>(Obj(), m => { m.xCor = Obj(at: new Vector3(1, 0, 0)).transform; m.yCor = Obj(at: new Vector3(0, 2, 0)).transform; m.zCor = Obj(at: new Vector3(0, 0, 3)).transform; });
        var needle = Add<shpeedoomitir>(Obj());
        var sine = Add<sinTest>(Obj());
        sine.transform.eulerAngles = new Vector3(0, 60, 0);
        // The first frame runs with Time.timeScale at 0, then time resumes for the loop.
        Time.timeScale = 0;
        Host.Frame();
        Time.timeScale = 1;
        // Over 120 frames the needle moves 0.1 along x each frame, 12 units in total.
        for (int i = 0; i < 120; i++)
        {
            needle.transform.position += new Vector3(0.1f, 0, 0);
            Host.Frame();
        }
        Near(new Vector3(0, 5, 5).normalized, a.transform.forward);
        // The raw offset from b to its target is (5, 5, 10), but the expected direction is (5, 0,
        // 10). This helper ignores height.
        Near(new Vector3(5, 0, 10).normalized, b.transform.forward);
        // The offset (0, 10, 10) points 45° upward. Unity reports an upward pitch as 360 - 45 =
        // 315 on the x Euler angle.
        Assert.Equal(315, c.transform.eulerAngles.x, 1);
        Near(new Vector3(0, 30, 0), pan.LocalEulerAngles);
        // The mirror takes x from xCor, y from yCor and z from zCor, giving (1, 2, 3).
        Near(new Vector3(1, 2, 3), mirror.transform.position);
        // After the needle has travelled 12 units, its z angle is expected to read 18°.
        Assert.Equal(18, needle.transform.eulerAngles.z, 1);
        Assert.Equal(0.5f, sine.seenoos, 3);
    }

    [Fact]
    public void Job48_Overlays()
    {
        var overlay = new Texture2D(1, 1);
        Add<VignetteOverlay>(Obj(), v => v.overlayTexture = overlay);
        Host.Frame();
        Assert.Same(overlay, GUI.lastTexture);
        // The overlay is drawn over the full 1280 × 720 screen.
        Assert.Equal((1280f, 720f), (GUI.lastRect.width, GUI.lastRect.height));
        var player = Player(new Vector3(0, 0, -10));
        var rain = Add<RainCameraController>(Obj("rain"));
        var water = Obj("water");
        // The water is a size-2 trigger at the origin. The player is inside it at the origin and
        // outside it at z -10.
        Box(water);
        Add<WaterBlur>(water, w => w.rainObj = rain.gameObject);
        player.transform.position = Vector3.zero;
        Host.Frame();
        Assert.True(rain.IsPlaying);
        player.transform.position = new Vector3(0, 0, -10);
        Host.Frame();
        Assert.False(rain.IsPlaying);
    }

    [Fact]
    public void Job49_MovieScreens()
    {
        var movie = new MovieTexture();
        var tv = Add<Renderer>(Obj("tv"));
        Sound(tv.gameObject);
        Add<playMovie>(tv.gameObject, p => p.movTexture = movie);
        var shared = new Material();
        var other = new MovieTexture();
        // When a shared material is supplied, the movie texture goes onto that material rather
        // than onto a renderer.
        Add<playMovie>(Obj("tv2"), p => { p.movTexture = other; p.material = shared; });
        Host.Frame();
        Assert.Same(movie, tv.material.mainTexture);
        Assert.Same(other, shared.mainTexture);
        Assert.True(movie.isPlaying && tv.GetComponent<AudioSource>().isPlaying);

        var screen = Obj("screen", at: new Vector3(1, 2, 3));
        var minutka = Add<Renderer>(screen);
        Sound(screen);
        var video = Add<VideoPlayer>(screen);
        var music = Sound(Obj("music"));
        var clipTexture = new MovieTexture();
        Add<playMinutka>(screen, p => { p.movTexture = clipTexture; p.music = music; });
        // Pressing m shows the clip on the screen and starts its sound, and the screen's video
        // player and the music are disabled.
        Key("m");
        Assert.Same(clipTexture, minutka.material.mainTexture);
        Assert.True(clipTexture.isPlaying && screen.GetComponent<AudioSource>().isPlaying);
        Assert.False(video.enabled || music.enabled);
        // Pressing o writes dam.save into Host.DataFolder, which the Scene constructor clears for
        // each test.
        Key("o");
        Assert.True(File.Exists(Path.Combine(Host.DataFolder, "dam.save")));
        // After the screen is moved to the origin, pressing p must return it to (1, 2, 3), its
        // position before the move.
        screen.transform.position = Vector3.zero;
        Key("p");
        Near(new Vector3(1, 2, 3), screen.transform.position);
    }
}
