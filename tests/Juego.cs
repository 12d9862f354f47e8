using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and Inventario keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the player does, on a Spanish machine, and drives it.</summary>
static class Juego
{
    static Dictionary<FieldInfo, object> inicial = new Dictionary<FieldInfo, object>();

    /// <summary>Every static of the game and the engine as a fresh process has it, kept before any test runs.</summary>
    [ModuleInitializer]
    internal static void Guardar()
    {
        foreach (Type t in typeof(Inventario).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
                inicial[f] = Copia(f.GetValue(null));
    }

    /// <summary>A fresh copy of a collection, so that what the game adds to it does not stay.</summary>
    static object Copia(object valor)
    {
        if (valor is Array a)
            return a.Clone();
        if (valor is ICollection && !(valor is Array))
            return Activator.CreateInstance(valor.GetType(), valor);
        return valor;
    }

    /// <summary>
    /// A fresh process: every static of the game and the engine back to its first value. The
    /// saved prefs stay only when asked, as they would on disk.
    /// </summary>
    public static void Reiniciar(bool conservarPrefs = false)
    {
        string archivo = Path.Combine(Path.GetTempPath(), "prefs-pruebas.txt");
        if (!conservarPrefs)
            File.Delete(archivo);
        foreach (KeyValuePair<FieldInfo, object> f in inicial)
            f.Key.SetValue(null, Copia(f.Value));
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentUICulture = new CultureInfo("es-ES");
        PlayerPrefs.Abrir(archivo);
    }

    /// <summary>A new start, then a tap on the title: the menu, ready for taps.</summary>
    public static void AlMenu(bool conservarPrefs = false)
    {
        Reiniciar(conservarPrefs);
        Motor.Arrancar();
        Tocar("Fondo");
    }

    /// <summary>A saved game made from a new one, changed by cambiar, read back on a new start.</summary>
    public static void PartidaGuardada(Action cambiar)
    {
        AlMenu();
        cambiar();
        Inventario.Guardar();
        Motor.Salir();
        AlMenu(conservarPrefs: true);
    }

    /// <summary>A tap, then the frames that the player runs after it.</summary>
    public static void Tocar(string nombre)
    {
        Motor.Tocar(GameObject.Find(nombre).transform.position);
        Motor.Correr(0.6f);
    }

    public static void Arrastrar(params Vector2[] puntos)
    {
        Motor.Arrastrar(puntos);
        Motor.Correr(0.6f);
    }

    public static string Texto(string nombre) { return GameObject.Find(nombre).GetComponent<UnityEngine.UI.Text>().text; }

    /// <summary>No message or coroutine has thrown.</summary>
    public static void SinErrores() { Assert.DoesNotContain(Motor.registro, l => l.Contains("Exception") || l.StartsWith("Error")); }

    /// <summary>Sets one of a script's private fields, as the Inspector or a long round would.</summary>
    public static void Poner(object o, string campo, object valor)
    {
        o.GetType().GetField(campo, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, valor);
    }
}

static class Tablero
{
    /// <summary>Puts ingredient tipo on cell x,y of the running round's board.</summary>
    public static void Celda(int x, int y, int tipo)
    {
        GameObject tablero = GameObject.Find("Tablero");
        GameObject[,] panel = tablero.GetComponent<JornadaManager>() != null ? tablero.GetComponent<JornadaManager>().panel : tablero.GetComponent<Competicion>().panel;
        panel[x, y].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[tipo]);
    }

    /// <summary>With bread at weight 0, a thousand rolls of the round's weighted draw never give bread.</summary>
    public static void SinPan(Func<int> randomPonderado)
    {
        Inventario.tipos[0].prob = 0;
        for (int i = 0; i < 1000; i++)
            Assert.NotEqual(0, Inventario.escenario.ingredientes[randomPonderado()].indice);
    }

    /// <summary>Lays the burger up column x from row 0, then chains it.</summary>
    public static void Hamburguesa(int x, params int[] capas)
    {
        Vector2[] puntos = new Vector2[capas.Length];
        for (int y = 0; y < capas.Length; y++)
        {
            Celda(x, y, capas[y]);
            puntos[y] = new Vector2(x, y);
        }
        Juego.Arrastrar(puntos);
    }
}
