// Stand-in for the Unity scene and prefab files, which are not written as Unity files: per
// scene, by build index, the named objects that the scripts look up or hit, with the components
// they use, the public fields the Inspector would set and a position for each collider. Board
// cells are the points x,y with x, y in 0..6; every other touch target stands outside that
// square at its own point. Sprites are blank placeholders named as the scripts name them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Escenas
{
    public static string[] nombres = { "Titulo", "Carrera", "Busqueda", "Jornada", "SeleccionRestaurante", "Tienda", "Opciones", "Competi" };

    public static void Construir(int indice)
    {
        Camara();
        switch (indice)
        {
            case 0: Titulo(); break;
            case 1: Carrera(); break;
            case 2: Busqueda(); break;
            case 3: Jornada(); break;
            case 4: SeleccionRestaurante(); break;
            case 5: Tienda(); break;
            case 6: Opciones(); break;
            case 7: Competi(); break;
        }
    }

    /// <summary>The prefabs that Resources.Load finds by name.</summary>
    public static GameObject Prefab(string nombre)
    {
        switch (nombre)
        {
            case "Ingrediente": return Prefab(nombre, Ingrediente);
            case "Dedo": return Prefab(nombre, Dedo);
            default: return null;
        }
    }

    static GameObject Prefab(string nombre, System.Func<GameObject> construir)
    {
        return new GameObject(nombre, false) { fabrica = construir };
    }

    static GameObject Ingrediente()
    {
        GameObject g = Objeto("Ingrediente", 0, 0);
        g.AddComponent<Ingrediente>();
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<BoxCollider2D>().size = new Vector2(0.9f, 0.9f);
        Texto("Cantidad").transform.parent = g.transform;
        return g;
    }

    static GameObject Dedo()
    {
        GameObject g = Objeto("Dedo");
        g.AddComponent<Dedal>();
        g.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Dedo");
        return g;
    }

    static GameObject Pajaro()
    {
        GameObject g = Objeto("Pajaro");
        g.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Pajaro");
        g.AddComponent<Rigidbody2D>();
        return g;
    }

    static GameObject Objeto(string nombre, float x = -20, float y = -20)
    {
        GameObject g = new GameObject(nombre);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static Text Texto(string nombre, string texto = " ")
    {
        Text t = Objeto(nombre).AddComponent<Text>();
        t.text = texto;
        return t;
    }

    static Image Imagen(string nombre, string sprite = null)
    {
        Image i = Objeto(nombre).AddComponent<Image>();
        i.sprite = Resources.Load<Sprite>(sprite ?? nombre);
        return i;
    }

    static SpriteRenderer Dibujo(string nombre, bool visible = true)
    {
        SpriteRenderer s = Objeto(nombre).AddComponent<SpriteRenderer>();
        s.sprite = Resources.Load<Sprite>(nombre);
        s.enabled = visible;
        return s;
    }

    /// <summary>A touch target at x,y, drawn with a sprite of its own name.</summary>
    static GameObject Boton(string nombre, float x, float y, bool visible = true)
    {
        GameObject g = Objeto(nombre, x, y);
        SpriteRenderer s = g.AddComponent<SpriteRenderer>();
        s.sprite = Resources.Load<Sprite>(nombre);
        s.enabled = visible;
        g.AddComponent<BoxCollider2D>().enabled = visible;
        return g;
    }

    static GameObject Camara()
    {
        GameObject g = Objeto("Main Camera");
        g.tag = "MainCamera";
        g.AddComponent<Camera>();
        g.AddComponent<AudioSource>();
        return g;
    }

    static GameObject Mascota(string nombre)
    {
        GameObject g = Objeto(nombre);
        g.AddComponent<Animation>();
        return g;
    }

    /// <summary>Receta, with the recipe picture's two sprites as its children.</summary>
    static void Receta(float x, float y)
    {
        GameObject receta = Objeto("Receta", x, y);
        receta.AddComponent<BoxCollider2D>();
        Dibujo("RecetaFondo", false).transform.parent = receta.transform;
        Dibujo("RecetaDibujo", false).transform.parent = receta.transform;
    }

    static void Titulo()
    {
        Dibujo("Fondo").gameObject.AddComponent<Fondo>();
        GameObject inventario = Objeto("InventoryManager");
        inventario.AddComponent<Inventario>();
        inventario.AddComponent<MenuCarrera>().tiempo = 0.5f;
        inventario.AddComponent<Energias>();
        inventario.AddComponent<AudioSource>();
    }

    static void Carrera()
    {
    }

    static void Busqueda()
    {
    }

    static void Jornada()
    {
    }

    static void SeleccionRestaurante()
    {
    }

    static void Tienda()
    {
    }

    static void Opciones()
    {
    }

    static void Competi()
    {
    }
}
