// A plain stand-in for the Unity engine: values, input, time and the maths the scripts use.
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct LayerMask
    {
        int value;

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };

        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public class SerializeField : System.Attribute
    {
    }

    public enum KeyCode
    {
        LeftArrow,
        RightArrow,
        Space
    }

    public static class Input
    {
        internal static KeyCode[] held = { }, previous = { };

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // true only on the first frame that the key is held
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth, where Unity measures each frame, so 60 frames are always one
        /// second.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)System.Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// Max is excluded here, up to float rounding, while Unity's float Range includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

        // max excluded
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
