/*
 * Drives the shop, scene 5, on a game past the tutorial: buying upgrades, and making homemade
 * burgers whose slots are saved and read back after a restart. Each test sets money or records
 * through Tienda before the shop opens.
 */
using UnityEngine;
using Xunit;
using static Juego;

public class TiendaTests
{
    /// <summary>After the tutorial, changed by cambiar, in the shop.</summary>
    static void Tienda(System.Action cambiar)
    {
        PartidaGuardada(() =>
        {
            Inventario.tuto = 10;
            cambiar();
        });
        Tocar("Tienda");
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void UnaMejoraSeCompraSoloConDineroSuficiente()
    {
        // With 500 coins, upgrades 0 and 2 cost 70 and 60, each going to level 1.
        Tienda(() => Inventario.dinero = 500);
        Tocar("Mejora0");
        Tocar("Mejora2");
        Motor.Correr(1);
        Assert.Equal(500 - 70 - 60, Inventario.dinero);
        Assert.Equal("1", Texto("nivelM0"));
        Assert.Equal("1", Texto("nivelM2"));
        Assert.Equal("120", Texto("Dinero 3"));
        // With 5 coins upgrade 1 is refused, leaving its level and the money unchanged.
        Inventario.dinero = 5;
        Tocar("Mejora1");
        Assert.Equal("NO HAY DINERO SUFICIENTE", Texto("Info"));
        Assert.Equal(0, Inventario.mejoras[1]);
        Assert.Equal(5, Inventario.dinero);
    }

    [Fact]
    public void UnaHamburguesaPropiaSeCreaSeGuardaYNoSeRepite()
    {
        // A best over 500 in the competition opens the first two slots. B saved alone reads back
        // with A still empty.
        Tienda(() => Inventario.mejor = 600);
        // BotonC2 opens slot B, the next two taps choose its fillings and CheckB saves it.
        Tocar("BotonC2");
        Tocar("CaseroB1");
        Tocar("CaseroB2");
        Tocar("CheckB");
        Assert.Equal("HAMBURGUESA CREADA", Texto("Info"));
        Motor.Salir();
        AlMenu(conservarPrefs: true);
        Tocar("Tienda");
        Assert.False(GameObject.Find("CaseroA").GetComponent<SpriteRenderer>().enabled);
        // Slot A's filling reads back as indice -1, the empty value.
        Assert.Equal(-1, Inventario.listaRecetas[30].ingredientes[1].indice);
        Tocar("BotonC1");
        // Checking A with no filling chosen is refused as a copy of a burger that already exists,
        // and A stays hidden.
        Tocar("CheckA");
        Assert.Equal("LA HAMBURGUESA YA EXISTE", Texto("Info"));
        Assert.False(GameObject.Find("CaseroA").GetComponent<SpriteRenderer>().enabled);
        Tocar("BotonC1");
        Tocar("CaseroA");
        Tocar("CheckA");
        Assert.Equal("HAMBURGUESA CREADA", Texto("Info"));
        Motor.Salir();
        AlMenu(conservarPrefs: true);
        Tocar("Tienda");
        SpriteRenderer casero = GameObject.Find("CaseroA").GetComponent<SpriteRenderer>();
        Assert.True(casero.enabled);
        // After the restart A shows lettuce, indice 2, and B keeps its tomato.
        Assert.Equal("LechugaA", casero.sprite.name);
        Assert.Equal(2, Inventario.listaRecetas[30].ingredientes[1].indice);
        Assert.Equal("TomateA", GameObject.Find("CaseroB1").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void LasCaserasGuardadasVaciasSeLeenVacias()
    {
        // Every slot saved as -1, as NuevasCaseras leaves them: the game still starts.
        Tienda(() => Inventario.NuevasCaseras());
        Assert.Equal(14, Inventario.misiones.Count);
        Assert.False(GameObject.Find("CaseroC1").GetComponent<SpriteRenderer>().enabled);
        SinErrores();
    }
}
