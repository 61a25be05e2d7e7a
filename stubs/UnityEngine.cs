// Stand-in for the Unity engine (UnityEngine): the objects, components, maths, time, input and
// media members that the game's scripts and the start call, in plain form. It is not Unity: what
// a player would hear or see as a sound, movie or vibration is printed, physics is a bare minimum
// and the frames are run by Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool nulaA = (object)a == null || a.destroyed, nulaB = (object)b == null || b.destroyed;
            return nulaA || nulaB ? nulaA && nulaB : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Plain reference equality, so a destroyed object never Equals null here, unlike Unity,
        /// whose Equals compares the way == does.
        /// </summary>
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Works only for a component original: a GameObject gives a null cast and throws, while
        /// Unity's Instantiate also clones GameObjects.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copia = Engine.Clone((original as Component).gameObject, position, rotation);
            return copia.GetComponent(original.GetType()) as T;
        }
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) => ((target as GameObject) ?? ((Component)target).gameObject).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public int layer;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// Compares whole names only; Unity's Find also accepts a slash-separated path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public T AddComponent<T>() where T : Component => (T)Engine.Attach(this, (Component)Activator.CreateInstance(typeof(T)));
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        internal Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        // Calls the named method on every script of this object that has one.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(System.Collections.IEnumerator routine) => Engine.StopCoroutine(routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Transform parent { get; private set; }

        /// <summary>
        /// Only records the parent: position is not made relative to it and never follows it,
        /// unlike Unity, where a child moves with its parent.
        /// </summary>
        public void SetParent(Transform p) => parent = p;
        // Both forms move in the object's own space, as Unity's default does.
        public void Translate(Vector3 translation) => position = position + TransformDirection(translation);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double largo = Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (largo == 0) return;
            rotation = Quaternion.Euler((float)(-Math.Asin(d.y / largo) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        // Degrees about z, then x, then y, as Unity applies them.
        public static Quaternion Euler(float x, float y, float z) => Eje(0, 1, 0, y) * Eje(1, 0, 0, x) * Eje(0, 0, 1, z);

        static Quaternion Eje(float ex, float ey, float ez, float grados)
        {
            double medio = grados * Math.PI / 360;
            float s = (float)Math.Sin(medio);
            return new Quaternion(ex * s, ey * s, ez * s, (float)Math.Cos(medio));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(u x v) + 2u x (u x v), u being the quaternion's vector part.
            Vector3 t = Cruz(q.x, q.y, q.z, v) * 2;
            return v + t * q.w + Cruz(q.x, q.y, q.z, t);
        }

        static Vector3 Cruz(float ux, float uy, float uz, Vector3 v) => new Vector3(uy * v.z - uz * v.y, uz * v.x - ux * v.z, ux * v.y - uy * v.x);
    }

    public struct Color
    {
        public float r, g, b, a;
        public static Color black => new Color { a = 1 };
    }

    public static class Time
    {
        // The frame's time times timeScale; Engine.Frame sets it.
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum KeyCode { Space, X, C, Alpha1 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Random
    {
        static readonly System.Random azar = new System.Random();
        // The upper bound is excluded.
        public static int Range(int min, int max) => azar.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory for this process only; Unity's PlayerPrefs are written to storage and
        /// survive a restart.
        /// </summary>
        static readonly Dictionary<string, int> valores = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => valores.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => valores[key] = value;
    }

    public enum FullScreenMovieControlMode { CancelOnInput }
    public enum FullScreenMovieScalingMode { AspectFill }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("vibrate");
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
            => Console.WriteLine("movie " + path);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class Animator : Behaviour
    {
        // Bools and triggers are kept as set; nothing consumes a trigger.
        readonly Dictionary<string, bool> parametros = new Dictionary<string, bool>();
        public float speed = 1f;
        public void SetBool(string name, bool value) => parametros[name] = value;
        public bool GetBool(string name) => parametros.TryGetValue(name, out bool v) && v;
        public void SetTrigger(string name) => parametros[name] = true;
    }

    public class Material : Object { }
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        /// <summary>
        /// Gives back the shared material itself; Unity's material getter instead makes this
        /// renderer its own copy on first use.
        /// </summary>
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Stays true until Stop, since no clip ever plays out; in Unity it turns false once the
        /// clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; Console.WriteLine("sound " + gameObject.name); }
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public void Play() => Console.WriteLine("particles " + gameObject.name);
    }

    // No collision detection: the start reports contacts through SendMessage.
    public class Collider : Component { }

    public class Rigidbody : Component
    {
        // Engine.Frame moves the body by it each frame.
        public Vector3 velocity;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded { get; private set; }

        // A floor at y = 0 stops the motion.
        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded) p.y = 0;
            transform.position = p;
        }
    }
}
