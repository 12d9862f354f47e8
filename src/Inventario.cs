/*
 * Keeps the game's lasting state in static fields on one MonoBehaviour that survives scene loads:
 * ingredient types, stock containers, the recipe catalogue, missions, upgrades and player stats.
 * The first Awake builds 14 ingredients, 16 containers and 33 recipes in a fixed order. It then
 * either restores everything from PlayerPrefs through Cargar or writes a fresh save through
 * PartidaNueva, restores the custom burgers, derives crear from mejor and builds the mission list.
 * Guardar, Cargar and PartidaNueva find containers and recipes by list position, so that build
 * order is what links memory to the save keys. CreaOwnBurger edits the three custom recipe slots
 * and saves them through GuardarCaseras, while the two scenario builders read stock, unlocks and
 * upgrades and replace the shared escenario.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Inventario : MonoBehaviour {
	/// <summary>
	/// The 14 ingredients in indice order, so tipos[i].indice equals i; CargarCaseras relies on
	/// this and uses tipos[0] as the bun.
	/// </summary>
	public static List<TipoIngrediente> tipos = new List<TipoIngrediente>();
	/// <summary>
	/// Layout: entries 0 to 13 are the ingredients in index order, each starting at 0. Entries 14
	/// and 15 are a second pan container and a second carne container, each starting at 70. Guardar
	/// and Cargar cover entries 0 to 15.
	/// </summary>
	public static List<Contenedor> contenedores = new List<Contenedor>();
	public static int nivel = 0;
	/// <summary>
	/// Starts at 10, and PartidaNueva overwrites it with its vidas argument; Update can raise it
	/// while prueba is set.
	/// </summary>
	public static int energia = 10;
	public static int dinero = 15;
	/// <summary>
	/// Saved under "Mejor"; Awake compares it against 200, 500 and 1000 to derive crear.
	/// </summary>
	public static int mejor = 0;
	public static int tuto = 0;
	public static int mision = 0;
	public static int cantidadMision = 0;
	public static int musica = 1;
	public static int sfx = 1;
	public static int idioma = 0;
	/// <summary>
	/// Five upgrade levels saved as M0 to M4. In the code shown, index 1 lengthens the jornada
	/// scenario, index 3 starts at 7 on a new game, and index 4 unlocks extra ingredients in the
	/// búsqueda zones.
	/// </summary>
	public static int[] mejoras = new int[5];
	public static int avanceRestaurantes = 0;
	public static List<Mision> misiones = new List<Mision>();
	/// <summary>
	/// Holds 33 entries in a fixed order: 0 to 13 are A0 to A13, 14 to 29 are B0 to B15, and 30 to
	/// 32 are the custom C0 to C2. Guardar, Cargar, CreaOwnBurger and the caseras methods index
	/// these positions directly, so the insertion order in Awake must not change.
	/// </summary>
	public static List<Receta> listaRecetas = new List<Receta>();
	/// <summary>
	/// Holds the same B0 to B15 objects as listaRecetas entries 14 to 29, so a discovery change
	/// made through either list shows in both.
	/// </summary>
	public static List<Receta> listaSecretas = new List<Receta>();
	/// <summary>
	/// Maps an ingredient index (0 to 13) to its TipoIngrediente, and -1, an empty custom slot, to
	/// nulo. It is the only way saved integer indices are turned back into ingredients.
	/// </summary>
	private static Hashtable mapa = new Hashtable();
	private static Hashtable mapaRecetas = new Hashtable();
	// Todos los ingredientes
	private TipoIngrediente pan, carne, lechuga, tomate, queso, bacon, mostaza, ketchup, cebolla, pepino, huevo, barbacoa, jamon, guacamole;
	public static Receta A0, A1, A2, A3, A4, A5, A6, A7, A8, A9, A10, A11, A12, A13;
	public static Receta B0, B1, B2, B3, B4, B5, B6, B7, B8, B9, B10, B11, B12, B13, B14, B15;
	public static Receta C0, C1, C2;
	/// <summary>
	/// Reset to false on every Awake. While it is true, Update grants energy and ActualizaMisiones
	/// builds the test mission list.
	/// </summary>
	public static bool prueba=false;
	public static int oro=0;
	/// <summary>
	/// Derived in Awake from mejor rather than trusted from the save: above 200 gives 1, above 500
	/// gives 2, and above 1000 gives 3. For example, mejor 600 gives 2. The tests are strict, so
	/// mejor 200 gives 0.
	/// </summary>
	public static int crear = 0;
	public static bool autentico=false;
	/// <summary>
	/// Static, so it outlives the instance that cleared it. Without this guard a second Awake would
	/// append duplicate entries to the static lists, and mapa.Add would throw on the repeated keys.
	/// </summary>
	public static bool primeraVez = true;
	/// <summary>
	/// Placeholder with indice -1 for empty custom slots. It is kept out of tipos and contenedores,
	/// so it can never count as stocked.
	/// </summary>
	public static TipoIngrediente nulo;
	public static bool acaboJugar = false;
	/// <summary>
	/// Each call to CrearEscenarioJornada or CrearEscenarioBusqueda replaces it with a new
	/// Escenario.
	/// </summary>
	public static Escenario escenario;

	/// <summary>
	/// Adds one energy on every frame in which exactly five touches are held and prueba is set, so
	/// holding the touches for a second adds about one point per frame rendered.
	/// </summary>
	void Update(){
		if(Input.touchCount == 5 && prueba)
			energia += 1;
	}
	// Al ser el único de estos scripts que no se destruye al cargar una escena nueva
	// inicializaremos los objetos en el Awake()
	void Awake () {
		// No destruir los datos entre cargas de escena
		DontDestroyOnLoad(transform.gameObject);
		// These three run on every Awake, including later ones where primeraVez is already false.
		// oro is restored again by Cargar when a save exists.
		prueba = false;
		oro = 0;
		autentico = false;
		// Everything inside runs once per application run, because primeraVez is static and is
		// cleared on first entry.
		if(primeraVez) {
			primeraVez = false;

			// Inicialización de los arrays de ingredientes y creación de la relación Número-Ingrediente,
			// para poder asociar cada índice según creamos en el Kitchen Controller con cada ingrediente
			// como un objeto instanciable distinto
			nulo = new TipoIngrediente("Nulo", 0, -1, Resources.Load<Sprite>("KetchupA"));
			// The third argument is the indice. The values 0 to 13 must match each ingredient's
			// position in tipos, because mapa keys and the C0 to C13 save keys are taken from that
			// position.
			pan = new TipoIngrediente("Pan", 10, 0, Resources.Load<Sprite>("PanA"));
			carne = new TipoIngrediente("Carne", 10, 1, Resources.Load<Sprite>("CarneA"));
			lechuga = new TipoIngrediente("Lechuga", 10, 2, Resources.Load<Sprite>("LechugaA"));
			tomate = new TipoIngrediente("Tomate", 10, 3, Resources.Load<Sprite>("TomateA"));
			queso = new TipoIngrediente("Queso", 10, 4, Resources.Load<Sprite>("QuesoA"));
			bacon = new TipoIngrediente("Bacon", 10, 5, Resources.Load<Sprite>("BaconA"));
			mostaza = new TipoIngrediente("Mostaza", 10, 6, Resources.Load<Sprite>("MostazaA"));
			ketchup = new TipoIngrediente("Ketchup", 10, 7, Resources.Load<Sprite>("KetchupA"));
			cebolla = new TipoIngrediente("Cebolla", 10, 8, Resources.Load<Sprite>("CebollaA"));
			pepino = new TipoIngrediente("Pepino", 10, 9, Resources.Load<Sprite>("PepinoA"));
			huevo = new TipoIngrediente("Huevo", 10, 10, Resources.Load<Sprite>("HuevoA"));
			barbacoa = new TipoIngrediente("Barbacoa", 10, 11, Resources.Load<Sprite>("BarbacoaA"));
			jamon = new TipoIngrediente("Jamon", 10, 12, Resources.Load<Sprite>("JamonA"));
			guacamole = new TipoIngrediente("Guacamole", 10, 13, Resources.Load<Sprite>("GuacamoleA"));

			// The add order here fixes both the container order and the mapa keys in the loop
			// below.
			tipos.Add(pan);
			tipos.Add(carne);
			tipos.Add(lechuga);
			tipos.Add(tomate);
			tipos.Add(queso);
			tipos.Add(bacon);
			tipos.Add(mostaza);
			tipos.Add(ketchup);
			tipos.Add(cebolla);
			tipos.Add(pepino);
			tipos.Add(huevo);
			tipos.Add(barbacoa);
			tipos.Add(jamon);
			tipos.Add(guacamole);
			// A running position counter. Because tipos was filled in indice order, each mapa key
			// equals that ingredient's indice.
			int index = 0;
			// Añadimos al map en el orden de creación el par de claves índice-Ingrediente
			foreach (TipoIngrediente tI in tipos) {
				// Creates one container per ingredient, starting empty, giving contenedores
				// entries 0 to 13.
				contenedores.Add (new Contenedor (tI, 0));
				mapa.Add (index++, tI);
			}
			// Lets a saved -1 from an empty custom slot resolve to nulo, as an ingredient index
			// would.
			mapa.Add (-1, nulo);
			// Añadimos el pan y la carne al inicio
			contenedores.Add (new Contenedor (pan, 70));
			contenedores.Add (new Contenedor (carne, 70));

			// Creación de esencial
			A0 = new Receta (
				new List<int>{
					0, 1, 0
				},
				new List<TipoIngrediente> {
					pan, carne, pan
				},
				"HamCa", 1, false
			);

			// Each Receta takes two parallel lists in the same order: ingredient indices and the
			// matching TipoIngrediente objects, with pan (0) at both ends. CrearEscenarioJornada
			// checks the index list, CreaOwnBurger compares and edits the object list, and the
			// save code stores indices.
			A1 = new Receta (
				new List<int>{
					0, 1, 2, 0
				},
				new List<TipoIngrediente> {
					pan, carne, lechuga, pan
				}, "HamCaLe", 4, false
			);
			A2 = new Receta (
				new List<int>{
					0, 1, 2, 3, 0
				},
				new List<TipoIngrediente> {
					pan, carne, lechuga, tomate, pan
				}, "HamCaLeTo", 7, false
			);
			A3 = new Receta (
				new List<int>{
					0, 1, 4, 1, 0
				},
				new List<TipoIngrediente> {
					pan, carne, queso, carne, pan
				}, "HamCaQuCa", 6, false
			);
			A4 = new Receta (
				new List<int>{
					0, 1, 5, 4, 0
				},
				new List<TipoIngrediente> {
					pan, carne, bacon, queso, pan
				}, "HamCaBaQu", 8, false
			);
			A5 = new Receta (
				new List<int>{
					0, 1, 4, 6, 0
				},
				new List<TipoIngrediente> {
					pan, carne, queso, mostaza, pan
				}, "HamCaQuMo", 9, false
			);
			A6 = new Receta (
				new List<int>{
					0, 1, 4, 7, 0
				},
				new List<TipoIngrediente> {
					pan, carne, queso, ketchup, pan
				}, "HamCaQuKe", 9, false
			);
			A7 = new Receta (
				new List<int>{
					0, 1, 2, 3, 8, 0
				},
				new List<TipoIngrediente> {
					pan, carne, lechuga, tomate, cebolla, pan
				}, "HamCaLeToCe", 26, false
			);
			A8 = new Receta (
				new List<int>{
					0, 1, 4, 9, 7, 0
				},
				new List<TipoIngrediente> {
					pan, carne, queso, pepino, ketchup, pan
				}, "HamCaQuPeKe", 28, false
			);
			// The largest standard recipe, with eight layers including both buns.
			A9 = new Receta (
				new List<int>{
					0, 1, 4, 3, 8, 2, 7, 0
				},
				new List<TipoIngrediente> {
					pan, carne, queso, tomate, cebolla, lechuga, ketchup, pan
				}, "HamCompleta", 210, false
			);
			A10 = new Receta (
				new List<int>{
					0, 1, 5, 8, 11, 0
				},
				new List<TipoIngrediente> {
					pan, carne, bacon, cebolla, barbacoa, pan
				}, "HamCaBaCeBar", 32, false
			);
			A11 = new Receta (
				new List<int>{
					0, 1, 3, 4, 13, 0
				},
				new List<TipoIngrediente> {
					pan, carne, tomate, queso, guacamole, pan
				}, "HamCaToQuGu", 32, false
			);
			A12 = new Receta (
				new List<int>{
					0, 1, 2, 3, 4, 10, 0
				},
				new List<TipoIngrediente> {
					pan, carne, lechuga, tomate, queso, huevo, pan
				}, "HamCaLeToQuHu", 92, false
			);
			A13 = new Receta (
				new List<int>{
					0, 1, 3, 4, 10, 12, 0
				},
				new List<TipoIngrediente> {
					pan, carne, tomate, queso, huevo, jamon, pan
				}, "HamCaToQuHuJa", 94, false
			);

			// The B recipes take true as their last argument and are also listed in listaSecretas.
			B0 = new Receta(
				new List<int>{
					0, 1, 4, 0
				},
				new List<TipoIngrediente> {
					pan, carne, queso, pan
				}, "S0", 4, true
			);
			B1 = new Receta(
				new List<int>{
					0, 1, 3, 0
				},
				new List<TipoIngrediente> {
					pan, carne, tomate, pan
				}, "S1", 4, true
			);
			B2 = new Receta(
				new List<int>{
					0, 1, 7, 0
				},
				new List<TipoIngrediente> {
					pan, carne, ketchup, pan
				}, "S2", 4, true
			);
			B3 = new Receta(
				new List<int>{
					0, 1, 5, 12, 0
				},
				new List<TipoIngrediente> {
					pan, carne, bacon, jamon, pan
				}, "S3", 9, true
			);
			B4 = new Receta(
				new List<int>{
					0, 1, 9, 7, 0
				},
				new List<TipoIngrediente> {
					pan, carne, pepino, ketchup, pan
				}, "S4", 12, true
			);
			B5 = new Receta(
				new List<int>{
					0, 1, 5, 11, 0
				},
				new List<TipoIngrediente> {
					pan, carne, bacon, barbacoa, pan
				}, "S5", 12, true
			);
			B6 = new Receta(
				new List<int>{
					0, 1, 2, 13, 0
				},
				new List<TipoIngrediente> {
					pan, carne, lechuga, guacamole, pan
				}, "S6", 12, true
			);
			B7 = new Receta(
				new List<int>{
					0, 1, 10, 12, 0
				},
				new List<TipoIngrediente> {
					pan, carne, huevo, jamon, pan
				}, "S7", 14, true
			);
			B8 = new Receta(
				new List<int>{
					0, 1, 6, 7, 0
				},
				new List<TipoIngrediente> {
					pan, carne, mostaza, ketchup, pan
				}, "S8", 13, true
			);
			B9 = new Receta(
				new List<int>{
					0, 1, 4, 5, 1, 4, 7, 0
				},
				new List<TipoIngrediente> {
					pan, carne, queso, bacon, carne, queso, ketchup, pan
				}, "S9", 94, true
			);
			B10 = new Receta(
				new List<int>{
					0, 2, 3, 8, 0
				},
				new List<TipoIngrediente> {
					pan, lechuga, tomate, cebolla, pan
				}, "S10", 13, true
			);
			B11 = new Receta(
				new List<int>{
					0, 2, 3, 8, 10, 0
				},
				new List<TipoIngrediente> {
					pan, lechuga, tomate, cebolla, huevo, pan
				}, "S11", 34, true
			);
			B12 = new Receta(
				new List<int>{
					0, 4, 1, 4, 0
				},
				new List<TipoIngrediente> {
					pan, queso, carne, queso, pan
				}, "S12", 11, true
			);
			B13 = new Receta(
				new List<int>{
					0, 1, 6, 7, 11, 13, 0
				},
				new List<TipoIngrediente> {
					pan, carne, mostaza, ketchup, barbacoa, guacamole, pan
				}, "S13", 98, true
			);
			B14 = new Receta(
				new List<int>{
					0, 1, 5, 8, 0
				},
				new List<TipoIngrediente> {
					pan, carne, bacon, cebolla, pan
				}, "S14", 12, true
			);
			B15 = new Receta(
				new List<int>{
					0, 1, 11, 0
				},
				new List<TipoIngrediente> {
					pan, carne, barbacoa, pan
				}, "S15", 5, true
			);
			// The custom templates hold -1 and nulo in each editable slot between the buns: one
			// slot in C0, two in C1 and three in C2. CreaOwnBurger fills these slots. Until then,
			// CrearEscenarioJornada never offers them, because no container holds index -1.
			C0 = new Receta(
				new List<int>{
					0, -1, 0
				},
				new List<TipoIngrediente> {
					pan, nulo, pan
				}, "Custom1", 3, true
			);
			C1 = new Receta(
				new List<int>{
					0, -1, -1, 0
				},
				new List<TipoIngrediente> {
					pan, nulo, nulo, pan
				}, "Custom2", 6, true
			);
			C2 = new Receta(
				new List<int>{
					0, -1, -1, -1, 0
				},
				new List<TipoIngrediente> {
					pan, nulo, nulo, nulo, pan
				}, "Custom3", 10, true
			);
			// Guardar and Cargar skip A0 and the three customs, so these assignments are the only
			// source of their discovered state.
			A0.descubierta = 1;
			C0.descubierta = 1;
			C1.descubierta = 1;
			C2.descubierta = 1;
			// The add order sets the list positions that every save key below depends on, for
			// example B0 at position 14.
			listaRecetas.Add (A0);
			listaRecetas.Add (A1);
			listaRecetas.Add (A2);
			listaRecetas.Add (A3);
			listaRecetas.Add (A4);
			listaRecetas.Add (A5);
			listaRecetas.Add (A6);
			listaRecetas.Add (A7);
			listaRecetas.Add (A8);
			listaRecetas.Add (A9);
			listaRecetas.Add (A10);
			listaRecetas.Add (A11);
			listaRecetas.Add (A12);
			listaRecetas.Add (A13);
			listaRecetas.Add (B0);
			listaRecetas.Add (B1);
			listaRecetas.Add (B2);
			listaRecetas.Add (B3);
			listaRecetas.Add (B4);
			listaRecetas.Add (B5);
			listaRecetas.Add (B6);
			listaRecetas.Add (B7);
			listaRecetas.Add (B8);
			listaRecetas.Add (B9);
			listaRecetas.Add (B10);
			listaRecetas.Add (B11);
			listaRecetas.Add (B12);
			listaRecetas.Add (B13);
			listaRecetas.Add (B14);
			listaRecetas.Add (B15);
			listaRecetas.Add (C0);
			listaRecetas.Add (C1);
			listaRecetas.Add (C2);

			// Lista para el modo Búsqueda
			listaSecretas.Add (B0);
			listaSecretas.Add (B1);
			listaSecretas.Add (B2);
			listaSecretas.Add (B3);
			listaSecretas.Add (B4);
			listaSecretas.Add (B5);
			listaSecretas.Add (B6);
			listaSecretas.Add (B7);
			listaSecretas.Add (B8);
			listaSecretas.Add (B9);
			listaSecretas.Add (B10);
			listaSecretas.Add (B11);
			listaSecretas.Add (B12);
			listaSecretas.Add (B13);
			listaSecretas.Add (B14);
			listaSecretas.Add (B15);

			// Maps each list position, 0 to 32, to the recipe object placed there by Awake.
			int indexReceta = 0;
			foreach (Receta r in listaRecetas) {
				mapaRecetas.Add (indexReceta++, r);
			}

			// Si ya hubo una partida carga
			if (PlayerPrefs.HasKey ("VersionFinal")) {
				// Cargar must run after contenedores and listaRecetas are filled, because it
				// writes into positions up to 15 and 29. The "VersionFinal" key exists only after
				// PartidaNueva has run once.
				Cargar ();
			}
			// Partida Nueva
			else {
				// Only a Spanish system language maps to 0; every other language maps to 1, and
				// ActualizaMisiones treats any non-zero value as English.
				if (Application.systemLanguage == SystemLanguage.Spanish) {
					idioma = 0;
				} else {
					idioma = 1;
				}
				PartidaNueva (10, idioma);			// 10 al ser build completa
			}
			// Cargar caseras despues en cualquier caso, haya guardado partida o no
			if (PlayerPrefs.HasKey ("RCC1"))
				CargarCaseras (3);
			else if (PlayerPrefs.HasKey ("RCB1"))
				CargarCaseras (2);
			else if (PlayerPrefs.HasKey ("RCA"))
				CargarCaseras (1);
			// The custom recipes have already been restored at this point. The chain tests RCC1
			// first because level 3 also restores slots 31 and 30 when their keys exist, and level
			// 2 also restores slot 30. The saved "Crear" value read by Cargar is replaced here by
			// a value recomputed from mejor.
			crear = 0;
			if (mejor > 200) {
				crear = 1;
			}
			if (mejor > 500) {
				crear = 2;
			}
			if (mejor > 1000) {
				crear = 3;
			}
			// Runs last so that the missions use idioma as set by Cargar or by the system-language
			// check.
			ActualizaMisiones ();
		}
	}
		
	// Actualizamos las recetas y creamos una receta de contenido del Editor de Burger y,
	// además, guardamos la receta en la variable estática que usaremos aquí y en el PreKitchenController
	public static int CreaOwnBurger(int cual, Receta receta) {
		// Si la burger ya existe, no la crea
		foreach (Receta r in listaRecetas) {
			// EsIgual is checked against every recipe, including the secret ones and the current
			// customs. A match returns -1 and leaves all recipes and saved keys unchanged.
			if (receta.EsIgual(r.ingredientes)) {
				return -1;
			}
		}
		// The Info text is set before cual is checked, so it is updated even when the call ends
		// with -2.
		GameObject.Find ("Info").GetComponent<Text> ().text = receta.ingredientes[1].indice.ToString();
		// Each branch edits the existing custom recipe in place, writing the same slots in both
		// parallel lists and leaving the buns at both ends untouched. For example, cual 1 with
		// ingredients pan, queso, bacon, pan turns slot 31's indices into 0, 4, 5, 0. The slot is
		// then saved as level cual + 1.
		if (cual == 0) {
			listaRecetas [30].receta [1] = receta.ingredientes [1].indice;
			listaRecetas [30].ingredientes [1] = receta.ingredientes [1];
			GuardarCaseras (1);
			return 0;
		} else if (cual == 1) {
			listaRecetas [31].receta [1] = receta.ingredientes [1].indice;
			listaRecetas [31].ingredientes [1] = receta.ingredientes [1];
			listaRecetas [31].receta [2] = receta.ingredientes [2].indice;
			listaRecetas [31].ingredientes [2] = receta.ingredientes [2];
			GuardarCaseras (2);
			return 0;
		} else if (cual == 2) {
			listaRecetas [32].receta [1] = receta.ingredientes [1].indice;
			listaRecetas [32].ingredientes [1] = receta.ingredientes [1];
			listaRecetas [32].receta [2] = receta.ingredientes [2].indice;
			listaRecetas [32].ingredientes [2] = receta.ingredientes [2];
			listaRecetas [32].receta [3] = receta.ingredientes [3].indice;
			listaRecetas [32].ingredientes [3] = receta.ingredientes [3];
			GuardarCaseras (3);
			return 0;
		}
		// Any cual other than 0, 1 or 2 returns -2 without changing any recipe.
		return -2;
	}

	// Rehace la lista de misiones según el idioma y el modo de prueba
	public static void ActualizaMisiones() {
		// The list is cleared first so that repeated calls do not pile up duplicate missions. The
		// three branches below keep the same recipe at each position, so a position names the same
		// mission whichever list is built.
		misiones.Clear ();
		// Spanish texts: fourteen entries, with the final one taking true, a null recipe and no
		// count beyond 1.
		if (idioma == 0 && !prueba) {
			misiones.Add (new Mision (false, 10, A1, nulo, Resources.Load<Sprite>("HamCaLe"), "10 HAMBURGUESAS DE CARNE Y LECHUGA", 10));
			misiones.Add (new Mision (false, 15, A2, nulo, Resources.Load<Sprite>("HamCaLeTo"), "15 HAMBURGUESAS DE CARNE, LECHUGA Y TOMATE", 30));
			misiones.Add (new Mision (false, 15, A3, nulo, Resources.Load<Sprite>("HamCaQuCa"), "15 HAMBURGUESAS DE DOBLE DE CARNE CON QUESO", 40));
			misiones.Add (new Mision (false, 20, A4, nulo, Resources.Load<Sprite>("HamCaBaQu"), "20 HAMBURGUESAS DE CARNE CON BACON Y QUESO", 60));
			misiones.Add (new Mision (false, 20, A5, nulo, Resources.Load<Sprite>("HamCaQuMo"), "20 HAMBURGUESAS DE CARNE, QUESO Y MOSTAZA", 80));
			misiones.Add (new Mision (false, 25, A6, nulo, Resources.Load<Sprite>("HamCaQuKe"), "25 HAMBURGUESAS DE CARNE, QUESO Y KETCHUP", 80));
			misiones.Add (new Mision (false, 20, A7, nulo, Resources.Load<Sprite>("HamCaLeToCe"), "20 HAMBURGUESAS DE CARNE CON LECHUGA, TOMATE Y CEBOLLA", 100));
			misiones.Add (new Mision (false, 20, A8, nulo, Resources.Load<Sprite>("HamCaQuPeKe"), "20 HAMBURGUESAS DE CARNE CON QUESO, PEPINILLO Y KETCHUP", 110));
			misiones.Add (new Mision (false, 2, A9, nulo, Resources.Load<Sprite>("HamCompleta"), "2 HAMBURGUESAS COMPLETAS", 250));
			misiones.Add (new Mision (false, 15, A12, nulo, Resources.Load<Sprite>("HamCaLeToQuHu"), "15 HAMBURGUESAS DE CARNE CON LECHUGA, TOMATE, QUESO Y HUEVO", 120));
			misiones.Add (new Mision (false, 15, A10, nulo, Resources.Load<Sprite>("HamCaBaCeBar"), "15 HAMBURGUESAS DE CARNE CON BACON, CEBOLLA Y SALSA BARBACOA", 130));
			misiones.Add (new Mision (false, 20, A13, nulo, Resources.Load<Sprite>("HamCaToQuHuJa"), "20 HAMBURGUESAS DE CARNE CON TOMATE, QUESO, HUEVO Y JAMÓN", 150));
			misiones.Add (new Mision (false, 20, A11, nulo, Resources.Load<Sprite>("HamCaToQuGu"), "20 HAMBURGUESAS DE CARNE CON TOMATE, QUESO Y GUACAMOLE", 200));
			misiones.Add (new Mision (true, 1, null, null, Resources.Load<Sprite>("Pizeria"), "MÁS MISIONES PRÓXIMAMENTE...", 0));
		} else if (!prueba) {
			misiones.Add (new Mision (false, 10, A1, nulo, Resources.Load<Sprite>("HamCaLe"), "10 MEAT AND LETTUCE BURGERS", 10));
			misiones.Add (new Mision (false, 15, A2, nulo, Resources.Load<Sprite>("HamCaLeTo"), "15 MEAT, LETTUCE AND TOMATO BURGERS", 30));
			misiones.Add (new Mision (false, 15, A3, nulo, Resources.Load<Sprite>("HamCaQuCa"), "15 DOUBLE MEAT AND CHEESE BURGERS", 40));
			misiones.Add (new Mision (false, 20, A4, nulo, Resources.Load<Sprite>("HamCaBaQu"), "20 MEAT, BACON AND CHEESE BURGERS", 60));
			misiones.Add (new Mision (false, 20, A5, nulo, Resources.Load<Sprite>("HamCaQuMo"), "20 MEAT, CHEESE AND MUSTARD BURGERS", 80));
			misiones.Add (new Mision (false, 25, A6, nulo, Resources.Load<Sprite>("HamCaQuKe"), "25 MEAT, CHEESE AND KETCHUP BURGERS", 80));
			misiones.Add (new Mision (false, 20, A7, nulo, Resources.Load<Sprite>("HamCaLeToCe"), "20 MEAT, LETTUCE, TOMATO AND ONION BURGERS", 100));
			misiones.Add (new Mision (false, 20, A8, nulo, Resources.Load<Sprite>("HamCaQuPeKe"), "20 MEAT, CHEESE, PICKLE AND KETCHUP BURGERS", 110));
			misiones.Add (new Mision (false, 2, A9, nulo, Resources.Load<Sprite>("HamCompleta"), "2 COMPLETE BURGERS", 250));
			misiones.Add (new Mision (false, 15, A12, nulo, Resources.Load<Sprite>("HamCaLeToQuHu"), "15 MEAT, LETTUCE, TOMATO, CHEESE AND EGG BURGERS", 120));
			misiones.Add (new Mision (false, 15, A10, nulo, Resources.Load<Sprite>("HamCaBaCeBar"), "15 MEAT, BACON, ONION AND BARBECUE SAUCE BURGERS", 130));
			misiones.Add (new Mision (false, 20, A13, nulo, Resources.Load<Sprite>("HamCaToQuHuJa"), "20 MEAT, TOMATO, CHEESE, EGG AND SERRANO HAM BURGERS", 150));
			misiones.Add (new Mision (false, 20, A11, nulo, Resources.Load<Sprite>("HamCaToQuGu"), "20 MEAT, TOMATO, CHEESE AND GUACAMOLE BURGERS", 200));
			misiones.Add (new Mision (true, 1, null, null, Resources.Load<Sprite>("Pizeria"), "COMING SOON... MORE MISSIONS!", 0));
		} else if(prueba){
			misiones.Add (new Mision (false, 1, A1, nulo, Resources.Load<Sprite>("HamCaLe"), " CARNE Y LECHUGA", 500));
			misiones.Add (new Mision (false, 1, A2, nulo, Resources.Load<Sprite>("HamCaLeTo"), " CARNE, LECHUGA Y TOMATE", 500));
			misiones.Add (new Mision (false, 1, A3, nulo, Resources.Load<Sprite>("HamCaQuCa"), " CARNE CON QUESO", 500));
			misiones.Add (new Mision (false, 1, A4, nulo, Resources.Load<Sprite>("HamCaBaQu"), " HAMBURGUESAS DE CARNE CON BACON Y QUESO", 500));
			misiones.Add (new Mision (false, 1, A5, nulo, Resources.Load<Sprite>("HamCaQuMo"), " HAMBURGUESAS DE CARNE QUESO Y MOSTAZA", 500));
			misiones.Add (new Mision (false, 1, A6, nulo, Resources.Load<Sprite>("HamCaQuKe"), " HAMBURGUESAS DE CARNE QUESO Y KETCHUP", 500));
			misiones.Add (new Mision (false, 1, A7, nulo, Resources.Load<Sprite>("HamCaLeToCe"), " HAMBURGUESAS DE CARNE CON LECHUGA, TOMATE Y CEBOLLA", 500));
			misiones.Add (new Mision (false, 1, A8, nulo, Resources.Load<Sprite>("HamCaQuPeKe"), " HAMBURGUESAS DE CARNE CON QUESO, PEPINO Y KETCHUP", 500));
			misiones.Add (new Mision (false, 1, A9, nulo, Resources.Load<Sprite>("HamCompleta"), " HAMBURGUESA COMPLETA", 500));
			misiones.Add (new Mision (false, 1, A12, nulo, Resources.Load<Sprite>("HamCaLeToQuHu"), "HAMBURGUESAS DE CARNE CON LECHUGA, TOMATE, QUESO Y HUEVO", 500));
			misiones.Add (new Mision (false, 1, A10, nulo, Resources.Load<Sprite>("HamCaBaCeBar"), "HAMBURGUESAS DE CARNE CON BACON, CEBOLLA Y SALSA BARBACOA", 500));
			misiones.Add (new Mision (false, 1, A13, nulo, Resources.Load<Sprite>("HamCaToQuHuJa"), "HAMBURGUESAS DE CARNE CON TOMATE, QUESO, HUEVO Y JAMON", 500));
			misiones.Add (new Mision (false, 1, A11, nulo, Resources.Load<Sprite>("HamCaToQuGu"), "HAMBURGUESAS DE CARNE CON TOMATE, QUESO Y GUACAMOLE", 500));
			misiones.Add (new Mision (true, 1, null, null, Resources.Load<Sprite>("Pizeria"), "COMPRA LA PIZZERIA", 0));
		}
	}

	// Crea un escenario nuevo teniendo en cuenta los ingredientes y las recetas que se tienen desbloqueadas
	public static void CrearEscenarioJornada(bool jornada) {
		// Collects every container that is stocked and unlocked, then keeps only the recipes that
		// can be built from them.
		List<TipoIngrediente> ingredientes = new List<TipoIngrediente>();
		List<Receta> recetasPosibles = new List<Receta>();
		foreach(Contenedor c in contenedores) {
			// A container counts only with at least 100 units and not blocked. Entries 14 and 15
			// can add pan and carne a second time, so the list may hold duplicates.
			if (c.cantidad >= 100 && !c.bloqueado) {
				ingredientes.Add ((TipoIngrediente)mapa[c.ingrediente.indice]);
			}
		}
		// Añadimos las recetas que contengan ingredientes ya desbloqueados
		foreach(Receta r in listaRecetas) {
			bool correcto = true;
			foreach(int i in r.receta) {
				// correcto stays false once any index is missing from the stocked list. For
				// example, A1 (0, 1, 2, 0) qualifies only if pan, carne and lechuga each have a
				// container with 100 or more units.
				if (ingredientes.Exists(x => x.indice == i) && correcto) {
					correcto = true;
				} else {
					correcto = false;
				}
			}
			if (correcto) {
				recetasPosibles.Add (r);
			}
		}
		// Creamos el escenario con los modificadores de mejora de tiempo incluidos
		if (jornada) {
			// The third argument grows by 5 per level of mejoras[1] from a base of 35; for
			// example, level 2 gives 45. Non-jornada scenarios get a fixed 90.
			escenario = new Escenario (ingredientes, recetasPosibles, (mejoras [1]*5) + 35);
		} else {
			escenario = new Escenario (ingredientes, recetasPosibles, 90);
		}
	}
	/// <summary>
	/// Writes all player stats, the blocked flags of containers 2 to 15, the amounts of containers
	/// 0 to 15 and the discovery state of recipes 1 to 29. Each key must match the one Cargar reads
	/// for the same position. A0, the customs and the "VersionFinal" key are not written here.
	/// </summary>
	public static void Guardar() {
		PlayerPrefs.SetInt("Crear", crear);
		PlayerPrefs.SetInt ("Oro", oro);
		PlayerPrefs.SetInt("Mejor", mejor);
		PlayerPrefs.SetInt("Nivel", nivel);
		PlayerPrefs.SetInt ("Dinero", dinero);
		PlayerPrefs.SetInt("Energia", energia);
		PlayerPrefs.SetInt("Tuto", tuto);
		PlayerPrefs.SetInt("Mision", mision);
		PlayerPrefs.SetInt("CantidadMision", cantidadMision);
		PlayerPrefs.SetInt("AvanceRestaurantes", avanceRestaurantes);
		PlayerPrefs.SetInt("Musica", musica);
		PlayerPrefs.SetInt("Idioma", idioma);
		PlayerPrefs.SetInt("SFX", sfx);
		PlayerPrefs.SetInt("M0", mejoras[0]);
		PlayerPrefs.SetInt("M1", mejoras[1]);
		PlayerPrefs.SetInt("M2", mejoras[2]);
		PlayerPrefs.SetInt("M3", mejoras[3]);
		PlayerPrefs.SetInt("M4", mejoras[4]);
		PlayerPrefs.SetInt("Can2", ConvierteAInt(contenedores[2].bloqueado));
		PlayerPrefs.SetInt("Can3", ConvierteAInt(contenedores[3].bloqueado));
		PlayerPrefs.SetInt("Can4", ConvierteAInt(contenedores[4].bloqueado));
		PlayerPrefs.SetInt("Can5", ConvierteAInt(contenedores[5].bloqueado));
		PlayerPrefs.SetInt("Can6", ConvierteAInt(contenedores[6].bloqueado));
		PlayerPrefs.SetInt("Can7", ConvierteAInt(contenedores[7].bloqueado));
		PlayerPrefs.SetInt("Can8", ConvierteAInt(contenedores[8].bloqueado));
		PlayerPrefs.SetInt("Can9", ConvierteAInt(contenedores[9].bloqueado));
		PlayerPrefs.SetInt("Can10", ConvierteAInt(contenedores[10].bloqueado));
		PlayerPrefs.SetInt("Can11", ConvierteAInt(contenedores[11].bloqueado));
		PlayerPrefs.SetInt("Can12", ConvierteAInt(contenedores[12].bloqueado));
		PlayerPrefs.SetInt("Can13", ConvierteAInt(contenedores[13].bloqueado));
		PlayerPrefs.SetInt("Can14", ConvierteAInt(contenedores[14].bloqueado));
		PlayerPrefs.SetInt("Can15", ConvierteAInt(contenedores[15].bloqueado));
		PlayerPrefs.SetInt("C0", contenedores[0].cantidad);
		PlayerPrefs.SetInt("C1", contenedores[1].cantidad);
		PlayerPrefs.SetInt("C2", contenedores[2].cantidad);
		PlayerPrefs.SetInt("C3", contenedores[3].cantidad);
		PlayerPrefs.SetInt("C4", contenedores[4].cantidad);
		PlayerPrefs.SetInt("C5", contenedores[5].cantidad);
		PlayerPrefs.SetInt("C6", contenedores[6].cantidad);
		PlayerPrefs.SetInt("C7", contenedores[7].cantidad);
		PlayerPrefs.SetInt("C8", contenedores[8].cantidad);
		PlayerPrefs.SetInt("C9", contenedores[9].cantidad);
		PlayerPrefs.SetInt("C10", contenedores[10].cantidad);
		PlayerPrefs.SetInt("C11", contenedores[11].cantidad);
		PlayerPrefs.SetInt("C12", contenedores[12].cantidad);
		PlayerPrefs.SetInt("C13", contenedores[13].cantidad);
		PlayerPrefs.SetInt("C14", contenedores[14].cantidad);
		PlayerPrefs.SetInt("C15", contenedores[15].cantidad);
		PlayerPrefs.SetInt ("A1", listaRecetas [1].descubierta);
		PlayerPrefs.SetInt ("A2", listaRecetas [2].descubierta);
		PlayerPrefs.SetInt ("A3", listaRecetas[3].descubierta);
		PlayerPrefs.SetInt ("A4", listaRecetas[4].descubierta);
		PlayerPrefs.SetInt ("A5", listaRecetas[5].descubierta);
		PlayerPrefs.SetInt ("A6", listaRecetas[6].descubierta);
		PlayerPrefs.SetInt ("A7", listaRecetas[7].descubierta);
		PlayerPrefs.SetInt ("A8", listaRecetas[8].descubierta);
		PlayerPrefs.SetInt ("A9", listaRecetas[9].descubierta);
		PlayerPrefs.SetInt ("A10", listaRecetas[10].descubierta);
		PlayerPrefs.SetInt ("A11", listaRecetas[11].descubierta);
		PlayerPrefs.SetInt ("A12", listaRecetas[12].descubierta);
		PlayerPrefs.SetInt ("A13", listaRecetas[13].descubierta);
		PlayerPrefs.SetInt ("B0", listaRecetas[14].descubierta);
		PlayerPrefs.SetInt ("B1", listaRecetas[15].descubierta);
		PlayerPrefs.SetInt ("B2", listaRecetas[16].descubierta);
		PlayerPrefs.SetInt ("B3", listaRecetas[17].descubierta);
		PlayerPrefs.SetInt ("B4", listaRecetas[18].descubierta);
		PlayerPrefs.SetInt ("B5", listaRecetas[19].descubierta);
		PlayerPrefs.SetInt ("B6", listaRecetas[20].descubierta);
		PlayerPrefs.SetInt ("B7", listaRecetas[21].descubierta);
		PlayerPrefs.SetInt ("B8", listaRecetas[22].descubierta);
		PlayerPrefs.SetInt ("B9", listaRecetas[23].descubierta);
		PlayerPrefs.SetInt ("B10", listaRecetas[24].descubierta);
		PlayerPrefs.SetInt ("B11", listaRecetas[25].descubierta);
		PlayerPrefs.SetInt ("B12", listaRecetas[26].descubierta);
		PlayerPrefs.SetInt ("B13", listaRecetas[27].descubierta);
		PlayerPrefs.SetInt ("B14", listaRecetas[28].descubierta);
		PlayerPrefs.SetInt ("B15", listaRecetas[29].descubierta);
	}
	/// <summary>
	/// Any non-zero value reads as true, so a stored 2 or -1 also marks a container as blocked.
	/// </summary>
	public static bool ConvierteABool(int numero) {
		if (numero == 0)
			return false;
		return true;
	}
	public static int ConvierteAInt(bool valor) {
		if (valor)
			return 1;
		return 0;
	}

	// Carga los datos que se encuentren en memoria, carga basicamente todo
	public static void Cargar() {
		// Overwrites in-memory state from PlayerPrefs, key for key with Guardar.
		// PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved field comes back as 0.
		// crear is recomputed by Awake right after this call.
		crear = PlayerPrefs.GetInt("Crear");
		oro = PlayerPrefs.GetInt ("Oro");
		mejor = PlayerPrefs.GetInt("Mejor");
		nivel = PlayerPrefs.GetInt("Nivel");
		energia = PlayerPrefs.GetInt ("Energia");
		dinero = PlayerPrefs.GetInt ("Dinero");
		tuto = PlayerPrefs.GetInt("Tuto");
		mision = PlayerPrefs.GetInt("Mision");
		cantidadMision = PlayerPrefs.GetInt("CantidadMision");
		avanceRestaurantes = PlayerPrefs.GetInt("AvanceRestaurantes");
		musica = PlayerPrefs.GetInt("Musica");
		sfx = PlayerPrefs.GetInt("SFX");
		idioma = PlayerPrefs.GetInt("Idioma");
		mejoras [0] = PlayerPrefs.GetInt ("M0");
		mejoras [1] = PlayerPrefs.GetInt ("M1");
		mejoras [2] = PlayerPrefs.GetInt ("M2");
		mejoras [3] = PlayerPrefs.GetInt ("M3");
		mejoras [4] = PlayerPrefs.GetInt ("M4");
		contenedores [2].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can2"));
		contenedores [3].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can3"));
		contenedores [4].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can4"));
		contenedores [5].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can5"));
		contenedores [6].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can6"));
		contenedores [7].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can7"));
		contenedores [8].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can8"));
		contenedores [9].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can9"));
		contenedores [10].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can10"));
		contenedores [11].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can11"));
		contenedores [12].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can12"));
		contenedores [13].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can13"));
		contenedores [14].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can14"));
		contenedores [15].bloqueado = ConvierteABool(PlayerPrefs.GetInt ("Can15"));
		contenedores [0].cantidad = PlayerPrefs.GetInt ("C0");
		contenedores [1].cantidad = PlayerPrefs.GetInt ("C1");
		contenedores [2].cantidad = PlayerPrefs.GetInt ("C2");
		contenedores [3].cantidad = PlayerPrefs.GetInt ("C3");
		contenedores [4].cantidad = PlayerPrefs.GetInt ("C4");
		contenedores [5].cantidad = PlayerPrefs.GetInt ("C5");
		contenedores [6].cantidad = PlayerPrefs.GetInt ("C6");
		contenedores [7].cantidad = PlayerPrefs.GetInt ("C7");
		contenedores [8].cantidad = PlayerPrefs.GetInt ("C8");
		contenedores [9].cantidad = PlayerPrefs.GetInt ("C9");
		contenedores [10].cantidad = PlayerPrefs.GetInt ("C10");
		contenedores [11].cantidad = PlayerPrefs.GetInt ("C11");
		contenedores [12].cantidad = PlayerPrefs.GetInt ("C12");
		contenedores [13].cantidad = PlayerPrefs.GetInt ("C13");
		contenedores [14].cantidad = PlayerPrefs.GetInt ("C14");
		contenedores [15].cantidad = PlayerPrefs.GetInt ("C15");
		listaRecetas [1].descubierta = PlayerPrefs.GetInt ("A1");
		listaRecetas [2].descubierta = PlayerPrefs.GetInt ("A2");
		listaRecetas[3].descubierta = PlayerPrefs.GetInt ("A3");
		listaRecetas[4].descubierta = PlayerPrefs.GetInt ("A4");
		listaRecetas[5].descubierta = PlayerPrefs.GetInt ("A5");
		listaRecetas[6].descubierta = PlayerPrefs.GetInt ("A6");
		listaRecetas[7].descubierta = PlayerPrefs.GetInt ("A7");
		listaRecetas[8].descubierta = PlayerPrefs.GetInt ("A8");
		listaRecetas[9].descubierta = PlayerPrefs.GetInt ("A9");
		listaRecetas[10].descubierta = PlayerPrefs.GetInt ("A10");
		listaRecetas[11].descubierta = PlayerPrefs.GetInt ("A11");
		listaRecetas[12].descubierta = PlayerPrefs.GetInt ("A12");
		listaRecetas[13].descubierta = PlayerPrefs.GetInt ("A13");
		listaRecetas[14].descubierta = PlayerPrefs.GetInt ("B0");
		listaRecetas[15].descubierta = PlayerPrefs.GetInt ("B1");
		listaRecetas[16].descubierta = PlayerPrefs.GetInt ("B2");
		listaRecetas[17].descubierta = PlayerPrefs.GetInt ("B3");
		listaRecetas[18].descubierta = PlayerPrefs.GetInt ("B4");
		listaRecetas[19].descubierta = PlayerPrefs.GetInt ("B5");
		listaRecetas[20].descubierta = PlayerPrefs.GetInt ("B6");
		listaRecetas[21].descubierta = PlayerPrefs.GetInt ("B7");
		listaRecetas[22].descubierta = PlayerPrefs.GetInt ("B8");
		listaRecetas[23].descubierta = PlayerPrefs.GetInt ("B9");
		listaRecetas[24].descubierta = PlayerPrefs.GetInt ("B10");
		listaRecetas[25].descubierta = PlayerPrefs.GetInt ("B11");
		listaRecetas[26].descubierta = PlayerPrefs.GetInt ("B12");
		listaRecetas[27].descubierta = PlayerPrefs.GetInt ("B13");
		listaRecetas[28].descubierta = PlayerPrefs.GetInt ("B14");
		listaRecetas[29].descubierta = PlayerPrefs.GetInt ("B15");
	}

	/// <summary>
	/// Sets all six custom keys to -1, which mapa resolves to nulo. Because "RCC1" now exists, the
	/// next first Awake takes the level 3 path and rebuilds all three custom slots as empty.
	/// </summary>
	public static void NuevasCaseras() {
		PlayerPrefs.SetInt ("RCA", -1);
		PlayerPrefs.SetInt ("RCB1", -1);
		PlayerPrefs.SetInt ("RCB2", -1);
		PlayerPrefs.SetInt ("RCC1", -1);
		PlayerPrefs.SetInt ("RCC2", -1);
		PlayerPrefs.SetInt ("RCC3", -1);
		Debug.Log ("Guardamos de primeras la burger 30 como: " + PlayerPrefs.GetInt ("RCA"));
	}
	/// <summary>
	/// Reads the indices from the custom slots in listaRecetas, so those slots must be updated
	/// before the call. Any level other than 1 or 2, such as 0 or 5, writes the three RCC keys.
	/// </summary>
	public static void GuardarCaseras(int level) {
		// La nueva burger es de un ingrediente
		if (level == 1) {
			PlayerPrefs.SetInt ("RCA", listaRecetas[30].ingredientes[1].indice);
		}
		// La nueva burger es de dos ingredientes
		else if (level == 2) {
			PlayerPrefs.SetInt ("RCB1", listaRecetas[31].ingredientes[1].indice);
			PlayerPrefs.SetInt ("RCB2", listaRecetas[31].ingredientes[2].indice);
		}
		else {
			PlayerPrefs.SetInt ("RCC1", listaRecetas[32].ingredientes[1].indice);
			PlayerPrefs.SetInt ("RCC2", listaRecetas[32].ingredientes[2].indice);
			PlayerPrefs.SetInt ("RCC3", listaRecetas[32].ingredientes[3].indice);
		}
		Debug.Log ("Guardamos y RCA queda como: " + listaRecetas[30].ingredientes[1].indice);
	}
	// Carga las caseras
	public static void CargarCaseras(int level) {
		Debug.Log ("Cargamos la burger 30 como: " + PlayerPrefs.GetInt ("RCA"));
		// Each level rebuilds its custom slot as a new Receta object from saved indices, turned
		// back into ingredients through mapa. The lower slots are rebuilt only when their keys
		// exist. Other lists that held the old objects keep them.
		if (level == 1) {
			// The rebuilt slot 30 takes 4 and false where Awake built C0 with 3 and true.
			listaRecetas [30] = new Receta (
				new List<int> { 0, PlayerPrefs.GetInt ("RCA"), 0
				},
				new List<TipoIngrediente> {
					tipos[0], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCA")], tipos[0]
				}, "Custom1", 4, false
			);
		}
		if (level == 2) {
			listaRecetas [31] = new Receta (
				new List<int> { 0, PlayerPrefs.GetInt ("RCB1"), PlayerPrefs.GetInt ("RCB2"), 0
				},
				new List<TipoIngrediente> {
					tipos[0], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCB1")], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCB2")], tipos[0]
				}, "Custom2", 6, false
			);
			// Level 2 also restores slot 30 when "RCA" exists. Slot 32 keeps the empty template
			// built in Awake.
			if (PlayerPrefs.HasKey ("RCA")) listaRecetas [30] = new Receta (
				new List<int> { 0, PlayerPrefs.GetInt ("RCA"), 0
				},
				new List<TipoIngrediente> {
					tipos[0], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCA")], tipos[0]
				}, "Custom1", 4, false
			);
		}
		// Level 3 rebuilds slot 32 with 20 and false, against 10 and true in Awake, then restores
		// slots 31 and 30 when their keys exist.
		if (level == 3) {
			listaRecetas [32] = new Receta (
				new List<int> { 0, PlayerPrefs.GetInt ("RCC1"), PlayerPrefs.GetInt ("RCC2"), PlayerPrefs.GetInt ("RCC3"), 0
				},
				new List<TipoIngrediente> {
					tipos[0], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCC1")], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCC2")], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCC3")], tipos[0]
				}, "Custom3", 20, false
			);
			if (PlayerPrefs.HasKey ("RCB1")) listaRecetas [31] = new Receta (
				new List<int> { 0, PlayerPrefs.GetInt ("RCB1"), PlayerPrefs.GetInt ("RCB2"), 0
				},
				new List<TipoIngrediente> {
					tipos[0], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCB1")], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCB2")], tipos[0]
				}, "Custom2", 6, false
			);
			if (PlayerPrefs.HasKey ("RCA")) listaRecetas [30] = new Receta (
				new List<int> { 0, PlayerPrefs.GetInt ("RCA"), 0
				},
				new List<TipoIngrediente> {
					tipos[0], (TipoIngrediente)mapa[PlayerPrefs.GetInt ("RCA")], tipos[0]
				}, "Custom1", 4, false
			);
		}
		// The rebuilt customs keep the always-discovered status that Awake gives them.
		listaRecetas [30].descubierta = listaRecetas [31].descubierta = listaRecetas [32].descubierta = 1;
		Debug.Log ("Cargada la burger 30 como: " + listaRecetas[30].ingredientes[1].indice);
	}

	// Metodo para la restauración de ajustes a por defecto
	public static void PartidaNueva(int vidas, int idioma) {
		// The idioma parameter hides the static field, so this method saves the language but does
		// not set the field; Awake sets the field before calling. The static values mejor, oro,
		// musica, sfx and the recipe discovery flags are left as they are, and only their saved
		// keys are reset.
		Debug.Log ("Partida Nueva");
		nivel = 0;
		energia = vidas;
		dinero = 15;
		tuto = 0;
		crear = 0;
		mision = 0;
		cantidadMision = 0;
		avanceRestaurantes = 0;
		cantidadMision = 0;
		// Upgrade 3 starts at 7 on a new game, both in memory and under "M3".
		mejoras [4] = 0;
		mejoras [3] = 7;
		mejoras [2] = 0;
		mejoras [1] = 0;
		mejoras [0] = 0;
		// Every container, including 14 and 15, is emptied. Only entries 0 and 1 are then refilled
		// to 70, so after this call the second pan and carne containers hold 0.
		foreach (Contenedor c in contenedores) {
			c.cantidad = 0;
		}
		contenedores[0].cantidad = 70;
		contenedores[1].cantidad = 70;
		// Writing "VersionFinal" here makes the next first Awake load this save through Cargar
		// instead of starting a new game.
		PlayerPrefs.SetInt ("Crear", 0);
		PlayerPrefs.SetInt ("Oro", 0);
		PlayerPrefs.SetInt ("Mejor", 0);
		PlayerPrefs.SetInt ("VersionFinal", 0);
		PlayerPrefs.SetInt ("Idioma", idioma);
		PlayerPrefs.SetInt ("Musica", 1);
		PlayerPrefs.SetInt ("SFX", 1);
		PlayerPrefs.SetInt ("AvanceRestaurantes", 0);
		PlayerPrefs.SetInt ("CantidadMision", 0);
		PlayerPrefs.SetInt ("Mision", 0);
		PlayerPrefs.SetInt ("Tuto", 0);
		PlayerPrefs.SetInt ("Nivel", 0);
		PlayerPrefs.SetInt ("Dinero", 15);
		PlayerPrefs.SetInt ("Energia", vidas);
		// Stores the current local time as the string form of DateTime.ToBinary.
		PlayerPrefs.SetString ("sysString", System.DateTime.Now.ToBinary ().ToString ());
		PlayerPrefs.SetInt ("M0", 0);
		PlayerPrefs.SetInt ("M1", 0);
		PlayerPrefs.SetInt ("M2", 0);
		PlayerPrefs.SetInt ("M3", 7);
		PlayerPrefs.SetInt ("M4", 0);
		PlayerPrefs.SetInt ("Can2", 0);
		PlayerPrefs.SetInt ("Can3", 0);
		PlayerPrefs.SetInt ("Can4", 0);
		PlayerPrefs.SetInt ("Can5", 0);
		PlayerPrefs.SetInt ("Can6", 0);
		PlayerPrefs.SetInt ("Can7", 0);
		PlayerPrefs.SetInt ("Can8", 0);
		PlayerPrefs.SetInt ("Can9", 0);
		PlayerPrefs.SetInt ("Can10", 0);
		PlayerPrefs.SetInt ("Can11", 0);
		PlayerPrefs.SetInt ("Can12", 0);
		PlayerPrefs.SetInt ("Can13", 0);
		PlayerPrefs.SetInt ("Can14", 0);
		PlayerPrefs.SetInt ("C0", 70);
		PlayerPrefs.SetInt ("C1", 70);
		PlayerPrefs.SetInt ("C2", 0);
		PlayerPrefs.SetInt ("C3", 0);
		PlayerPrefs.SetInt ("C4", 0);
		PlayerPrefs.SetInt ("C5", 0);
		PlayerPrefs.SetInt ("C6", 0);
		PlayerPrefs.SetInt ("C7", 0);
		PlayerPrefs.SetInt ("C8", 0);
		PlayerPrefs.SetInt ("C9", 0);
		PlayerPrefs.SetInt ("C10", 0);
		PlayerPrefs.SetInt ("C11", 0);
		PlayerPrefs.SetInt ("C12", 0);
		PlayerPrefs.SetInt ("C13", 0);
		PlayerPrefs.SetInt ("C14", 0);
		PlayerPrefs.SetInt ("A1", 0);
		PlayerPrefs.SetInt ("A2", 0);
		PlayerPrefs.SetInt ("A3", 0);
		PlayerPrefs.SetInt ("A4", 0);
		PlayerPrefs.SetInt ("A5", 0);
		PlayerPrefs.SetInt ("A6", 0);
		PlayerPrefs.SetInt ("A7", 0);
		PlayerPrefs.SetInt ("A8", 0);
		PlayerPrefs.SetInt ("A9", 0);
		PlayerPrefs.SetInt ("A10", 0);
		PlayerPrefs.SetInt ("A11", 0);
		PlayerPrefs.SetInt ("A12", 0);
		PlayerPrefs.SetInt ("A13", 0);
		PlayerPrefs.SetInt ("B0", 0);
		PlayerPrefs.SetInt ("B1", 0);
		PlayerPrefs.SetInt ("B2", 0);
		PlayerPrefs.SetInt ("B3", 0);
		PlayerPrefs.SetInt ("B4", 0);
		PlayerPrefs.SetInt ("B5", 0);
		PlayerPrefs.SetInt ("B6", 0);
		PlayerPrefs.SetInt ("B7", 0);
		PlayerPrefs.SetInt ("B8", 0);
		PlayerPrefs.SetInt ("B9", 0);
		PlayerPrefs.SetInt ("B10", 0);
		PlayerPrefs.SetInt ("B11", 0);
		PlayerPrefs.SetInt ("B12", 0);
		PlayerPrefs.SetInt ("B13", 0);
		PlayerPrefs.SetInt ("B14", 0);
		PlayerPrefs.SetInt ("B15", 0);
	}

	// Configura el Escenario para el modo Búsqueda
	public static void CrearEscenarioBusqueda (int zona) {
		// Una zona será donde está cada ingrediente, hay un total de 4 zonas y cada zona da
		// un total de 2 ingredientes + los adicionales en base a las mejoras (los que se desbloqueen)
		List<TipoIngrediente> ingredientes = new List<TipoIngrediente> ();
		// Each zone gives two base ingredients plus any that mejoras[4] has unlocked. A zona
		// outside 0 to 3 adds none, so the Escenario receives an empty list.
		switch (zona) {
		case 0:
		// Zona 1: Pan y carne
			ingredientes.Add ((TipoIngrediente)mapa [0]);
			ingredientes.Add ((TipoIngrediente)mapa [0]);
			ingredientes.Add ((TipoIngrediente)mapa [0]);
			ingredientes.Add ((TipoIngrediente)mapa [0]);

			ingredientes.Add ((TipoIngrediente)mapa [1]);
			ingredientes.Add ((TipoIngrediente)mapa [1]);
			ingredientes.Add ((TipoIngrediente)mapa [1]);
			ingredientes.Add ((TipoIngrediente)mapa [1]);
			ingredientes.Add ((TipoIngrediente)mapa [1]);


			ingredientes.Add ((TipoIngrediente)mapa [0]);
			break;
		case 1:
		// Zona 2: Lechuga y tomate 
			ingredientes.Add ((TipoIngrediente)mapa [2]);
			ingredientes.Add ((TipoIngrediente)mapa [3]);
			// Unlock order by mejoras[4]: above 0 cebolla, above 1 pepino, above 2 huevo, above 3
			// barbacoa, above 4 jamon, above 5 guacamole. For example, at level 4 zone 1 gives
			// four ingredients, zone 2 gives three (adding barbacoa) and zone 3 gives three
			// (adding huevo).
			if(mejoras[4] > 0) {		// Cebolla
				ingredientes.Add ((TipoIngrediente)mapa [8]);
			}
			if(mejoras[4] > 1) {		// Pepino
				ingredientes.Add ((TipoIngrediente)mapa [9]);
			}
			break;
		case 2:
		// Zona 3: Mostaza y ketchup
			ingredientes.Add ((TipoIngrediente)mapa [6]);
			ingredientes.Add ((TipoIngrediente)mapa [7]);
			if(mejoras[4] > 3) {		// Barbacoa
				ingredientes.Add ((TipoIngrediente)mapa [11]);
			}
			if(mejoras[4] > 5) {		// Guacamole
				ingredientes.Add ((TipoIngrediente)mapa [13]);
			}
			break;
		case 3:
		// Zona 4: Queso y bacon
			ingredientes.Add ((TipoIngrediente)mapa [4]);
			ingredientes.Add ((TipoIngrediente)mapa [5]);
			if (mejoras [4] > 2) {		// Huevo
				ingredientes.Add ((TipoIngrediente)mapa [10]);
			}
			if(mejoras[4] > 4) {		// Jamón
				ingredientes.Add ((TipoIngrediente)mapa [12]);
			}
			break;
		}
		// Creamos el escenario pasándole solo los ingredientes, sin recetas posibles
		escenario = new Escenario (ingredientes, 7);
	}
}
