using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as a scene would and plays the engine's part; each test starts on an empty scene.</summary>
public abstract class Scene
{
    protected readonly StringWriter Out = new StringWriter();

    protected Scene()
    {
        Engine.Clear();
        Console.SetOut(Out);
    }

    /// <summary>A new object with the given components, the last returned.</summary>
    protected static T New<T>(string name, params Type[] others) where T : Component, new()
    {
        var go = new GameObject(name);
        foreach (Type t in others)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(t).Invoke(go, null);
        return go.AddComponent<T>();
    }

    /// <summary>The player, Billy, with the components the scripts look for.</summary>
    protected static PlayerController Billy()
    {
        var player = New<PlayerController>("Billy", typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(AudioSource));
        (player.tag, player.Anim) = ("Player", player.gameObject.AddComponent<Animator>());
        return player;
    }

    protected static void Enter(Component area, Component who) => area.SendMessage("OnTriggerEnter2D", who.GetComponent<Collider2D>());
    protected static void Exit(Component area, Component who) => area.SendMessage("OnTriggerExit2D", who.GetComponent<Collider2D>());

    /// <summary>The fade image, on a canvas, and its animator.</summary>
    protected static Image Black(out Animator anim)
    {
        anim = New<Animator>("Fade");
        var black = New<Image>("Black", typeof(Canvas));
        black.color = new Color(0, 0, 0, 0);
        return black;
    }

    protected static GameObject Shown(string name, bool shown = true)
    {
        var sprite = New<SpriteRenderer>(name);
        sprite.enabled = shown;
        return sprite.gameObject;
    }

    protected static bool IsShown(GameObject go) => go.GetComponent<SpriteRenderer>().enabled;

    /// <summary>A closed door.</summary>
    protected static DoorScript Door()
    {
        var door = New<DoorScript>("Door", typeof(SpriteRenderer), typeof(AudioSource), typeof(BoxCollider2D));
        (door.DoorOpenSprite, door.DoorClosedSprite) = (new Sprite(), door.GetComponent<SpriteRenderer>().sprite = new Sprite());
        (door.DoorCeiling, door.SwapTrigger, door.TrueDoor) = (New<BoxCollider2D>("Ceiling"), New<BoxCollider2D>("Swap"), New<BoxCollider2D>("True door"));
        door.DoorCeiling.enabled = door.SwapTrigger.enabled = false;
        return door;
    }

    protected static bool IsOpen(DoorScript door) => door.GetComponent<SpriteRenderer>().sprite == door.DoorOpenSprite;

    /// <summary>The "Ambient Sound" object that fades out at the end of a level.</summary>
    protected static PlaySoundOnAwake Ambient()
    {
        var ambient = New<PlaySoundOnAwake>("Ambient Sound", typeof(AudioSource));
        ambient.AudioMultiplier = 0.1f;
        return ambient;
    }

    protected static void FadeEnds(Image black) => black.color = new Color(0, 0, 0, 1);
    protected static Sprite[] Sprites(int count) => Enumerable.Range(0, count).Select(i => new Sprite()).ToArray();
    protected static void Frames(int count = 1) => Engine.Frames(count);
    protected int Count(string text) => Out.ToString().Split(text).Length - 1;
}

/// <summary>Stands for the next object on a signal's way: counts what it receives.</summary>
public class Probe : MonoBehaviour
{
    public int Received, Removed;
    void InputReceive() => Received++;
    void InputRemove() => Removed++;
}
