/*
 * Holds one level's setup: ingredient types plus either a move limit or recipes with a time limit,
 * set by the matching constructor. Neither constructor sets zona.
 */
using UnityEngine;
using System.Collections.Generic;

public class Escenario : Object {

	public List<TipoIngrediente> ingredientes = new List<TipoIngrediente> ();
	public List<Receta> recetas = new List<Receta> ();
	public int tiempoLim;
	public int movsLim;
	public int zona;

	public Escenario( List<TipoIngrediente> ts, int movs){
		ingredientes = ts;
		movsLim = movs;
	}
	public Escenario( List<TipoIngrediente> ts, List<Receta> rs, int tiempo){
		ingredientes = ts;
		recetas = rs;
		tiempoLim = tiempo;
	}
}
