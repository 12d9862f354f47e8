using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using GoogleMobileAds.Api;
using GooglePlayGames;

/* Da el Behaviour del mini-juego "Búsqueda". */
public class BusquedaManager : MonoBehaviour {

	/* Es el panel donde tienen lugar los ingredientes. Contiene las posiciones. */
	public GameObject[,] panel = new GameObject[7,7];
	/* Guarda la propia referencia al prefab Ingrediente. */
	private GameObject item;
	private Text text;

	/* Hace referencia a la dimensión del panel. */
	int columnas = 7;
	int filas = 7;

	private int movimientos;

	/* Guarda los diferentes tipos de ingrediente que se van a cargar en el mini-juego concreto. */
	List<TipoIngrediente> tipos = new List<TipoIngrediente>();
	/* Guarda todos aquellos ingredientes que han participado en un combo. Así puedo guardarlos para las propiedades de mejora/evolución y para borrarlos en el MARCO. */
	public List<GameObject> borrados = new List<GameObject>();

	private bool pasada;
	private bool fallida;
	private Image cartel;
	private Image misionImage;
	private SpriteRenderer fotoAyuda;
	private Text misionText;
	private GameObject dedo;

	/* En caso de ser el tutorial, servirá para flagear esto. */
	private bool primerCombo;
	private Image I1;
	private Text T1;
	private Text T2;
	public GameObject mascota;
	private InterstitialAd interstitial;


	/* Devuelve la mascota a su animación de reposo tras unos segundos. */
	IEnumerator Mascota(float seg){
		yield return new WaitForSeconds(seg);
		mascota.GetComponent<Animation> ().PlayQueued ("MascotaIdle");
	}

	/* Animación de las orejas de la mascota. */
	public void Mascotero(string animacion, float seg){
		mascota.GetComponent<Animation> ().Play (animacion);
		StartCoroutine ("Mascota", seg);
	}

	/* Activa la música si está habilitada. */
	void Awake(){
		// Inventario.musica is 1 when music is on and 0 when it is off. Start disables the
		// AudioSource in the 0 case.
		if (Inventario.musica == 1) {
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().Play ();
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().enabled = true;
		}
	}

	/* Inicializa el anuncio, el HUD y el panel de ingredientes. */
	void Start(){
		interstitial = new InterstitialAd("ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);

		fotoAyuda = GameObject.Find ("fotoAyuda").GetComponent<SpriteRenderer>();
		if (Inventario.idioma == 1) {
			fotoAyuda.sprite = Resources.Load<Sprite> ("FotoBusquedaingles");
		}
		primerCombo = false;

		movimientos = 0;

		pasada = false;
		fallida = false;
		text = GameObject.Find("Text").GetComponent<Text>();
		item = (GameObject)Resources.Load ("Ingrediente");
		if (Inventario.musica == 0) {
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().enabled = false;
		}


		CargarIngredientes ();
		I1 = GameObject.Find("I1").GetComponent<Image>();
		I1.sprite = null;
		T1 = GameObject.Find("T1").GetComponent<Text> ();
		T1.text = " ";
		I1.sprite = null;
		I1.enabled = false;


		/* EMPTY STATE, con distribución por defecto. */
		for (int i = 0; i < filas; i++) {
			for (int j = 0; j < columnas; j++) {
				// The grid position is used directly as world coordinates, so cell (i, j) sits at
				// x=i, y=j. The panel is indexed [x, y], with y growing upward.
				GameObject item_instance = (GameObject)Instantiate(item,
					new Vector2(i,j),
					Quaternion.identity);
				item_instance.name="Item "+i+","+j;
					item_instance.GetComponent<Ingrediente> ().CargarTipoIngrediente (tipos [RandomPonderado()]);
					item_instance.GetComponent<Ingrediente> ().SetPosicion (new Posicion (i, j));
					item_instance.transform.parent = this.gameObject.transform;
					panel [i, j] = item_instance;
			}
		}

		// When Inventario.tuto is 2, five cells are overwritten with tipos[0] to form a guaranteed
		// combo. Tipos must have at least one entry.
		if (Inventario.tuto == 2) {
			panel [3, 0].GetComponent<Ingrediente>().CargarTipoIngrediente(tipos[0]);
			panel [4, 0].GetComponent<Ingrediente>().CargarTipoIngrediente(tipos[0]);
			panel [5, 0].GetComponent<Ingrediente>().CargarTipoIngrediente(tipos[0]);
			panel [5, 1].GetComponent<Ingrediente>().CargarTipoIngrediente(tipos[0]);
			panel [5, 2].GetComponent<Ingrediente>().CargarTipoIngrediente(tipos[0]);
			StartCoroutine ("Dedo");
		}
	}

	/* Muestra el dedo guía del tutorial hasta que se haga el primer combo. */
	IEnumerator Dedo(){
		// A new hand is spawned every 2 s until RellenarItems sets primerCombo after the first
		// combo.
		while (!primerCombo) {
			GameObject dedo = Instantiate(Resources.Load("Dedo") as GameObject, new Vector3(3.3f,-1.05f, 0f), Quaternion.identity) as GameObject;
			dedo.GetComponent<Dedal>().medio = new Vector3(5.4f, -1.05f, 0f);
			dedo.GetComponent<Dedal>().final = new Vector3(5.4f, 1.104f, 0f);
			yield return new WaitForSeconds(2f);
		}
	}
	
	/* Borra los Items HIJO cuando acaba una sesión para no sobrecargar innecesariamente. */
	void Finalizar(){
		// This assumes the first 49 children are exactly the board items. Any extra child placed
		// first would be destroyed in place of a board item.
		for (int i = 0; i < columnas * filas; i++) {		
			GameObject.Destroy(transform.GetChild(i).gameObject);
		}
		StartCoroutine("Ganar");
	}

	/* Cuando se identifica un COMBO se registra el ingrediente en el pool de borrados. */
	public void LlenarBorrados(GameObject g){
		borrados.Add (g);
	}
		
	public GameObject ChequeoArriba(Posicion pos){
		if (pos.GetY () < 6) {
			return panel [pos.GetX(),pos.GetY() + 1];
		} else {
			return null;
		}

	}

	/* Va provocando el rellenado de los ingredientes que van cayendo arriba acerca del PREFAB. */
	public void RellenarItems(){
		int aux = 0;
		foreach(GameObject i in borrados){
			aux += i.GetComponent<Ingrediente> ().cantidad;
			// Every amount is credited once to the container of borrados[0]'s type, so the combo is
			// treated as a single type. RellenarItems needs a non-empty borrados list, because
			// borrados[0] is read here and below.
			if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 0) {
				Inventario.contenedores [0].cantidad += i.GetComponent<Ingrediente> ().cantidad;
				}
			else Inventario.contenedores [borrados[0].GetComponent<Ingrediente> ().tipoIng.indice].cantidad += i.GetComponent<Ingrediente> ().cantidad;
		}

		// Achievement increments are only sent for type indices 2 to 13. Types 0 and 1 increment
		// nothing.
		if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 2) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_2", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 3) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_3", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 4) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_4", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 5) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_5", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 6) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_6", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 7) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_7", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 8) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_8", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 9) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_9", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 10) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_10", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 11) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_11", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 12) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_12", aux, (bool success) => {});
		} else if (borrados [0].GetComponent<Ingrediente> ().tipoIng.indice == 13) {
			PlayGamesPlatform.Instance.IncrementAchievement("ACHIEVEMENT_ID_13", aux, (bool success) => {});
		}

		StopCoroutine ("MostrarCombo");
		StartCoroutine ("MostrarCombo",borrados [0].GetComponent<Ingrediente> ().tipoIng.indice);

		// A combo of 49 pieces, the whole board, plays no mascot animation.
		if (borrados.Count < 10 ) {
			Mascotero ("MascotaYeah",1.4f);
		} else if(borrados.Count < 49){
			Mascotero ("MascotaSalta",1.25f);
		}

		// On the last allowed move the board is not refilled or shifted. The pieces are not
		// destroyed either, only the list is cleared, and then Finalizar removes every child.
		if (movimientos < Inventario.escenario.movsLim - 1) {
			for (int i = 0; i < borrados.Count; i++) {
				Posicion pos = borrados [i].GetComponent<Ingrediente> ().GetPosicion ();
				// Each column above the removed cell shifts down by one row, from the cell's y up
				// to row 5. Row 6 is then refilled with a fresh item.
				for (int j = pos.GetY(); j < 6; j++) {
					// The check uses the removed piece's own pos, so it only fails when that piece
					// was in the top row, y == 6.
					if (ChequeoArriba (pos) != null) {
						GameObject temp = panel [pos.GetX(),1 + j];
						temp.GetComponent<Ingrediente> ().pos.IncY (-1);
						panel [pos.GetX (), j] = temp;
						panel [pos.GetX (), j].GetComponent<Ingrediente> ().UpdatePosicion ();
					}
				}

				if (movimientos < Inventario.escenario.movsLim - 1) {
					GameObject newObj = (GameObject)Instantiate (item,
						                   new Vector2 (pos.GetX(), 6),
						                   Quaternion.identity);
					newObj.name = "Item " + pos.GetX() + "," + 6;
					newObj.GetComponent<Ingrediente> ().CargarTipoIngrediente (tipos [RandomPonderado()]);
					newObj.GetComponent<Ingrediente> ().SetPosicion (new Posicion (pos.GetX(), 6));
					newObj.transform.parent = this.gameObject.transform;
					panel [pos.GetX(), 6] = newObj;
				}

				borrados [i].GetComponent<Ingrediente> ().Destruccion ();
			}
		}
		borrados.Clear ();
		if (Inventario.tuto == 2) {
			primerCombo = true;
		}
		// The move counter rises once per combo, not once per touch. Finalizar runs when it
		// reaches movsLim.
		movimientos++;
		if(movimientos >= Inventario.escenario.movsLim){
			Finalizar ();
		}
	}

	/* Se genera un número aleatorio ponderado en relación a las probabilidades del Scriptable cargado (cada ingrediente tiene asociado un valor de probabilidad). */
	public int RandomPonderado(){
		int total = 0;
		int aux = 0;
		int cnt = 0;
		/* Se sacan de la suma de la probabilidad de cada ingrediente para poder asignarles un valor proporcional. */
		foreach (TipoIngrediente ing in tipos) {
			total += ing.prob;
		}
		/* Se genera un número aleatorio entre uno y el total. */
		int rand = UnityEngine.Random.Range (1, total+1);
		cnt = 0;
		/* Van desde le primer al último valor de los tipos de ingrediente existentes. */
		while (cnt < tipos.Count) {
			/* Se incrementa el valor de aux con la probabilidad del ingrediente del tipo correspondiente. */
			aux += tipos [cnt].prob;
			if (aux >= rand) {
				/* Cuando se alcance o sobrepase el valor random se dejará de incrementar el contador. */
				break;
			}
			cnt++;
		}
		// A type with prob 0 is never reached, since rand is at least 1.
		return cnt;
	}

	/* Carga ingredientes en el Panel en función que están cargados los TipoIngrediente/ScriptableObject. */
	private void CargarIngredientes(){
		// This assigns the scenario's list itself, not a copy.
		tipos = Inventario.escenario.ingredientes;
	}
	
	// Update is called once per frame
	/* Comportamiento default. Actualiza marcador TEXTO con movimientos y controla la acción del toque. */
	public void Update () {
		if (Inventario.idioma == 0) {
			text.text = "MOVIMIENTOS: " + (Inventario.escenario.movsLim - movimientos).ToString ();
		} else {
			text.text = "MOVES: " + (Inventario.escenario.movsLim - movimientos).ToString ();
		}

		if (Input.touchCount > 0) {
			// Once the session is over, any touch returns to "Carrera".
			if (pasada || fallida) {
				Application.LoadLevel ("Carrera");
			} else {
				/* Se registra y retransmite el toque con el BROKEN COLLIDER. */
				if (Input.touchCount == 1 && Input.touches [0].phase == TouchPhase.Ended) {
					Vector3 wp = Camera.main.ScreenToWorldPoint (Input.touches [0].position);
					Vector2 touchPos = new Vector2 (wp.x, wp.y);
					Collider2D hit = Physics2D.OverlapPoint (touchPos);
					if (hit != null && hit.name == "BotonSalir") {
						StartCoroutine ("Load");					
					}

					// Any tap while the help picture is shown only hides it. The help button can
					// only open it.
					if (fotoAyuda.enabled) {
						fotoAyuda.enabled = false;
					} else if (hit != null && hit.name == "BotonAyuda") {
						fotoAyuda.enabled = true;
					}
				}
			}
		}
	}

	/* Destrucción del HUD u otra decisión consecuente con los movimientos alocados y el objetivo cumplido. */
	public IEnumerator Ganar(){
		Camera.main.GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds(.3f);
		transform.GetComponent<AudioSource> ().pitch = 1;
		if (Inventario.sfx == 1) {
			transform.GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("tititititi") as AudioClip);
		}
		Inventario.acaboJugar = true;
		yield return new WaitForSeconds(1.7f);
		pasada = true;
		// Range(0,100) > 60 is true for 61..99, so the ad shows about 39% of the time, and only if
		// it has loaded.
		if (interstitial.IsLoaded() && UnityEngine.Random.Range (0, 100) > 60) {
			interstitial.Show ();
		}
		yield return new WaitForSeconds(.6f);
		StartCoroutine ("Load");
	}

	/* Activa/desactiva la imagen del combo. */
	public IEnumerator MostrarCombo(int indice)
	{
		yield return new WaitForSeconds(.1f);
		// The text shows the running stock in the container, not the amount gained in this combo.
		T1.text = Inventario.contenedores [indice].cantidad.ToString();
		I1.sprite = Inventario.tipos [indice].dibujo;
		I1.enabled = true;
		yield return new WaitForSeconds(1.5f);
		T1.text = " ";
		I1.sprite = null;
		I1.enabled = false;

	}

	/* Activa la animación indefinida de carga. */
	IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		// Waiting zero seconds gives the activity indicator one frame to start before the scene
		// loads.
		yield return new WaitForSeconds (0f);
		Application.LoadLevel ("Carrera");
	}

}
