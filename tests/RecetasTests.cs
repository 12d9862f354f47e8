/*
 * Unit tests of the recipe and mission checks, built directly with no game running.
 */
using System.Collections.Generic;
using Xunit;

public class RecetasTests
{
    static TipoIngrediente pan = new TipoIngrediente("Pan", 10, 0, null);
    static TipoIngrediente carne = new TipoIngrediente("Carne", 10, 1, null);
    static TipoIngrediente lechuga = new TipoIngrediente("Lechuga", 10, 2, null);

    /// <summary>
    /// Builds a recipe from the layers bottom to top, handing it both their indice list and the
    /// types themselves.
    /// </summary>
    static Receta Hamburguesa(params TipoIngrediente[] capas)
    {
        List<int> indices = new List<int>();
        foreach (TipoIngrediente t in capas)
            indices.Add(t.indice);
        return new Receta(indices, new List<TipoIngrediente>(capas), "Prueba", 4, false);
    }

    [Fact]
    public void EsIgualPideLosMismosIngredientesEnElMismoOrden()
    {
        Receta r = Hamburguesa(pan, carne, lechuga, pan);
        // Copies of the types, as the board hands them out, count by indice.
        Assert.True(r.EsIgual(new List<TipoIngrediente> { new TipoIngrediente("Pan", 0, 0, null), carne, lechuga, pan }));
        // Swapped fillings, a missing layer and an extra layer each fail, so order and length both
        // matter.
        Assert.False(r.EsIgual(new List<TipoIngrediente> { pan, lechuga, carne, pan }));
        Assert.False(r.EsIgual(new List<TipoIngrediente> { pan, carne, pan }));
        Assert.False(r.EsIgual(new List<TipoIngrediente> { pan, carne, lechuga, lechuga, pan }));
    }

    [Fact]
    public void MisionCumplidaAlLlegarASuCantidad()
    {
        Mision m = new Mision(false, 10, Hamburguesa(pan, carne, pan), null, null, "10 HAMBURGUESAS", 10);
        // Cumplido reads the static Inventario.cantidadMision, so the test moves that count across
        // the mission's 10.
        Inventario.cantidadMision = 9;
        Assert.False(m.Cumplido());
        Inventario.cantidadMision = 10;
        Assert.True(m.Cumplido());
        // Put back to 0 because this class never calls Reiniciar to reset statics.
        Inventario.cantidadMision = 0;
    }
}
