// Stand-in for the Unity engine, not Unity itself: only the members that src/ calls, and Engine,
// the frame loop and touch that the host's part (example/) calls. It draws and plays nothing; it
// prints one line with the game time for each sprite given, sound played, SetActive and LoadScene.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static int frameCount;
        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> log = new List<string>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();

        public static void Reset()
        {
            frameCount = 0;
            objects.Clear();
            log.Clear();
            coroutines.Clear();
            SceneManagement.SceneManager.lastLoaded = -1;
        }

        // One frame: Start once for new behaviours, Update, then the coroutines that were running.
        public static void Frame()
        {
            frameCount++;
            Coroutine[] running = coroutines.ToArray();
            // Behaviours on inactive objects also get Start and Update here, unlike Unity, which
            // skips them.
            MonoBehaviour[] behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Send("Update");
            }
            foreach (Coroutine coroutine in running)
            {
                coroutine.Resume();
            }
            coroutines.RemoveAll(c => c.done);
        }

        // What the physics does when two colliders meet.
        public static void Touch(GameObject a, GameObject b)
        {
            // Both objects get the message with no collider or rigidbody, unlike Unity, which
            // sends it only when Collider2D objects meet.
            a.Send("OnCollisionEnter2D", new Collision2D { gameObject = b });
            b.Send("OnCollisionEnter2D", new Collision2D { gameObject = a });
        }

        internal static void Print(string line)
        {
            line = $"{Time.time,6:0.00} {line}";
            log.Add(line);
            System.Console.WriteLine(line);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s, unlike Unity, where each frame's delta varies.
        /// </summary>
        public static float deltaTime => Engine.step;
        public static float time => Engine.frameCount * Engine.step;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal bool done;
        private object waitFor;
        private float until;

        internal void Resume()
        {
            if (done || (waitFor is Coroutine other && !other.done) || Time.time < until - 0.001f)
            {
                return;
            }
            done = !routine.MoveNext();
            waitFor = done ? null : routine.Current;
            until = waitFor is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The time scale stays 1, so game time and real time are one clock here.
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) { }
    }

    public class HideInInspector : System.Attribute { }

    public struct Color { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) =>
            new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }

    public static class Random
    {
        private static System.Random random = new System.Random();
        // min included, max excluded, and min when max equals min.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class Sprite { public string name; }

    public class AudioClip { public string name; public float length; }

    public class GameObject
    {
        public string name, tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Print($"{name} active {value}");
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        internal void Send(string method, params object[] args)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                behaviour.Send(method, args);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        private Sprite current;
        public Sprite sprite
        {
            get => current;
            set
            {
                current = value;
                Engine.Print($"{gameObject.name} sprite {value?.name}");
            }
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        private float end;
        public bool isPlaying => Time.time < end;

        public void Play()
        {
            end = Time.time + clip.length;
            Engine.Print("play " + clip.name);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Runs the routine at once up to its first yield; Engine.Frame resumes it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            Engine.coroutines.Add(coroutine);
            coroutine.Resume();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in Engine.coroutines.Where(c => c.routine == routine))
            {
                coroutine.done = true;
            }
        }

        // Unity calls these messages whether they are public or private.
        internal void Send(string method, params object[] args)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { public float fillAmount; }

    public class Text : Component { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // No scenes exist here: the build index last asked for, for the host's part to read.
        public static int lastLoaded = -1;

        /// <summary>
        /// Nothing is unloaded and every object keeps running, unlike Unity, which replaces the
        /// current scene's objects.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            lastLoaded = sceneBuildIndex;
            Engine.Print("LoadScene " + sceneBuildIndex);
        }
    }
}
