// The start: a console host for the stand-in engine. It loads scene 0, then takes one command a
// line (tocar, arrastrar, esperar, ver, salir) and runs the frames that each needs; what
// Debug.Log says is printed as it comes. The prefs live in PlayerPrefs.txt in this folder.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Jugador
{
    /// <summary>Frames run after each command, so that pieces settle and timers move on.</summary>
    const float despues = 0.6f;

    public static void Main()
    {
        // Numbers are written as Unity writes them; the language still follows the machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Motor.alAnotar = Console.WriteLine;
        PlayerPrefs.Abrir("PlayerPrefs.txt");
        Motor.Arrancar();
        string linea;
        while ((linea = Console.ReadLine()) != null)
        {
            string[] partes = linea.Trim().Split(' ', 2);
            string resto = partes.Length > 1 ? partes[1].Trim() : "";
            switch (partes[0])
            {
                case "tocar":
                    GameObject g = GameObject.Find(resto);
                    if (g == null)
                    {
                        Console.WriteLine("No hay ningún objeto llamado " + resto);
                        continue;
                    }
                    Motor.Tocar(g.transform.position);
                    Motor.Correr(despues);
                    break;
                case "arrastrar":
                    Motor.Arrastrar(resto.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Punto).ToArray());
                    Motor.Correr(despues);
                    break;
                case "esperar":
                    Motor.Correr(float.Parse(resto, CultureInfo.InvariantCulture));
                    break;
                case "ver":
                    Ver();
                    break;
                case "salir":
                    Motor.Salir();
                    return;
                case "":
                    break;
                default:
                    Console.WriteLine("Órdenes: tocar NOMBRE, arrastrar X,Y X,Y ..., esperar S, ver, salir");
                    break;
            }
        }
        Motor.Salir();
    }

    static Vector2 Punto(string xy)
    {
        string[] c = xy.Split(',');
        return new Vector2(float.Parse(c[0], CultureInfo.InvariantCulture), float.Parse(c[1], CultureInfo.InvariantCulture));
    }

    static void Ver()
    {
        Console.WriteLine("escena " + Application.loadedLevel + " " + Escenas.nombres[Application.loadedLevel]);
        foreach (GameObject g in Motor.Vivos())
        {
            foreach (Text t in g.componentes.OfType<Text>().Where(t => t.enabled))
                Console.WriteLine(g.name + " = " + t.text);
            foreach (SpriteRenderer s in g.componentes.OfType<SpriteRenderer>().Where(s => s.enabled && s.sprite != null && s.color.a > 0))
                Console.WriteLine(g.name + " [" + s.sprite.name + "]");
            foreach (Image i in g.componentes.OfType<Image>().Where(i => i.enabled && i.sprite != null && i.color.a > 0))
                Console.WriteLine(g.name + " [" + i.sprite.name + "]");
        }
    }
}
