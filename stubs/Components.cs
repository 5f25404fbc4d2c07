// Stand-in for the Unity engine's built-in components and assets that the game's scripts use
// (Collider2D, CircleCollider2D, Collision2D, SpriteRenderer, Sprite, Texture2D, Animator,
// AudioSource): only the members that the scripts call. Colliders only mark what touched what, for
// the host to send; sprites and textures are blank placeholders; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public readonly Collider2D collider;

        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public class Texture2D : Object
    {
        public Texture2D(string name)
        {
            this.name = name;
        }
    }

    public class Sprite : Object
    {
        internal readonly Vector2 m_size;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            m_size = new Vector2(width, height);
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;

        /// <summary>
        /// The sprite's size scaled by the object's.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector2 size = sprite == null ? new Vector2() : sprite.m_size;
                Vector3 scale = transform.localScale;
                return new Bounds { size = new Vector3(size.x * System.Math.Abs(scale.x), size.y * System.Math.Abs(scale.y)) };
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            m_bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return m_bools.TryGetValue(name, out bool value) && value;
        }

        /// <summary>
        /// The animation halts where it is: the Animator is disabled.
        /// </summary>
        public void Stop()
        {
            enabled = false;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
