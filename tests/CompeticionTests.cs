using UnityEngine;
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
        Tablero.Hamburguesa(2, pan, carne, carne, pan);
        Assert.Equal("COMBO X1.0", Texto("Combo"));
        Assert.Equal(": 6", Texto("Dinero"));
        Tablero.Hamburguesa(3, pan, carne, pan);
        Assert.Equal("COMBO X1.2", Texto("Combo"));
        Tablero.Hamburguesa(4, pan, carne, pan);
        Assert.Equal("COMBO X1.0", Texto("Combo"));
        Assert.Equal(": 8", Texto("Dinero"));
    }

    [Fact]
    public void UnNuevoRecordSeGuardaAbreLaCreacionYSePublicaEnLaClasificacionDelMenu()
    {
        Competir();
        Poner(GameObject.Find("Tablero").GetComponent<Competicion>(), "dineroCompeti", 250);
        Motor.Correr(92);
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
