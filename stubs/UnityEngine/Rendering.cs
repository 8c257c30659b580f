// Stand-in for the engine's renderers, assets, animator and audio (UnityEngine). It is not the engine:
// it draws nothing, plays no animation clip and has no sound device; each sound started and each
// animator state played is written to standard output.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps render, animator and audio state in plain fields and in one name-keyed parameter
    /// dictionary, so tests can read it back. Sprite, Texture, AudioClip and
    /// RuntimeAnimatorController add nothing to Object.
    /// </summary>
    public class Sprite : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Component
    {
        Material ownMaterial;
        public bool enabled = true;
        public string sortingLayerName = "Default";
        /// <summary>
        /// The first read creates a new white Material, and later reads return that same one. Unity
        /// instead copies the renderer's shared material on first access, and this stub has no
        /// shared material.
        /// </summary>
        public Material material { get => ownMaterial ??= new Material(); set => ownMaterial = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class LineRenderer : Renderer
    {
        /// <summary>
        /// The line always has exactly two points and no positionCount to change that, unlike
        /// Unity's LineRenderer.
        /// </summary>
        Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        /// <summary>[host]</summary>
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class Camera : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        /// <summary>
        /// This reports the loop flag, not whether the system is running. In Unity, isPlaying
        /// follows Play, Stop and the system finishing.
        /// </summary>
        public bool isPlaying => loop;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public RuntimeAnimatorController runtimeAnimatorController;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void Play(string stateName) => System.Console.WriteLine($"animation: {name} plays {stateName}");
        /// <summary>[host]</summary>
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        /// <summary>[host]</summary>
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public float volume { get => level; set => level = value < 0 ? 0 : value > 1 ? 1 : value; }

        public void PlayOneShot(AudioClip clip, float volumeScale) => System.Console.WriteLine($"sound: {name} plays {clip?.name} at {volumeScale:0.###}");

        public void Play()
        {
            // The flag stays true until Stop, because nothing ends the clip here. Unity's
            // isPlaying turns false once a non-looping clip finishes.
            isPlaying = true;
            System.Console.WriteLine($"sound: {name} plays {clip?.name} at {volume:0.###}");
        }

        public void Stop() => isPlaying = false;
    }
}
