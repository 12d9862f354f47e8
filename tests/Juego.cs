using System;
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
    /// <summary>
    /// A fresh process: every static of the game and the engine back to its first value. The
    /// saved prefs stay only when asked, as they would on disk.
    /// </summary>
    public static void Reiniciar(bool conservarPrefs = false)
    {
        string archivo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prefs-pruebas.txt");
        if (!conservarPrefs)
            System.IO.File.Delete(archivo);
        foreach (Type t in typeof(Inventario).Assembly.GetTypes().Where(t => t.TypeInitializer != null && !t.ContainsGenericParameters))
            t.TypeInitializer.Invoke(null, null);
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

    public static void Tocar(string nombre)
    {
        Motor.Tocar(GameObject.Find(nombre).transform.position);
        Motor.Correr(1);
    }

    public static void Arrastrar(params Vector2[] puntos)
    {
        Motor.Arrastrar(puntos);
        Motor.Correr(1);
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
