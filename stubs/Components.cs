// Stand-in for the Unity engine's built-in components that the game's scripts use: 2D bodies and
// box colliders, Animator, audio, renderers and materials, TextMesh, ParticleSystem and Camera.
// Nothing is drawn or heard; each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool freezeRotation;

        // Mass 1: the force acts over one fixed step.
        public void AddForce(Vector2 force) => velocity += force * Engine.FixedStep;
    }

    /// <summary>An axis-aligned box around its object.</summary>
    public sealed class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;
    }

    public sealed class Collision2D
    {
        internal Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) => this.state = state;

        public bool IsName(string name) => state == name;
    }

    public sealed class Animator : Behaviour
    {
        Dictionary<string, int> parameters = new Dictionary<string, int>();
        Dictionary<(string, int), string> states = new Dictionary<(string, int), string>();
        string current = "Entry";

        /// <summary>Says which state the given value of an int parameter leads to.</summary>
        public void AddState(string parameter, int value, string state) => states[(parameter, value)] = state;

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
            if (states.TryGetValue((name, value), out string state))
            {
                current = state;
            }
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(current);

        internal override void Copied()
        {
            parameters = new Dictionary<string, int>(parameters);
            states = new Dictionary<(string, int), string>(states);
        }
    }

    public sealed class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;

        public void Play()
        {
            if (gameObject.activeInHierarchy && enabled)
            {
                Engine.PlaySound(clip?.name ?? name);
            }
        }
    }

    public sealed class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        Material own = new Material();

        // Each renderer has its own copy of its material.
        public Material material => own;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        internal override void Copied() => own = new Material { color = own.color };
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public sealed class ParticleSystem : Component
    {
        double startedAt = double.NegativeInfinity;

        /// <summary>How long it plays after it is enabled, in seconds.</summary>
        public float duration = 1f;
        public Color startColor = Color.white;

        public bool isPlaying => gameObject.activeInHierarchy && Engine.time < startedAt + duration;

        internal override void Activated() => startedAt = Engine.time;
    }

    public sealed class Camera : Behaviour
    {
        const float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject tagged = GameObject.FindGameObjectWithTag("MainCamera");
                return tagged == null ? null : tagged.GetComponent<Camera>();
            }
        }

        // A fixed landscape screen.
        public int pixelWidth => 1920;
        public int pixelHeight => 1080;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = 2 * orthographicSize, width = height * pixelWidth / pixelHeight;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / pixelWidth - 0.5f) * width,
                centre.y + (position.y / pixelHeight - 0.5f) * height, centre.z + position.z);
        }
    }
}
