using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

public class JornadaTests
{
    const int pan = 0, carne = 1, lechuga = 2;

    /// <summary>A saved game with bread and meat stocked, changed by cambiar, on the menu.</summary>
    static void Partida(System.Action cambiar)
    {
        PartidaGuardada(() =>
        {
            Inventario.contenedores[pan].cantidad = 100;
            Inventario.contenedores[carne].cantidad = 100;
            cambiar();
        });
    }

    /// <summary>After the tutorial: J, then the restaurant, then the start button.</summary>
    static void Trabajar()
    {
        Tocar("J");
        Assert.Equal(4, Application.loadedLevel);
        Tocar("Hamburgueseria");
        Assert.Equal(3, Application.loadedLevel);
        Tocar("BotonStart");
    }

    [Fact]
    public void UnaRecetaPagaYGastaIngredientes()
    {
        Partida(() => Inventario.tuto = 4);
        Tocar("J");
        Assert.Equal(3, Application.loadedLevel);
        Tocar("BotonStart");
        Arrastrar(new Vector2(3, 2), new Vector2(4, 2), new Vector2(5, 2));
        Assert.Equal(16, Inventario.dinero);
        Assert.Equal(": 16", Texto("Dinero"));
        Assert.Equal(118, Inventario.contenedores[pan].cantidad);
        Assert.Equal(119, Inventario.contenedores[carne].cantidad);
        // After a bread chain, a touch that begins off the board chains nothing.
        Tablero.Celda(0, 0, carne);
        Motor.registro.Clear();
        Arrastrar(new Vector2(-1, 0), new Vector2(0, 0));
        SinErrores();
        // While gold lasts a recipe pays double, one gold a recipe.
        Inventario.oro = 2;
        Tablero.Hamburguesa(0, pan, carne, pan);
        Assert.Equal(18, Inventario.dinero);
        Assert.Equal(1, Inventario.oro);
    }

    [Fact]
    public void UnaCadenaQueNoEsRecetaNoPaga()
    {
        // With sound off the cross still shows.
        Partida(() =>
        {
            Inventario.tuto = 4;
            Inventario.sfx = 0;
        });
        Tocar("J");
        Tocar("BotonStart");
        Tablero.Hamburguesa(0, pan, carne, carne, pan);
        Assert.Equal(15, Inventario.dinero);
        Assert.Equal("Equis", GameObject.Find("NewBurger").GetComponent<Image>().sprite.name);
        Assert.Equal(118, Inventario.contenedores[pan].cantidad);
        Assert.Equal(118, Inventario.contenedores[carne].cantidad);
        // Back on the opening bread with two fillings chained, the chain stays and still closes.
        Tablero.Celda(2, 0, pan);
        Tablero.Celda(2, 1, carne);
        Tablero.Celda(3, 1, carne);
        Tablero.Celda(3, 0, pan);
        Arrastrar(new Vector2(2, 0), new Vector2(2, 1), new Vector2(3, 1), new Vector2(2, 0), new Vector2(3, 0));
        Assert.Equal(116, Inventario.contenedores[pan].cantidad);
        Assert.Equal(116, Inventario.contenedores[carne].cantidad);
    }

    [Fact]
    public void UnTipoSinPesoNoSaleEnElTablero()
    {
        Partida(() => Inventario.tuto = 4);
        Tocar("J");
        Tocar("BotonStart");
        Tablero.SinPan(GameObject.Find("Tablero").GetComponent<JornadaManager>().RandomPonderado);
    }

    [Fact]
    public void UnaMisionCumplidaPagaSuPremioUnaVez()
    {
        Partida(() =>
        {
            Inventario.tuto = 10;
            Inventario.contenedores[lechuga].cantidad = 100;
            Inventario.cantidadMision = 9;
        });
        Trabajar();
        int antes = Inventario.dinero;
        Tablero.Hamburguesa(0, pan, carne, lechuga, pan);
        Assert.Equal("¡MISIÓN CUMPLIDA! 10 MONEDAS GANADAS", Texto("MisionText"));
        Motor.Correr(1.5f);
        // The burger's 4 coins and the first mission's 10.
        Assert.Equal(antes + 14, Inventario.dinero);
        Assert.Equal(1, Inventario.mision);
        Assert.Equal("0 DE 15 HAMBURGUESAS DE CARNE, LECHUGA Y TOMATE -> PREMIO: 30 MONEDAS", Texto("MisionText"));
        Motor.Correr(40);
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(antes + 14, Inventario.dinero);
    }

    [Fact]
    public void LaJornadaAcabaConElTiempoYGastaUnaEnergia()
    {
        Partida(() =>
        {
            Inventario.tuto = 10;
            Inventario.energia = 1;
        });
        Tocar("J");
        // A touch off every button of the picker does nothing.
        Motor.registro.Clear();
        Arrastrar(new Vector2(30, 30));
        SinErrores();
        Tocar("Hamburgueseria");
        // The help, closed before the start, leaves one clock.
        Tocar("BotonAyuda");
        Arrastrar(new Vector2(30, 30));
        Tocar("BotonStart");
        Assert.Equal(0, Inventario.energia);
        Motor.Correr(35);
        Assert.Equal(3, Application.loadedLevel);
        Motor.Correr(3);
        Assert.Equal(1, Application.loadedLevel);
        Tocar("J");
        Tocar("Hamburgueseria");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal("NO HAY ENERGÍA SUFICIENTE", Texto("Info"));
    }
}
