// Stand-in for the Unity engine's objects, components, scenes and frame loop (UnityEngine,
// UnityEngine.SceneManagement): not the engine, a plain stand-in that lets the game's scripts run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Gone
        {
            get { return false; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Gone;
            bool bNull = b is null || b.Gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(GameObject obj)
        {
            obj.leaving = true;
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // MemberwiseClone copies fields shallowly, so a list or array field ends up shared by
            // original and copy, unlike Unity, which gives the clone its own copy of serialized
            // data. References to the original object or its components are remapped to the copy
            // as in Unity.
            var copy = (GameObject)original.MemberwiseClone();
            copy.name = original.name + "(Clone)";
            var map = new Dictionary<object, object> { [original] = copy };
            copy.components = new List<Component>();
            foreach (var c in original.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                map[c] = k;
                copy.components.Add(k);
            }
            foreach (var k in copy.components)
            {
                for (var t = k.GetType(); t != null; t = t.BaseType)
                {
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(k);
                        if (value != null && map.TryGetValue(value, out var mapped))
                        {
                            f.SetValue(k, mapped);
                        }
                    }
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.objects.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool leaving;
        internal bool destroyed;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool Gone
        {
            get { return destroyed; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        // A Transform subclass such as RectTransform takes the Transform's place, as in Unity.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            if (c is Transform && components.Count > 0)
            {
                components[0] = c;
            }
            else
            {
                components.Add(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// A tag that no object carries gives null here, unlike Unity, which throws when the tag is
        /// not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        internal override bool Gone
        {
            get { return gameObject.destroyed; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void Rotate(Vector3 eulers)
        {
            rotation = new Quaternion(rotation.eulerAngles + eulers);
        }

        public void LookAt(Transform target)
        {
            var d = target.position - position;
            float pitch = -MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z));
            float yaw = MathF.Atan2(d.x, d.z);
            rotation = new Quaternion(new Vector3(pitch, yaw, 0) * (180f / MathF.PI));
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;
    }

    // The host's side: scene builders, the live objects and the frame loop at a fixed 1/60 s.
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool Quit;
        internal static string scene = "";
        internal static string pendingScene;
        internal static float time;
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        public static void Register(string name, Action build)
        {
            builders[name] = build;
        }

        // A prefab: an object that is not live until instantiated.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        public static void Reset()
        {
            objects.Clear();
            DG.Tweening.Tweener.all.Clear();
            touching.Clear();
            held.Clear();
            down.Clear();
            time = 0;
            Quit = false;
            pendingScene = null;
        }

        public static void Load(string name)
        {
            foreach (var o in objects.Where(o => !o.kept).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
            scene = name;
            Console.WriteLine("scene: " + name);
            if (builders.TryGetValue(name, out var build))
            {
                build();
            }
            else
            {
                Console.WriteLine("no scene named " + name);
            }
        }

        // Holds the keys for that many seconds of frames (one frame for 0), pressed in the first.
        public static void Run(float seconds, IEnumerable<KeyCode> keys)
        {
            held.Clear();
            held.UnionWith(keys);
            down.UnionWith(held);
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !Quit; i++)
            {
                Frame();
                down.Clear();
            }
            held.Clear();
        }

        /// <summary>
        /// Only Start, FixedUpdate, Update and OnTriggerEnter2D are ever called. Unity would also
        /// call Awake and OnEnable when a component is added, and OnDestroy when it goes.
        /// </summary>
        static void Frame()
        {
            foreach (var c in Components().Where(c => !c.started).ToList())
            {
                c.started = true;
                Call(c, "Start");
            }
            var all = Components().ToList();
            foreach (var c in all)
            {
                // FixedUpdate runs exactly once per 1/60 s frame. Unity runs it on its own fixed
                // step, 0.02 s by default, zero or more times a frame.
                Call(c, "FixedUpdate");
            }
            Triggers();
            foreach (var c in all)
            {
                Call(c, "Update");
            }
            DG.Tweening.Tweener.StepAll(FrameTime);
            foreach (var o in objects.Where(o => o.leaving).ToList())
            {
                o.destroyed = true;
                objects.Remove(o);
            }
            time += FrameTime;
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static IEnumerable<Component> Components()
        {
            return objects.SelectMany(o => o.components);
        }

        static void Call(Component c, string method, params object[] args)
        {
            var key = (c.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
            {
                m = methods[key] = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            m?.Invoke(c, args);
        }

        // Boxes that overlap now and did not in the step before call OnTriggerEnter2D on both sides.
        static void Triggers()
        {
            var colliders = Components().OfType<BoxCollider2D>().ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    // Every box acts as a trigger, measured from the transform positions with no
                    // offset, rotation or scale. Unity raises OnTriggerEnter2D only when a
                    // collider is marked as a trigger and a Rigidbody2D is involved.
                    if (Math.Abs(d.x) < (a.size.x + b.size.x) / 2 && Math.Abs(d.y) < (a.size.y + b.size.y) / 2)
                    {
                        now.Add((a, b));
                        if (!touching.Contains((a, b)))
                        {
                            Enter(a, b);
                            Enter(b, a);
                        }
                    }
                }
            }
            touching = now;
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            foreach (var c in self.gameObject.components.ToList())
            {
                Call(c, "OnTriggerEnter2D", other);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Carried out at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.scene };
        }
    }
}
