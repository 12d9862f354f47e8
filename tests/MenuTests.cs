/*
 * Drives the menu on a new or saved game: the mascot's first lines, the starting money and energy,
 * the tutorial steps and what the saved prefs bring back. Motor.Salir followed by AlMenu with kept
 * prefs stands for quitting and opening the game again.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

public class MenuTests
{
    [Fact]
    public void NuevaPartidaAbreElMenuConLaMascota()
    {
        AlMenu();
        Assert.Equal(1, Application.loadedLevel);
        Assert.StartsWith("¡HOLA! SOY BURGY", Texto("Texto"));
        Assert.Equal(" : 15", Texto("Dinero"));
        Assert.Equal(" : 10", Texto("Energia"));
        Tocar("Texto");
        Assert.StartsWith("PARA EMPEZAR NUESTRA MISIÓN", Texto("Texto"));
        SinErrores();
    }

    [Fact]
    public void PartidaGuardadaSeLeeAlVolver()
    {
        AlMenu();
        Tocar("Texto");
        // Tapping G1 at this point moves the tutorial to step 2 and saves it, as the check after
        // the restart shows.
        Tocar("G1");
        Motor.Salir();
        AlMenu(conservarPrefs: true);
        Assert.Equal(2, Inventario.tuto);
        Assert.StartsWith("INTENTA OBTENER AL MENOS 100", Texto("Texto"));
        // The second carne container keeps the new game's stock.
        Assert.Equal(0, Inventario.contenedores[15].cantidad);
    }

    [Fact]
    public void IngredienteConStockSeBloqueaYSeDesbloqueaYElTutorialAcabaTrasVolver()
    {
        PartidaGuardada(() =>
        {
            Inventario.tuto = 8;
            Inventario.contenedores[3].cantidad = 120;
        });
        // At step 8 a tap on ingredient 3, stocked at 120, locks its container, shows its lock
        // image and moves to step 9, all written to prefs at once.
        Tocar("Ing 3");
        Assert.True(Inventario.contenedores[3].bloqueado);
        Assert.Equal(1f, GameObject.Find("Can 3").GetComponent<Image>().color.a);
        Assert.Equal(9, Inventario.tuto);
        Assert.Equal(1, PlayerPrefs.GetInt("Can3"));
        Assert.Equal(9, PlayerPrefs.GetInt("Tuto"));
        // Back at step 9, the mascot says its last phrase, and the next tap ends the tutorial.
        Motor.Salir();
        AlMenu(conservarPrefs: true);
        Assert.StartsWith("¡PERFECTO, YA LO TIENES!", Texto("Texto"));
        Tocar("Ing 3");
        Assert.Equal(10, Inventario.tuto);
        Assert.Equal(" ", Texto("Texto"));
        Assert.False(Inventario.contenedores[3].bloqueado);
        Assert.Equal(0f, GameObject.Find("Can 3").GetComponent<Image>().color.a);
        SinErrores();
    }
}
