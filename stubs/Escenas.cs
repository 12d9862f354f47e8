// Stand-in for the Unity scene and prefab files, which are not written as Unity files: per
// scene, by build index, the named objects that the scripts look up or hit, with the components
// they use, the public fields the Inspector would set and a position for each collider. Board
// cells are the points x,y with x, y in 0..6; every other touch target stands outside that
// square at its own point. Sprites are blank placeholders named as the scripts name them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Escenas
{
    public static string[] nombres = { "Titulo", "Carrera", "Busqueda", "Jornada", "SeleccionRestaurante", "Tienda", "Opciones", "Competi" };

    public static void Construir(int indice)
    {
        Camara();
        // An index with no case leaves a scene holding only the camera, whereas Unity refuses to
        // load a scene index that is not in the build.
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
        // No Canvas is made for it, whereas in Unity a Text or Image draws only under a Canvas;
        // here the object stands alone at the default point.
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

    /// <summary>A touch target at x,y, drawn with the sprite of that name, else of its own.</summary>
    static GameObject Boton(string nombre, float x, float y, string sprite = null)
    {
        GameObject g = Objeto(nombre, x, y);
        g.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(sprite ?? nombre);
        g.AddComponent<BoxCollider2D>();
        return g;
    }

    /// <summary>Hidden and not touchable till a script shows it.</summary>
    static GameObject Oculto(GameObject g)
    {
        g.GetComponent<SpriteRenderer>().enabled = false;
        g.GetComponent<BoxCollider2D>().enabled = false;
        return g;
    }

    static void Camara()
    {
        GameObject g = Objeto("Main Camera");
        g.tag = "MainCamera";
        g.AddComponent<Camera>();
        g.AddComponent<AudioSource>();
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
        string[] ingredientes = { "Pan", "Carne", "Lechuga", "Tomate", "Queso", "Bacon", "Mostaza", "Ketchup", "Cebolla", "Pepino", "Huevo", "Barbacoa", "Jamon", "Guacamole" };
        for (int i = 0; i < ingredientes.Length; i++)
        {
            string n = i == 0 ? "" : " " + i;
            Boton("Ing" + n, 10 + 2 * i, 20, ingredientes[i] + "A").tag = "Ingrediente";
            Texto("IngC" + n);
            if (i >= 2)
                Imagen("Can" + n, "Candado");
        }
        GameObject.Find("Ing 3").AddComponent<Agrande>();
        string[,] botones = {
            { "J", "BotonATrabajar" }, { "C", "BotonCompeticion" }, { "G1", "Recursos" }, { "G2", "Huerta" },
            { "G3", "Salsas" }, { "G4", "Animal" }, { "P", "LeaderBoardsMulti" }, { "Logros", "LogrosMulti" },
            { "Tienda", "TiendaMulti" }, { "Opciones", "OpcionesMulti" }, { "BotonSalir", "SalirYaMulti" },
            { "MoreEnergy", null }, { "RecetarioIcono", null }, { "RecetarioIcono2", null } };
        for (int i = 0; i < botones.GetLength(0); i++)
            Boton(botones[i, 0], 10 + 2 * i, 10, botones[i, 1]);
        foreach (string nombre in new[] { "J", "G1", "G2", "Tienda" })
            GameObject.Find(nombre).AddComponent<Agrande>();
        Receta(40, 10);
        Mascota("Burgy").transform.parent = Objeto("Mascota").transform;
        Imagen("Bocadillo").gameObject.AddComponent<Agrande>();
        Imagen("Rayo").gameObject.AddComponent<Agrande>();
        Dibujo("mas");
        foreach (string nombre in new[] { "Texto", "Info", "Dinero", "Energia", "EnergiaExp", "MisionText", "PrimerTexto" })
            Texto(nombre);
        Texto("Precio5", "100");
        Imagen("Peseto 5", "Peseto");
        Imagen("Cartel", "CartelMedievo");
        Imagen("MisionImage");
        Imagen("Recetario");
        Imagen("Recetario2", "RecetarioS");
        Objeto("Fondo Bosque").AddComponent<AudioSource>();
    }

    /// <summary>The sounds of a piece joining a chain and of a chain taken.</summary>
    static AudioClip[] Sonidos()
    {
        return new[] { (AudioClip)Resources.Load("golpito"), (AudioClip)Resources.Load("TITITI") };
    }

    static void Busqueda()
    {
        GameObject tablero = Objeto("Tablero", 0, 0);
        tablero.AddComponent<AudioSource>();
        tablero.AddComponent<LineRenderer>();
        tablero.AddComponent<BusquedaManager>().mascota = Mascota("Mascota");
        tablero.AddComponent<TouchManager>().audios = Sonidos();
        Dibujo("fotoAyuda", false);
        Texto("Text");
        Imagen("I1");
        Texto("T1");
        Boton("BotonSalir", 10, 10, "SalirMulti");
        Boton("BotonAyuda", 12, 10, "HelpMulti");
    }

    /// <summary>
    /// What a work day and the competition share: the board object with TouchManager2, sound and
    /// line, the HUD, the particles and the buttons.
    /// </summary>
    static GameObject Ronda()
    {
        GameObject tablero = Objeto("Tablero", 0, 0);
        tablero.AddComponent<AudioSource>();
        tablero.AddComponent<LineRenderer>();
        tablero.AddComponent<TouchManager2>().audios = Sonidos();
        Objeto("Moneis").AddComponent<ParticleSystem>();
        Objeto("Confeti").AddComponent<ParticleSystem>();
        Texto("Descubierta").enabled = false;
        Imagen("NewBurger").enabled = false;
        Imagen("Recetario");
        Imagen("Recetario2", "RecetarioS");
        Dibujo("fotoAyuda", false);
        Texto("Dinero");
        Texto("Tiempo");
        Imagen("Barra");
        Boton("BotonStart", 10, 10, "Empezar");
        Boton("BotonReset", 12, 10);
        Boton("BotonSalir", 14, 10, "SalirMulti");
        Boton("BotonAyuda", 16, 10, "HelpMulti");
        return tablero;
    }

    static void Jornada()
    {
        JornadaManager jornada = Ronda().AddComponent<JornadaManager>();
        jornada.cam = GameObject.Find("Main Camera");
        jornada.mascota = Mascota("Mascota");
        jornada.item = Prefab("Ingrediente");
        jornada.dineros = GameObject.Find("Dinero").GetComponent<Text>();
        jornada.tiempo = GameObject.Find("Tiempo").GetComponent<Text>();
        jornada.fotoAyuda = GameObject.Find("fotoAyuda").GetComponent<SpriteRenderer>();
        jornada.barra = GameObject.Find("Barra").GetComponent<Image>();
        jornada.GoldIcon = Dibujo("GoldIcon");
        jornada.moro = Texto("Oro");
        jornada.misionImage = Imagen("MisionImage");
        jornada.misionText = Texto("MisionText");
        Imagen("Bocata", "CartelMedievo");
        Boton("RecetarioIcono", 18, 10).AddComponent<Agrande>();
        Receta(20, 10);
    }

    static void SeleccionRestaurante()
    {
        ElegirRestaurante eleccion = Objeto("Restaurantes").AddComponent<ElegirRestaurante>();
        eleccion.cam = GameObject.Find("Main Camera");
        eleccion.pajaro = Prefab("Pajaro", Pajaro);
        Dibujo("mas");
        foreach (string nombre in new[] { "Dinero", "Info", "Energia", "EnergiaExp" })
            Texto(nombre);
        Boton("BotonSalir", 10, 10, "SalirMulti");
        Boton("Hamburgueseria", 12, 10);
        Boton("MoreEnergy", 14, 10);
    }

    /// <summary>A filling of a custom burger: a piece that cycles its ingredient when tapped, hidden till its slot opens.</summary>
    static GameObject Casero(string nombre, float x, float y)
    {
        GameObject g = Oculto(Boton(nombre, x, y));
        g.AddComponent<Ingrediente>();
        return g;
    }

    /// <summary>An upgrade for sale, tagged "Item".</summary>
    static void Mejora(string nombre, int mejora, int precioPorNivel, float x)
    {
        GameObject g = Boton(nombre, x, 18);
        g.tag = "Item";
        Item item = g.AddComponent<Item>();
        item.mejora = mejora;
        item.precioPorNivel = precioPorNivel;
        item.bonus = 1;
    }

    static void Tienda()
    {
        GameObject g = Objeto("Tienda");
        Tienda tienda = g.AddComponent<Tienda>();
        g.AddComponent<AudioSource>();
        tienda.cam = GameObject.Find("Main Camera");
        tienda.panes = new[] { "Pan A1", "Pan A2", "Pan B1", "Pan B2", "Pan C1", "Pan C2" }.Select(n => Dibujo(n, false)).ToArray();
        tienda.carteles = new[] { "Cartel A", "Cartel B", "Cartel C" }.Select(n => Dibujo(n, false)).ToArray();
        tienda.checkButtons = new[] { Oculto(Boton("CheckA", 10, 16)), Oculto(Boton("CheckB", 12, 16)), Oculto(Boton("CheckC", 14, 16)) };
        tienda.caseroA = Casero("CaseroA", 10, 14);
        tienda.caserosB = new[] { Casero("CaseroB1", 12, 14), Casero("CaseroB2", 14, 14) };
        tienda.caserosC = new[] { Casero("CaseroC1", 16, 14), Casero("CaseroC2", 18, 14), Casero("CaseroC3", 20, 14) };
        Mejora("Mejora0", 0, 70, 10);
        Mejora("Mejora1", 1, 100, 12);
        Mejora("Mejora2", 2, 60, 14);
        Mejora("energias", 3, 50, 16);
        for (int i = 1; i <= 3; i++)
        {
            Texto("Info" + i, "DESBLOQUEA CONSIGUIENDO MÁS DE " + new[] { 200, 500, 1000 }[i - 1] + " PUNTOS EN EL MODO COMPETICIÓN");
            Boton("BotonC" + i, 8 + 2 * i, 12, "Crear");
        }
        foreach (string nombre in new[] { "DineroI", "Dinero", "Energia", "Dinero 1", "Dinero 2", "Dinero 3", "Dinero 4", "EnergiaExp", "Info", "nivelM0", "nivelM1", "nivelM2", "nivelM3" })
            Texto(nombre);
        Imagen("PesetoI", "Peseto");
        Dibujo("FotoAyuda", false);
        Boton("IngExpansion", 10, 10);
        Boton("BotonD", 12, 10, "VerVideo");
        Boton("BotonE", 14, 10, "VerVideo");
        Boton("BotonSalir", 16, 10, "SalirMulti");
        Boton("ayuda", 18, 10, "HelpMulti");
        Boton("MoreEnergy", 20, 10);
    }

    static void Opciones()
    {
        Objeto("Opciones").AddComponent<Opciones>();
        string[] opciones = { "Musica", "Sonido", "Idioma" };
        for (int i = 0; i < opciones.Length; i++)
            Boton(opciones[i], 10 + 2 * i, 10).AddComponent<Text>();
        Boton("BotonSalir", 16, 10, "SalirMulti");
    }

    static void Competi()
    {
        Competicion competicion = Ronda().AddComponent<Competicion>();
        competicion.barra = GameObject.Find("Barra").GetComponent<Image>();
        for (int i = 0; i < 14; i++)
            competicion.precios.Add(Texto("Precio " + i));
        Texto("Mejor");
        Texto("Combo");
    }
}
