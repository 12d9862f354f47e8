// Stand-in for UnityEngine's components, assets and services that src/ calls: renderers,
// colliders and Physics2D, sound, animation, particles, the camera, input, Resources,
// PlayerPrefs, Debug, Application, Handheld and WaitForSeconds. Sound, animation, particles and
// forces are recorded, not played.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Renderer : Behaviour
    {
        Material propio;

        public Material material { get { return propio ?? (propio = new Material()); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class LineRenderer : Renderer
    {
        Vector3[] puntos = new Vector3[0];

        public void SetVertexCount(int count) { Array.Resize(ref puntos, count); }

        public void SetPosition(int index, Vector3 position) { puntos[index] = position; }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Contiene(Vector2 p)
        {
            Vector3 c = transform.position;
            // Only the centre and size count: collider offset, scale and rotation are ignored,
            // unlike Unity, and a point on the edge counts as inside.
            return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            // Only enabled BoxCollider2D components are tested, and the first one found is
            // returned; Unity tests every 2D collider type and, among overlaps, gives the one with
            // the lowest z.
            foreach (GameObject g in Motor.Vivos())
                foreach (BoxCollider2D c in g.componentes.OfType<BoxCollider2D>())
                    if (c.enabled && c.Contiene(point))
                        return c;
            return null;
        }
    }

    public class Rigidbody2D : Component
    {
        Vector2 fuerza;

        /// <summary>
        /// The force is only summed: nothing moves and there is no gravity, unlike a Unity
        /// Rigidbody2D.
        /// </summary>
        public void AddForce(Vector2 force) { fuerza = new Vector2(fuerza.x + force.x, fuerza.y + force.y); }
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        bool sonando;
        AudioClip ultimo;

        public void Play() { sonando = true; }

        public void Stop() { sonando = false; }

        public void PlayOneShot(AudioClip clip) { ultimo = clip; }
    }

    public class Animation : Behaviour
    {
        string actual, siguiente;

        public void Play(string animation) { actual = animation; }

        public void PlayQueued(string animation) { siguiente = animation; }
    }

    public class ParticleSystem : Component
    {
        int emitidas;

        public void Emit(int count) { emitidas += count; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                GameObject g = Motor.Vivos().FirstOrDefault(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
                return g == null ? null : g.GetComponent<Camera>();
            }
        }

        /// <summary>Touches already come in world units.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static int touchCount { get { return Motor.toques.Length; } }
        public static Touch[] touches { get { return Motor.toques; } }
    }

    public class WaitForSeconds
    {
        internal float segundos;

        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    public static class Resources
    {
        static Dictionary<string, Object> cargados = new Dictionary<string, Object>();

        /// <summary>Every sprite is a blank placeholder of that name.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(Sprite))
                return (T)Cache(path, () => new Sprite());
            return Load(path) as T;
        }

        /// <summary>A prefab of that name, else a placeholder sound.</summary>
        public static Object Load(string path)
        {
            // Any path without a prefab yields a placeholder AudioClip cached by path, where Unity
            // returns null for a missing asset.
            return Escenas.Prefab(path) ?? Cache(path, () => new AudioClip());
        }

        static Object Cache(string path, Func<Object> crear)
        {
            Object o;
            if (!cargados.TryGetValue(path, out o))
            {
                o = crear();
                o.name = path;
                cargados[path] = o;
            }
            return o;
        }
    }

    /// <summary>
    /// Kept in memory; the player gives it a file (one key=value a line) that it reads at start
    /// and writes at the end of each frame in which a value changed.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> valores = new Dictionary<string, string>();
        static string archivo;
        static bool cambiado;

        public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static int GetInt(string key)
        {
            int n;
            return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : 0;
        }

        public static void SetString(string key, string value)
        {
            valores[key] = value;
            cambiado = true;
        }

        public static string GetString(string key)
        {
            string v;
            return valores.TryGetValue(key, out v) ? v : "";
        }

        public static bool HasKey(string key) { return valores.ContainsKey(key); }

        public static void Abrir(string ruta)
        {
            archivo = ruta;
            if (File.Exists(ruta))
                foreach (string linea in File.ReadAllLines(ruta))
                    if (linea.Contains('='))
                        valores[linea.Substring(0, linea.IndexOf('='))] = linea.Substring(linea.IndexOf('=') + 1);
        }

        internal static void Escribir()
        {
            if (archivo != null && cambiado)
                File.WriteAllLines(archivo, valores.Select(v => v.Key + "=" + v.Value));
            cambiado = false;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Motor.Anotar(message == null ? "Null" : message.ToString()); }
    }

    public enum SystemLanguage { English, Spanish }

    public static class Application
    {
        public static int loadedLevel { get { return Motor.escena; } }

        /// <summary>The machine's culture: Spanish for es, English otherwise.</summary>
        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English; }
        }

        public static void LoadLevel(string name) { Motor.CargarEscena(name); }
    }

    public enum AndroidActivityIndicatorStyle { Small, Large }

    /// <summary>The phone's loading spinner: nothing to show here.</summary>
    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }

        public static void StartActivityIndicator() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Motor.CargarEscena(sceneName); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }
}
