using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

public class CompeticionTests
{
    const int pan = 0, carne = 1, lechuga = 2;

    /// <summary>After the tutorial with bread, meat and lettuce stocked: C, then the start button.</summary>
    static void Competir()
    {
        PartidaGuardada(() =>
        {
            Inventario.tuto = 10;
            Inventario.dinero = 150;
            for (int i = pan; i <= lechuga; i++)
                Inventario.contenedores[i].cantidad = 100;
        });
        Tocar("C");
        Assert.Equal(7, Application.loadedLevel);
        Assert.Equal(50, Inventario.dinero);
        // The help, closed by a touch off every button before the start.
        Tocar("BotonAyuda");
        Arrastrar(new Vector2(30, 30));
        Tocar("BotonStart");
    }

    [Fact]
    public void ElComboSubeConOtraRecetaYVuelveAUnoConLaMisma()
    {
        Competir();
        Tablero.Hamburguesa(0, pan, carne, pan);
        Assert.Equal("COMBO X1.0", Texto("Combo"));
        Assert.Equal(": 1", Texto("Dinero"));
        // Another recipe, of another length: 0.1 and 0.1 more; 4 × 1.2 rounds to 5.
        Tablero.Hamburguesa(1, pan, carne, lechuga, pan);
        Assert.Equal("COMBO X1.2", Texto("Combo"));
        Assert.Equal(": 6", Texto("Dinero"));
        // With sound off the cross still shows.
        Inventario.sfx = 0;
        Tablero.Hamburguesa(2, pan, carne, carne, pan);
        Assert.Equal("COMBO X1.0", Texto("Combo"));
        Assert.Equal(": 6", Texto("Dinero"));
        Assert.Equal("Equis", GameObject.Find("NewBurger").GetComponent<Image>().sprite.name);
        Tablero.Hamburguesa(3, pan, carne, pan);
        Assert.Equal("COMBO X1.2", Texto("Combo"));
        Tablero.Hamburguesa(4, pan, carne, pan);
        Assert.Equal("COMBO X1.0", Texto("Combo"));
        Assert.Equal(": 8", Texto("Dinero"));
    }

    [Fact]
    public void UnTipoSinPesoNoSaleEnLaCompeticion()
    {
        Competir();
        Tablero.SinPan(GameObject.Find("Tablero").GetComponent<Competicion>().RandomPonderado);
    }

    [Fact]
    public void UnNuevoRecordSeGuardaAbreLaCreacionYSePublicaEnLaClasificacionDelMenu()
    {
        Competir();
        Poner(GameObject.Find("Tablero").GetComponent<Competicion>(), "dineroCompeti", 250);
        // One clock: the round still runs after a minute.
        Motor.Correr(60);
        Assert.Equal(7, Application.loadedLevel);
        Assert.DoesNotContain(Motor.registro, l => l.Contains("(Competicion."));
        Motor.Correr(32);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(250, Inventario.mejor);
        Assert.Equal(1, Inventario.crear);
        Assert.Equal(250, PlayerPrefs.GetInt("Mejor"));
        Assert.Contains("Play Games, clasificación LEADERBOARD_PUNTUACIONES_ID: 250", Motor.registro);
        // The menu's P opens the same board.
        Motor.registro.Clear();
        Tocar("P");
        Assert.Contains("Play Games, clasificación LEADERBOARD_PUNTUACIONES_ID: 250", Motor.registro);
    }
}
