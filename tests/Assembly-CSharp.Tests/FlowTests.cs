/*
 * Drives the splash, save keeper, menus, buttons, volume, hints, intro, credits and level exits
 * through fades and scene loads. Results are read from PlayerPrefs, the active scene name and
 * console lines. A scene change follows one order throughout: an interaction sets the Fade bool on
 * an animator, FadeEnds reports the black screen's fade as finished, and only frames after that
 * does Loaded show the new scene. Probe objects count the messages a script sends onward.
 * Engine.Clear separates stages that need a new set of objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Start, menus and flow.</summary>
public class FlowTests : Scene
{
    /// <summary>
    /// This is the name written by the stub's LoadScene. The menu door test expects it to be empty
    /// before its load.
    /// </summary>
    static string Loaded => SceneManager.GetActiveScene().name;

    static GameStartScript Splash(float build)
    {
        var splash = New<GameStartScript>("Splash");
        (splash.Black, splash.BuildNumber, splash.SceneToLoad) = (Black(out splash.Anim), build, new[] { "Intro", "Menu" });
        return splash;
    }

    [Fact]
    public void Splash_NewBuildErasesPrefsAndLoadsFirstSceneSameBuildKeepsProgress()
    {
        PlayerPrefs.SetString("NextLevel", "Room 3");
        PlayerPrefs.SetInt("TestNumber", 5);
        var splash = Splash(2);
        Frames(300);
        // With no matching build stored, the prefs are reset after 300 frames: NextLevel empty,
        // VolumeNumber 7, TestNumber 1, and BuildNumberPref saved as 2.
        Assert.Equal(("", 7, 1, 2f), (PlayerPrefs.GetString("NextLevel"), PlayerPrefs.GetInt("VolumeNumber"), PlayerPrefs.GetInt("TestNumber"), PlayerPrefs.GetFloat("BuildNumberPref")));
        Assert.False(splash.Anim.GetBool("Fade"));
        // The fade starts on frame 301, not before.
        Frames();
        Assert.True(splash.Anim.GetBool("Fade"));
        FadeEnds(splash.Black);
        Frames();
        Assert.Equal("Intro", Loaded);
        PlayerPrefs.SetInt("TestNumber", 5);
        // A second splash with the same build 2 keeps the TestNumber of 5 and goes to Menu
        // instead.
        FadeEnds(Splash(2).Black);
        Frames(302);
        Assert.Equal((5, "Menu"), (PlayerPrefs.GetInt("TestNumber"), Loaded));
    }

    [Fact]
    public void SaveKeeper_SurvivesLoadsOnceAndForcesTestNumber()
    {
        var keeper = New<SaveManagerScript>("Save");
        (keeper.UseTestNumber, keeper.TestNumber) = (true, 9);
        Frames();
        SceneManager.LoadScene("Menu");
        Frames();
        New<SaveManagerScript>("Save again");
        Frames();
        // UseTestNumber forces TestNumber to 9. The first keeper survives the Menu load, and the
        // keeper made afterwards removes itself rather than the first.
        Assert.Equal(9, PlayerPrefs.GetInt("TestNumber"));
        Assert.NotNull(GameObject.Find("Save"));
        Assert.Null(GameObject.Find("Save again"));
        Engine.Clear();
        // After Engine.Clear, a new keeper named Save is kept again.
        New<SaveManagerScript>("Save");
        Frames();
        Assert.NotNull(GameObject.Find("Save"));
    }

    static MenuDoor MenuDoor(string next = "Room 2")
    {
        var door = New<MenuDoor>("Menu door");
        (door.ScreenU1, door.ScreenL1, door.UnlockedText, door.LockedText) = (Shown("Screen U", false), Shown("Screen L"), Shown("Text U", false), Shown("Text L"));
        (door.Black, door.NextLevel) = (Black(out door.Anim), next);
        return door;
    }

    [Fact]
    public void LevelSelect_UnlocksOneDoorPerTestAndThePrologueAtThirteen()
    {
        foreach (int progress in new[] { 2, 13 })
        {
            Engine.Clear();
            PlayerPrefs.SetInt("CarryingCube", 1);
            PlayerPrefs.SetInt("TestNumber", progress);
            var doors = new[] { MenuDoor(), MenuDoor(), MenuDoor() };
            var menu = New<SceneManagerScript>("Menu");
            // MenuDoors gets the three real doors followed by ten more references to doors[0],
            // thirteen entries in all.
            menu.MenuDoors = doors.Select(d => d.gameObject).Concat(Enumerable.Repeat(doors[0].gameObject, 10)).ToArray();
            menu.PrologueLock = New<Image>("Prologue lock").gameObject;
            var prologue = New<Button>("Prologue");
            prologue.interactable = false;
            menu.PrologueBtn = prologue.gameObject;
            Frames();
            // The menu clears a carry flag left at 1.
            Assert.Equal(0, PlayerPrefs.GetInt("CarryingCube"));
            // Progress 2 unlocks the first two doors. Progress 13 also unlocks the third and makes
            // the Prologue button interactable with its lock image hidden.
            Assert.Equal(new[] { true, true, progress == 13 }, doors.Select(d => IsShown(d.ScreenU1) && !IsShown(d.ScreenL1)));
            Assert.Equal(progress == 13, prologue.interactable && !menu.PrologueLock.GetComponent<Image>().enabled);
        }
    }

    [Fact]
    public void MenuDoor_OnlyUnlockedDoorFadesAmbienceAndLoads()
    {
        PlayerPrefs.SetInt("VolumeNumber", 10);
        var player = Billy();
        var ambient = Ambient();
        var door = MenuDoor();
        Frames();
        Enter(door, player);
        player.MobileInput("Interact");
        Frames(2);
        // An Interact on the still-locked door starts no fade.
        Assert.False(door.Anim.GetBool("Fade"));
        door.DoorUnlock();
        Assert.True(IsShown(door.ScreenU1) && IsShown(door.UnlockedText) && !IsShown(door.ScreenL1) && !IsShown(door.LockedText));
        player.MobileInput("Interact");
        Frames(3);
        // Once DoorUnlock has run, the same input fades and disables the player.
        Assert.True(door.Anim.GetBool("Fade") && !player.enabled);
        // From VolumeNumber 10, the ambient has begun lowering, sitting just under 1 after three
        // frames.
        Assert.InRange(ambient.GetComponent<AudioSource>().volume, 0.99f, 0.9999f);
        Frames();
        Assert.Equal("", Loaded);
        // Nothing loads until FadeEnds; two frames later the scene is Room 2.
        FadeEnds(door.Black);
        Frames(2);
        Assert.Equal("Room 2", Loaded);
    }

    [Fact]
    public void LevelSelectWakeUp_LocksButtonsOpensDoorFollowsCamera()
    {
        var wake = New<MenuLevelSelectRoomScript>("Wake up");
        var buttons = Enumerable.Range(1, 4).Select(i => New<Button>("Button " + i)).ToArray();
        (wake.Button1, wake.Button2, wake.Button3, wake.Button4) = (buttons[0].gameObject, buttons[1].gameObject, buttons[2].gameObject, buttons[3].gameObject);
        wake.WakeUpDoor = New<BoxCollider2D>("Wake door");
        var follow = New<CameraFollowSimple>("Camera");
        follow.enabled = false;
        wake.Camera = follow.gameObject;
        wake.Anim = New<Animator>("Background");
        // One InputReceive makes all four buttons non-interactable, disables the wake-up door
        // collider and enables the camera follow. It also plays the Deep background fade in state,
        // checked through the console line.
        wake.SendMessage("InputReceive");
        Assert.DoesNotContain(buttons, b => b.interactable);
        Assert.False(wake.WakeUpDoor.enabled);
        Assert.True(follow.enabled);
        Assert.Contains("Background plays Deep background fade in", Out.ToString());
    }

    [Fact]
    public void PauseMenu_SwapsTheListsAndFadesTheBackgrounds()
    {
        var pause = New<MenuPause>("Pause");
        var hide = New<Button>("Play", typeof(Image));
        New<Text>("Play label").transform.SetParent(hide.transform);
        var show = New<Image>("Resume");
        show.enabled = false;
        (pause.ButtonsAndTextToDisable, pause.ButtonsAndTextToEnable) = (new[] { hide.gameObject }, new[] { show.gameObject });
        (pause.BackgroundFlat, pause.BackgroundRotating, pause.Title) = (New<Image>("Flat").gameObject, New<Image>("Rotating").gameObject, New<Image>("Title").gameObject);
        (pause.PauseColor, pause.UnPauseColor) = (new Color(0, 0, 0, 1), new Color(1, 1, 1, 1));
        // shown is a lazy query, so each assertion reads the enabled flags as they are at that
        // moment.
        var shown = new Behaviour[] { hide, hide.GetComponent<Image>(), hide.GetComponentsInChildren<Text>()[0], show }.Select(b => b.enabled);
        pause.SendMessage("InputReceive");
        Frames(10);
        // Pausing hides the Play button, its Image and its child Text, and shows Resume.
        Assert.Equal(new[] { false, false, false, true }, shown);
        // Ten frames into the fade, the title's red lies between the pause colour 0 and the
        // unpause colour 1.
        Assert.InRange(pause.Title.GetComponent<Image>().color.r, 0.1f, 0.9f);
        Frames(60);
        pause.SendMessage("InputRemove");
        Frames(60);
        Assert.Equal(new[] { true, true, true, false }, shown);
        // InputRemove swaps the lists back, and the flat background returns close to white.
        Assert.True(pause.BackgroundFlat.GetComponent<Image>().color.r > 0.9f);
    }

    static ButtonManager Buttons()
    {
        var buttons = New<ButtonManager>("Buttons", typeof(AudioSource));
        buttons.Black = Black(out buttons.Anim);
        Frames();
        return buttons;
    }

    [Fact]
    public void UiButtons_LoadNextLevelAfterFadeWithCarryCleared()
    {
        PlayerPrefs.SetInt("VolumeNumber", 7);
        PlayerPrefs.SetInt("CarryingCube", 2);
        PlayerPrefs.SetString("NextLevel", "Room 4");
        var buttons = Buttons();
        buttons.LoadNextScene();
        Frames(2);
        // Two frames after LoadNextScene nothing has loaded, and the black screen's Canvas has
        // sortingOrder 10.
        Assert.Equal(("", 10), (Loaded, buttons.Black.GetComponentInParent<Canvas>().sortingOrder));
        FadeEnds(buttons.Black);
        Frames();
        // After FadeEnds, NextLevel Room 4 loads and the carry flag goes from 2 to 0. The press
        // sound plays at 0.28 with VolumeNumber 7.
        Assert.Equal(("Room 4", 0), (Loaded, PlayerPrefs.GetInt("CarryingCube")));
        Assert.Contains("Buttons plays ButtonPress at 0.28\n", Out.ToString());
    }

    [Fact]
    public void UiButtons_SceneResetSignalsCustomMessageQuitAndUrl()
    {
        var buttons = Buttons();
        var target = New<Probe>("Target");
        (buttons.ObjectsToActivate, buttons.CustomOutPut) = (new[] { target.gameObject }, new[] { "InputRemove" });
        FadeEnds(buttons.Black);
        buttons.SendOutput(0);
        buttons.SendOutputRemove(0);
        buttons.SendCustomOutput(0);
        // The target counts one received message and two removals. SendOutputRemove gives one
        // removal, and SendCustomOutput sends CustomOutPut[0], here InputRemove, which gives the
        // other.
        Assert.Equal((1, 2), (target.Received, target.Removed));
        buttons.LoadScene("Credits");
        Frames(2);
        buttons = Buttons();
        FadeEnds(buttons.Black);
        // ResetLevel reloads the active scene, which is Credits by now, so the Credits load line
        // appears twice.
        buttons.ResetLevel();
        buttons.ExitButton();
        buttons.OpenUrl("https://example.invalid/");
        Frames(2);
        Assert.Equal((2, 5), (Count("scene: load Credits"), Count("plays ButtonPress")));
        Assert.Contains("quit", Out.ToString());
        Assert.Contains("open https://example.invalid/", Out.ToString());
    }

    [Fact]
    public void AlternatingButtons_AlternateOnDisableAndOnEnable()
    {
        var buttons = Enumerable.Range(0, 3).Select(i => New<Button>("Button " + i)).ToArray();
        var alternate = New<ButtonDisableScript>("Alternate");
        (alternate.ActivateOnAwake, alternate.ButtonsToToggle) = (true, buttons);
        Frames();
        // ActivateOnAwake sets the buttons alternately, starting from false at index 0.
        Assert.Equal(new[] { false, true, false }, buttons.Select(b => b.interactable));
        alternate.enabled = false;
        // Disabling the script flips every button straight away, without a frame.
        Assert.Equal(new[] { true, false, true }, buttons.Select(b => b.interactable));
    }

    [Fact]
    public void Volume_StepsWithinZeroToTenShownBySprite()
    {
        var volume = New<VolumeScript>("Volume");
        volume.NumberSprite = Sprites(11);
        volume.NumberObject = New<Image>("Number").gameObject;
        PlayerPrefs.SetInt("VolumeNumber", 9);
        volume.SendMessage("InputReceive");
        volume.SendMessage("InputReceive");
        Frames();
        // From 9, two increases stop at 10, and the shown sprite is NumberSprite[10], so eleven
        // sprites cover 0 to 10.
        Assert.Equal(10, PlayerPrefs.GetInt("VolumeNumber"));
        Assert.Same(volume.NumberSprite[10], volume.NumberObject.GetComponent<Image>().sprite);
        PlayerPrefs.SetInt("VolumeNumber", 1);
        volume.SendMessage("InputRemove");
        volume.SendMessage("InputRemove");
        // From 1, two decreases stop at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("VolumeNumber"));
    }

    [Fact]
    public void Hints_PageBetweenBothEndsAndResetAlternates()
    {
        var hints = New<HintsScript>("Hints");
        hints.TextToToggle = Enumerable.Range(0, 3).Select(i => New<Text>("Hint " + i)).ToArray();
        hints.HintNumberIndicaterSprite = Sprites(3);
        hints.HintNumberIndicater = New<Image>("Page").gameObject;
        // Like the pause test, shown is lazy and is read afresh at each assertion.
        var shown = hints.TextToToggle.Select(t => t.enabled);
        // The advert is marked ready so its show line can be counted.
        UnityEngine.Advertisements.Advertisement.MakeReady("rewardedVideo");
        for (int i = 0; i < 3; i++) hints.SendMessage("InputReceive");
        // Three presses from page 0 reach page 2, the last; the third press is held there. Only
        // Hint 2 shows, and the rewarded advert was shown once along the way.
        Assert.Equal(new[] { false, false, true }, shown);
        Assert.Equal(1, Count("advert: show rewardedVideo"));
        Assert.Same(hints.HintNumberIndicaterSprite[2], hints.HintNumberIndicater.GetComponent<Image>().sprite);
        for (int i = 0; i < 3; i++) hints.SendMessage("InputRemove");
        // Three removals go back to page 0 and stay there.
        Assert.Equal(new[] { true, false, false }, shown);
        Assert.Same(hints.HintNumberIndicaterSprite[0], hints.HintNumberIndicater.GetComponent<Image>().sprite);
        hints.SendMessage("InputReceive");
        hints.SendMessage("Reset");
        // After one step to page 1, Reset brings back page 0. A second Reset hides every hint, so
        // Reset alternates.
        Assert.Equal(new[] { true, false, false }, shown);
        hints.SendMessage("Reset");
        Assert.DoesNotContain(true, shown);
    }

    [Fact]
    public void Intro_ShowsTextsThenHandsOnToTutorialOrMenu()
    {
        var intro = New<IntroScript>("Intro");
        intro.IntroText = Enumerable.Range(0, 6).Select(i => New<Text>("Intro " + i).gameObject).ToArray();
        intro.Anim = New<Animator>("Intro animator");
        var tutorial = New<Probe>("Tutorial");
        var menu = New<Probe>("Menu");
        (intro.TutorialScene, intro.MenuScene) = (tutorial.gameObject, menu.gameObject);
        PlayerPrefs.SetInt("TestNumber", 1);
        for (int i = 0; i < 5; i++) intro.SendMessage("InputReceive");
        Assert.Equal(5, intro.Anim.GetInteger("State"));
        // Five presses set State to 5 and, of texts 1 to 5, leave only the last one shown.
        Assert.Equal(new[] { false, false, false, false, true }, intro.IntroText.Skip(1).Select(t => t.GetComponent<Text>().enabled));
        intro.SendMessage("InputReceive");
        // The sixth press hands on to TutorialScene while TestNumber is 1.
        Assert.Equal((1, 0), (tutorial.Received, menu.Received));
        PlayerPrefs.SetInt("TestNumber", 2);
        intro.SendMessage("InputReceive");
        // With TestNumber 2, the next press goes to MenuScene instead.
        Assert.Equal((1, 1), (tutorial.Received, menu.Received));
    }

    [Fact]
    public void Credits_FadeWaitRollToStopThenSignal()
    {
        var credits = New<CreditRoll>("Credits", typeof(Animator));
        var next = New<Probe>("Next");
        (credits.CreditStopValue, credits.Smoothing, credits.Delay, credits.ObjectToActivate) = (10, 60, 1, next.gameObject);
        credits.transform.SetParent(new GameObject("Canvas").transform);
        // The canvas parent sits at y = -5, so the credits start at world y -5.
        credits.transform.parent.position = new Vector3(0, -5);
        Frames();
        credits.SendMessage("InputReceive");
        Assert.True(credits.GetComponent<Animator>().GetBool("Fade"));
        Frames(59);
        // With Delay 1 the roll has not moved after 59 frames.
        Assert.Equal(-5, credits.transform.position.y);
        Frames(10);
        // Ten frames later it has reached CreditStopValue: local 10 plus the parent's -5 gives
        // world y 5.
        Assert.Equal(5, credits.transform.position.y);
        Frames(60);
        Assert.Equal(0, next.Received);
        Frames();
        // The next object is signalled on the 61st frame after the stop, not on the 60th.
        Assert.Equal(1, next.Received);
    }

    static EndLevel Exit(bool buttonPress)
    {
        var exit = New<EndLevel>("Exit");
        (exit.Black, exit.LevelNumber, exit.NextLevel, exit.ButtonPress) = (Black(out exit.Anim), 5, "Menu", buttonPress);
        return exit;
    }

    [Fact]
    public void EndLevel_WithInteractFadesRaisesProgressAndLoads()
    {
        var player = Billy();
        var ambient = Ambient();
        var exit = Exit(true);
        Frames();
        Enter(exit, player);
        Frames(2);
        // With ButtonPress true, entering the exit starts nothing until Interact.
        Assert.False(exit.Anim.GetBool("Fade"));
        player.MobileInput("Interact");
        Frames(2);
        // Within two frames of Interact, the fade disables the player and drops the ambient
        // multiplier below 0.1.
        Assert.True(exit.Anim.GetBool("Fade") && !player.enabled && ambient.AudioMultiplier < 0.1f);
        FadeEnds(exit.Black);
        Frames(2);
        // After the load, TestNumber becomes the LevelNumber 5 and NextLevel is stored as Room 4.
        Assert.Equal((5, "Room 4", "Menu"), (PlayerPrefs.GetInt("TestNumber"), PlayerPrefs.GetString("NextLevel"), Loaded));
        Engine.Clear();
        Billy();
        Ambient();
        exit = Exit(false);
        PlayerPrefs.SetInt("TestNumber", 9);
        exit.NextLevel = "Room 6";
        // The second exit is started by the InputReceive signal instead of the trigger. The higher
        // stored TestNumber 9 is left as it is.
        exit.SendMessage("InputReceive");
        FadeEnds(exit.Black);
        Frames(3);
        Assert.Equal((9, "Room 6"), (PlayerPrefs.GetInt("TestNumber"), Loaded));
    }

    [Fact]
    public void SceneSwapper_FKeyInAreaOrSignalFadesAndLoads()
    {
        var player = Billy();
        var swapper = New<SceneSwapper>("Swapper");
        (swapper.Black, swapper.NextLevel, swapper.ButtonPress) = (Black(out swapper.Anim), "Outside", true);
        Input.Press(KeyCode.F);
        // An F press before the player enters the area starts nothing.
        Frames();
        Enter(swapper, player);
        Frames();
        Assert.False(swapper.Anim.GetBool("Fade"));
        Input.Press(KeyCode.F);
        Frames();
        // Inside the area, a second F press starts the fade, and the load follows FadeEnds.
        Assert.True(swapper.Anim.GetBool("Fade"));
        FadeEnds(swapper.Black);
        Frames(2);
        Assert.Equal("Outside", Loaded);
    }

    [Fact]
    public void Ending_TipsThePlayerOverInEighteenSteps()
    {
        var player = Billy();
        var ending = New<EndGameScript>("Ending");
        ending.FallSprite = new Sprite();
        Frames();
        // Any collider entering the trigger starts the fall.
        ending.SendMessage("OnTriggerEnter2D", New<BoxCollider2D>("Anything"));
        Frames(17);
        // After 17 frames the player's up vector is still tilting, with x below 0.995.
        Assert.True(player.transform.up.x < 0.995f);
        Frames(10);
        // Ten frames later it has settled with up pointing along +x, a quarter turn. The player
        // and its animator are disabled and the fall sprite is shown.
        Assert.InRange(player.transform.up.x, 0.999f, 1f);
        Assert.False(player.enabled || player.Anim.enabled);
        Assert.Same(ending.FallSprite, player.GetComponent<SpriteRenderer>().sprite);
    }
}
