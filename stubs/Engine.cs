// Stand-in for the Unity engine's player loop and scene loading (UnityEngine.SceneManagement),
// plus the small host API that the start uses in place of the engine: register scenes, step a
// frame, press a key, and begin afresh as a new launch would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Rutina
        {
            public MonoBehaviour dueño;
            public IEnumerator pasos;
            public float esperado;
            public int cuadro;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
        static readonly List<Rutina> rutinas = new List<Rutina>();
        static readonly List<KeyCode> teclas = new List<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        static List<MonoBehaviour> porDespertar;
        static string escenaPendiente;
        static bool enCuadro;
        static int cuadro;

        /// <summary>Registers the code that builds a scene, as a scene file would.</summary>
        public static void AddScene(string name, Action build) => escenas[name] = build;

        /// <summary>Drops every object, kept ones too, as a new launch of the game would.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToList()) Destroy(g);
            rutinas.Clear();
            teclas.Clear();
            escenaPendiente = null;
            Time.timeScale = 1f;
        }

        /// <summary>The key goes down in the next frame only.</summary>
        public static void PressKey(KeyCode key) => teclas.Add(key);

        /// <summary>
        /// One frame of the given real seconds: bodies move, Start runs for scripts that have not
        /// started, Update for enabled scripts on active objects, then the waiting coroutines.
        /// </summary>
        public static void Frame(float seconds)
        {
            cuadro++;
            Time.deltaTime = seconds * Time.timeScale;
            Input.down.UnionWith(teclas);
            teclas.Clear();
            enCuadro = true;
            List<Component> vivos = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList();
            foreach (Rigidbody cuerpo in vivos.OfType<Rigidbody>())
                cuerpo.transform.position = cuerpo.transform.position + cuerpo.velocity * Time.deltaTime;
            List<MonoBehaviour> scripts = vivos.OfType<MonoBehaviour>().Where(m => m.enabled).ToList();
            foreach (MonoBehaviour m in scripts.Where(m => !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
            foreach (MonoBehaviour m in scripts.Where(m => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy))
                Call(m, "Update");
            foreach (Rutina r in rutinas.ToList())
            {
                if (r.dueño.destroyed) rutinas.Remove(r);
                else if (r.cuadro < cuadro && rutinas.Contains(r))
                {
                    r.esperado += Time.deltaTime;
                    if (!(r.pasos.Current is WaitForSeconds w) || r.esperado >= w.seconds) Avanzar(r);
                }
            }
            enCuadro = false;
            Input.down.Clear();
            if (escenaPendiente != null)
            {
                string nombre = escenaPendiente;
                escenaPendiente = null;
                Cargar(nombre);
            }
        }

        // Asked during a frame, the scene loads at its end; asked outside one, at once.
        internal static void LoadScene(string name)
        {
            if (enCuadro) escenaPendiente = name;
            else Cargar(name);
        }

        static void Cargar(string nombre)
        {
            foreach (GameObject g in objects.Where(g => !g.kept).ToList()) Destroy(g);
            Console.WriteLine("scene " + nombre);
            EnLote(escenas[nombre]);
        }

        // Scripts added inside the batch awake together once it is built, fields filled.
        static void EnLote(Action construir)
        {
            porDespertar = new List<MonoBehaviour>();
            construir();
            List<MonoBehaviour> lista = porDespertar;
            porDespertar = null;
            foreach (MonoBehaviour m in lista) Call(m, "Awake");
        }

        internal static Component Attach(GameObject g, Component c)
        {
            c.gameObject = g;
            g.components.Add(c);
            if (c is MonoBehaviour m)
            {
                if (porDespertar != null) porDespertar.Add(m);
                else Call(m, "Awake");
            }
            return c;
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copia = null;
            EnLote(() =>
            {
                copia = new GameObject(original.name + "(Clone)") { layer = original.layer };
                copia.SetActive(original.activeSelf);
                copia.transform.position = position;
                copia.transform.rotation = rotation;
                foreach (Component c in original.components.Where(c => !(c is Transform)))
                {
                    Component nuevo = c.Copy();
                    if (nuevo is MonoBehaviour m) m.started = false;
                    Attach(copia, nuevo);
                }
            });
            return copia;
        }

        internal static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Rutina { dueño = owner, pasos = routine };
            rutinas.Add(r);
            Avanzar(r);
        }

        // Stops every run of that same enumerator; started again, it goes on where it stopped.
        internal static void StopCoroutine(IEnumerator routine) => rutinas.RemoveAll(r => r.pasos == routine);

        static void Avanzar(Rutina r)
        {
            r.esperado = 0;
            r.cuadro = cuadro;
            bool sigue = false;
            try { sigue = r.pasos.MoveNext(); }
            catch (Exception e) { Console.WriteLine(e); }
            if (!sigue) rutinas.Remove(r);
        }

        // Calls a script's message method, public or not; an exception is printed and the frame
        // goes on, as in Unity's console.
        internal static void Call(MonoBehaviour script, string nombre, params object[] args)
        {
            Type tipo = script.GetType();
            if (!metodos.TryGetValue((tipo, nombre), out MethodInfo metodo))
                metodos[(tipo, nombre)] = metodo = tipo.GetMethod(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (metodo == null || script.destroyed) return;
            try { metodo.Invoke(script, args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Drops every object not kept by DontDestroyOnLoad and builds the named scene.
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
