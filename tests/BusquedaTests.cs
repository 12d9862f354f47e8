/*
 * Drives the market search board, scene 2, through the stub engine. Most tests reach it from the
 * menu with the tutorial's free trip, and one from a saved game at the 10-coin price. They drag
 * finger paths along row 0 and check the pantry counts, the moves label and the return to scene 1.
 */
using UnityEngine;
using Xunit;
using static Juego;

public class BusquedaTests
{
    /// <summary>The free market trip of the tutorial: bread and meat, with a guided bread chain along row 0.</summary>
    static void Mercado()
    {
        AlMenu();
        Tocar("Texto");
        Tocar("G1");
        Assert.Equal(2, Application.loadedLevel);
    }

    /// <summary>
    /// Points on row 0 at the given columns: Fila(3, 4, 5) gives (3,0), (4,0), (5,0), a drag over
    /// three cells.
    /// </summary>
    static Vector2[] Fila(params int[] columnas)
    {
        Vector2[] puntos = new Vector2[columnas.Length];
        for (int i = 0; i < columnas.Length; i++)
            puntos[i] = new Vector2(columnas[i], 0);
        return puntos;
    }

    [Fact]
    public void UnaCadenaDeTresLlenaLaDespensaYGastaUnMovimiento()
    {
        Mercado();
        // A touch that begins off the board chains nothing.
        Arrastrar(new Vector2(-1, 0), new Vector2(3, 0), new Vector2(4, 0), new Vector2(5, 0));
        SinErrores();
        Arrastrar(Fila(3, 4));
        // After the two-piece drag, the pantry is at 70 and 7 moves are left; the checks below
        // measure the three-piece chain against these.
        Assert.Equal(70, Inventario.contenedores[0].cantidad);
        Assert.Equal("MOVIMIENTOS: 7", Texto("Text"));
        Arrastrar(Fila(3, 4, 5));
        // One unit a piece at mejoras[0] 0.
        Assert.Equal(73, Inventario.contenedores[0].cantidad);
        Assert.Equal("MOVIMIENTOS: 6", Texto("Text"));
        Assert.Equal("73", Texto("T1"));
    }

    [Fact]
    public void UnTipoSinPesoNoSaleEnElMercado()
    {
        Mercado();
        Tablero.SinPan(GameObject.Find("Tablero").GetComponent<BusquedaManager>().RandomPonderado);
    }

    [Fact]
    public void ElSeptimoMovimientoVuelveAlMenu()
    {
        Mercado();
        BusquedaManager busqueda = GameObject.Find("Tablero").GetComponent<BusquedaManager>();
        for (int i = 0; i < 7; i++)
        {
            // Before each of the seven drags, row 0's first three cells are set to tipos[1], so
            // every round is a chain of three.
            for (int x = 0; x < 3; x++)
                busqueda.panel[x, 0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[1]);
            Arrastrar(Fila(0, 1, 2));
        }
        // Three seconds let the board's return to scene 1 run before the checks.
        Motor.Correr(3);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(Inventario.contenedores[1].cantidad.ToString(), Texto("IngC 1"));
        // Seven chains of three are 21 pieces, so the count must be at least 21 above 70; the
        // check allows more.
        Assert.True(Inventario.contenedores[1].cantidad >= 70 + 21);
    }

    [Fact]
    public void TrasElTutorialElMercadoCuestaDiezMonedasYUnaEnergia()
    {
        PartidaGuardada(() =>
        {
            Inventario.tuto = 10;
            Inventario.dinero = 5;
            Inventario.contenedores[0].cantidad = 100;
            Inventario.contenedores[1].cantidad = 100;
        });
        Tocar("G1");
        // With 5 coins, the 10-coin trip is refused and the game stays in scene 1.
        Assert.Equal("NO HAY SUFICIENTE DINERO", Texto("Info"));
        Assert.Equal(1, Application.loadedLevel);
        Inventario.dinero = 30;
        Tocar("G1");
        Assert.Equal(2, Application.loadedLevel);
        // 20 is the 30 coins less the 10-coin fee.
        Assert.Equal(20, Inventario.dinero);
        Assert.Equal(9, Inventario.energia);
    }
}
