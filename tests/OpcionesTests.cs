/*
 * Tests the options screen, reached from the menu of a game past the tutorial: the language switch
 * reaching the menu's mission text, and the music and sound switches kept across a restart.
 */
using UnityEngine;
using Xunit;
using static Juego;

public class OpcionesTests
{
    static void Opciones()
    {
        PartidaGuardada(() => Inventario.tuto = 10);
        Tocar("Opciones");
        Assert.Equal(6, Application.loadedLevel);
    }

    [Fact]
    public void ElIdiomaLlegaALasMisiones()
    {
        Opciones();
        Tocar("Idioma");
        Assert.Equal("LANGUAGE: ENGLISH", Texto("Idioma"));
        Tocar("BotonSalir");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("0 OF 10 MEAT AND LETTUCE BURGERS -> PRIZE: 10 COINS", Texto("MisionText"));
    }

    [Fact]
    public void LosInterruptoresSeGuardan()
    {
        Opciones();
        Tocar("Musica");
        Tocar("Sonido");
        Assert.Equal("MÚSICA: NO", Texto("Musica"));
        Assert.Equal("SONIDO: NO", Texto("Sonido"));
        Motor.Salir();
        AlMenu(conservarPrefs: true);
        Assert.Equal(0, Inventario.musica);
        Assert.Equal(0, Inventario.sfx);
        // Language was not touched here and reads back as 0.
        Assert.Equal(0, Inventario.idioma);
    }
}
