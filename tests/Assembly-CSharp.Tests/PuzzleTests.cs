/*
 * Exercises the player, camera, background and puzzle scripts by building objects through the
 * Scene helpers, running frames, and sending the messages the engine or other pieces would send.
 * Each test then asserts on component state, on PlayerPrefs flags, or on how often a text such as
 * "plays Step" appears in the captured console output. Most puzzle pieces are checked through
 * Probe targets, which count each InputReceive and InputRemove they get, so a count shows both
 * that a signal arrived and that it was not repeated. Player input comes either from direct
 * MobileInput and MobileInputRemove calls or from keys pressed and released through Input, and
 * each test begins on the scene the Scene constructor clears.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Player, camera and view, and the puzzle pieces.</summary>
public class PuzzleTests : Scene
{
    /// <summary>
    /// Simulates a landing: the collision's other object carries the "Ground" tag, which the jump
    /// checks need before a jump is allowed, while a contact with an untagged object, like the Wall
    /// in the first test, does not count.
    /// </summary>
    static void Land(Component who) => who.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Floor") { tag = "Ground" }));

    [Fact]
    public void OnScreenControls_MoveFaceAnimateJumpOncePerGroundAndHandOnInputs()
    {
        var player = Billy();
        var body = player.GetComponent<Rigidbody2D>();
        (player.MoveSpeed, player.jumpHeight) = (3, 600);
        player.MobileInput("Right");
        Frames();
        // Holding Right is expected to set x velocity to MoveSpeed 3, State to 1 and Start to 1
        // after a single frame.
        Assert.Equal((3f, 1, 1), (body.velocity.x, player.Anim.GetInteger("State"), player.Anim.GetInteger("Start")));
        player.MobileInput("Left");
        // Right is still held when Left is pressed, yet after three frames x velocity is -3, State
        // -1 and Start back to 0, so the later direction wins.
        Frames(3);
        Assert.Equal((-3f, -1, 0), (body.velocity.x, player.Anim.GetInteger("State"), player.Anim.GetInteger("Start")));
        // Right is never removed, yet State is expected to read 0 after the next frame, so
        // releasing Left stops the movement.
        player.MobileInputRemove("Left");
        player.MobileInput("Interact");
        player.MobileInput("Stairs");
        // Interact and Stairs raise the Interact and CubeInteract flags at once, before any frame
        // runs.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Interact"), PlayerPrefs.GetInt("CubeInteract")));
        Frames();
        // One frame later both flags are back to 0, while StairsPref stays 1 for as long as Stairs
        // is held.
        Assert.Equal((0, 0, 0, 1), (player.Anim.GetInteger("State"), PlayerPrefs.GetInt("Interact"), PlayerPrefs.GetInt("CubeInteract"), PlayerPrefs.GetInt("StairsPref")));
        player.MobileInputRemove("Stairs");
        // Letting go of Stairs clears StairsPref immediately, with no frame in between.
        Assert.Equal(0, PlayerPrefs.GetInt("StairsPref"));
        // The player has not touched ground yet, so neither jump, one before and one after
        // touching the untagged wall, may change y velocity.
        player.MobileInput("Jump");
        player.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("Wall")));
        player.MobileInput("Jump");
        Assert.Equal(0, body.velocity.y);
        Land(player);
        player.MobileInput("Jump");
        // Two presses after one landing give a single jump: y velocity ends at 10 to three decimal
        // places, not a larger value.
        player.MobileInput("Jump");
        Assert.Equal(10, body.velocity.y, 3);
    }

    [Fact]
    public void KeyboardControls_MoveJumpOnceAndStopSliding()
    {
        // Built without Billy, so this player has no collider and no Player tag, only a body and
        // the Animator added next.
        var player = New<PlayerControllerGrass>("Billy", typeof(Rigidbody2D));
        player.Anim = player.gameObject.AddComponent<Animator>();
        var body = player.GetComponent<Rigidbody2D>();
        (player.MoveSpeed, player.jumpHeight) = (6, 600);
        Input.Press(KeyCode.D);
        // D held for 60 frames is expected to carry the player to x = 6, with State 1.
        Frames(60);
        Assert.Equal(6, player.transform.position.x, 3);
        Assert.Equal(1, player.Anim.GetInteger("State"));
        Input.Release(KeyCode.D);
        // A leftover x velocity of 5 after releasing D must be zeroed within one frame, so the
        // player does not slide.
        body.velocity = new Vector2(5, 0);
        Frames();
        Assert.Equal(0, body.velocity.x);
        Land(player);
        // Space pressed in two consecutive frames without a release still yields one jump, at y
        // velocity 10.
        Input.Press(KeyCode.Space);
        Frames();
        Input.Press(KeyCode.Space);
        Frames();
        Assert.Equal(10, body.velocity.y, 3);
    }

    [Fact]
    public void Footsteps_StepWhileMovingOnGroundLandAfterAirborne()
    {
        var player = Billy();
        var steps = player.gameObject.AddComponent<FootStepPlayer>();
        // One step clip and one landing clip, named so that Count can find "plays Step" and "plays
        // Land" in the console output.
        steps.SurfaceSteps = new[] { new AudioClip { name = "Step" } };
        steps.JumpSound = new[] { new AudioClip { name = "Land" } };
        steps.FootStepSpeed = 0.25f;
        var ground = new Collision2D(new GameObject("Floor") { tag = "Ground" });
        Frames();
        // Four ground contacts while standing still must produce no step sound.
        for (int i = 0; i < 4; i++) steps.SendMessage("OnCollisionStay2D", ground);
        player.MobileInput("Right");
        // Twenty ground contacts while moving right at FootStepSpeed 0.25 make up the five
        // expected step sounds.
        for (int i = 0; i < 20; i++) steps.SendMessage("OnCollisionStay2D", ground);
        // A landing contact while the player is already grounded must not play the landing clip.
        steps.SendMessage("OnCollisionEnter2D", ground);
        // An upward launch followed by 20 frames leaves the player airborne, so the next ground
        // contact plays Land once and the one right after it plays nothing.
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 8);
        Frames(20);
        steps.SendMessage("OnCollisionEnter2D", ground);
        steps.SendMessage("OnCollisionEnter2D", ground);
        Assert.Equal((5, 1), (Count("plays Step"), Count("plays Land")));
    }

    [Fact]
    public void CameraFollow_OnlyAboveGroundOnLayerNine()
    {
        var player = Billy();
        player.transform.position = new Vector3(2, 5);
        // The layer-9 ground is 10 units wide at the origin, under the player at x 2; the ledge at
        // x 20 is on layer 8, and the camera's mask includes both layers.
        var ground = New<BoxCollider2D>("Ground");
        ground.size = new Vector2(10, 1);
        ground.gameObject.layer = 9;
        var other = New<BoxCollider2D>("Ledge");
        other.transform.position = new Vector3(20, 0);
        other.gameObject.layer = 8;
        var follow = New<CameraFollowSimple>("Camera");
        follow.mask = (1 << 9) | (1 << 8);
        Frames();
        // Over the layer-9 ground, the camera is expected at x 2 and y 3.5, with z held at -10.
        Assert.Equal(new Vector3(2, 3.5f, -10), follow.transform.position);
        // Over the ledge, whose layer 8 is also in the mask, the camera must not follow, so x
        // stays at 2.
        player.transform.position = new Vector3(20, 8);
        Frames();
        Assert.Equal(2, follow.transform.position.x);
    }

    [Fact]
    public void Reflection_FollowsAtOffsetOnZeroDepth()
    {
        var player = Billy();
        player.transform.position = new Vector3(1, 2, 3);
        var mirror = New<Reflection>("Reflection");
        (mirror.Player, mirror.Distance) = (player.gameObject, 4);
        Frames();
        // Worked case: the player at (1,2,3) with Distance 4 gives (5,2,0), meaning x is shifted
        // by Distance, y is copied and z is forced to 0.
        Assert.Equal(new Vector3(5, 2, 0), mirror.transform.position);
    }

    [Fact]
    public void Parallax_MovesAgainstCameraOnEachAxis()
    {
        var cam = new GameObject("Camera").transform;
        var background = New<Parallax>("Background");
        (background.cam, background.distanceX, background.distanceY, background.smoothingY) = (cam, 10, 0.5f, 60);
        // One frame runs with the camera at the origin before it moves by (1,1).
        Frames();
        cam.position = new Vector3(1, 1);
        Frames();
        // Expected x is 10/60, about 0.1667 to four places, and y is -0.5, the negative of
        // distanceY for the camera's one-unit rise.
        Assert.Equal(10 / 60f, background.transform.position.x, 4);
        Assert.Equal(-0.5f, background.transform.position.y, 4);
    }

    [Fact]
    public void WallButton_OnePressInAreaSignalsEveryTargetOnce()
    {
        var player = Billy();
        var button = New<ButtonScript>("Button", typeof(AudioSource));
        var targets = new[] { New<Probe>("A"), New<Probe>("B") };
        button.ObjectToActivate = targets.Select(t => t.gameObject).ToArray();
        Frames();
        // A press while the player is outside the button's area must signal nothing.
        player.MobileInput("Interact");
        Frames();
        Enter(button, player);
        // Inside the area, one press followed by three frames must reach each target exactly once
        // and play ButtonPress once.
        player.MobileInput("Interact");
        Frames(3);
        Exit(button, player);
        // After the player leaves, a further press must add nothing.
        player.MobileInput("Interact");
        Frames();
        Assert.All(targets, t => Assert.Equal(1, t.Received));
        Assert.Equal(1, Count("Button plays ButtonPress"));
    }

    [Fact]
    public void FloorButton_PressSignalsOnceReleaseOnceByCubeOrDetectedPlayer()
    {
        var player = Billy();
        // The player starts at x 10, away from the button, so only the cube can press it at first.
        player.transform.position = new Vector3(10, 0);
        var target = New<Probe>("Target");
        var button = New<FloorButtonScript>("Floor button", typeof(SpriteRenderer), typeof(AudioSource));
        (button.FloorButtonActivated, button.FloorButtonUnActivated) = (new Sprite(), new Sprite());
        (button.CubeName, button.ObjectsToActivate) = (new[] { "Cube1" }, new[] { target.gameObject });
        var cube = new GameObject("Cube1");
        cube.transform.position = new Vector3(1.5f, 0);
        // With Cube1 at x 1.5, after five frames the target holds one receive and one remove, and
        // the renderer shows the activated sprite.
        Frames(5);
        Assert.Equal((1, 1), (target.Received, target.Removed));
        Assert.Same(button.FloorButtonActivated, button.GetComponent<SpriteRenderer>().sprite);
        // Moved to x 2.5, the cube no longer presses the button: one more remove and no new
        // receive.
        cube.transform.position = new Vector3(2.5f, 0);
        Frames(5);
        Assert.Equal((1, 2), (target.Received, target.Removed));
        // The player at x 2.5 presses the button while DetectPlayer is on, giving the second
        // receive; turning DetectPlayer off releases it, giving the third remove.
        player.transform.position = new Vector3(2.5f, 0);
        Frames(3);
        button.DetectPlayer = false;
        Frames(3);
        Assert.Equal((2, 3), (target.Received, target.Removed));
        (button.DetectPlayer, button.CubeName) = (true, new string[0]);
        Frames(3);
        Assert.Equal(3, target.Received);
    }

    [Fact]
    public void Relay_PassesBothSignalsToEveryTarget()
    {
        var doors = new[] { Door(), Door() };
        var relay = New<SimpleRelay>("Relay");
        relay.ObjectsToActivate = doors.Select(d => d.gameObject).ToArray();
        // The relay acts within the message call: no frame runs between the signal and the checks.
        relay.SendMessage("InputReceive");
        Assert.All(doors, d => Assert.True(IsOpen(d)));
        relay.SendMessage("InputRemove");
        Assert.All(doors, d => Assert.False(IsOpen(d)));
    }

    [Fact]
    public void AndGate_OnAtExactlyAllInputsOffWhenOneDrops()
    {
        var target = New<Probe>("Target");
        var gate = New<MultiRelay>("Gate");
        (gate.ObjectsToActivate, gate.NumberOfInputs) = (new[] { target.gameObject }, 2);
        // Three removes before any receive, then one receive, are expected to leave the target
        // with no receive and one remove.
        for (int i = 0; i < 3; i++) gate.SendMessage("InputRemove");
        Frames();
        gate.SendMessage("InputReceive");
        Frames();
        Assert.Equal((0, 1), (target.Received, target.Removed));
        // Three more receives, each followed by a frame, switch the target on once in all.
        for (int i = 0; i < 3; i++) { gate.SendMessage("InputReceive"); Frames(); }
        Assert.Equal((1, 1), (target.Received, target.Removed));
        // Dropping one input sends a single remove, even across three frames.
        gate.SendMessage("InputRemove");
        Frames(3);
        Assert.Equal((1, 2), (target.Received, target.Removed));
    }

    [Fact]
    public void Timer_CountsDownThroughDigitsThenSignalsAndRestarts()
    {
        var target = New<Probe>("Target");
        var timer = New<TimerRelay>("Timer", typeof(SpriteRenderer), typeof(AudioSource));
        (timer.ObjectsToActivate, timer.CurrentDigit, timer.CountDownSpeed) = (new[] { target.gameObject }, 3, 2);
        timer.TimerDigets = Sprites(3);
        Frames();
        timer.SendMessage("InputReceive");
        Frames(6);
        // Six frames after the first InputReceive, the renderer shows digit sprite 1.
        Assert.Same(timer.TimerDigets[1], timer.GetComponent<SpriteRenderer>().sprite);
        // Nine frames after a second InputReceive the target still has nothing; it gets its one
        // signal within three more frames, when digit sprite 0 shows.
        timer.SendMessage("InputReceive");
        Frames(9);
        Assert.Equal(0, target.Received);
        Frames(3);
        Assert.Equal(1, target.Received);
        Assert.Same(timer.TimerDigets[0], timer.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void TriggerZone_PlayerEnteringAndLeavingSendsMessagesOnceWithDoOnce()
    {
        var player = Billy();
        var target = New<Probe>("Target");
        // The same steps run twice, first without DoOnce and then with it, each time on a new
        // trigger but the same target, so the counts add up. Without DoOnce, enter, exit and enter
        // give 2 receives and 1 remove; with DoOnce only the first enter counts, which makes the
        // expected totals of 3 and 1.
        foreach (bool once in new[] { false, true })
        {
            var trigger = New<SimpleTrigger>("Trigger");
            (trigger.InputReceive, trigger.InputRemove, trigger.ObjectsToActivate, trigger.DoOnce) = ("InputReceive", "InputRemove", new[] { target.gameObject }, once);
            // A crate has no Player tag, so its entry is ignored.
            Enter(trigger, New<BoxCollider2D>("Crate"));
            Enter(trigger, player);
            Exit(trigger, player);
            Enter(trigger, player);
        }
        Assert.Equal((3, 1), (target.Received, target.Removed));
    }

    [Fact]
    public void PrefTest_SignalsWhileEqualAndOppositeWithCheckFalse()
    {
        var target = New<Probe>("Target");
        var test = New<TestFor_1>("Test");
        (test.ObjectsToActivate, test.PlayerPrefToTest, test.TestForNumber) = (new[] { target.gameObject }, "TestNumber", 3);
        // Two frames with the pref equal to 3, two frames at 4, then one frame with CheckFalse set
        // are expected to give two receives and one remove in all.
        PlayerPrefs.SetInt("TestNumber", 3);
        Frames(2);
        PlayerPrefs.SetInt("TestNumber", 4);
        Frames(2);
        test.CheckFalse = true;
        Frames();
        Assert.Equal((2, 1), (target.Received, target.Removed));
    }

    [Fact]
    public void ComponentToggle_FlipsEachSignalOnceWithDoOnce()
    {
        var wall = New<BoxCollider2D>("Wall");
        var canvas = New<Canvas>("Canvas");
        // The canvas starts disabled, so a flip turns it on while the wall and sprite go off.
        canvas.enabled = false;
        var sprite = New<SpriteRenderer>("Sprite");
        var toggle = New<ComponentToggle>("Toggle");
        (toggle.ComponentsToToggle, toggle.RenderersToToggle) = (new Behaviour[] { wall, canvas }, new[] { sprite });
        // Each signal flips every listed component instead of setting one state: receive inverts
        // all three, and remove inverts them back.
        toggle.SendMessage("InputReceive");
        Assert.Equal((false, true, false), (wall.enabled, canvas.enabled, sprite.enabled));
        toggle.SendMessage("InputRemove");
        Assert.Equal((true, false, true), (wall.enabled, canvas.enabled, sprite.enabled));
        // With DoOnce set, only the first of two receives flips anything.
        toggle.DoOnce = true;
        toggle.SendMessage("InputReceive");
        toggle.SendMessage("InputReceive");
        Assert.Equal((false, true, false), (wall.enabled, canvas.enabled, sprite.enabled));
    }

    [Fact]
    public void ComponentSwitch_ReceiveOnRemoveOffOnceWithDoOnce()
    {
        var wall = New<BoxCollider2D>("Wall");
        var sprite = New<SpriteRenderer>("Sprite");
        var toggle = New<SimpleComponentToggle>("Switch");
        (toggle.ComponentsToToggle, toggle.RenderersToToggle) = (new Behaviour[] { wall }, new[] { sprite });
        // Remove sets the components off rather than flipping them, so two removes in a row still
        // leave both off.
        toggle.SendMessage("InputRemove");
        toggle.SendMessage("InputRemove");
        Assert.False(wall.enabled || sprite.enabled);
        toggle.SendMessage("InputReceive");
        Assert.True(wall.enabled && sprite.enabled);
        // DoOnce is set after the earlier signals; the next remove still acts, but the receive
        // after it is ignored, so both stay off.
        toggle.DoOnce = true;
        toggle.SendMessage("InputRemove");
        toggle.SendMessage("InputReceive");
        Assert.False(wall.enabled || sprite.enabled);
    }

    [Fact]
    public void ColliderToggle_ReceiveOffRemoveOn()
    {
        var toggle = New<ColliderToggle>("Toggle");
        toggle.ColliderToToggle = New<BoxCollider2D>("Wall");
        toggle.SendMessage("InputReceive");
        Assert.False(toggle.ColliderToToggle.enabled);
        toggle.SendMessage("InputRemove");
        Assert.True(toggle.ColliderToToggle.enabled);
    }

    [Fact]
    public void SpriteSwap_ReceiveSwapsRemoveRestores()
    {
        var screen = New<SpriteRenderer>("Screen");
        var old = screen.sprite = new Sprite();
        var swap = New<SpriteToggle>("Swap");
        (swap.RendererToToggle, swap.SpriteToSwitchTo) = (screen.gameObject, new Sprite());
        // A frame runs with the original sprite in place; InputRemove later puts that same sprite
        // back.
        Frames();
        swap.SendMessage("InputReceive");
        Assert.Same(swap.SpriteToSwitchTo, screen.sprite);
        swap.SendMessage("InputRemove");
        Assert.Same(old, screen.sprite);
    }

    [Fact]
    public void SpriteDisabler_ShownOnlyWhilePlayerInside()
    {
        var player = Billy();
        var area = New<SpriteDisabler>("Area");
        area.Sprite = Shown("Hint");
        // The hint starts shown, and a player exit hides it even with no entry before it.
        Exit(area, player);
        Assert.False(IsShown(area.Sprite));
        // A crate has no Player tag, so the hint stays hidden.
        Enter(area, New<BoxCollider2D>("Crate"));
        Assert.False(IsShown(area.Sprite));
        Enter(area, player);
        Assert.True(IsShown(area.Sprite));
    }

    [Fact]
    public void LockedScreens_ReceiveUnlocksRemoveLocks()
    {
        var screens = New<LockedScreenScript>("Screens");
        (screens.UnlockedSprites, screens.LockedSprites) = (new[] { Shown("Unlocked", false) }, new[] { Shown("Locked") });
        screens.SendMessage("InputReceive");
        Assert.True(IsShown(screens.UnlockedSprites[0]) && !IsShown(screens.LockedSprites[0]));
        screens.SendMessage("InputRemove");
        Assert.True(!IsShown(screens.UnlockedSprites[0]) && IsShown(screens.LockedSprites[0]));
    }

    [Fact]
    public void SpeedSetter_SetsTheElevatorsSpeed()
    {
        var elevator = New<ElevatorScript>("Elevator", typeof(AudioSource));
        var setter = New<FloatToggle>("Setter");
        (setter.Elevator, setter.FloatToggleNumber) = (elevator.gameObject, 0.2f);
        // InputReceive copies FloatToggleNumber into the elevator's ElevatorSpeed.
        setter.SendMessage("InputReceive");
        Assert.Equal(0.2f, elevator.ElevatorSpeed);
    }

    [Fact]
    public void Door_OpensAndClosesWithSoundOnlyOnRealChange()
    {
        var door = Door();
        Frames();
        // Two receives open the door once: open sprite, ceiling and swap triggers on, true-door
        // collider off, and sorting layer "Cover".
        door.SendMessage("InputReceive");
        door.SendMessage("InputReceive");
        Assert.True(IsOpen(door) && door.DoorCeiling.enabled && door.SwapTrigger.enabled && !door.TrueDoor.enabled);
        Assert.Equal("Cover", door.GetComponent<SpriteRenderer>().sortingLayerName);
        door.SendMessage("InputRemove");
        door.SendMessage("InputRemove");
        Assert.True(!IsOpen(door) && !door.DoorCeiling.enabled && !door.SwapTrigger.enabled && door.TrueDoor.enabled);
        Assert.Equal("Default", door.GetComponent<SpriteRenderer>().sortingLayerName);
        // Only the two real changes, opening and closing, play DoorOpen; the repeated signals add
        // none.
        Assert.Equal(2, Count("plays DoorOpen"));
    }

    [Fact]
    public void LockedRoom_OpensOnceProgressReachesOpenNumber()
    {
        var room = New<LockedRoomScript>("Locked room", typeof(SpriteRenderer));
        var toggle = New<Probe>("Toggle");
        var doorSprite = Shown("Door sprite", false);
        (room.ComponentToggleRef, room.DoorSpriteToggle, room.OpenNumber) = (toggle.gameObject, new[] { doorSprite }, 4);
        // The TestNumber pref at 3, below OpenNumber 4, changes nothing; at 4 the toggle gets one
        // signal, the room sprite hides and the door sprite shows.
        PlayerPrefs.SetInt("TestNumber", 3);
        Frames();
        Assert.True(toggle.Received == 0 && IsShown(room.gameObject) && !IsShown(doorSprite));
        PlayerPrefs.SetInt("TestNumber", 4);
        Frames();
        Assert.True(toggle.Received == 1 && !IsShown(room.gameObject) && IsShown(doorSprite));
    }

    [Fact]
    public void RoomOneButton_UnlocksDoorOnceSecondTriggerLocksAgain()
    {
        var player = Billy();
        var door = Door();
        var button = New<RoomOneScript>("Room one button");
        (button.Locked, button.Unlocked, button.ScreenL, button.ScreenU, button.Door) = (Shown("Locked"), Shown("Unlocked"), Shown("Screen L"), Shown("Screen U"), door.gameObject);
        var relock = New<RoomOneScriptTwo>("Relock");
        relock.RoomScript = button;
        Frames();
        Assert.False(IsOpen(door) || IsShown(button.Unlocked));
        Enter(button, player);
        // The player inside, one Interact press and three frames open the door, show Unlocked and
        // ScreenU, and hide Locked.
        player.MobileInput("Interact");
        Frames(3);
        Assert.True(IsOpen(door) && IsShown(button.Unlocked) && IsShown(button.ScreenU) && !IsShown(button.Locked));
        // The relock trigger closes the door and hides Unlocked and ScreenU; DoorOpen plays once
        // for the opening and once for the closing.
        Enter(relock, player);
        Frames();
        Assert.False(IsOpen(door) || IsShown(button.Unlocked) || IsShown(button.ScreenU));
        Assert.Equal(2, Count("plays DoorOpen"));
    }

    [Fact]
    public void Elevator_RidesToTheOtherStopCarryingThePlayer()
    {
        var player = Billy();
        // The player stands 1 unit above the elevator at y 10; the walls start disabled, so the
        // moving check cannot pass before the ride.
        player.transform.position = new Vector3(0, 11);
        var elevator = New<ElevatorScript>("Elevator", typeof(AudioSource));
        elevator.transform.position = new Vector3(0, 10);
        (elevator.Wall1, elevator.Wall2, elevator.ElevatorSpeed, elevator.StopHeightUp) = (New<BoxCollider2D>("Wall 1"), New<BoxCollider2D>("Wall 2"), 0.5f, 10);
        elevator.Wall1.enabled = elevator.Wall2.enabled = false;
        // The elevator counts as moving only while both walls are on, its audio plays and the
        // player is parented to it.
        var moving = new System.Func<bool>(() => elevator.Wall1.enabled && elevator.Wall2.enabled && elevator.GetComponent<AudioSource>().isPlaying && player.transform.parent == elevator.transform);
        Frames();
        elevator.InputReceive();
        Frames(4);
        Assert.True(moving());
        // Twenty more frames bring the elevator to y 0 with the player at y 1, keeping the 1-unit
        // offset; then the walls are off and the player is unparented.
        Frames(20);
        Assert.Equal((0f, 1f), (elevator.transform.position.y, player.transform.position.y));
        Assert.False(moving() || elevator.Wall1.enabled || player.transform.parent != null);
        // A second call takes it back to StopHeightUp 10, with the player at 11.
        elevator.InputReceive();
        Frames(25);
        Assert.Equal((10f, 11f), (elevator.transform.position.y, player.transform.position.y));
    }

    [Fact]
    public void HorizontalElevator_AlternatesStopsAtLimitsAndAtThePlayer()
    {
        var player = Billy();
        var elevator = New<HorizontalElevator>("Elevator", typeof(AudioSource));
        (elevator.MaxLeft, elevator.MaxRight, elevator.ElevatorSpeed) = (-2, 2, 0.5f);
        Frames();
        elevator.InputReceive();
        // The first receive takes it to MaxRight 2, where it stops and its audio stops.
        Frames(10);
        Assert.Equal(2, elevator.transform.position.x);
        Assert.False(elevator.GetComponent<AudioSource>().isPlaying);
        // The second receive heads it left, and the player entering two frames in holds it at x 1
        // through five frames.
        elevator.InputReceive();
        Frames(2);
        Enter(elevator, player);
        Frames(5);
        Assert.Equal(1, elevator.transform.position.x);
        // Once the player leaves, it continues to MaxLeft -2.
        Exit(elevator, player);
        Frames(10);
        Assert.Equal(-2, elevator.transform.position.x);
    }

    [Fact]
    public void Keypad_WrongCodeResetsRightCodeSignalsAndCloses()
    {
        var player = Billy();
        var (safe, blur, activator) = (New<Probe>("Safe"), New<Blur>("Camera"), New<KeypadActivator>("Keypad activator"));
        // Blur, keypad canvas and keypad start disabled, as before the keypad is opened.
        blur.enabled = false;
        (activator.CameraVar, activator.Canvas) = (blur.gameObject, New<Canvas>("Keypad canvas").gameObject);
        (activator.Reset, activator.Pause, activator.Hints, activator.Mobile) = (New<Canvas>("Reset").gameObject, New<Canvas>("Pause").gameObject, New<Canvas>("Hints").gameObject, New<Canvas>("Mobile").gameObject);
        activator.Canvas.GetComponent<Canvas>().enabled = false;
        var keypad = New<Keypad>("Keypad", typeof(AudioSource));
        keypad.enabled = false;
        activator.KeyPadObject = keypad.gameObject;
        (keypad.CorrectDot, keypad.CorrectDotSprite, keypad.ActivatorReference, keypad.ObjectToActivate) = (New<Image>("Dot").gameObject, new Sprite(), activator, safe.gameObject);
        // Four digit slots and ten digit sprites, indexed by digit value, with the code 1 2 3 4.
        keypad.DigitHolder = Enumerable.Range(0, 4).Select(i => New<Image>("Digit " + i).gameObject).ToArray();
        keypad.Digit = Sprites(10);
        (keypad.Code1, keypad.Code2, keypad.Code3, keypad.Code4) = (1, 2, 3, 4);
        var lastDigit = keypad.DigitHolder[3].GetComponent<Image>();
        Frames();
        // Entering the activator's area alone must not open the keypad.
        Enter(activator, player);
        Frames();
        Assert.False(keypad.enabled);
        // After a press and two frames, the Interact flag is cleared, the keypad, blur and keypad
        // canvas are on, the player is off and the pause canvas is hidden.
        player.MobileInput("Interact");
        Frames(2);
        Assert.True(PlayerPrefs.GetInt("Interact") == 0 && keypad.enabled && blur.enabled && !player.enabled && activator.Canvas.GetComponent<Canvas>().enabled && !activator.Pause.GetComponent<Canvas>().enabled);
        // Wrong code 1 2 9 4, then an extra 5: after 80 frames the last slot still shows Digit[4]
        // from the 4, so the fifth digit is not taken; ten frames later the slots reset to
        // Digit[0]. That gives one incorrect sound, four typing sounds and nothing sent to the
        // safe.
        foreach (int digit in new[] { 1, 2, 9, 4 }) keypad.CodeInput(digit);
        Frames();
        keypad.CodeInput(5);
        Frames(80);
        Assert.Same(keypad.Digit[4], lastDigit.sprite);
        Frames(10);
        Assert.Same(keypad.Digit[0], lastDigit.sprite);
        Assert.Equal((0, 1, 4), (safe.Received, Count("plays KeypadIncorrect"), Count("plays KeypadType")));
        // Escape closes the keypad, lifts the blur, re-enables the player and shows the pause
        // canvas again.
        Input.Press(KeyCode.Escape);
        Frames();
        Assert.True(!keypad.enabled && !blur.enabled && player.enabled && activator.Pause.GetComponent<Canvas>().enabled);
        player.MobileInput("Interact");
        Frames(2);
        // With the right code, the CorrectDot sprite shows after one frame; 90 frames later the
        // safe has one signal, everything is closed and the activator itself is disabled.
        foreach (int digit in new[] { 1, 2, 3, 4 }) keypad.CodeInput(digit);
        Frames();
        Assert.Same(keypad.CorrectDotSprite, keypad.CorrectDot.GetComponent<Image>().sprite);
        Frames(90);
        Assert.True(safe.Received == 1 && !keypad.enabled && !blur.enabled && player.enabled && !activator.enabled);
    }

    [Fact]
    public void Sign_OpensOnOnePressClosesOnTheNext()
    {
        var player = Billy();
        var sign = New<SignScript>("Sign");
        sign.Sign = New<Image>("Sign image");
        sign.Sign.enabled = false;
        sign.CameraVar = New<Camera>("Camera", typeof(Blur));
        sign.CameraVar.GetComponent<Blur>().enabled = false;
        Frames();
        Enter(sign, player);
        // MobileInput is a direct method call, so it still reaches the player while the open sign
        // keeps the player component disabled.
        player.MobileInput("Interact");
        Frames(5);
        Assert.True(sign.Sign.enabled && sign.CameraVar.GetComponent<Blur>().enabled && !player.enabled);
        // The next press closes the sign within one frame and re-enables the player.
        player.MobileInput("Interact");
        Frames();
        Assert.True(!sign.Sign.enabled && !sign.CameraVar.GetComponent<Blur>().enabled && player.enabled);
    }
}
