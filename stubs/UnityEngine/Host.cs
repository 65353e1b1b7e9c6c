// A plain stand-in for the Unity engine: the host's side (not Unity API) and the scene manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static string Scene { get; private set; }

        internal static readonly List<(int due, Action action)> Invokes = new List<(int, Action)>();
        internal static readonly List<(int due, Action action)> Destroys = new List<(int, Action)>();
        internal static string pending;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static int frame;

        internal static int Due(float time) => frame + (int)Math.Round(time / Time.deltaTime);

        public static void Load(string name)
        {
            Objects.Clear();
            Invokes.Clear();
            Destroys.Clear();
            started.Clear();
            pending = null;
            Scene = name;
            Scenes[name]();
        }

        public static void Frame(params KeyCode[] held) => Frame(null, held);

        // contact: what the physics sends this frame, after FixedUpdate and before Update
        public static void Frame(Action contact, params KeyCode[] held)
        {
            frame++;
            Input.previous = Input.held;
            Input.held = held;
            var behaviours = Objects.Where(o => o.activeSelf)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours.Where(started.Add))
            {
                Call(behaviour, "Start", null);
            }
            behaviours.ForEach(b => Call(b, "FixedUpdate", null));
            contact?.Invoke();
            behaviours.ForEach(b => Call(b, "Update", null));
            RunDue(Invokes);
            RunDue(Destroys);
            if (pending != null)
            {
                var name = pending;
                pending = null;
                Load(name);
            }
        }

        static void RunDue(List<(int due, Action action)> list)
        {
            foreach (var item in list.Where(i => i.due <= frame).ToList())
            {
                list.Remove(item);
                item.action();
            }
        }

        internal static void Call(MonoBehaviour behaviour, string methodName, object value)
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // the scene is built at the end of the frame
        public static void LoadScene(string sceneName)
        {
            // An unregistered name makes Load throw at frame end, after clearing the objects;
            // Unity logs an error and keeps the scene.
            Host.pending = sceneName;
        }
    }
}
