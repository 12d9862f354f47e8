/*
 * Runs one timed round of a 7×7 ingredient board. It builds the board from the current scenario's
 * weighted ingredient types and collects pieces through LlenarBorrados. RellenarItems then checks
 * those pieces against the scenario's recipes to pay coins, advance missions and report
 * achievements, drops each column down and refills the top row. Touches handled in Update start
 * the round, pause it for the help picture and trigger a timed reset, while Contador counts
 * seconds and ends the round through Ganar, after which any touch loads the "Carrera" scene.
 * Money, gold, missions, tutorial step, language and sound flags are static Inventario fields read
 * and written throughout. Start must run before the board is built, because it loads the lists
 * that RandomPonderado and RellenarItems read.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class JornadaManager : MonoBehaviour {

	public GameObject mascota;
	public GameObject item;
	/// <summary>
	/// Set only by Ganar; once true, the next touch in Update loads the "Carrera" scene instead of
	/// being handled as board input.
	/// </summary>
	private bool pasada;
	public Text dineros;
	public Text tiempo;
	/// <summary>
	/// Seconds elapsed in the round. Because it is a field, stopping and restarting Contador
	/// continues the count instead of starting over.
	/// </summary>
	private int tiempos;
	public SpriteRenderer fotoAyuda;
	public SpriteRenderer GoldIcon;
	public Image misionImage;
	public Text misionText;
	public Text moro;
	public Image barra;
	/// <summary>
	/// Keeps the Dedo pointer loop alive; RellenarItems sets it during the tutorial after the first
	/// attempt, matched or not.
	/// </summary>
	private bool primerCombo;
	public GameObject cam;

	/// <summary>
	/// Indexed [x, y] with x matching the piece's world x and y its world y, so index 6 in the
	/// second slot is the top row that refills.
	/// </summary>
	public GameObject[,] panel = new GameObject[7, 7];
	/// <summary>
	/// Pieces gathered through LlenarBorrados for the next RellenarItems call, which empties the
	/// list when it finishes.
	/// </summary>
	public List<GameObject> borrados = new List<GameObject>();
	List<Receta> recetasDisp = new List<Receta>();
	List<TipoIngrediente> tipos = new List<TipoIngrediente>();

	/// <summary>
	/// Object named "InventoryManager", found in Start; Contador calls MenuCarrera.Cierra on it
	/// every second.
	/// </summary>
	GameObject carrera;
	int columnas = 7;
	int filas = 7;



	/// <summary>
	/// Refills the reset bar over about ten seconds, 100 steps of 0.01 every 0.1 s, and keeps the
	/// reset button hidden until it ends.
	/// </summary>
	IEnumerator DelayRevolver(){
		for (int i = 0; i < 100; i++) {
			yield return new WaitForSeconds(.1f);
			barra.fillAmount += .01f;
		}

		// Snaps the bar to exactly full after the float steps, then shows and enables the reset
		// button again.
		barra.fillAmount = 1f;

		GameObject.Find ("BotonReset").GetComponent<BoxCollider2D> ().enabled = true;
		GameObject.Find ("BotonReset").GetComponent<SpriteRenderer> ().enabled = true;
	}

	/// <summary>
	/// Builds all 49 pieces, each with a type drawn by RandomPonderado, and records each one in
	/// panel at its own coordinates. It relies on Start having already filled tipos.
	/// </summary>
	public void StartTodo(){
		for (int i = 0; i < filas; i++) {
			for (int j = 0; j < columnas; j++) {
				GameObject go = Instantiate (item, new Vector2 (i, j), Quaternion.identity) as GameObject;
				go.name = "Item " + i + "," + j;
				go.GetComponent<Ingrediente> ().CargarTipoIngrediente (tipos [RandomPonderado()]);
				go.GetComponent<Ingrediente> ().SetPosicion (new Posicion (i, j));
				go.transform.parent = this.gameObject.transform;
				panel [i, j] = go;
			}
		}

		// During the tutorial three cells at y = 2 are forced to tipos[0], tipos[1], tipos[0], and
		// the pointer hint loop starts.
		if (Inventario.tuto <= 8) {
			panel [3, 2].GetComponent<Ingrediente> ().CargarTipoIngrediente (tipos[0]);
			panel [4, 2].GetComponent<Ingrediente> ().CargarTipoIngrediente (tipos[1]);
			panel [5, 2].GetComponent<Ingrediente> ().CargarTipoIngrediente (tipos[0]);
			StartCoroutine ("Dedo");
		}


		// Hiding and disabling the start button keeps a second tap from building a second board on
		// top of the first.
		GameObject.Find ("BotonStart").GetComponent<SpriteRenderer> ().enabled = false;
		GameObject.Find ("BotonStart").GetComponent<BoxCollider2D> ().enabled = false;

	}

	/// <summary>
	/// Rebuilds the board only when exactly 49 pieces are children. The button is still hidden and
	/// the bar still restarts either way, so reset stays locked for about ten seconds after every
	/// press.
	/// </summary>
	public void ResetPanel(){
		if (transform.childCount == 49) {
			// Destroy takes effect at the end of the frame, so GetChild(0) to GetChild(48) still
			// reach the old pieces here even though they are being destroyed.
			for (int i = 0; i < 49; i++) {
				Destroy (transform.GetChild (i).gameObject);
			}


			for (int i = 0; i < filas; i++) {
				for (int j = 0; j < columnas; j++) {
					GameObject go = Instantiate (item, new Vector2 (i, j), Quaternion.identity) as GameObject;
					go.name = "Item " + i + "," + j;
					go.GetComponent<Ingrediente> ().CargarTipoIngrediente (tipos [RandomPonderado()]);
					go.GetComponent<Ingrediente> ().SetPosicion (new Posicion (i, j));
					go.transform.parent = this.gameObject.transform;
					panel [i, j] = go;
				}
			}
		}

		GameObject.Find ("BotonReset").GetComponent<BoxCollider2D> ().enabled = false;
		GameObject.Find ("BotonReset").GetComponent<SpriteRenderer> ().enabled = false;

		barra.fillAmount = 0f;
		StartCoroutine ("DelayRevolver");
	}

	/// <summary>
	/// Applies the saved music and language choices and shows the gold count, hiding the gold icon
	/// when there is none.
	/// </summary>
	void Awake(){
		if (Inventario.musica == 1) {
			cam.GetComponent<AudioSource> ().enabled = true;
			cam.GetComponent<AudioSource> ().Play ();
		}

		if (Inventario.idioma == 1) {

			GameObject.Find ("Bocata").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("CartelMedievoINGLES");
			GameObject.Find ("Recetario").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("RecetarioINGLES");
			GameObject.Find ("Recetario2").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("RecetarioSINGLES");


		}


		if (Inventario.oro == 0) {
			GoldIcon.enabled = false;
			moro.text = "";
		} else {
			moro.text = Inventario.oro.ToString ();
		}
			
	}



	/// <summary>
	/// Waits the given seconds, then queues the idle animation to play after the current one.
	/// </summary>
	IEnumerator Mascota(float seg){


		yield return new WaitForSeconds (seg);

		mascota.GetComponent<Animation> ().PlayQueued ("MascotaIdle");

	}

	/// <summary>
	/// Plays a mascot animation and returns the mascot to idle after seg seconds, for example
	/// MascotaYeah for 1.4 s on a match.
	/// </summary>
	public void Mascotero(string animacion, float seg){
		mascota.GetComponent<Animation> ().Play (animacion);
		StartCoroutine ("Mascota", seg);
	}


	/// <summary>
	/// Spawns a new pointer every two seconds while primerCombo is false. Setting that flag stops
	/// new pointers after the current wait.
	/// </summary>
	IEnumerator Dedo(){

		while (!primerCombo) {

			GameObject puntero = Instantiate (Resources.Load ("Dedo") as GameObject, new Vector3 (3.3f, 1, 0), Quaternion.identity) as GameObject;
			puntero.GetComponent<Dedal> ().medio = new Vector3 (5.4f, 1, 0);
			puntero.GetComponent<Dedal> ().final = new Vector3 (5.4f, 1, 0);
			yield return new WaitForSeconds(2f);
		}

	}
	 

	/// <summary>
	/// Resets the round counters, applies language and music settings, writes the mission banner
	/// and loads the scenario lists that board building needs.
	/// </summary>
	void Start () {

		carrera = GameObject.Find ("InventoryManager");

		tiempos = 0;
		primerCombo = false;
		pasada = false;


		if (Inventario.idioma == 1) {
			fotoAyuda.sprite = Resources.Load<Sprite> ("FotoJornadaIngles");
		}


		if (Inventario.musica == 0) {
			GameObject.Find ("Main Camera").GetComponent<AudioSource> ().enabled = false;
		}
			

		if (Inventario.mision == 0 && Inventario.tuto > 5) { 
			GameObject.Find ("RecetarioIcono").GetComponent<Agrande> ().Dale();
		}


		// Past tutorial step 9 the banner shows progress toward the current mission, or a closing
		// message on the last one; before that it shows the fixed tutorial goal of 25 coins.
		if (Inventario.tuto > 9) {
			
			if (Inventario.mision < Inventario.misiones.Count - 1) {
				if (Inventario.idioma == 0) {
					misionText.text = Inventario.cantidadMision.ToString () + " DE " + Inventario.misiones [Inventario.mision].texto + " -> PREMIO: " + Inventario.misiones [Inventario.mision].premio.ToString () + " MONEDAS";
				} else {
					misionText.text = Inventario.cantidadMision.ToString () + " OF " + Inventario.misiones [Inventario.mision].texto + " -> PRIZE: " + Inventario.misiones [Inventario.mision].premio.ToString () + " COINS";
				}			
			} else if (Inventario.mision == Inventario.misiones.Count - 1) {
				if (Inventario.idioma == 0) {
					misionText.text = "MÁS MISIONES PRÓXIMAMENTE...";
				} else {
					misionText.text = "COMING SOON... MORE MISSIONS!";
				}
				misionImage.sprite = Resources.Load<Sprite>("Pizeria");
			}

			misionImage.sprite = Inventario.misiones [Inventario.mision].foto;

		} else {
			if (Inventario.idioma == 0) {
				misionText.text = "HAZ HAMBURGUESAS DE CARNE HASTA TENER 25 MONEDAS";
			} else {
				misionText.text = "COOK MEAT BURGERS UNTIL YOU EARN 25 COINS";

			}
			misionImage.sprite = Inventario.listaRecetas[0].foto;
		}

		// Must run before StartTodo or RellenarItems, since both draw from tipos and recipes
		// through these lists.
		CargarIngredientesYRecetas ();

		dineros.text = ": " +  Inventario.dinero.ToString();

	}



	/// <summary>
	/// Ticks once per second until tiempos reaches the scenario's tiempoLim, refreshing the gold
	/// display on each pass. It ends the round either when time runs out or early in the tutorial
	/// once 25 coins are earned.
	/// </summary>
	IEnumerator Contador(){
		
		while (tiempos < Inventario.escenario.tiempoLim ) {

			if (Inventario.oro == 0) {
				GoldIcon.enabled = false;
				moro.text = "";
			} else {
				moro.text = Inventario.oro.ToString ();
			}

			tiempos++;

			// Plays the tick in the last ten seconds: with tiempoLim 60, tiempos 51 to 60 each
			// play one tick.
			if (tiempos > Inventario.escenario.tiempoLim - 10) {

				if (Inventario.sfx == 1) {
					transform.GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("tictac") as AudioClip);
				}

			}

			yield return new WaitForSeconds (1f);
			carrera.GetComponent<MenuCarrera>().Cierra();

			//Tutorial Check
			if (Inventario.tuto <= 6 && Inventario.dinero >= 25) {
				for (int i = 0; i < transform.childCount; i++) {
					Destroy (transform.GetChild (i).gameObject);
				}
				StartCoroutine ("Ganar");
				yield break;

			}


		}

			// A tutorial round that ends short of 25 coins sets containers 0 and 1 to 110.
			if (Inventario.tuto <= 6 && Inventario.dinero < 25) {
				Inventario.contenedores [0].cantidad = 110;
				Inventario.contenedores [1].cantidad = 110;
			}

			// Clears the 49 board pieces before Ganar shows the result and leaves the scene.
			for (int i = 0; i < 49; i++) {
				Destroy (transform.GetChild (i).gameObject);
			}
				StartCoroutine ("Ganar");
	}



	/// <summary>
	/// Pays the given amount one coin at a time, every 0.05 s, with one coin particle each; 8 coins
	/// take about 0.4 s.
	/// </summary>
	IEnumerator MakeDinero(int dinero){

		while (dinero > 0) {
			GameObject.Find ("Moneis").GetComponent<ParticleSystem> ().Emit (1);
			Inventario.dinero++;
			dineros.text = ": " + Inventario.dinero.ToString ();
			yield return new WaitForSeconds(.05f);
			dinero--;
		}

	} 


	/// <summary>
	/// Turns the collected pieces into a list of types and tests it against each available recipe.
	/// A match pays coins and may advance the mission. Any outcome then decrements each piece's
	/// container, shifts its column down, adds a new top piece and tops up bread and meat.
	/// </summary>
	public void RellenarItems(){
		
		List<TipoIngrediente> aux = new List<TipoIngrediente> ();
		aux.Clear ();
		foreach (GameObject go in borrados) {
			aux.Add (go.GetComponent<Ingrediente> ().tipoIng);
		}
		bool fallo = true;
		foreach(Receta r in recetasDisp){
			
			if(r.EsIgual(aux)){
				fallo = false;
				Mascotero("MascotaYeah",1.4f);
				//DINEROS = Combos + aumento

					int mult = 1;

				// Each match spends one gold, if any is left, to double the payout.
				if (Inventario.oro>0) { 
					Inventario.oro--;
					mult = 2;
				} else {
					mult = 1;
				}
				
				// Payout is (recipe value + mejoras[2]) × multiplier; value 3, mejoras[2] 1 and
				// one gold gives (3 + 1) × 2 = 8 coins.
				StartCoroutine("MakeDinero", (r.valor + Inventario.mejoras[2]) * mult );

				// Non-secret recipes are marked discovered here; secret ones are marked further
				// down so their discovery message can be shown first.
				if (r.descubierta==0&&!r.secreta) {
					r.descubierta = 1;
				}

					GameObject.Find ("Moneis").GetComponent<ParticleSystem> ().Emit (r.valor * 5);

						dineros.text = ": " + Inventario.dinero.ToString ();


				// Counts toward the mission only past the tutorial, when the current mission's
				// tipoMision is false and its recipe has the same ingredients as this one.
				if (!Inventario.misiones [Inventario.mision].tipoMision && Inventario.misiones [Inventario.mision].receta.EsIgual (r.ingredientes) && Inventario.tuto > 9) {

					Inventario.cantidadMision++;
					if (Inventario.idioma == 0) {
					misionText.text = Inventario.cantidadMision.ToString () + " DE " + Inventario.misiones [Inventario.mision].texto + " -> PREMIO: " + Inventario.misiones [Inventario.mision].premio.ToString () + " MONEDAS";
					} else {
						misionText.text = Inventario.cantidadMision.ToString () + " OF " + Inventario.misiones [Inventario.mision].texto + " -> PRIZE: " + Inventario.misiones [Inventario.mision].premio.ToString () + " COINS";
					}
					misionImage.sprite = Inventario.misiones [Inventario.mision].foto;

					if (Inventario.sfx == 1) {
					
						GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("TITITI") as AudioClip);
					
					}


					if (Inventario.misiones [Inventario.mision].Cumplido ()) {

						GetComponent<AudioSource> ().pitch = 1f;
						// Completing the mission at index 7 also sets descubierta on A9.
						if (Inventario.mision == 7) {
							Inventario.A9.descubierta = 1;
						}
						GameObject.Find ("Confeti").GetComponent<ParticleSystem> ().Emit (60);
						if (Inventario.idioma == 0) {
							misionText.text = "¡MISIÓN CUMPLIDA! " + Inventario.misiones [Inventario.mision].premio.ToString () + " MONEDAS GANADAS";
							Inventario.cantidadMision = 0;
							// The progress counter resets and the game moves to the next mission
							// before MisionSuperada runs. That coroutine therefore pays the
							// mission before the current index, then shows the new one.
							Inventario.mision++;
							StartCoroutine ("MisionSuperada");

						} else {
							misionText.text = "MISSION CLEARED! " + Inventario.misiones [Inventario.mision].premio.ToString () + " COINS EARNED";
							Inventario.cantidadMision = 0;
							Inventario.mision++;
							StartCoroutine ("MisionSuperada");
						}
						Mascotero ("MascotaSalta", 1.25f);
					}

				} else if (Inventario.tuto < 6) {
					GetComponent<AudioSource> ().pitch = 1f;
					if (Inventario.sfx == 1) {

						GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("TITITI") as AudioClip);

					}
				} else {
					GetComponent<AudioSource> ().pitch = 1f;
					if (Inventario.sfx == 1) {

						GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("TETETE") as AudioClip);
					}
				}

					// For secret recipes this loads achievements asynchronously and reports 100%
					// progress on the one paired with the recipe's image name. S0 pairs with id
					// "13" and so on up to S15 with "28", and only an achievement not yet
					// completed is reported.
					if (r.secreta) {
						Social.LoadAchievements (achievements => {
							if (achievements.Length > 0) {
								Debug.Log ("Got " + achievements.Length + " achievement instances");
								string myAchievements = "My achievements:\n";
								foreach (IAchievement achievement in achievements) {
									myAchievements += "\t"
										+ achievement.id + " "
										+ achievement.percentCompleted + " "
										+ achievement.completed + " "
										+ achievement.lastReportedDate + "\n";

									if ((r.nombreImagen == "S0") && achievement.id == "13" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S0", 100, success => {
										});
									} else if (r.nombreImagen == "S1" && achievement.id == "14" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S1", 100, success => {
										});
									} else if (r.nombreImagen == "S2" && achievement.id == "15" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S2", 100, success => {
										});
									} else if (r.nombreImagen == "S3" && achievement.id == "16" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S3", 100, success => {
										});
									} else if (r.nombreImagen == "S4" && achievement.id == "17" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S4", 100, success => {
										});
									} else if (r.nombreImagen == "S5" && achievement.id == "18" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S5", 100, success => {
										});
									} else if (r.nombreImagen == "S6" && achievement.id == "19" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S6", 100, success => {
										});
									} else if (r.nombreImagen == "S7" && achievement.id == "20" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S7", 100, success => {
										});
									} else if (r.nombreImagen == "S8" && achievement.id == "21" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S8", 100, success => {
										});
									} else if (r.nombreImagen == "S9" && achievement.id == "22" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S9", 100, success => {
										});
									} else if (r.nombreImagen == "S10" && achievement.id == "23" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S10", 100, success => {
										});
									} else if (r.nombreImagen == "S11" && achievement.id == "24" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S11", 100, success => {
										});
									} else if (r.nombreImagen == "S12" && achievement.id == "25" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S12", 100, success => {
										});
									} else if (r.nombreImagen == "S13" && achievement.id == "26" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S13", 100, success => {
										});
									} else if (r.nombreImagen == "S14" && achievement.id == "27" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S14", 100, success => {
										});
									} else if (r.nombreImagen == "S15" && achievement.id == "28" && !achievement.completed) {
										Social.ReportProgress ("ACHIEVEMENT_ID_S15", 100, success => {
										});
									}



								}
								Debug.Log (myAchievements);
							} else {
								Debug.Log ("No achievements returned");
							}
						});



					}

				// Runs only the first time a secret recipe matches: it plays the chime, marks it
				// discovered and shows the discovery text.
				if (r.secreta && r.descubierta == 0) {
					GetComponent<AudioSource> ().pitch = 1f;
					if (Inventario.sfx == 1) {
						GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("tititititi") as AudioClip);
					}
					r.descubierta = 1;
					if (Inventario.idioma == 0) {
						GameObject.Find ("Descubierta").GetComponent<Text> ().text = "¡HAMBURGUESA SECRETA DESCUBIERTA!";
					} else {
						GameObject.Find ("Descubierta").GetComponent<Text> ().text = "SECRET BURGER DISCOVERED!";
					}
					GameObject.Find ("Descubierta").GetComponent<Text> ().enabled = true;
					Mascotero ("MascotaSalta", 1.25f);
				} 

				// Stopping the pending hide first restarts the two-second display window for each
				// new result.
				StopCoroutine ("DesactivaDescubierta");
				GameObject.Find ("NewBurger").GetComponent<Image> ().enabled = true;
				GameObject.Find ("NewBurger").GetComponent<Image> ().sprite = r.foto;
				StartCoroutine ("DesactivaDescubierta");
			}
			// Saves after every recipe in the list is checked, whether it matched or not.
			Inventario.Guardar ();
		}
		// The failure feedback shows the X image; its sound plays only when sound effects are on.
		if (fallo) {

			GetComponent<AudioSource> ().pitch = 1f;

			Mascotero ("MascotaTriste",1.4f);


			if (Inventario.sfx == 1) {
				GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("TRON") as AudioClip);
			}

			StopCoroutine ("DesactivaDescubierta");
			GameObject.Find ("NewBurger").GetComponent<Image> ().enabled = true;
			GameObject.Find ("NewBurger").GetComponent<Image> ().sprite = Resources.Load<Sprite>("Equis");
			StartCoroutine ("DesactivaDescubierta");

		}



		//Vomito de contenedores
		for(int i = 0; i < borrados.Count; i++){

			// Each removed piece lowers the container count of its own ingredient index.
			Inventario.contenedores [borrados [i].GetComponent<Ingrediente> ().tipoIng.indice].cantidad--;


			Posicion pos = borrados [i].GetComponent<Ingrediente> ().GetPosicion ();
			// Moves every piece above the removed one down a row. Removing (2,4) copies panel[2,5]
			// into [2,4] and panel[2,6] into [2,5], then a new piece fills [2,6].
			for (int k = pos.GetY (); k < 6; k++) {
				if (ChequeoArriba (pos) != null) {
					GameObject arriba = panel [pos.GetX (), 1 + k];
					arriba.GetComponent<Ingrediente> ().pos.IncY (-1);				
					panel [pos.GetX (), k] = arriba;	
					panel [pos.GetX (), k].GetComponent<Ingrediente> ().UpdatePosicion ();
				}
			}
			// The new top piece is drawn by weight like the initial board.
			GameObject go = Instantiate (item, new Vector2 (pos.GetX (), 6), Quaternion.identity) as GameObject;
			go.name = "Item " + pos.GetX () + "," + 6;
			go.GetComponent<Ingrediente> ().CargarTipoIngrediente (tipos[RandomPonderado()]);
			go.GetComponent<Ingrediente> ().SetPosicion (new Posicion (pos.GetX (), 6));
			go.transform.parent = this.gameObject.transform;
			panel [pos.GetX (), 6] = go;	
			borrados[i].GetComponent<Ingrediente>().Destruccion();

		}

		// Any attempt during the tutorial, even a failed one, ends the pointer hint loop.
		if (Inventario.tuto <= 8) {
			primerCombo = true;
		}

		borrados.Clear ();

		// Runs after the refill so the counts reflect the updated board.
		ChequeoPanesYCarnes ();

	}

	/// <summary>
	/// Takes the scenario's own lists rather than copies, so changes to these recipe objects, such
	/// as descubierta, show up in Inventario.escenario.
	/// </summary>
	void CargarIngredientesYRecetas(){
		
		tipos = Inventario.escenario.ingredientes;
		recetasDisp = Inventario.escenario.recetas;
	
	}

	/// <summary>
	/// Counts index-0 and index-1 pieces across all 49 cells and tops up either kind when fewer
	/// than 8 are on the board.
	/// </summary>
	void ChequeoPanesYCarnes(){
		int contPan = 0, contCarne = 0;

		for (int i = 0; i < filas; i++) {
			for (int j = 0; j < columnas; j++) {
				if (panel [i, j].GetComponent<Ingrediente> ().tipoIng.indice == 0)
					contPan++;
				else if (panel [i, j].GetComponent<Ingrediente> ().tipoIng.indice == 1)
					contCarne++;
			}
		}

		if (contPan < 8)
			CreaPan (contPan);

		if (contCarne < 8)
			CreaCarne (contCarne);
	}


	void CreaPan(int cuantos){

		// Runs from cuantos to 8 inclusive: with 5 bread pieces it recolors 4 random cells. Cells
		// are chosen at random, so the same cell can be picked twice and any piece, meat included,
		// can be replaced.
		for (int i = cuantos; i <= 8; i++) {
			panel [Random.Range (0, 7), Random.Range (0, 7)].GetComponent<Ingrediente> ().CargarTipoIngrediente (Inventario.tipos [0]);

		}

	}

	void CreaCarne(int cuantos){
		for (int i = cuantos; i <= 8; i++) {
			panel [Random.Range (0, 7), Random.Range (0, 7)].GetComponent<Ingrediente> ().CargarTipoIngrediente (Inventario.tipos [1]);

		}
	}


	/// <summary>
	/// Shows the remaining time each frame, then handles touch: any touch after the round ends
	/// leaves the scene, and otherwise only a single touch is read.
	/// </summary>
	public void Update () {

		if (Inventario.idioma == 0) {
			tiempo.text = "TIEMPO: " + (Inventario.escenario.tiempoLim - tiempos).ToString ();
		} else {
			tiempo.text = "TIME: " + (Inventario.escenario.tiempoLim - tiempos).ToString ();
		}

		if (Input.touchCount > 0 && pasada) {
			Application.LoadLevel ("Carrera");
		}


		else if (Input.touchCount > 0&&!pasada && Input.touchCount == 1) {


			// The touch is turned into a world point and the 2D collider under it decides which
			// button was hit.
			Vector3 wp = Camera.main.ScreenToWorldPoint (Input.touches [0].position);
			Vector2 touchPos = new Vector2 (wp.x, wp.y);
			Collider2D hit = Physics2D.OverlapPoint (touchPos);

			// TOUCH END
			if (Input.touches [0].phase == TouchPhase.Ended || Input.touches [0].phase == TouchPhase.Canceled) {
				if (Inventario.idioma == 1) {
					GameObject.Find ("BotonStart").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Start");
				} else {
					GameObject.Find ("BotonStart").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Empezar");
				}

				if (hit != null) {
					if (hit.name == "BotonSalir") {
						StartCoroutine ("Load");
					}
				}


				// Closing the help picture resumes the timer that opening it stopped, once the
				// board is up.
				if (fotoAyuda.enabled) {
					fotoAyuda.enabled = false;
					// panel[0,0] is null until StartTodo runs, so closing help before the round
					// starts does not start the timer.
					if (panel [0, 0] != null)
						StartCoroutine ("Contador");
				}

				// Runs after the help check, so tapping Ayuda while the picture is open closes it,
				// restarts Contador, then shows it again and stops Contador.
				if (hit != null) {
					if (hit.name == "BotonStart") {
						StartTodo ();
						StartCoroutine ("Contador");
					} else if (hit.name == "BotonAyuda") {
						fotoAyuda.enabled = true;
						StopCoroutine ("Contador");
					}
				}

				if (hit != null) {
					if (hit.name == "BotonReset") {
						ResetPanel ();
					}
				}


				// Every touch release restores the unpressed button sprites and hides the recipe
				// preview opened on touch begin.
				GameObject.Find ("BotonReset").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("BotonReset");
				GameObject.Find ("BotonAyuda").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("HelpMulti");

				GameObject.Find ("Receta").GetComponentsInChildren<SpriteRenderer> () [0].enabled = false;
				GameObject.Find ("Receta").GetComponentsInChildren<SpriteRenderer> () [1].enabled = false;

			}
			// TOUCH BEGIN
			if (Input.touches [0].phase == TouchPhase.Began) {
				if (hit != null) {
					if (hit.name == "BotonAyuda") {
						hit.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("HelpMultiP");
					} else if (hit.name == "Receta") {
						hit.GetComponentsInChildren<SpriteRenderer> () [0].enabled = true;
						hit.GetComponentsInChildren<SpriteRenderer> () [1].enabled = true;
						// The preview image is loaded by the current mission recipe's nombreImagen
						// followed by "Receta".
						hit.GetComponentsInChildren<SpriteRenderer> () [1].sprite = Resources.Load<Sprite> (Inventario.misiones [Inventario.mision].receta.nombreImagen + "Receta");
					} else if (hit.name == "BotonReset") {
						hit.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("BotonResetP");
					} else if (hit.name == "BotonStart") {
						if (Inventario.idioma == 1) {
							GameObject.Find ("BotonStart").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("StartP");
						} else {
							GameObject.Find ("BotonStart").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("EmpezarP");
						}
					}
				
				}
			}

		}
	}


	/// <summary>
	/// Hides the discovery text and the result image two seconds after it starts.
	/// </summary>
	public IEnumerator DesactivaDescubierta(){

		yield return new WaitForSeconds (2f);
		GameObject.Find ("Descubierta").GetComponent<Text> ().enabled = false;
		GameObject.Find ("NewBurger").GetComponent<Image> ().enabled = false;
	}

	/// <summary>
	/// Shows the device activity indicator, waits one frame and loads the "Carrera" scene.
	/// </summary>
	IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds(0f);
		Application.LoadLevel ("Carrera");
	}

	/// <summary>
	/// After 0.4 s any touch leaves the scene, and after another second it leaves anyway through
	/// Load.
	/// </summary>
	public IEnumerator Ganar(){

		yield return new WaitForSeconds(.4f);


		pasada = true;

		yield return new WaitForSeconds(1);
		StartCoroutine("Load");
	}

	/// <summary>
	/// Stops the camera music, plays the mission chime, pays the finished mission's prize, and
	/// after 1.4 s shows the next mission at zero progress.
	/// </summary>
	IEnumerator MisionSuperada(){
		Camera.main.GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (.1f);
		GetComponent<AudioSource> ().pitch = 1f;
		if (Inventario.sfx == 1) {
			GetComponent<AudioSource> ().PlayOneShot (Resources.Load ("tititititi") as AudioClip);
		}
		Inventario.dinero += Inventario.misiones[Inventario.mision - 1].premio;
		dineros.text = ": " + Inventario.dinero.ToString ();

		yield return new WaitForSeconds (1.4f);

		if (Inventario.idioma == 0) {
			misionText.text = Inventario.cantidadMision.ToString () + " DE " + Inventario.misiones [Inventario.mision].texto + " -> PREMIO: " + Inventario.misiones [Inventario.mision].premio.ToString () + " MONEDAS";
		} else {
			misionText.text = Inventario.cantidadMision.ToString () + " OF " + Inventario.misiones [Inventario.mision].texto + " -> PRIZE: " + Inventario.misiones [Inventario.mision].premio.ToString () + " COINS";
		}
		misionImage.sprite = Inventario.misiones [Inventario.mision].foto;

	}



	/// <summary>
	/// Returns an index into tipos chosen with probability proportional to each type's prob weight.
	/// </summary>
	public int RandomPonderado(){

		int totalProbs = 0;
		int sumado = 0;

		int iterador = 0;

		foreach (TipoIngrediente tt in tipos) {
			totalProbs += tt.prob;
		}

		// Random.Range with ints excludes the upper bound, so the roll runs from 1 to totalProbs
		// inclusive. With weights {3, 1}, the total is 4: rolls 1–3 pick index 0 and roll 4 picks
		// index 1.
		int azarador = Random.Range(1, totalProbs + 1);
		iterador = 0;

		// Walks the running sum until it reaches the roll. The first type whose cumulative weight
		// is at least the roll wins, so a type with prob 0 never wins.
		while (iterador<tipos.Count) {
		
			sumado += tipos [iterador].prob;
			if (sumado >= azarador)
				break;
			iterador++;
		}
			
		return iterador;
	
	}



	/// <summary>
	/// Called once per collected piece before RellenarItems processes the list.
	/// </summary>
	public void LlenarBorrados(GameObject g){
		borrados.Add (g);
	}

	/// <summary>
	/// Returns the piece one row above pos, or null when pos is on the top row, y = 6.
	/// </summary>
	public GameObject ChequeoArriba(Posicion pos){

		return (pos.GetY () < 6 ? panel [pos.GetX (), pos.GetY () + 1] : null);

	}
}
