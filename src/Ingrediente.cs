/*
 * Drives one board piece, which eases toward its grid position pos and wobbles toward a target
 * rotation. On Destruccion it plays a level-specific exit and is destroyed 0.7 seconds later.
 * Behaviour depends on the loaded level index: level 5 only pulses the scale through Dale and
 * Para, while in level 2 Start also rolls a stack quantity with RandomPonderado, weighted by
 * mejoras[0].
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class Ingrediente : MonoBehaviour {

	private SpriteRenderer sp;
	
	public Posicion pos;
	private Vector3 nextpos;

	public TipoIngrediente tipoIng;

	private Quaternion giro;

	public int cantidad;
	
	private Text cantidadText;

	private bool destruir;

	private Vector3 normal;
	
	public List<int> probs = new List<int>();

	public Ingrediente( TipoIngrediente tipoIng)
	{
		this.tipoIng = tipoIng;
		pos = new Posicion (0, 0);
	}
	public void Destruccion(){
		destruir = true;
		StartCoroutine ("Muere");
	}
	IEnumerator Muere(){
		yield return new WaitForSeconds(0.7f);
		Destroy(gameObject);
	}
	public void UpdatePosicion(){
		nextpos = new Vector3 (pos.GetX (), pos.GetY (), 0);
		// Update moves the piece only while nextpos differs from its position, so SetPosicion
		// needs a following UpdatePosicion to start movement. The name records the grid
		// coordinates.
		name = "Item " + pos.GetX() + "," + pos.GetY();
	}

	void Movim(){
		transform.position = Vector3.Lerp (transform.position, new Vector3 (pos.GetX (), pos.GetY (), 0), 7.5f  * Time.deltaTime);
	}

	void Update(){
		if (Application.loadedLevel != 5) {
			if (nextpos != transform.position && !destruir) {
				Movim ();
			}
			Meneo ();
			// Keeps the first child unrotated in world space while the piece itself tilts.
			transform.GetChild (0).transform.eulerAngles = new Vector3 (0, 0, 0);
			if (destruir) {
				// While being destroyed, level 2 flies the piece toward (2.23, 9.9), and levels 3
				// and 7 drop it and grow it 2 percent per frame.
				if (Application.loadedLevel == 2)
					transform.position = Vector3.Lerp (transform.position, new Vector3 (2.23f, 9.9f, 0), Time.deltaTime * 4f);
				else {
					if(Application.loadedLevel == 3 || Application.loadedLevel == 7){
						transform.eulerAngles = new Vector3 (0, 0, 0);
						transform.Translate(0, -5*Time.deltaTime, 0);
						transform.localScale *= 1.02f;
					}
				}
			}
		}
	}
	public void Dale(){
		StartCoroutine ("Agrandar");
	}
	public void Para(){
		StopCoroutine ("Agrandar");
		StopCoroutine ("Disminuir");
		transform.localScale = normal;
	}
	/// <summary>
	/// Agrandar and Disminuir start each other, so the pulse repeats until Para stops both. Each
	/// phase is six 1 percent steps 0.04 seconds apart, then a reset to normal, which Start records
	/// only in level 5.
	/// </summary>
	IEnumerator Agrandar(){
		for (int i = 0; i < 6; i++) {
			transform.localScale *= 1.01f;
			yield return new WaitForSeconds(0.04f);
		}
		transform.localScale = normal;
		StartCoroutine ("Disminuir");
	}
	IEnumerator Disminuir(){
		for (int i = 0; i < 6; i++) {
			transform.localScale *= 0.99f;
			yield return new WaitForSeconds(0.04f);
		}
		transform.localScale = normal;
		StartCoroutine ("Agrandar");
	}
	public void SetPosicion(Posicion pos)
	{
		this.pos = pos;
	}

	public Posicion GetPosicion()
	{
		return pos;
	}
	public void Meneo(){
		transform.rotation = Quaternion.Slerp(transform.rotation, giro, 2.8f * Time.deltaTime);
	}
	public void CargarTipoIngrediente(TipoIngrediente tipoIng)
	{
		sp = gameObject.GetComponent ("SpriteRenderer") as SpriteRenderer;
		this.tipoIng = tipoIng;
		sp.sprite = tipoIng.dibujo;
	}
	public TipoIngrediente DevolverTipoIngrediente()
	{
		return new TipoIngrediente (tipoIng.nombre, tipoIng.prob, tipoIng.indice, tipoIng.dibujo);
	}
	public void Start(){
		if (Application.loadedLevel != 5) {
			destruir = false;
			GetComponent<SpriteRenderer>().color = new Vector4 (1, 1, 1, 1);
			giro = transform.rotation * Quaternion.Euler (0, 0, UnityEngine.Random.Range (-30, 30));
			cantidadText = GetComponentInChildren<Text> ();
			// Builds weights for the quantities x10, x5, x3 and x1. A mejoras[0] of 1 gives
			// {0,0,6,94}, 2 gives {0,6,12,82}, and 3 gives {3,9,18,70}.
			if(Inventario.mejoras[0] == 1){
				probs.Add(0); probs.Add(0);
				probs.Add(Inventario.mejoras[0]*6); probs.Add(100 - Inventario.mejoras[0]*6);
			}else if(Inventario.mejoras[0] == 2){
				probs.Add(0); 
				probs.Add(Inventario.mejoras[0]*3); probs.Add(Inventario.mejoras[0]*6); probs.Add(100 - Inventario.mejoras[0]*6 - Inventario.mejoras[0]*3);
			}else{
				probs.Add(Inventario.mejoras[0]); probs.Add(Inventario.mejoras[0]*3); probs.Add(Inventario.mejoras[0]*6); probs.Add(100 - Inventario.mejoras[0]*6 - Inventario.mejoras[0]*3 - Inventario.mejoras[0]);
			}
		}else{
			normal = transform.localScale;
		}
		if (Application.loadedLevel == 2) {
			int tirada = RandomPonderado ();
			if (tirada == 0) {
				cantidad = 10;
				cantidadText.text = "x"+cantidad.ToString();
				cantidadText.fontSize = 130;
			} else if (tirada == 1) {
				cantidad = 5;
				cantidadText.text = "x"+cantidad.ToString();
				cantidadText.fontSize = 120;
			} else if (tirada == 2) {
				cantidad = 3;
				cantidadText.text = "x"+cantidad.ToString();
				cantidadText.fontSize = 105;
			} else if (tirada == 3) {
				cantidad = 1;
				cantidadText.text = " ";
			} else {
				cantidad = 1;
				cantidadText.text = " ";
			}
		}
	}
	public void Selecc(){
		// Sets a new wobble target about 180 degrees, give or take up to 45, from the current
		// rotation, and Meneo then eases toward it.
		giro = transform.rotation * Quaternion.Euler (0, 0, 180 + UnityEngine.Random.Range (-45, 45));
	}
	
	public int RandomPonderado () {
		int total = 0;
		int acum = 0;
		int i = 0;
		foreach (int pr in probs) {
			total += pr;
		}
		// Draws razon in 1..total and returns the first index whose running sum reaches it. With
		// {0,6,12,82}, razon 1-6 gives 1, 7-18 gives 2, and 19-100 gives 3.
		int razon = UnityEngine.Random.Range (1, total + 1);
		for(i=0; i<4; i++){
			acum += probs[i];
			if(acum >= razon){
				break;
			}
		}
		return i;
	}
}
