// Stand-in for Unity's player loop, written from what src/ relies on: scene loading by name,
// Awake, Start, FixedUpdate, Update, OnLevelWasLoaded and OnApplicationQuit, coroutines,
// Destroy at the end of the frame, Instantiate, the frame's touches and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Motor
    {
        /// <summary>Seconds of one frame.</summary>
        public const float paso = 0.02f;

        internal static int escena = -1;
        internal static Touch[] toques = new Touch[0];
        /// <summary>What Debug.Log and the errors have said, in order.</summary>
        public static List<string> registro = new List<string>();
        /// <summary>Told of each line as it is logged.</summary>
        public static Action<string> alAnotar;

        static List<GameObject> vivos = new List<GameObject>();
        static List<GameObject> porDestruir = new List<GameObject>();
        static List<Coroutine> rutinas = new List<Coroutine>();
        static int fotograma;
        static double tiempo;
        static int pendiente = -1;

        /// <summary>Loads scene 0 and runs a few frames.</summary>
        public static void Arrancar()
        {
            Cargar(0, true);
            Correr(0.1f);
        }

        public static IEnumerable<GameObject> Vivos() { return vivos; }

        public static void Correr(float segundos)
        {
            for (long i = (long)Math.Round(segundos / paso); i > 0; i--)
                Fotograma();
        }

        /// <summary>A tap at p: a Began frame, then an Ended frame.</summary>
        public static void Tocar(Vector2 p)
        {
            Fotograma(TouchPhase.Began, p);
            Fotograma(TouchPhase.Ended, p);
        }

        /// <summary>One finger through the points: Began at the first, Moved at each next, Ended at the last.</summary>
        public static void Arrastrar(params Vector2[] puntos)
        {
            Fotograma(TouchPhase.Began, puntos[0]);
            foreach (Vector2 p in puntos.Skip(1))
                Fotograma(TouchPhase.Moved, p);
            Fotograma(TouchPhase.Ended, puntos[puntos.Length - 1]);
        }

        static void Fotograma(TouchPhase fase, Vector2 p)
        {
            toques = new[] { new Touch { phase = fase, position = p } };
            Fotograma();
            toques = new Touch[0];
        }

        public static void Fotograma()
        {
            fotograma++;
            tiempo = fotograma * (double)paso;
            List<MonoBehaviour> todos = Comportamientos(vivos).ToList();
            // Start goes to every behaviour not yet started, disabled ones included; Unity calls
            // Start only once a script is enabled.
            foreach (MonoBehaviour b in todos.Where(b => !b.iniciado))
            {
                b.iniciado = true;
                Mensaje(b, "Start");
            }
            // FixedUpdate runs exactly once per frame here, since every frame is paso long; Unity
            // can run it zero or several times per rendered frame.
            foreach (MonoBehaviour b in todos.Where(b => b.enabled))
                Mensaje(b, "FixedUpdate");
            foreach (MonoBehaviour b in todos.Where(b => b.enabled))
                Mensaje(b, "Update");
            foreach (Coroutine c in rutinas.ToList())
                if (!c.fin && fotograma > c.desde && tiempo + 1e-6 >= c.hasta)
                    Avanzar(c);
            rutinas.RemoveAll(c => c.fin);
            foreach (GameObject g in porDestruir.ToList())
                Quitar(g);
            porDestruir.Clear();
            if (pendiente >= 0)
                Cargar(pendiente, false);
            // The prefs are written at the end of each frame here; Unity writes them on quit or
            // when Save is called.
            PlayerPrefs.Escribir();
        }

        /// <summary>OnApplicationQuit to every live behaviour, then the prefs are written.</summary>
        public static void Salir()
        {
            foreach (MonoBehaviour b in Comportamientos(vivos).ToList())
                Mensaje(b, "OnApplicationQuit");
            PlayerPrefs.Escribir();
        }

        public static void Anotar(string linea)
        {
            registro.Add(linea);
            if (alAnotar != null)
                alAnotar(linea);
        }

        internal static void Error(string linea) { Anotar("Error: " + linea); }

        internal static void CargarEscena(string nombre)
        {
            int indice = Array.IndexOf(Escenas.nombres, nombre);
            if (indice < 0)
                Error("Scene '" + nombre + "' couldn't be loaded because it has not been added to the build settings");
            else
                pendiente = indice;
        }

        static void Cargar(int indice, bool primera)
        {
            pendiente = -1;
            foreach (GameObject g in vivos.Where(g => g.transform.parent == null && !g.conservado).ToList())
                Quitar(g);
            escena = indice;
            int desde = vivos.Count;
            Escenas.Construir(indice);
            Despertar(desde);
            if (!primera)
                foreach (MonoBehaviour b in Comportamientos(vivos).ToList())
                    Mensaje(b, "OnLevelWasLoaded");
        }

        internal static void Registrar(GameObject g) { vivos.Add(g); }

        internal static GameObject Instanciar(GameObject original, Vector3 posicion, Quaternion giro)
        {
            int desde = vivos.Count;
            GameObject copia = original.fabrica();
            copia.transform.position = posicion;
            copia.transform.rotation = giro;
            Despertar(desde);
            return copia;
        }

        internal static void Destruir(GameObject g)
        {
            if (g != null && !porDestruir.Contains(g))
                porDestruir.Add(g);
        }

        static void Quitar(GameObject g)
        {
            foreach (Transform hijo in g.transform.hijos.ToList())
                Quitar(hijo.gameObject);
            g.transform.parent = null;
            vivos.Remove(g);
            foreach (Coroutine c in rutinas.Where(c => c.dueño.gameObject == g))
                c.fin = true;
        }

        static void Despertar(int desde)
        {
            foreach (MonoBehaviour b in Comportamientos(vivos.Skip(desde).ToList()).ToList())
                Mensaje(b, "Awake");
        }

        static IEnumerable<MonoBehaviour> Comportamientos(IEnumerable<GameObject> objetos)
        {
            return objetos.SelectMany(g => g.componentes.OfType<MonoBehaviour>());
        }

        /// <summary>
        /// A component whose class has no parameterless constructor is made without one, and its
        /// public List fields start empty, as Unity's serializer leaves them.
        /// </summary>
        internal static T Crear<T>() where T : Component
        {
            if (typeof(T).GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance<T>();
            T c = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)))
                f.SetValue(c, Activator.CreateInstance(f.FieldType));
            return c;
        }

        static MethodInfo Metodo(Type tipo, string nombre, int parametros)
        {
            for (Type t = tipo; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == nombre && m.GetParameters().Length == parametros)
                        return m;
            return null;
        }

        static void Mensaje(MonoBehaviour b, string nombre)
        {
            try
            {
                Invocar(b, nombre, null);
            }
            catch (Exception e)
            {
                Excepcion(b, nombre, e);
            }
        }

        /// <summary>Calls the method of that name, with value as its one argument when given.</summary>
        internal static object Invocar(MonoBehaviour b, string nombre, object valor)
        {
            MethodInfo m = Metodo(b.GetType(), nombre, valor == null ? 0 : 1);
            try
            {
                return m == null ? null : m.Invoke(b, valor == null ? null : new[] { valor });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        static void Excepcion(MonoBehaviour b, string donde, Exception e)
        {
            Anotar(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + donde + ")");
        }

        internal static Coroutine Rutina(MonoBehaviour dueño, IEnumerator rutina, string nombre)
        {
            Coroutine c = new Coroutine { dueño = dueño, rutina = rutina, nombre = nombre };
            rutinas.Add(c);
            Avanzar(c);
            return c;
        }

        static void Avanzar(Coroutine c)
        {
            try
            {
                if (!c.rutina.MoveNext())
                {
                    c.fin = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.fin = true;
                Excepcion(c.dueño, c.nombre ?? "corrutina", e);
                return;
            }
            WaitForSeconds espera = c.rutina.Current as WaitForSeconds;
            c.desde = fotograma;
            // Any yielded value other than WaitForSeconds, a Coroutine included, resumes on the
            // next frame here; in Unity, yielding a Coroutine waits until that coroutine finishes.
            c.hasta = espera == null ? 0 : tiempo + espera.segundos;
        }

        internal static void Parar(MonoBehaviour dueño, Func<Coroutine, bool> cuales)
        {
            foreach (Coroutine c in rutinas.Where(c => c.dueño == dueño && cuales(c)))
                c.fin = true;
        }
    }
}
