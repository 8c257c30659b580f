using System;
using System.IO;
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

    /// <summary>A new object with the given components, the last of them returned.</summary>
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
        var go = new GameObject("Billy") { tag = "Player" };
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<AudioSource>();
        var player = go.AddComponent<PlayerController>();
        player.Anim = go.AddComponent<Animator>();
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

    protected static void Frames(int count = 1) => Engine.Frames(count);
    protected int Count(string text) => Out.ToString().Split(text).Length - 1;
}
