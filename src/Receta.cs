using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A burger: its ingredients from the bottom bread to the top one, the coins it pays and its
/// picture, loaded by nombreImagen.
/// </summary>
public class Receta : Object {
	public List<int> receta;
	public List<TipoIngrediente> ingredientes;
	public string nombreImagen;
	public int valor;
	public bool secreta;
	/// <summary>
	/// 1 once the player has found it, 0 before.
	/// </summary>
	public int descubierta;
	public Sprite foto;

	public Receta(List<int> receta, List<TipoIngrediente> ingredientes, string nombreImagen, int valor, bool secreta){
		this.receta = receta;
		this.ingredientes = ingredientes;
		this.nombreImagen = nombreImagen;
		this.valor = valor;
		this.secreta = secreta;
		foto = Resources.Load<Sprite> (nombreImagen);
	}
	/// <summary>
	/// True when the list holds the same ingredients in the same order, compared by indice.
	/// </summary>
	public bool EsIgual(List<TipoIngrediente> otros){
		if (otros.Count != ingredientes.Count)
			return false;
		for (int i = 0; i < ingredientes.Count; i++) {
			if (otros [i].indice != ingredientes [i].indice)
				return false;
		}
		return true;
	}
	public int Largo(){
		return ingredientes.Count;
	}
}
