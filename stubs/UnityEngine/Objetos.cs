// Stand-in for UnityEngine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform), written from what src/ calls. Motor runs it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string nombre;

        public virtual string name { get { return nombre; } set { nombre = value; } }

        /// <summary>
        /// Only a GameObject is destroyed here, and a component or any other object passed in is
        /// ignored; Unity's Destroy removes a component from its object.
        /// </summary>
        public static void Destroy(Object obj) { Motor.Destruir(obj as GameObject); }

        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).conservado = true; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Motor.Instanciar((GameObject)original, position, rotation);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> componentes = new List<Component>();
        internal bool conservado;
        /// <summary>Only a prefab has it: Instantiate builds each copy with it.</summary>
        internal System.Func<GameObject> fabrica;

        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool enEscena)
        {
            this.name = name;
            transform = new RectTransform { go = this };
            if (enEscena)
                Motor.Registrar(this);
        }

        public static GameObject Find(string name)
        {
            return Motor.Vivos().FirstOrDefault(g => g.name == name);
        }

        public T AddComponent<T>() where T : Component
        {
            // No Awake is sent from here, so a component added at run time outside a scene build
            // or Instantiate never gets one; Unity's AddComponent calls Awake at once.
            T c = Motor.Crear<T>();
            c.go = this;
            componentes.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in componentes)
                if (c is T t)
                    return t;
            return default(T);
        }

        public Component GetComponent(string type)
        {
            return componentes.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> todos = componentes.OfType<T>().ToList();
            foreach (Transform hijo in transform.hijos)
                todos.AddRange(hijo.gameObject.GetComponentsInChildren<T>());
            return todos.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } }
        public override string name { get { return go.name; } set { go.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        // Kept inverted so that a component made without its constructor starts enabled.
        bool apagado;

        public bool enabled { get { return !apagado; } set { apagado = !value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool iniciado;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Motor.Rutina(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            IEnumerator rutina = Motor.Invocar(this, methodName, value) as IEnumerator;
            if (rutina == null)
            {
                Motor.Error("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Motor.Rutina(this, rutina, methodName);
        }

        public void StopCoroutine(string methodName) { Motor.Parar(this, c => c.nombre == methodName); }

        public void StopCoroutine(IEnumerator routine) { Motor.Parar(this, c => c.rutina == routine); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour dueño;
        internal IEnumerator rutina;
        internal string nombre;
        internal int desde;
        internal double hasta;
        internal bool fin;
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field, so moving a parent leaves its children where they were; in Unity children
        /// follow their parent.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        internal List<Transform> hijos = new List<Transform>();
        Transform padre;

        /// <summary>
        /// Write-only here; Unity's eulerAngles can also be read.
        /// </summary>
        public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }

        public Transform parent
        {
            get { return padre; }
            set
            {
                if (padre != null)
                    padre.hijos.Remove(this);
                padre = value;
                if (padre != null)
                    padre.hijos.Add(this);
            }
        }

        public int childCount { get { return hijos.Count; } }

        public Transform GetChild(int index) { return hijos[index]; }

        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
    }

    public class RectTransform : Transform { }
}
