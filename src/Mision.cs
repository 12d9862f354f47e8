using UnityEngine;

/// <summary>
/// A mission: make cantidad burgers of receta for premio coins. Progress is
/// Inventario.cantidadMision, kept for the current mission only.
/// </summary>
public class Mision : Object {
	public bool tipoMision;
	public Receta receta;
	public Sprite foto;
	public string texto;
	public int premio;
	int cantidad;

	public Mision(bool tipoMision, int cantidad, Receta receta, TipoIngrediente ingrediente, Sprite foto, string texto, int premio){
		this.tipoMision = tipoMision;
		this.cantidad = cantidad;
		this.receta = receta;
		this.foto = foto;
		this.texto = texto;
		this.premio = premio;
	}
	public bool Cumplido(){
		return Inventario.cantidadMision >= cantidad;
	}
}
