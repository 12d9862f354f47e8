/*
 * Each physics tick, recomputes the price from the upgrade level in Inventario.mejoras at index
 * mejora; GetPrecio returns the last value, 0 before the first tick.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    // General
    int precio;
    public int precioPorNivel;
    public int mejora;
    public int bonus;

	void FixedUpdate ()
	{
        precio = (Inventario.mejoras[mejora] + 1) * precioPorNivel;
        if(gameObject.name == "energias")
        {
            // For the object named "energias", the level is offset by -6 instead of +1; for
            // example, level 8 with precioPorNivel 10 gives 20.
            precio = (Inventario.mejoras[mejora] - 6) * precioPorNivel;
        }
        
	}

    public int GetPrecio()
    {
        return precio;
    }
}
