/*
 * Pairs an ingredient type with a count and two flags; new instances start with both flags false.
 */
using UnityEngine;

public class Contenedor : Object {
    public TipoIngrediente ingrediente;
    public int cantidad;
    public bool descubierto;
    public bool bloqueado;

    public Contenedor(TipoIngrediente ing, int cantidad)
    {
        ingrediente = ing;
        this.cantidad = cantidad;
        bloqueado = false;
    }
}
