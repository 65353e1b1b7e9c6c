// A plain stand-in for the Unity engine: the components the scripts use. There is no physics, renderer or sound engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class SpriteRenderer : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            // a new dictionary each time, so that an instantiated copy never shares its prefab's
            bools = new Dictionary<string, bool>(bools) { [name] = value };
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        // the speakers
        public void PlayOneShot(AudioClip clip)
        {
            System.Console.WriteLine("sound " + clip.name);
        }

        /// <summary>
        /// Stop does nothing in this stub, unlike Unity, where it halts the clip the source is
        /// playing.
        /// </summary>
        public void Stop()
        {
        }
    }

    public static class Physics2D
    {
        // the first enabled collider in a layer of the mask whose box comes within radius of point
        public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask)
        {
            return Host.Objects.Where(o => o.activeSelf && (layerMask & (1 << o.layer)) != 0)
                .Select(o => o.GetComponent<Collider2D>())
                .FirstOrDefault(c => c != null && c.enabled && Distance(point, c.transform) <= radius);
        }

        static float Distance(Vector2 point, Transform box)
        {
            float dx = System.Math.Max(System.Math.Abs(point.x - box.position.x) - System.Math.Abs(box.localScale.x) / 2, 0);
            float dy = System.Math.Max(System.Math.Abs(point.y - box.position.y) - System.Math.Abs(box.localScale.y) / 2, 0);
            return (float)System.Math.Sqrt(dx * dx + dy * dy);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
