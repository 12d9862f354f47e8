/*
 * Runs the shop screen, where the player spends money on upgrades, buys extra ingredient tiers and
 * builds up to three homemade burgers. Awake sets up the create buttons, the language and the
 * ingredient-tier offer. Start fills in the labels and shows any saved homemade recipes. The
 * Actualizar coroutine refreshes money, energy, levels and prices once per second. Update handles
 * single-finger taps by the name or tag of the collider under the finger. Every purchase or recipe
 * writes to the static Inventario state and saves it right away, so the next refresh shows the
 * change.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;
using System.Collections.Generic;

public class Tienda : MonoBehaviour {

	/// <summary>
	/// These labels are found by object name. Awake fills precioI and info1 to info3, and Start
	/// fills the rest. Code in Awake, including ActualizaIng when Awake calls it, must therefore
	/// use only the labels that Awake has already found.
	/// </summary>
	Text dinero,energia,energiaExp,precioM0,precioM1, precioM2, precioM3, info, nivelM0, nivelM1, nivelM2, nivelM3, info1,info2,info3,precioI;
	public GameObject cam;
	/// <summary>
	/// These arrays are indexed by homemade slot. The panes entries go in pairs, 0–1 for slot A,
	/// 2–3 for slot B and 4–5 for slot C. The carteles and checkButtons entries use 0, 1 and 2 for
	/// the same three slots.
	/// </summary>
	public SpriteRenderer[] panes, carteles;
    public GameObject[] checkButtons;
	/// <summary>
	/// Slot A has one editable ingredient object, slot B (caserosB) has two and slot C (caserosC)
	/// has three. Their order matches ingredient positions 1, 2 and 3 of the saved recipe.
	/// </summary>
	public GameObject caseroA;
    public GameObject[] caserosB;
    public GameObject[] caserosC;
    private List<TipoIngrediente> listaIngredientes = new List<TipoIngrediente>();
	/// <summary>
	/// These colours are built from Vector4 values through the implicit conversion. lleno is opaque
	/// white, negro is opaque black, vacio is fully transparent and hides a renderer, and medio is
	/// white at 40% alpha, used to grey out locked buttons.
	/// </summary>
	Color lleno = new Vector4(1,1,1,1);
	Color negro = new Vector4(0,0,0,1);
	Color vacio = new Vector4(0,0,0,0);
	Color medio = new Vector4(1,1,1,0.4f);
	SpriteRenderer imagenI;
	Image pesetoI;
	List<Sprite> sprites = new List<Sprite>();
	GameObject ingrediente;
	/// <summary>
	/// This is the price charged when the IngExpansion object is tapped. ActualizaIng keeps it in
	/// step with the price label, and sets it to 9999 when nothing is on offer.
	/// </summary>
	int precioSiguienteExp;
	void Awake(){
		precioI = GameObject.Find("DineroI").GetComponent<Text>();
		pesetoI = GameObject.Find("PesetoI").GetComponent<Image>();
		info1 = GameObject.Find("Info1").GetComponent<Text>();
		info2 = GameObject.Find("Info2").GetComponent<Text>();
		info3 = GameObject.Find("Info3").GetComponent<Text>();
		imagenI = GameObject.Find("IngExpansion").GetComponent<SpriteRenderer>();
        // Inventario.crear decides how many create buttons are usable. Each locked button is
        // greyed and its collider turned off, so taps cannot reach it. Each unlocked button is
        // opaque and its hint text hidden. For example, crear == 2 unlocks BotonC1 and BotonC2 and
        // leaves BotonC3 greyed with info3 visible. Values outside 0–3 leave the scene's own setup
        // untouched.
        if (Inventario.crear == 0){
			GameObject.Find("BotonC1").GetComponent<SpriteRenderer>().color = medio;
			GameObject.Find("BotonC2").GetComponent<SpriteRenderer>().color = medio;
			GameObject.Find("BotonC3").GetComponent<SpriteRenderer>().color = medio;
			GameObject.Find("BotonC1").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("BotonC2").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("BotonC3").GetComponent<BoxCollider2D>().enabled = false;
		}else if (Inventario.crear == 1){
			GameObject.Find("BotonC1").GetComponent<SpriteRenderer>().color = lleno;
			info1.enabled = false;
			GameObject.Find("BotonC2").GetComponent<SpriteRenderer>().color = medio;
			GameObject.Find("BotonC3").GetComponent<SpriteRenderer>().color = medio;
			GameObject.Find("BotonC2").GetComponent<BoxCollider2D>().enabled = false;
			GameObject.Find("BotonC3").GetComponent<BoxCollider2D>().enabled = false;
		}else if (Inventario.crear == 2){
			GameObject.Find("BotonC1").GetComponent<SpriteRenderer>().color = lleno;
			GameObject.Find("BotonC2").GetComponent<SpriteRenderer>().color = lleno;
			info1.enabled = false;
			info2.enabled = false;
			GameObject.Find("BotonC3").GetComponent<SpriteRenderer>().color = medio;
			GameObject.Find("BotonC3").GetComponent<BoxCollider2D>().enabled = false;
		}else if (Inventario.crear == 3){
			GameObject.Find("BotonC1").GetComponent<SpriteRenderer>().color = lleno;
			GameObject.Find("BotonC2").GetComponent<SpriteRenderer>().color = lleno;
			GameObject.Find("BotonC3").GetComponent<SpriteRenderer>().color = lleno;
			info1.enabled = false;
			info2.enabled = false;
			info3.enabled = false;
		}
		// The sprites list holds tipos[8] to tipos[13] in order, so sprites[k] is the ingredient
		// that buying tier k+1 adds to the cycle used by the homemade slots. For example, the
		// cycle limit of 7 + mejoras[4] rises from 7 to 8 and so reaches tipos[8].
		sprites.Add(Inventario.tipos[8].dibujo);
		sprites.Add(Inventario.tipos[9].dibujo);
		sprites.Add(Inventario.tipos[10].dibujo);
		sprites.Add(Inventario.tipos[11].dibujo);
		sprites.Add(Inventario.tipos[12].dibujo);
		sprites.Add(Inventario.tipos[13].dibujo);
		ingrediente = GameObject.Find("IngExpansion");
		// The collider starts off, so the tier cannot be bought at the initial 120 price. Only
		// ActualizaIng turns it on.
		ingrediente.GetComponent<Collider2D>().enabled = false;
		precioSiguienteExp = 120;


		// This sets the unpressed exit sprite. Update swaps in the pressed sprite on touch-down
		// and restores this one on touch-up.
		GameObject.Find("BotonSalir").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirMulti");

		// Only idioma 1 switches texts and button sprites to English. Any other value keeps the
		// Spanish content already in the scene.
		if (Inventario.idioma == 1){
			info1.text = "UNLOCK SCORING MORE THAN 200 POINTS AT THE COMPETITION MODE";
			info2.text = "UNLOCK SCORING MORE THAN 500 POINTS AT THE COMPETITION MODE";
			info3.text = "UNLOCK SCORING MORE THAN 1000 POINTS AT THE COMPETITION MODE";
			GameObject.Find("BotonC1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("CrearIngles");
			GameObject.Find("BotonC2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("CrearIngles");
			GameObject.Find("BotonC3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("CrearIngles");
			GameObject.Find("BotonD").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("VerVideoINGLES");
			GameObject.Find("BotonE").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("VerVideoINGLES");
			GameObject.Find("FotoAyuda").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("FotoAyudaComprasINGLES");

		}

		//reinicia el estado de precioI y la imagen para que no se vea
		precioI.color = vacio;
		imagenI.color = vacio;
		pesetoI.color = vacio;
		Debug.Log("Mision = " + Inventario.mision);
		// The ingredient-tier offer appears only from mission 6 on. Below that, the price, icon
		// and coin stay transparent and the collider stays off.
		if (Inventario.mision >= 6){
			ActualizaIng();
		}

	}
	IEnumerator Busqueda(Sprite s){


		yield return new WaitForSeconds(2);
	}

	/// <summary>
	/// Shows the next ingredient tier for sale, based on how many tiers are owned (mejoras[4]) and
	/// the mission reached. It sets the label, the price that is actually charged, the sprite, the
	/// visibility and the collider together, so the label and the charge always agree.
	/// </summary>
	void ActualizaIng(){

		// Each tier has its own price and mission requirement: 0 costs 150, 1 costs 280 from
		// mission 7, 2 costs 450 from mission 9, 3 costs 680 from mission 10, 4 costs 800 from
		// mission 11, and 5 costs 1000 from mission 12. For example, owning 2 tiers at mission 8
		// falls through to the else branch, and the offer hides until mission 9.
		if (Inventario.mejoras[4] == 0){
			precioI.text = "150";
			precioSiguienteExp = 150;
			imagenI.sprite = sprites[0];
			precioI.color = negro;
			imagenI.color = lleno;
			pesetoI.color = lleno;
			ingrediente.GetComponent<Collider2D>().enabled = true;
		}else if (Inventario.mejoras[4] == 1 && Inventario.mision >= 7){
			precioI.text = "280";
			precioSiguienteExp = 280;
			imagenI.sprite = sprites[1];
			precioI.color = negro;
			imagenI.color = lleno;
			pesetoI.color = lleno;
			ingrediente.GetComponent<Collider2D>().enabled = true;
		}else if (Inventario.mejoras[4] == 2 && Inventario.mision >= 9){
			precioI.text = "450";
			precioSiguienteExp = 450;
			imagenI.sprite = sprites[2];
			precioI.color = negro;
			imagenI.color = lleno;
			pesetoI.color = lleno;
			ingrediente.GetComponent<Collider2D>().enabled = true;
		}else if (Inventario.mejoras[4] == 3 && Inventario.mision >= 10){
			precioI.text = "680";
			precioSiguienteExp = 680;
			imagenI.sprite = sprites[3];
			precioI.color = negro;
			imagenI.color = lleno;
			pesetoI.color = lleno;
			ingrediente.GetComponent<Collider2D>().enabled = true;
		}else if (Inventario.mejoras[4] == 4 && Inventario.mision >= 11){
			precioI.text = "800";
			precioSiguienteExp = 800;
			imagenI.sprite = sprites[4];
			precioI.color = negro;
			imagenI.color = lleno;
			pesetoI.color = lleno;
			ingrediente.GetComponent<Collider2D>().enabled = true;
		}else if (Inventario.mejoras[4] == 5 && Inventario.mision >= 12){
			precioI.text = "1000";
			precioSiguienteExp = 1000;
			imagenI.sprite = sprites[5];
			precioI.color = negro;
			imagenI.color = lleno;
			pesetoI.color = lleno;
			ingrediente.GetComponent<Collider2D>().enabled = true;
		}else{
			precioI.text = string.Empty;
			precioSiguienteExp = 9999;
			imagenI.sprite = null;
			precioI.color = negro;
			imagenI.color = vacio;
			pesetoI.color = vacio;
			ingrediente.GetComponent<Collider2D>().enabled = false;
		}
	}

	/// <summary>
	/// Start runs after Awake. That means precioI, imagenI and the info texts are already set up
	/// when the rest of the labels are looked up here.
	/// </summary>
	void Start () {
        // The coroutine starts before the labels below are assigned. This works because Actualizar
        // waits one second before its first use of them.
        StartCoroutine("Actualizar");

        dinero = GameObject.Find("Dinero").GetComponent<Text>();
		energia = GameObject.Find("Energia").GetComponent<Text>();
		precioM0 = GameObject.Find("Dinero 1").GetComponent<Text>();
        precioM1 = GameObject.Find("Dinero 2").GetComponent<Text>();
        precioM2 = GameObject.Find("Dinero 3").GetComponent<Text>();
        precioM3 = GameObject.Find("Dinero 4").GetComponent<Text>();
		energiaExp = GameObject.Find("EnergiaExp").GetComponent<Text>();
		info = GameObject.Find("Info").GetComponent<Text>();
		nivelM0 = GameObject.Find("nivelM0").GetComponent<Text>();
		nivelM1 = GameObject.Find("nivelM1").GetComponent<Text>();
		nivelM2 = GameObject.Find("nivelM2").GetComponent<Text>();
		nivelM3 = GameObject.Find("nivelM3").GetComponent<Text>();
		dinero.text = (" : " + Inventario.dinero.ToString());
		energia.text = (" : " + Inventario.energia.ToString());

		nivelM0.text = (Inventario.mejoras[0].ToString());
		// The level shown for upgrade 1 is not its raw value but 35 plus 5 per level. For example,
		// mejoras[1] = 2 shows 45.
		nivelM1.text = ((35 + Inventario.mejoras[1]*5).ToString());
		nivelM2.text = (Inventario.mejoras[2].ToString());
		nivelM3.text = (Inventario.mejoras[3].ToString());

		// These labels show prices computed here: (level+1)*70, (level+1)*100 and (level+1)*60,
		// plus (mejoras[3]−6)*50 for the energy upgrade. For example, mejoras[3] = 10 shows 200.
		// The amount actually charged comes from the tapped Item's GetPrecio, not from these
		// labels.
		precioM0.text = ((Inventario.mejoras[0]+1)*70).ToString();
		precioM1.text = ((Inventario.mejoras[1]+1)*100).ToString();
		precioM2.text = ((Inventario.mejoras[2]+1)*60).ToString();
		precioM3.text = (((Inventario.mejoras[3]-6)*50).ToString());
		Energias.IntentoLectura();
		// mejoras[3] is compared with the current energy. The countdown text from
		// Energias.Consulta appears only while energy is below it, and IntentoLectura is called
		// first each time.
		if (Inventario.energia < Inventario.mejoras[3]){
			if(Inventario.idioma == 0){
				energiaExp.text = ("OBTENDRÁS MÁS ENERGÍA EN: " + Energias.Consulta());
			} else {
				energiaExp.text = ("YOU'LL GET MORE ENERGY IN: " + Energias.Consulta());
			}
		} else {
			energiaExp.text = (" ");
		}
		// A homemade slot counts as created when ingredient 1 of its recipe (listaRecetas[30],
		// [31] or [32] for A, B or C) has an index other than −1. A created slot is shown with its
		// saved ingredients.
		if (Inventario.listaRecetas[30].ingredientes[1].indice != -1){
			panes[0].enabled = true;
			panes[1].enabled = true;
			carteles[0].enabled = true;
			caseroA.GetComponent<SpriteRenderer>().enabled = true;
			// The collider stays off so a saved recipe can be seen but not cycled. It is turned on
			// only after the slot's create button is tapped.
			caseroA.GetComponent<BoxCollider2D>().enabled = false;
			caseroA.GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[30].ingredientes[1]);
		}
		if (Inventario.listaRecetas[31].ingredientes[1].indice != -1){
			panes[2].enabled = true;
			panes[3].enabled = true;
			carteles[1].enabled = true;
			caserosB[0].GetComponent<SpriteRenderer>().enabled = true;
			caserosB[1].GetComponent<SpriteRenderer>().enabled = true;
			caserosB[0].GetComponent<BoxCollider2D>().enabled = false;
			caserosB[1].GetComponent<BoxCollider2D>().enabled = false;
			caserosB[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[31].ingredientes[1]);
			caserosB[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[31].ingredientes[2]);
		}
		if (Inventario.listaRecetas[32].ingredientes[1].indice != -1){
			panes[4].enabled = true;
			panes[5].enabled = true;
			carteles[2].enabled = true;
			caserosC[0].GetComponent<SpriteRenderer>().enabled = true;
			caserosC[1].GetComponent<SpriteRenderer>().enabled = true;
			caserosC[2].GetComponent<SpriteRenderer>().enabled = true;
			caserosC[0].GetComponent<BoxCollider2D>().enabled = false;
			caserosC[1].GetComponent<BoxCollider2D>().enabled = false;
			caserosC[2].GetComponent<BoxCollider2D>().enabled = false;
			caserosC[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[32].ingredientes[1]);
			caserosC[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[32].ingredientes[2]);
			caserosC[2].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[32].ingredientes[3]);
		}
	}



    /// <summary>
    /// Runs for as long as the shop object lives, redoing Start's label work once per second. This
    /// way purchases and energy regeneration appear within a second without Update touching the
    /// labels. It also shows BotonE only while energy is below mejoras[3], and hides BotonD only
    /// when oro equals exactly 10.
    /// </summary>
    IEnumerator Actualizar() {
        while (true) {
            yield return new WaitForSeconds(1);
            dinero.text = (" : " + Inventario.dinero.ToString());
            energia.text = (" : " + Inventario.energia.ToString());
			Energias.IntentoLectura();
			if (Inventario.energia < Inventario.mejoras[3]){
				if(Inventario.idioma == 0){
					energiaExp.text = ("OBTENDRÁS MÁS ENERGÍA EN: " + Energias.Consulta());
				} else {
					energiaExp.text = ("YOU'LL GET MORE ENERGY IN: " + Energias.Consulta());
				}
			} else {
				energiaExp.text = (" ");
			}
			nivelM0.text = (Inventario.mejoras[0].ToString());
			nivelM2.text = (Inventario.mejoras[2].ToString());
			nivelM1.text = ((35 + Inventario.mejoras[1]*5).ToString());
			nivelM3.text = (Inventario.mejoras[3].ToString());
			precioM0.text = ((Inventario.mejoras[0]+1)*70).ToString();
			precioM1.text = ((Inventario.mejoras[1]+1)*100).ToString();
			precioM2.text = ((Inventario.mejoras[2]+1)*60).ToString();
			precioM3.text = (((Inventario.mejoras[3]-6)*50).ToString());

			if (Inventario.energia >= Inventario.mejoras[3]){
				GameObject.Find("BotonE").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("BotonE").GetComponent<BoxCollider2D>().enabled = false;
			} else {
				GameObject.Find("BotonE").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("BotonE").GetComponent<BoxCollider2D>().enabled = true;
			}
			if (Inventario.oro == 10) {
				GameObject.Find("BotonD").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("BotonD").GetComponent<BoxCollider2D>().enabled = false;
			} else {
				GameObject.Find("BotonD").GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("BotonD").GetComponent<BoxCollider2D>().enabled = true;
			}

        }
    }

	// Update is called once per frame
	void Update () {

		// Only single-finger input is handled. Taps are resolved by OverlapPoint at the touch's
		// world position, so only enabled colliders can be hit.
		if (Input.touchCount > 0 && Input.touchCount == 1){
			
			// On touch-down only the exit button reacts, by showing its pressed sprite. Any
			// message in info is cleared so that the result of the next tap stands alone.
			if(Input.touches[0].phase== TouchPhase.Began){

				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
				Collider2D hit = Physics2D.OverlapPoint(touchPos);
				if (hit != null){
					if (hit.name == "BotonSalir"){
						GameObject.Find("BotonSalir").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirMultiP");
					}
				}
				info.text = " ";

			}else if(Input.touches[0].phase== TouchPhase.Ended){

				// The exit sprite is restored on every touch-up, even when the finger lifted off
				// another object. This keeps the pressed state from sticking.
				GameObject.Find("BotonSalir").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirMulti");
				
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
				Collider2D hit = Physics2D.OverlapPoint(touchPos);
				// While the help picture is visible, any touch-up only closes it. The else-if
				// chain means no button under the finger is handled on that tap.
				if(GameObject.Find("FotoAyuda").GetComponent<SpriteRenderer>().enabled){
					GameObject.Find("FotoAyuda").GetComponent<SpriteRenderer>().enabled = false;
				}else if (hit != null && hit.name.Equals("ayuda")){
					GameObject.Find("FotoAyuda").GetComponent<SpriteRenderer>().enabled = true;
				}else if (hit != null && hit.name.Equals("BotonC1")){
					if (Inventario.sfx == 1){
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("golpito") as AudioClip);
					}
					checkButtons[0].GetComponent<SpriteRenderer>().enabled = true;
					checkButtons[0].GetComponent<BoxCollider2D>().enabled = true;
					panes[0].enabled = true;
					panes[1].enabled = true;
					carteles[0].enabled = true;
					caseroA.GetComponent<Ingrediente>().Dale();
					caseroA.GetComponent<SpriteRenderer>().enabled = true;
					caseroA.GetComponent<BoxCollider2D>().enabled = true;
					if (Inventario.listaRecetas[30].ingredientes[1].indice == -1){
						caseroA.GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[1]);
					} else {
						caseroA.GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[30].ingredientes[1]);
					}
				}else if (hit != null && hit.name.Equals("CaseroA")){
					if (Inventario.sfx == 1){
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("golpito") as AudioClip);
					}
					// Tapping an ingredient moves it to the next type and wraps back to 1 past 7 +
					// mejoras[4]. For example, with mejoras[4] = 1, index 7 becomes 8 and index 8
					// wraps to 1, so type 0 is never offered here.
					int b = caseroA.GetComponent<Ingrediente>().tipoIng.indice + 1;
					if (b > 7 + Inventario.mejoras[4]){
						b = 1;
					}
					caseroA.GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[b]);
				}
				else if (hit != null && hit.name.Equals("BotonC2")){
					if (Inventario.sfx == 1){
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("golpito") as AudioClip);
					}
					checkButtons[1].GetComponent<SpriteRenderer>().enabled = true;
					checkButtons[1].GetComponent<BoxCollider2D>().enabled = true;
					panes[2].enabled = true;
					panes[3].enabled = true;
					carteles[1].enabled = true;
					caserosB[0].GetComponent<Ingrediente>().Dale();
					caserosB[1].GetComponent<Ingrediente>().Dale();
					caserosB[0].GetComponent<SpriteRenderer>().enabled = true;
					caserosB[0].GetComponent<BoxCollider2D>().enabled = true;
					caserosB[1].GetComponent<SpriteRenderer>().enabled = true;
					caserosB[1].GetComponent<BoxCollider2D>().enabled = true;
					// An unsaved slot B starts both ingredients on tipos[2], while slots A and C
					// start theirs on tipos[1].
					if (Inventario.listaRecetas[31].ingredientes[1].indice == -1){
						caserosB[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[2]);
						caserosB[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[2]);
					} else {
						caserosB[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[31].ingredientes[1]);
						caserosB[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[31].ingredientes[2]);
					}

				}else if (hit != null && hit.name.Equals("CaseroB1")){
					if (Inventario.sfx == 1){
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("golpito") as AudioClip);
					}
					int b = caserosB[0].GetComponent<Ingrediente>().tipoIng.indice + 1;
					if (b > 7 + Inventario.mejoras[4]) {
						b = 1;
					}
					caserosB[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[b]);
				}else if (hit != null && hit.name.Equals("CaseroB2")){
					if (Inventario.sfx == 1){
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("golpito") as AudioClip);
					}
					int b = caserosB[1].GetComponent<Ingrediente>().tipoIng.indice + 1;
					if (b > 7 + Inventario.mejoras[4]) {
						b = 1;
					}
					caserosB[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[b]);
				}else if (hit != null && hit.name.Equals("BotonC3")){
					if (Inventario.sfx == 1){
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("golpito") as AudioClip);
					}
					checkButtons[2].GetComponent<SpriteRenderer>().enabled = true;
					checkButtons[2].GetComponent<BoxCollider2D>().enabled = true;
					panes[4].enabled = true;
					panes[5].enabled = true;
					carteles[2].enabled = true;
					caserosC[0].GetComponent<Ingrediente>().Dale();
					caserosC[1].GetComponent<Ingrediente>().Dale();
					caserosC[2].GetComponent<Ingrediente>().Dale();
					caserosC[0].GetComponent<SpriteRenderer>().enabled = true;
					caserosC[0].GetComponent<BoxCollider2D>().enabled = true;
					caserosC[1].GetComponent<SpriteRenderer>().enabled = true;
					caserosC[1].GetComponent<BoxCollider2D>().enabled = true;
					caserosC[2].GetComponent<SpriteRenderer>().enabled = true;
					caserosC[2].GetComponent<BoxCollider2D>().enabled = true;
					if (Inventario.listaRecetas[32].ingredientes[1].indice == -1){
						caserosC[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[1]);
						caserosC[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[1]);
						caserosC[2].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[1]);
					} else {
						caserosC[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[32].ingredientes[1]);
						caserosC[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[32].ingredientes[2]);
						caserosC[2].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[32].ingredientes[3]);
					}
				}else if(hit != null && hit.name.Equals("CaseroC1")){
					if (Inventario.sfx == 1){
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("golpito") as AudioClip);
					}
					int b = caserosC[0].GetComponent<Ingrediente>().tipoIng.indice + 1;
					if (b > 7 + Inventario.mejoras[4]) {
						b = 1;
					}
					caserosC[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[b]);
				}else if(hit != null && hit.name.Equals("CaseroC2")){
					if (Inventario.sfx == 1){
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("golpito") as AudioClip);
					}
					int b = caserosC[1].GetComponent<Ingrediente>().tipoIng.indice + 1;
					if (b > 7 + Inventario.mejoras[4]) {
						b = 1;
					}
					caserosC[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[b]);
				}else if(hit != null && hit.name.Equals("CaseroC3")){
					if (Inventario.sfx == 1){
						GetComponent<AudioSource>().PlayOneShot(Resources.Load("golpito") as AudioClip);
					}
					int b = caserosC[2].GetComponent<Ingrediente>().tipoIng.indice + 1;
					if (b > 7 + Inventario.mejoras[4]) {
						b = 1;
					}
					caserosC[2].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[b]);
				}else if(hit != null && hit.name.Equals("CheckA")){
					
					// The recipe is the chosen ingredients wrapped by tipos[0] at both ends. The
					// index list f mirrors the type list, for example {0, 5, 0} for ingredient 5.
					// Para is called on the ingredient before the recipe is submitted.
					List<int> f = new List<int>{0,caseroA.GetComponent<Ingrediente>().tipoIng.indice,0};
					Receta r = new Receta(f, new List<TipoIngrediente>{Inventario.tipos[0], caseroA.GetComponent<Ingrediente>().tipoIng, Inventario.tipos[0]}, "C0",4,true);
					caseroA.GetComponent<Ingrediente>().Para();
					// A result of −1 from CreaOwnBurger means the recipe was rejected as already
					// existing. The slot is then put back as it was saved: hidden if never
					// created, or shown read-only with the saved ingredient.
					if (Inventario.CreaOwnBurger(0,r) == -1){
						if (Inventario.sfx == 1){
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("TRON") as AudioClip);
						}
						if (Inventario.idioma == 0){
							info.text = "LA HAMBURGUESA YA EXISTE";
						} else {
							info.text = "THE BURGER EXISTS";
						}
						if (Inventario.listaRecetas[30].ingredientes[1].indice == -1){
							panes[0].enabled = false;
							panes[1].enabled = false;
							carteles[0].enabled = false;
							caseroA.GetComponent<SpriteRenderer>().enabled = false;
							caseroA.GetComponent<BoxCollider2D>().enabled = false;
						} else {
							panes[0].enabled = true;
							panes[1].enabled = true;
							carteles[0].enabled = true;
							caseroA.GetComponent<SpriteRenderer>().enabled = true;
							caseroA.GetComponent<BoxCollider2D>().enabled = false;
							caseroA.GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[30].ingredientes[1]);
						}
                        // The check button is hidden on rejection too. To try again, the player
                        // has to tap the create button, which reopens editing.
                        checkButtons[0].GetComponent<SpriteRenderer>().enabled = false;
                        checkButtons[0].GetComponent<BoxCollider2D>().enabled = false;
					} else {
						if (Inventario.sfx == 1){
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("TITITI") as AudioClip);
						}
						if (Inventario.idioma == 0){
							info.text = "HAMBURGUESA CREADA";
						} else {
							info.text = "BURGER CREATED";
						}
						// On success the check button and the ingredient colliders are turned off,
						// which locks the new recipe in place. GuardarCaseras is then given the
						// slot number counted from 1, while CreaOwnBurger was given it counted
						// from 0.
						hit.GetComponent<SpriteRenderer>().enabled = false;
						hit.GetComponent<BoxCollider2D>().enabled = false;
						caseroA.GetComponent<BoxCollider2D>().enabled = false;
						Inventario.GuardarCaseras(1);
					}
				}else if(hit != null && hit.name.Equals("CheckB")){
					
					// Slot B follows the same flow as CheckA with two ingredients. The recipe is
					// named "C1" and given 7 as its numeric argument, and on success it saves with
					// GuardarCaseras(2).
					List<int> f = new List<int>{0,caserosB[0].GetComponent<Ingrediente>().tipoIng.indice,caserosB[1].GetComponent<Ingrediente>().tipoIng.indice,0};
					Receta r = new Receta(f, new List<TipoIngrediente>{Inventario.tipos[0],caserosB[0].GetComponent<Ingrediente>().tipoIng,caserosB[1].GetComponent<Ingrediente>().tipoIng, Inventario.tipos[0]}, "C1",7,true);
					caserosB[0].GetComponent<Ingrediente>().Para();
					caserosB[1].GetComponent<Ingrediente>().Para();
					if (Inventario.CreaOwnBurger(1,r) == -1){
						if (Inventario.sfx == 1){
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("TRON") as AudioClip);
						}
						if (Inventario.idioma == 0){
							info.text = "LA HAMBURGUESA YA EXISTE";
						} else {
							info.text = "THE BURGER EXISTS";
						}
						if (Inventario.listaRecetas[31].ingredientes[1].indice == -1){
							panes[2].enabled = false;
							panes[3].enabled = false;
							carteles[1].enabled = false;
							caserosB[0].GetComponent<SpriteRenderer>().enabled = false;
							caserosB[1].GetComponent<SpriteRenderer>().enabled = false;
							caserosB[0].GetComponent<BoxCollider2D>().enabled = false;
							caserosB[1].GetComponent<BoxCollider2D>().enabled = false;
						} else {
							panes[2].enabled = true;
							panes[3].enabled = true;
							carteles[1].enabled = true;
							caserosB[0].GetComponent<SpriteRenderer>().enabled = true;
							caserosB[1].GetComponent<SpriteRenderer>().enabled = true;
							caserosB[0].GetComponent<BoxCollider2D>().enabled = false;
							caserosB[1].GetComponent<BoxCollider2D>().enabled = false;
							caserosB[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[31].ingredientes[1]);
							caserosB[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[31].ingredientes[2]);
						}
                        checkButtons[1].GetComponent<SpriteRenderer>().enabled = false;
                        checkButtons[1].GetComponent<BoxCollider2D>().enabled = false;
					} else {
						if (Inventario.sfx == 1){
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("TITITI") as AudioClip);
						}
						if (Inventario.idioma == 0){
							info.text = "HAMBURGUESA CREADA";
						} else {
							info.text = "BURGER CREATED";
						}
						hit.GetComponent<SpriteRenderer>().enabled = false;
						hit.GetComponent<BoxCollider2D>().enabled = false;
						caserosB[0].GetComponent<BoxCollider2D>().enabled = false;
						caserosB[1].GetComponent<BoxCollider2D>().enabled = false;
						Inventario.GuardarCaseras(2);
					}
				}else if(hit != null && hit.name.Equals("CheckC")){
					
					// Slot C follows the same flow with three ingredients. The recipe is named
					// "C2" and given 7 as its numeric argument, and on success it saves with
					// GuardarCaseras(3).
					List<int> f = new List<int>{0,caserosC[0].GetComponent<Ingrediente>().tipoIng.indice,caserosC[1].GetComponent<Ingrediente>().tipoIng.indice,caserosC[2].GetComponent<Ingrediente>().tipoIng.indice,0};
					Receta r = new Receta(f, new List<TipoIngrediente>{Inventario.tipos[0],caserosC[0].GetComponent<Ingrediente>().tipoIng,caserosC[1].GetComponent<Ingrediente>().tipoIng,caserosC[2].GetComponent<Ingrediente>().tipoIng, Inventario.tipos[0]}, "C2",7,true);
					caserosC[0].GetComponent<Ingrediente>().Para();
					caserosC[1].GetComponent<Ingrediente>().Para();
					caserosC[2].GetComponent<Ingrediente>().Para();
					if (Inventario.CreaOwnBurger(2,r) == -1){
						if (Inventario.sfx == 1){
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("TRON") as AudioClip);
						}
						if (Inventario.idioma == 0){
							info.text = "LA HAMBURGUESA YA EXISTE";
						} else {
							info.text = "THE BURGER EXISTS";
						}
						if (Inventario.listaRecetas[32].ingredientes[1].indice == -1){
							panes[4].enabled = false;
							panes[5].enabled = false;
							carteles[2].enabled = false;
							caserosC[0].GetComponent<SpriteRenderer>().enabled = false;
							caserosC[1].GetComponent<SpriteRenderer>().enabled = false;
							caserosC[2].GetComponent<SpriteRenderer>().enabled = false;
							caserosC[0].GetComponent<BoxCollider2D>().enabled = false;
							caserosC[1].GetComponent<BoxCollider2D>().enabled = false;
							caserosC[2].GetComponent<BoxCollider2D>().enabled = false;
						} else {
							panes[4].enabled = true;
							panes[5].enabled = true;
							carteles[2].enabled = true;
							caserosC[0].GetComponent<SpriteRenderer>().enabled = true;
							caserosC[1].GetComponent<SpriteRenderer>().enabled = true;
							caserosC[2].GetComponent<SpriteRenderer>().enabled = true;
							caserosC[0].GetComponent<BoxCollider2D>().enabled = false;
							caserosC[1].GetComponent<BoxCollider2D>().enabled = false;
							caserosC[2].GetComponent<BoxCollider2D>().enabled = false;
							caserosC[0].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[32].ingredientes[1]);
							caserosC[1].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[32].ingredientes[2]);
							caserosC[2].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.listaRecetas[32].ingredientes[3]);
						}
                        checkButtons[2].GetComponent<SpriteRenderer>().enabled = false;
                        checkButtons[2].GetComponent<BoxCollider2D>().enabled = false;
					} else {
						if (Inventario.sfx == 1){
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("TITITI") as AudioClip);
						}
						if (Inventario.idioma == 0){
							info.text = "HAMBURGUESA CREADA";
						} else {
							info.text = "BURGER CREATED";
						}
						hit.GetComponent<SpriteRenderer>().enabled = false;
						hit.GetComponent<BoxCollider2D>().enabled = false;
						caserosC[0].GetComponent<BoxCollider2D>().enabled = false;
						caserosC[1].GetComponent<BoxCollider2D>().enabled = false;
						caserosC[2].GetComponent<BoxCollider2D>().enabled = false;
						Inventario.GuardarCaseras(3);
					}
				}
				else if (hit != null && hit.tag == "Item")
				{
					// Any object tagged Item is an upgrade for sale. Its Item component supplies
					// the price, the mejoras index to raise and the amount to add. The purchase
					// happens only if the money covers the price exactly or more.
					if (Inventario.dinero >= hit.GetComponent<Item>().GetPrecio())
					{
						if (Inventario.sfx == 1){
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("Monedas") as AudioClip);
						}
						Inventario.dinero  -= hit.GetComponent<Item>().GetPrecio();
						// Money and upgrade levels change in memory and are saved at once. The
						// labels catch up on the next Actualizar tick.
						Inventario.mejoras[ hit.GetComponent<Item>().mejora] += hit.GetComponent<Item>().bonus;
						Inventario.Guardar();
					}else{
						if (Inventario.idioma == 0){
							info.text = "NO HAY DINERO SUFICIENTE";
						} else {
							info.text = "THERE ISN'T ENOUGH MONEY";
						}
					}
				} else if(hit != null && hit.name == "IngExpansion") 
				{
					// The charge uses precioSiguienteExp, which ActualizaIng set for the tier on
					// display. For example, with no tiers owned, 150 is taken and mejoras[4]
					// becomes 1.
					if (Inventario.dinero >= precioSiguienteExp) {
						if (Inventario.sfx == 1){
							GetComponent<AudioSource>().PlayOneShot(Resources.Load("Monedas") as AudioClip);
						}
						Inventario.dinero -= precioSiguienteExp;
						// The tier count must go up before ActualizaIng runs, so that it offers
						// the next tier or hides the offer when none is due yet.
						Inventario.mejoras[4]++;
						Inventario.Guardar();
						ActualizaIng();
					}else if (Inventario.idioma == 0) {
						info.text = "NO HAY DINERO SUFICIENTE";
					} else {
						info.text = "THERE ISN'T ENOUGH MONEY";
					}
				} else if (hit != null && hit.name == "MoreEnergy" && Inventario.energia < Inventario.mejoras[3])
				{
					// The energy video is offered only while energy is below mejoras[3]. The same
					// check guards both MoreEnergy and BotonE, so a tap at full energy does
					// nothing.
					AdvertisementTest.BannerE();
				} else if (hit != null && hit.name == "BotonE" && Inventario.energia < Inventario.mejoras[3]) 
				{
					AdvertisementTest.BannerE();
				} else if (hit != null && hit.name == "BotonD" && Inventario.oro < 10) 
				{
					// The gold video is offered only while oro is below 10. Actualizar hides
					// BotonD when oro is exactly 10.
					AdvertisementTest.BannerD();
				} else if (hit != null && hit.name == "BotonSalir")
				{
					// Leaving runs as a coroutine so that the activity indicator can appear before
					// the scene changes.
					StartCoroutine("Load");
				} 

			}

		}
	}
    /// <summary>
    /// Shows the small device activity indicator, yields once, and then loads the "Carrera" scene.
    /// </summary>
    IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
        // Yielding with a zero wait returns control to the engine for a frame. This lets the
        // indicator start before the scene load, which happens on the next frame.
        yield return new WaitForSeconds(0);
        Application.LoadLevel("Carrera");
    }
}
