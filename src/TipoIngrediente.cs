/*
 * Data holder for an ingredient kind, filled by its constructor; touch handling compares indice
 * values to match kinds.
 */
using UnityEngine;

public class TipoIngrediente : Object {
	public string nombre;
	public int prob;
	public int indice;
	public Sprite dibujo;
	
	public TipoIngrediente(string nombre, int prob, int indice, Sprite dibujo){
		this.nombre = nombre;
		this.prob = prob;
		this.indice = indice;
		this.dibujo = dibujo;
	}
}
