/*
 * Exercises the cube-carrying, laser, stairs, lighting and sound scripts. Each test builds a small
 * scene through the inherited helpers, advances frames and asserts on object names, positions,
 * PlayerPrefs and the lines the audio and animator stubs print. Input reaches the scripts through
 * MobileInput, SendMessage or the Enter and Exit trigger helpers. The tests set and read the
 * CarryingCube preference to follow a cube through pick-up, drop and room entry.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Cubes, laser, stairs, looks and sound.</summary>
public class CubeTests : Scene
{
    /// <summary>A cube: the named body and its child, whose CubeScript finds the controller.</summary>
    static GameObject Cube(string name, Vector3 at)
    {
        // The body holds the Rigidbody2D and collider under the cube's own name. A child named
        // name + "s" holds the CubeScript. Tests look the cube up by the body name and reach the
        // child with Find.
        var cube = New<Rigidbody2D>(name, typeof(BoxCollider2D)).gameObject;
        cube.transform.position = at;
        New<CubeScript>(name + "s", typeof(BoxCollider2D)).transform.SetParent(cube.transform);
        return cube;
    }

    static GameObject Prefab()
    {
        var prefab = Cube("Prefab", new Vector3(-99, 0));
        // The prefab's child is renamed to the plain name Cube. The spawn tests then expect
        // children named after the spawned cube, such as Cube1s or Bigs, so the scripts under test
        // must rename it when they spawn.
        prefab.transform.Find("Prefabs").name = "Cube";
        return prefab;
    }

    static CubeController Controller(string cube, int type)
    {
        // CubeSpawnXvar 1 is the drop offset: the drop test expects x = -1 when the player moves
        // left. OtherCubeControllers starts empty, and only the one-at-a-time test links two
        // controllers.
        var controller = New<CubeController>(cube + "Controller");
        (controller.Cube, controller.CubeName, controller.CubeTypeNumber, controller.CubeSpawnXvar) = (Prefab(), cube, type, 1);
        (controller.AnimControlCarry, controller.OtherCubeControllers) = (new RuntimeAnimatorController(), new GameObject[0]);
        return controller;
    }

    static void Press(PlayerController player, int frames = 1)
    {
        // Interact is sent as mobile input and then the given number of frames runs. The pick-up
        // and drop steps use 2 frames; the room-entry test uses 1.
        player.MobileInput("Interact");
        Frames(frames);
    }

    [Fact]
    public void Cubes_PickUpCarryAndDropOnFacingSide()
    {
        var player = Billy();
        // The walking controller is kept so the final assertion can check it comes back after
        // carrying swaps in AnimControlCarry.
        var walking = player.Anim.runtimeAnimatorController = new RuntimeAnimatorController();
        var controller = Controller("Cube1", 1);
        var cube = Cube("Cube1", new Vector3(1, 0));
        Frames();
        // The trigger entered is the child Cube1s, since that object holds the CubeScript.
        Enter(cube.transform.Find("Cube1s"), player);
        Press(player, 2);
        // Picking the cube up removes the Cube1 object from the scene, so Find gives null.
        Assert.Null(GameObject.Find("Cube1"));
        Assert.Same(controller.AnimControlCarry, player.Anim.runtimeAnimatorController);
        Frames(10);
        Assert.Equal(1, PlayerPrefs.GetInt("CarryingCube"));
        // A leftward velocity decides the facing side. With CubeSpawnXvar 1, the dropped cube
        // lands at x = -1.
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(-1, 0);
        Press(player, 2);
        var dropped = GameObject.Find("Cube1");
        Assert.Equal(-1, dropped.transform.position.x);
        // The dropped cube comes back with its child named Cube1s, so it can be picked up again.
        Assert.NotNull(dropped.transform.Find("Cube1s"));
        Assert.Equal(0, PlayerPrefs.GetInt("CarryingCube"));
        Assert.Same(walking, player.Anim.runtimeAnimatorController);
    }

    [Fact]
    public void Cubes_OneAtATimeAndNoDraggedCube()
    {
        var player = Billy();
        var first = Controller("Cube1", 1);
        var second = Controller("Cube2", 2);
        (first.OtherCubeControllers, second.OtherCubeControllers) = (new[] { second.gameObject }, new[] { first.gameObject });
        var cube1 = Cube("Cube1", new Vector3(1, 0));
        var cube2 = Cube("Cube2", new Vector3(1, 0));
        // With drag 20 on Cube2, the press must leave Cube2 in place; the test name calls this a
        // dragged cube.
        cube2.GetComponent<Rigidbody2D>().drag = 20;
        Frames();
        Enter(cube2.transform.Find("Cube2s"), player);
        Press(player, 2);
        Assert.NotNull(GameObject.Find("Cube2"));
        cube2.GetComponent<Rigidbody2D>().drag = 0;
        // Both triggers are entered, Cube1 first. The next press takes Cube1 only and leaves
        // Cube2, so just one cube is carried at a time.
        Enter(cube1.transform.Find("Cube1s"), player);
        Enter(cube2.transform.Find("Cube2s"), player);
        Press(player, 2);
        Assert.Equal(1, PlayerPrefs.GetInt("CarryingCube"));
        Assert.Null(GameObject.Find("Cube1"));
        // A second press drops Cube1 and sets the flag back to 0, while Cube2 stays in the scene.
        Press(player, 2);
        Assert.Equal(0, PlayerPrefs.GetInt("CarryingCube"));
        Assert.NotNull(GameObject.Find("Cube2"));
    }

    [Fact]
    public void CubeDropper_SpawnsUnlessTheCubeExistsOrOneIsCarried()
    {
        var dropper = New<CubeDropperScript>("Dropper", typeof(AudioSource));
        dropper.transform.position = new Vector3(3, 4);
        (dropper.ObjectToInstantiate, dropper.ObjectName) = (Prefab(), "Cube1");
        Frames();
        // Two InputReceive messages in a row still give a single Cube1. It is spawned at the
        // dropper's position (3, 4), with its child renamed Cube1s.
        dropper.SendMessage("InputReceive");
        dropper.SendMessage("InputReceive");
        var cube = GameObject.Find("Cube1");
        Assert.Equal(new Vector3(3, 4), cube.transform.position);
        Assert.NotNull(cube.transform.Find("Cube1s"));
        Object.Destroy(cube);
        Frames();
        // With CarryingCube at 2 the dropper spawns nothing. The drop sound is counted once over
        // the whole test, so only the first spawn played it.
        PlayerPrefs.SetInt("CarryingCube", 2);
        dropper.SendMessage("InputReceive");
        Assert.Null(GameObject.Find("Cube1"));
        Assert.Equal(1, Count("plays CubeDrop"));
    }

    [Fact]
    public void CarryAcrossLoad_CubeCarriedIntoTheRoomStaysCarried()
    {
        // A flag of 2 is set before the room starts. The test expects Room Five's applier to turn
        // it into carrying state: CarryingCube true on the controller and the flag at 1.
        PlayerPrefs.SetInt("CarryingCube", 2);
        var player = Billy();
        var controller = Controller("Cube1", 1);
        New<RoomFiveScript>("Room five");
        // Only this second RoomFiveScript has NotChild set and the player and controller wired in.
        var applier = New<RoomFiveScript>("Room five child");
        (applier.NotChild, applier.Player, applier.CubeControllerObject) = (true, player.gameObject, controller.gameObject);
        Frames();
        Assert.True(controller.CarryingCube && PlayerPrefs.GetInt("CarryingCube") == 1);
        // One press drops the carried cube, which puts Cube1 back in the scene.
        Press(player);
        Assert.NotNull(GameObject.Find("Cube1"));
    }

    [Fact]
    public void CubeRain_OneNamedCubeThenNineteenNumbered()
    {
        var rain = New<Room7Script>("Rain");
        (rain.Delay, rain.TDelay, rain.TCubeName) = (1, 0.5f, "Big");
        rain.ObjectsToInstantiate = new[] { Prefab(), new GameObject("Small") };
        rain.SendMessage("InputReceive");
        // The named cube Big appears at once, with its child renamed Bigs.
        Assert.NotNull(GameObject.Find("Big").transform.Find("Bigs"));
        // Numbered cubes begin only on the sixtieth frame with Delay 1: after 59 frames there is
        // no Cube1, and one frame later there is.
        Frames(59);
        Assert.Null(GameObject.Find("Cube1"));
        Frames(1);
        Assert.NotNull(GameObject.Find("Cube1"));
        Frames(600);
        // After 600 more frames the numbering has stopped at Cube19, so Cube20 never appears.
        Assert.NotNull(GameObject.Find("Cube19"));
        Assert.Null(GameObject.Find("Cube20"));
    }

    [Fact]
    public void GravityFlip_UpsideDownMakesCube1FallUpward()
    {
        New<Room11Script>("Room eleven");
        Frames();
        var cube = Cube("Cube1", new Vector3());
        // Gyro gravity y = 1, the device held upside down, gives Cube1 gravityScale -1. Setting y
        // back to -1 restores 1 a frame later.
        Input.gyro.gravity = new Vector3(0, 1, 0);
        Frames();
        Assert.Equal(-1, cube.GetComponent<Rigidbody2D>().gravityScale);
        Input.gyro.gravity = new Vector3(0, -1, 0);
        Frames();
        Assert.Equal(1, cube.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void PoisonWater_SlowsPlayerAndDissolvesNamedCubes()
    {
        var player = Billy();
        player.GetComponent<Rigidbody2D>().drag = 1;
        var water = New<PoisenWaterEffect>("Water", typeof(AudioSource));
        (water.CubeName, water.Drag) = (new[] { "Cube1" }, 5);
        water.DissolveParticals = New<ParticleDestroyer>("Particles", typeof(ParticleSystem)).gameObject;
        var cube = Cube("Cube1", new Vector3());
        Frames();
        Enter(water, player);
        // The player's drag rises from 1 to 8 inside the water and returns to 1 on exit, so the
        // earlier value is restored rather than reset.
        Assert.Equal(8, player.GetComponent<Rigidbody2D>().drag);
        Exit(water, player);
        Assert.Equal(1, player.GetComponent<Rigidbody2D>().drag);
        // A cube named in CubeName gets the water's Drag of 5 and spawns the DissolveParticals
        // object. After leaving, both the cube and the particles are gone within three frames, so
        // leaving does not save the cube.
        Enter(water, cube.transform);
        Frames(2);
        Assert.Equal(5, cube.GetComponent<Rigidbody2D>().drag);
        Assert.NotNull(GameObject.Find("DissolveParticals"));
        Exit(water, cube.transform);
        Frames(3);
        Assert.Null(GameObject.Find("Cube1"));
        Assert.Null(GameObject.Find("DissolveParticals"));
    }

    [Fact]
    public void Laser_BeamSignalsMirrorWhichSignalsItsTargetAndCubeIsCarried()
    {
        var player = Billy();
        player.transform.position = new Vector3(20, 0);
        var laser = New<LaserScript>("Laser", typeof(LineRenderer), typeof(BoxCollider2D));
        laser.transform.position = new Vector3(0, 10);
        laser.transform.SetParent(new GameObject("Laser holder").transform);
        (laser.LayersToHit, laser.CubeSprite, laser.CubeCarry) = (1 << 8, new GameObject("Holder prefab"), new RuntimeAnimatorController());
        var mirror = New<MirrorScript>("Mirror", typeof(LineRenderer), typeof(BoxCollider2D));
        (mirror.gameObject.tag, mirror.gameObject.layer, mirror.LayersToHit, mirror.TrueAngle) = ("Raycast", 8, 1 << 10, 0);
        var door = Door();
        (door.gameObject.layer, door.transform.position, mirror.ObjectToActivate) = (10, new Vector3(5, 0), door.gameObject);
        Frames(2);
        Assert.True(IsOpen(door));
        // The mirror's beam ends at x = 4.5, half a unit short of the door placed at x = 5.
        Assert.Equal(new Vector3(4.5f, 0), mirror.GetComponent<LineRenderer>().GetPosition(1));
        Enter(laser, player);
        // Picking the laser up reparents it to the player and destroys the empty holder. The beam
        // chain breaks, so the door closes.
        Press(player, 2);
        Assert.Same(player.transform, laser.transform.parent);
        Assert.Null(GameObject.Find("Laser holder"));
        Assert.False(IsOpen(door));
        // Putting the laser down parents it under a clone of the Holder prefab, and the carry flag
        // stays at 0.
        Press(player, 2);
        Assert.Equal("Holder prefab(Clone)", laser.transform.parent.name);
        Assert.Equal(0, PlayerPrefs.GetInt("CarryingCube"));
    }

    [Fact]
    public void Stairs_OnWithStairsHeldOverTriggerAndWhileOnAStairStairs2KeepsItsState()
    {
        var player = Billy();
        var follow = New<CameraFollowSimple>("Camera");
        // The camera's mask 1 << 9 matches the stair trigger and Stair 1, both on layer 9.
        follow.mask = 1 << 9;
        var stairs = New<Stairs>("Stair trigger", typeof(BoxCollider2D));
        var single = stairs.gameObject.AddComponent<Stairs2>();
        stairs.gameObject.layer = 9;
        (stairs.Stair1, stairs.Stair2, stairs.Camera) = (New<PolygonCollider2D>("Stair 1"), New<PolygonCollider2D>("Stair 2"), follow.gameObject);
        (single.Stair1, single.Camera) = (New<PolygonCollider2D>("Single stair"), follow.gameObject);
        // Stair 1 spans x 5 to 6, so the player at x = 5.5 stands over it and at x = 9 does not.
        stairs.Stair1.points = new[] { new Vector2(5, 0), new Vector2(6, 1) };
        stairs.Stair1.gameObject.layer = 9;
        player.transform.position = new Vector3(0, 3);
        Frames(2);
        // With no Stairs input, all three stair colliders start off.
        Assert.False(stairs.Stair1.enabled || stairs.Stair2.enabled || single.Stair1.enabled);
        player.MobileInput("Stairs");
        Frames(2);
        Assert.True(stairs.Stair1.enabled && stairs.Stair2.enabled && single.Stair1.enabled);
        player.transform.position = new Vector3(5.5f, 3);
        // While the player stands over the stair, letting go of Stairs keeps Stair1 and the single
        // stair on.
        player.MobileInputRemove("Stairs");
        Frames(2);
        Assert.True(stairs.Stair1.enabled && single.Stair1.enabled);
        player.transform.position = new Vector3(9, 3);
        Frames(2);
        // Away from the stair, Stair1 turns off. Stairs2 keeps its single stair on until the
        // player is back at x = 0.
        Assert.False(stairs.Stair1.enabled);
        Assert.True(single.Stair1.enabled);
        player.transform.position = new Vector3(0, 3);
        Frames(2);
        Assert.False(single.Stair1.enabled);
    }

    /// <summary>
    /// Reads the alpha of the renderer's material colour, the value the lighting scripts fade.
    /// </summary>
    static float Alpha(Component c) => c.GetComponent<SpriteRenderer>().material.color.a;

    [Fact]
    public void DistanceLighting_FadesInNearAndOutAwayByEachDistanceMode()
    {
        var player = Billy();
        var lamp = New<LightingScript>("Lamp", typeof(SpriteRenderer));
        var reworked = New<LightingScriptReworked>("Lamp 2", typeof(SpriteRenderer));
        var (other, other2) = (New<SpriteRenderer>("Other"), New<SpriteRenderer>("Other 2"));
        (lamp.VisDistance, lamp.Diffrence, lamp.OtherFade15) = (5, 10, other.gameObject);
        (reworked.VisDistance, reworked.Diffrence, reworked.OtherFade) = (5, 10, new[] { other2.gameObject });
        var modes = Enumerable.Range(0, 2).Select(i => New<LightingScript>("Lamp", typeof(SpriteRenderer))).ToArray();
        (modes[0].VisDistance, modes[0].Diffrence, modes[0].UseY, modes[1].VisDistance, modes[1].Diffrence, modes[1].UseX) = (5, 10, false, 5, 10, false);
        var all = new Component[] { lamp, reworked, other, other2, modes[0], modes[1] };
        // With the player near, every renderer reaches alpha 1 within five frames, including the
        // Other objects that follow the lamps.
        Frames(5);
        Assert.Equal(new[] { 1f, 1f, 1f, 1f, 1f, 1f }, all.Select(Alpha));
        player.transform.position = new Vector3(1, 20);
        Frames(5);
        // At (1, 20) everything fades to 0 except modes[0]. That lamp has UseY off and so measures
        // only x, where the player is 1 away, inside VisDistance 5. modes[1] has UseX off and sees
        // the 20 in y.
        Assert.Equal(new[] { 0f, 0f, 0f, 0f, 1f, 0f }, all.Select(Alpha));
    }

    [Fact]
    public void CrateLighting_CratesInAreaTakeTheParentsAlpha()
    {
        var parent = New<SpriteRenderer>("Room");
        parent.material.color = new Color(0.2f, 0.2f, 0.2f, 0.3f);
        var area = New<SpecialLighting>("Area");
        (area.ParentFadeRef, area.CubeNames) = (parent.gameObject, new[] { "Cube1" });
        var crate = New<SpriteRenderer>("Cube1", typeof(BoxCollider2D));
        Frames();
        area.SendMessage("OnTriggerStay2D", crate.GetComponent<Collider2D>());
        // The crate named Cube1 takes the parent's alpha of 0.3 but has its RGB set to white,
        // giving (1, 1, 1, 0.3) rather than the parent's 0.2 grey.
        Assert.Equal(new Color(1, 1, 1, 0.3f), crate.material.color);
    }

    [Fact]
    public void SpriteFlicker_ShowsEachSpriteDelayPlusOneFramesAndWraps()
    {
        var flicker = New<SpriteFlicker>("Flicker", typeof(SpriteRenderer));
        (flicker.Sprite, flicker.Delay) = (Sprites(3), 1);
        // Delay 1 holds each of the three sprites for two frames. Seven frames therefore show 0,
        // 0, 1, 1, 2, 2, then wrap to 0.
        var seen = Enumerable.Range(0, 7).Select(i => { Frames(); return System.Array.IndexOf(flicker.Sprite, flicker.GetComponent<SpriteRenderer>().sprite); });
        Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 0 }, seen.ToArray());
    }

    [Fact]
    public void Wobble_RocksBetweenItsLimits()
    {
        var wobble = New<WobbleEffect>("Wobble");
        // The samples are rotation.z, the quaternion component, not an angle. Over 2400 frames it
        // peaks near 0.1 and dips near -0.1. A last sample above the minimum shows the motion
        // turns back.
        var z = Enumerable.Range(0, 2400).Select(i => { Frames(); return wobble.transform.rotation.z; }).ToArray();
        Assert.InRange(z.Max(), 0.1f, 0.1002f);
        Assert.InRange(z.Min(), -0.1002f, -0.1f);
        Assert.True(z.Last() > z.Min());
    }

    [Fact]
    public void ImageResizer_ShrinksToSizeThenPlaysItsSoundOnce()
    {
        PlayerPrefs.SetInt("VolumeNumber", 2);
        var image = New<ImageResizer>("Image", typeof(AudioSource));
        var rect = image.GetComponent<RectTransform>();
        rect.sizeDelta = new Vector2(200, 100);
        (image.ScaleSize, image.ScaleSpeed, image.AudioRef) = (new Vector2(100, 50), 0.5f, new AudioClip { name = "Pop" });
        Frames(5);
        // Five frames take the size halfway, from (200, 100) to (150, 75).
        Assert.Equal(new Vector2(150, 75), rect.sizeDelta);
        Frames(20);
        Assert.Equal(new Vector2(100, 50), rect.sizeDelta);
        // By 25 frames the size has stopped exactly at (100, 50), and Pop has played once at 0.4
        // with VolumeNumber 2.
        Assert.Equal(1, Count("Image plays Pop at 0.4"));
    }

    [Fact]
    public void ImpactSound_PlaysOnEveryCollision()
    {
        PlayerPrefs.SetInt("VolumeNumber", 7);
        var crate = New<CollisionSoundPlay>("Crate", typeof(AudioSource));
        Frames();
        crate.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Floor")));
        // VolumeNumber 7 gives the impact sound 0.07, a hundredth of the number. The ambient test
        // gets a tenth (5 gives 0.5).
        Assert.Equal(1, Count("Crate plays Impact at 0.07"));
    }

    [Fact]
    public void AmbientSound_PlaysOnAwakeAtMultiplierTimesVolume()
    {
        PlayerPrefs.SetInt("VolumeNumber", 5);
        var ambient = Ambient();
        Frames();
        // The match includes the blank clip name and the trailing newline, so only a line ending
        // exactly in 0.5 counts.
        Assert.Equal(1, Count("Ambient Sound plays  at 0.5\n"));
        PlayerPrefs.SetInt("VolumeNumber", 8);
        Frames();
        // Within one frame of VolumeNumber becoming 8, the volume follows to 0.8.
        Assert.Equal(0.8f, ambient.GetComponent<AudioSource>().volume, 4);
    }
}
