// A plain stand-in for the Unity engine: objects, components and behaviours, only what the scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Unity's conversion is also false for a destroyed object; here only null is false, so a
        /// destroyed object still tests true.
        /// </summary>
        public static implicit operator bool(Object obj) => obj is not null;

        internal Object Clone() => (Object)MemberwiseClone();

        // t seconds of game time later the GameObject leaves the scene
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is GameObject gameObject)
            {
                Host.Destroys.Add((Host.Due(t), () => Host.Objects.Remove(gameObject)));
            }
        }

        /// <summary>
        /// Unlike Unity, the rotation argument is ignored and only a GameObject original is
        /// handled.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.transform.position = position;
            copy.transform.localScale = source.transform.localScale;
            foreach (var component in source.components)
            {
                var clone = (Component)component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            Host.Objects.Add(this);
        }

        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent; only the flag changes.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // calls that method, private or not, on each MonoBehaviour of the object
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>())
            {
                Host.Call(behaviour, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // runs after time seconds of game time, unless the object is destroyed or the scene changed first
        public void Invoke(string methodName, float time)
        {
            Host.Invokes.Add((Host.Due(time), () =>
            {
                if (Host.Objects.Contains(gameObject))
                {
                    Host.Call(this, methodName, null);
                }
            }));
        }

        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
    }
}
