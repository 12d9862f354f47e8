/*
 * Runs a timed match on a 7x7 board of ingredient tiles. The player selects tiles, and
 * RellenarItems checks their types against the stage's recipes. A match pays coins scaled by a
 * combo multiplier; the used tiles then drop their columns and are refilled from the top. Update
 * sends single touches to the start, help, reset and exit buttons. StartTodo builds the board,
 * Contador counts seconds until it clears the board and starts Ganar, and panel, borrados, combo,
 * ultima and dineroCompeti are shared across these paths. Ganar and the exit button both compare
 * the score with Inventario.mejor, report it to the leaderboard, save and load Carrera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;
using System.Collections;
using System.Collections.Generic;

public class Competicion : MonoBehaviour

{
    //Para comprobaciones
    public GameObject[,] panel = new GameObject[7, 7];
    /// <summary>
    /// Tiles chosen for the next recipe check, in the order LlenarBorrados added them;
    /// RellenarItems consumes the list and clears it.
    /// </summary>
    public List<GameObject> borrados = new List<GameObject>();//Se pinchan para llenar los borrados
    /// <summary>
    /// Last matched recipe, compared by nombreImagen to grow or reset the combo. Start seeds it
    /// with the first recipe, so a first match of that same recipe resets the combo to 1.
    /// </summary>
    private Receta ultima;

    //Comienzo
    List<Receta> recetasDisp = new List<Receta>();
    List<TipoIngrediente> tipos = new List<TipoIngrediente>();
    /// <summary>
    /// Both are 7. The grid size is also written as the literals 7, 6 and 49 elsewhere in this
    /// class, so they must change together.
    /// </summary>
    private int columnas = 7;
    private int filas = 7;
    GameObject item;

    //Elementos de la accion
    private Text dineros;
    private Text tiempo;
    private  SpriteRenderer fotoAyuda;
    private Text mejor;
    private Text mostradorCombo;
    public List<Image> recetasGUI = new List<Image>();
    public List<Text> precios = new List<Text>();
    public List<Image> pesetas = new List<Image>();
    /// <summary>
    /// Seconds elapsed in the match. Contador raises it and Update shows escenario.tiempoLim minus
    /// it.
    /// </summary>
    private int tiempos  = 0;
    /// <summary>
    /// Payout multiplier, 1 at rest. RellenarItems adds 0.1 or 0.2 for each consecutive different
    /// recipe, and resets it on a repeated recipe or a failed check.
    /// </summary>
    private float combo = 1;
    private bool combeando = false;
    private Image recetario;
    public Image barra;
    private int dineroCompeti = 0;
    /// <summary>
    /// Set once Ganar ends the match; after that any touch in Update loads Carrera.
    /// </summary>
    private  bool pasada = false;

    private void Awake()
    {
        pasada = false;
        combeando = false;
        dineroCompeti = 0;
        //musica
        if (Inventario.musica == 1)
        {
            GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
            GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = true;
        }

        if (Inventario.idioma == 1)
        {
            GameObject.Find("Recetario").GetComponent<Image>().sprite = Resources.Load<Sprite>("RecetarioINGLES");
            GameObject.Find("Recetario2").GetComponent<Image>().sprite = Resources.Load<Sprite>("RecetarioSINGLES");
            GameObject.Find("BotonStart").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Start");
        }
    }


    private void Start()
    {
        tiempos = 0;
        combo = 1;

        //cosas de la escena
        fotoAyuda = GameObject.Find("fotoAyuda").GetComponent<SpriteRenderer>();
        dineros = GameObject.Find("Dinero").GetComponent<Text>();
        tiempo = GameObject.Find("Tiempo").GetComponent<Text>();
        mejor = GameObject.Find("Mejor").GetComponent<Text>();
        // Prefab instantiated for every tile by StartTodo, ResetPanel and the refill in
        // RellenarItems.
        item = (GameObject)Resources.Load("Ingrediente");
        recetario = GameObject.Find("Recetario").GetComponent<Image>();
        mostradorCombo = GameObject.Find("Combo").GetComponent<Text>();


        //Mejor
        mejor.text = "MEJOR: " + Inventario.mejor;
        if (Inventario.idioma == 1)
        {
            fotoAyuda.sprite = Resources.Load<Sprite>("FotoCompetiIngles");
            mejor.text = "BEST: " + Inventario.mejor;
        }

        //musica
        if (Inventario.musica == 0)
        {
            GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = false;
        }

        //Se cargan los precios

        int x = 0;
        // Labels are filled from Inventario.listaRecetas by position, so that list needs at least
        // as many entries as precios.
        foreach (Text precio in precios)
        {
            precio.text = "+" + Inventario.listaRecetas[x].valor;
            x++;
        }


        // Must run before ultima is read. It points tipos and recetasDisp at the current stage's
        // lists, and recetasDisp must not be empty.
        CargarIngredientesYRecetas();

        ultima = recetasDisp[0];

        dineros.text = ": " + dineroCompeti;

    }

    /// <summary>
    /// Cooldown for the reset button: 100 steps of 0.1 s fill the bar over about ten seconds, then
    /// the button is shown and clickable again. ResetPanel empties the bar and starts this.
    /// </summary>
    private IEnumerator DelayRevolver()
    {
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSeconds(0.1f);
            barra.fillAmount += 0.01f;
        }

        // Set exactly to 1 because a hundred float additions of 0.01 need not sum to exactly 1.
        barra.fillAmount = 1.0f;
        GameObject.Find("BotonReset").GetComponent<BoxCollider2D>().enabled = true;
        GameObject.Find("BotonReset").GetComponent<SpriteRenderer>().enabled = true;
    }

    /// <summary>
    /// Match clock: raises tiempos once per second up to 90, with a tick sound in the last ten when
    /// sfx is on. Help stops it and closing help restarts it; since tiempos is a field, the count
    /// resumes rather than starting over.
    /// </summary>
    IEnumerator Contador()
    {
        while (tiempos < 90)
        {
            tiempos++;
            if (tiempos > 80 && Inventario.sfx == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(Resources.Load("tictac") as AudioClip);
            }
            yield return new WaitForSeconds(1);
        }

        // Destroy only takes effect at the end of the frame, so the children keep indices 0–48
        // through the loop. The loop assumes the board's 49 tiles are this object's only children.
        for (int i = 0; i < 49; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }

        StartCoroutine("Ganar");
    }

    /// <summary>
    /// Animates a payout by adding one coin to dineroCompeti and the label every 0.05 s, about 20
    /// per second, so 12 coins take about 0.6 s. Several payouts can run at once, and all of them
    /// add into the same counter.
    /// </summary>
    IEnumerator MakeDinero(int dinero)
    {
        while (dinero > 0)
        {

            GameObject.Find("Moneis").GetComponent<ParticleSystem>().Emit(1);
            dineroCompeti++;
            dineros.text = ": " + dineroCompeti;
            yield return new WaitForSeconds(0.05f);
            dinero--;
        }
    }


    /// <summary>
    /// Builds the board with one weighted random tile per cell of panel. Each tile is parented to
    /// this object so Contador and ResetPanel can reach the tiles as children. Disabling the start
    /// button's collider also keeps Update's OverlapPoint from hitting it again.
    /// </summary>
    public void StartTodo()
    {
        //Se reinicializa el panel.
        for (int i = 0; i < filas; i++)
        {
            for (int j = 0; j < columnas; j++)
            {
                GameObject tile = Instantiate(item, new Vector2(i, j), Quaternion.identity) as GameObject;
                tile.name = "Item " + i + "," + j;
                tile.GetComponent<Ingrediente>().CargarTipoIngrediente(tipos[RandomPonderado()]);
                tile.GetComponent<Ingrediente>().SetPosicion(new Posicion(i, j));
                tile.transform.parent = gameObject.transform;

                panel[i, j] = tile; //Se añade el item creado a la matriz.

            }
        }

        GameObject.Find("BotonStart").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("BotonStart").GetComponent<BoxCollider2D>().enabled = false;
    }


    /// <summary>
    /// Scores the current selection and replaces the used tiles. Only the first recipe in
    /// recetasDisp whose EsIgual accepts the selected types, in selection order, is paid;
    /// Comprobada skips the rest. Example: combo is 1.0 and the last recipe had 3 ingredients. A
    /// different recipe with 4 raises combo to 1.2, so a recipe worth 10 pays 12 coins.
    /// </summary>
    public void RellenarItems() //Solo se llena la lista de borrados.
    {
        List<TipoIngrediente> tiposBurgu = new List<TipoIngrediente>();
        tiposBurgu.Clear();
        foreach (GameObject i in borrados)
        {
            tiposBurgu.Add(i.GetComponent<Ingrediente>().tipoIng);
        }

        bool Comprobada = false;
        bool sonido = true;

        foreach (Receta r in recetasDisp)
        {
            if (r.EsIgual(tiposBurgu) && !Comprobada)
            {
                sonido = false;
                Comprobada = true;

               
                // Recipes are compared by image name. A different recipe adds 0.1, and a different
                // length adds another 0.1; repeating the same recipe drops the combo back to 1.
                if (ultima.nombreImagen != r.nombreImagen)
                {
                    combo += 0.1f;
                    if (ultima.Largo() != r.Largo())
                    {
                        combo += 0.1f;
                    }
                    //COMBO.
                    mostradorCombo.text = "COMBO X" + combo.ToString("F1");

                }
                else
                {

                    combo = 1;
                    //COMBO.
                    mostradorCombo.text = "COMBO X" + combo.ToString("F1");
                }
                // The string form of StartCoroutine passes a single argument. The rounded product
                // of the recipe value and combo is the number of coins MakeDinero adds.
                StartCoroutine("MakeDinero", Mathf.RoundToInt(r.valor * combo));
                dineros.text = ": " + dineroCompeti;
                // Five particles per unit of the recipe's base value, regardless of the combo.
                GameObject.Find("Moneis").GetComponent<ParticleSystem>().Emit(r.valor * 5);
                //LOGROS
                if (r.secreta)
                {
                    // Runs asynchronously. Each returned achievement is added to a logged listing.
                    // Full progress is reported on the matching achievement ID when the
                    // achievement is not completed and its id is the one paired with this recipe's
                    // image name.
                    Social.LoadAchievements(achievements => {
                        if (achievements.Length > 0)
                        {
                            Debug.Log("Got " + achievements.Length + " achievement instances");
                            string myAchievements = "My achievements:\n";
                            foreach (IAchievement achievement in achievements)
                            {
                                myAchievements +=
                                        "\t" + achievement.id +
                                        " " + achievement.percentCompleted +
                                        " " + achievement.completed +
                                        " " + achievement.lastReportedDate + "\n";

                                if (r.nombreImagen == "S0" && achievement.id == "13" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S1" && achievement.id == "14" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_2_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S2" && achievement.id == "15" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_3_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S3" && achievement.id == "16" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_4_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S4" && achievement.id == "17" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_5_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S5" && achievement.id == "18" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_6_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S6" && achievement.id == "19" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_7_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S7"&& achievement.id == "20" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_8_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S8" && achievement.id == "21" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_9_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S9" && achievement.id == "22" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_10_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S10" && achievement.id == "23" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_11_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S11" && achievement.id == "24" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_12_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S12" && achievement.id == "25" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_13_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S13" && achievement.id == "26" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_14_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S14" && achievement.id == "27" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_15_ID", 100, (bool success) => { });
                                }
                                else if (r.nombreImagen == "S15" && achievement.id == "28" && !achievement.completed)
                                {//COMPLETAR EL LOGRO SABOR
                                    Social.ReportProgress("ACHIEVEMENT_SABOR_16_ID", 100, (bool success) => { });
                                }

                            }
                            Debug.Log(myAchievements);
                        }
                        else
                            Debug.Log("No achievements returned");
                    });

                   

                }
                // descubierta 0 marks a secret recipe not yet found. It is set to 1 here, so the
                // confetti, fanfare and banner come only with the first match.
                if (r.secreta && r.descubierta == 0)
                {
                    //PARTICULAS.
                    GameObject.Find("Confeti").GetComponent<ParticleSystem>().Emit(60);
                    if (Inventario.sfx == 1)
                    {
                        GetComponent<AudioSource>().PlayOneShot(Resources.Load("tititititi") as AudioClip);
                    }
                    Debug.Log("ME meto");
                    //SONIDO TROMPETA y RAYO.
                    r.descubierta = 1;
                    if (Inventario.idioma == 0)
                    {
                        GameObject.Find("Descubierta").GetComponent<Text>().text = "¡HAMBURGUESA SECRETA DESCUBIERTA!";
                    }
                    else
                    {
                        GameObject.Find("Descubierta").GetComponent<Text>().text = "SECRET BURGER DISCOVERED!";
                    }

                    GameObject.Find("Descubierta").GetComponent<Text>().enabled = true;
                }
                else if (Inventario.sfx == 1)
                {
                    GetComponent<AudioSource>().PlayOneShot(Resources.Load("TITITI") as AudioClip);
                }

                // Stopping the previous hide timer before restarting it gives each result a full
                // two seconds on screen.
                StopCoroutine("DesactivaDescubierta");
                GameObject.Find("NewBurger").GetComponent<Image>().enabled = true;
                GameObject.Find("NewBurger").GetComponent<Image>().sprite = r.foto;


                StartCoroutine("DesactivaDescubierta");

                ultima = r;


            }
        }
        
        // No recipe matched: show the cross image, with its sound when sfx is on.
        if (sonido)
        {
            if (Inventario.sfx == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(Resources.Load("TRON") as AudioClip);
            }
            StopCoroutine("DesactivaDescubierta");
            GameObject.Find("NewBurger").GetComponent<Image>().enabled = true;
            GameObject.Find("NewBurger").GetComponent<Image>().sprite = Resources.Load<Sprite>("Equis");

            StartCoroutine("DesactivaDescubierta");
        }


        //Caso de que no haya cumplido ninguna receta
        if (!Comprobada)
        {
            // Same case as sonido above, since both flags change together; a failed check ends the
            // combo.
            combo = 1;
            //COMBO.
            mostradorCombo.text = "COMBO X" + combo.ToString("F1");

        }


        // Each used tile lowers the stock of its type in Inventario.contenedores, indexed by the
        // type's indice.
        for (int j = 0; j < borrados.Count; j++)
        {


            Inventario.contenedores[borrados[j].GetComponent<Ingrediente>().tipoIng.indice].cantidad--;


            Posicion posActual = borrados[j].GetComponent<Ingrediente>().GetPosicion();
            // Gravity for this column: each tile above the gap moves down one row. Example:
            // removing the tile at y 4 moves y 5 to 4 and y 6 to 5, which leaves row 6 for the new
            // tile.
            for (int k = posActual.GetY(); k < 6; k++)
            {
                // With posActual below the top row, ChequeoArriba returns the cell above it, which
                // is non-null while the board is full.
                if (ChequeoArriba(posActual) != null)
                {
                    // The tile's Posicion is lowered before UpdatePosicion so the object moves to
                    // its new cell.
                    GameObject tempObjeto = panel[posActual.GetX(), 1 + k];
                    tempObjeto.GetComponent<Ingrediente>().pos.IncY(-1);
                    panel[posActual.GetX(), k] = tempObjeto;
                    panel[posActual.GetX(), k].GetComponent<Ingrediente>().UpdatePosicion();
                }
            }
            //INSTANCIACION RANDOM
            GameObject tile = Instantiate(item, new Vector2(posActual.GetX(), 6), Quaternion.identity) as GameObject;
            tile.name = "Item " + posActual.GetX() + "," + 6;
            tile.GetComponent<Ingrediente>().CargarTipoIngrediente(tipos[RandomPonderado()]);
            tile.GetComponent<Ingrediente>().SetPosicion(new Posicion(posActual.GetX(), 6));
            tile.transform.parent = gameObject.transform;

            panel[posActual.GetX(), 6] = tile;

            // The used tile is destroyed only after its column has shifted, since its position
            // drove the shift.
            borrados[j].GetComponent<Ingrediente>().Destruccion();
        }
        borrados.Clear();
        // Runs after every refill so the board keeps enough tiles of type indices 0 and 1.
        ChequeoPanesYCarnes();

    }


    /// <summary>
    /// Hide timer shared by both result images. It is started and stopped by name so RellenarItems
    /// can restart it.
    /// </summary>
    public  IEnumerator DesactivaDescubierta()
    {
        yield return new WaitForSeconds(2);
        GameObject.Find("Descubierta").GetComponent<Text>().enabled = false;
        GameObject.Find("NewBurger").GetComponent<Image>().enabled = false;

    }

    private void CargarIngredientesYRecetas()
    {
        tipos = Inventario.escenario.ingredientes;
        recetasDisp = Inventario.escenario.recetas;
    }


    /// <summary>
    /// Reshuffles the board and starts the reset cooldown. Tiles are rebuilt only when exactly 49
    /// children exist, which is after StartTodo and before Contador clears them; the cooldown
    /// starts either way.
    /// </summary>
    public void ResetPanel()
    {


        if (transform.childCount == 49)
        {
            for (int i = 0; i < 49; i++)
            {
                // As in Contador, Destroy is deferred, so the GetChild indices stay valid and the
                // new tiles are added after these 49.
                Destroy(transform.GetChild(i).gameObject);
            }
            //Se reinicializa el panel.
            for (int i = 0; i < filas; i++)
            {
                for (int j = 0; j < columnas; j++)
                {
                    GameObject tile = Instantiate(item, new Vector2(i, j), Quaternion.identity) as GameObject;
                    tile.name = "Item " + i + "," + j;
                    tile.GetComponent<Ingrediente>().CargarTipoIngrediente(tipos[RandomPonderado()]);
                    tile.GetComponent<Ingrediente>().SetPosicion(new Posicion(i, j));
                    tile.transform.parent = gameObject.transform;

                    panel[i, j] = tile; //Se añade el item creado a la matriz.

                }
            }
        }
        GameObject.Find("BotonReset").GetComponent<BoxCollider2D>().enabled = false;
        GameObject.Find("BotonReset").GetComponent<SpriteRenderer>().enabled = false;
        barra.fillAmount = 0.0f;
        StartCoroutine("DelayRevolver");
        
    }

    /// <summary>
    /// Counts type index 0 and type index 1 over the whole panel. Index 0 is topped up when fewer
    /// than 10 remain. Index 1 is topped up when fewer than 8 remain, but only if the stage has a
    /// type with index 1.
    /// </summary>
    private void ChequeoPanesYCarnes()
    {
        int cuantosPanes = 0;
        int cuantasCarnes = 0;
        for (int i = 0; i < filas; i++)
        {
            for (int j = 0; j < columnas; j++)
            {

                if (panel[i, j].GetComponent<Ingrediente>().tipoIng.indice == 0)
                {
                    cuantosPanes++;
                }
                else if (panel[i, j].GetComponent<Ingrediente>().tipoIng.indice == 1)
                {
                    cuantasCarnes++;
                }
            }
        }



        if (cuantosPanes < 10)
        {
            CreaPan(cuantosPanes);
        }
        if (cuantasCarnes < 8)
        {

            if (tipos.Exists(x => x.indice == 1))
            {
                CreaCarne(cuantasCarnes);
            }
        }

    }

    private void CreaPan(int cuantos)
    {
        // Runs 11 minus cuantos times, e.g. 4 times for 7. Cells are random and can repeat or
        // already hold type 0, so the count may still end below 10.
        for (int i = cuantos; i <= 10; i++)
        {
            // Integer Random.Range excludes its maximum, so both coordinates run from 0 to 6.
            panel[UnityEngine.Random.Range(0, 7), UnityEngine.Random.Range(0, 7)].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[0]);
        }
    }

    private void CreaCarne(int cuantos)
    {
        // With 7, one random cell is converted; otherwise two are, one with both coordinates in
        // 0–3 and one with both in 4–6. An overwritten cell may hold type 0, and that count is not
        // checked again.
        if (cuantos == 7)
        {
            panel[UnityEngine.Random.Range(0, 7), UnityEngine.Random.Range(0, 7)].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[1]);
        }
        else
        {
            panel[UnityEngine.Random.Range(0, 4), UnityEngine.Random.Range(0, 4)].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[1]);
            panel[UnityEngine.Random.Range(4, 7), UnityEngine.Random.Range(4, 7)].GetComponent<Ingrediente>().CargarTipoIngrediente(Inventario.tipos[1]);
        }
    }



    /// <summary>
    /// Refreshes the clock text every frame and handles single-touch input. Began swaps buttons to
    /// their pressed sprites; Ended restores them and runs the button's action. Touches with more
    /// than one finger do nothing.
    /// </summary>
    public  void Update()
    {
       
        if (Inventario.idioma == 0)
        {
            tiempo.text = "TIEMPO: " + (Inventario.escenario.tiempoLim - tiempos);
        }
        else
        {
            tiempo.text = "TIME: " + (Inventario.escenario.tiempoLim - tiempos);
        }

        if (Input.touchCount > 0 && pasada)
        {
            Application.LoadLevel("Carrera");
        }
        else if (Input.touchCount > 0 && !pasada)
        {
            if (Input.touchCount == 1)
            {


                // OverlapPoint returns the collider under the touch, if any, and buttons are told
                // apart by object name.
                Vector3 wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                Collider2D hit = Physics2D.OverlapPoint(touchPos);

                // On release, buttons revert to unpressed sprites; closing the help image resumes
                // the clock once the board is up.
                if (Input.touches[0].phase == TouchPhase.Ended)
                {
                    GameObject.Find("BotonReset").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonReset");
                    GameObject.Find("BotonSalir").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirMulti");
                    GameObject.Find("BotonAyuda").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("HelpMulti");
                    if (Inventario.idioma == 1)
                    {
                        GameObject.Find("BotonStart").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Start");
                    }
                    else
                    {
                        GameObject.Find("BotonStart").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Empezar");
                    }

                    if (fotoAyuda.enabled)
                    {
                        fotoAyuda.enabled = false;
                        // panel[0, 0] is null until StartTodo fills the board, so closing help
                        // before the start does not start the clock.
                        if (panel[0, 0] != null)
                        {
                            StartCoroutine("Contador");
                        }
                    }

                    // hit is null when the touch is off every collider.
                    if (hit != null && hit.name == "BotonStart")
                    {
                        // The start button's collider is disabled by StartTodo, so this branch can
                        // run only once per scene.
                        StartTodo();
                        StartCoroutine("Contador");
                    }
                    else if (hit != null && hit.name == "BotonAyuda")
                    {
                        fotoAyuda.enabled = true;
                        // Stopping the clock pauses the match while help is shown.
                        StopCoroutine("Contador");
                    }

                    if (hit != null && hit.name == "BotonReset")
                    {
                       
                        ResetPanel();
                    }



                    //Comprobación para el botón de salir.
                    if (hit != null && hit.name == "BotonSalir")
                    {
                        //comprobación de records
                        if (Inventario.mejor < dineroCompeti)
                        {
                            Inventario.mejor = dineroCompeti;
                            // Thresholds are checked in order and later ones overwrite crear, so a
                            // score of 1300 gives 2.
                            if (dineroCompeti > 400)
                            {
                                Inventario.crear = 1;
                            }
                            if (dineroCompeti > 1200)
                            {
                                Inventario.crear = 2;
                            }
                            if (dineroCompeti > 1600)
                            {
                                Inventario.crear = 3;
                            }

                            // Asynchronous. The callback runs whether or not the report succeeded,
                            // then opens the leaderboard UI.
                            Social.ReportScore(dineroCompeti, "LEADERBOARD_PUNTUACIONES_ID", (bool success) => {
                                GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_PUNTUACIONES_ID");
                                Inventario.mejor = dineroCompeti;
                            });
                        }

                        // Saved on every exit, with or without a new record.
                        Inventario.Guardar();
                        StartCoroutine("Load");

                    }

                }
                // Pressed sprites are shown while a finger is down; the Ended branch above
                // restores them.
                if (Input.touches[0].phase == TouchPhase.Began)
                {
                    if (hit != null && hit.name == "BotonSalir")
                    {
                        hit.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirMultiP");
                    }
                    if (hit != null && hit.name == "BotonAyuda")
                    {
                        hit.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("HelpMultiP");
                    }
                    if (hit != null && hit.name == "BotonReset")
                    {
                        hit.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonResetP");
                    }

                    if (hit != null && hit.name == "BotonStart")
                    {
                        if (Inventario.idioma == 1)
                        {
                            GameObject.Find("BotonStart").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("StartP");
                        }
                        else
                        {
                            GameObject.Find("BotonStart").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("EmpezarP");
                        }

                    }

                }

            }


        }




    }

    /// <summary>
    /// End of match, started by Contador after the board is cleared. Stops the music and plays a
    /// fanfare. A new best uses the thresholds 200, 500 and 1000 for crear, and only then saves.
    /// </summary>
    public  IEnumerator Ganar()
    {
        Camera.main.GetComponent<AudioSource>().Stop();
        yield return new WaitForSeconds(0.4f);
        GetComponent<AudioSource>().pitch = 1.0f;
        if (Inventario.sfx == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(Resources.Load("tititititi") as AudioClip);
        }
        yield return new WaitForSeconds(0.4f);
        //comprobación de records
        if (Inventario.mejor < dineroCompeti)
        {
            Inventario.mejor = dineroCompeti;
            if (dineroCompeti > 200)
            {
                Inventario.crear = 1;
            }
            if (dineroCompeti > 500)
            {
                Inventario.crear = 2;
            }
            if (dineroCompeti > 1000)
            {
                Inventario.crear = 3;
            }

            Social.ReportScore(dineroCompeti, "LEADERBOARD_PUNTUACIONES_ID", (bool success) => {
                GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_PUNTUACIONES_ID");
                Inventario.mejor = dineroCompeti;
            });
            Inventario.Guardar();
        }
        // Set before Load, so from here any touch in Update also leads to Carrera.
        pasada = true;
        StartCoroutine("Load");
    }

    /// <summary>
    /// Picks a type index with chance proportional to prob. With probs 3 and 1, rnd is drawn from
    /// 1..4, and values 1-3 give index 0.
    /// </summary>
    public int RandomPonderado()
    {
        int suma = 0;
        int contador = 0;
        int i = 0;
        foreach (TipoIngrediente tipo in tipos)
        {
            suma += tipo.prob;
        }

        // Integer Random.Range excludes the maximum, so rnd runs from 1 to suma. When every prob
        // is 0, rnd is 1, no prefix reaches it and i ends at tipos.Count, outside tipos; at least
        // one prob must be positive.
        int rnd = UnityEngine.Random.Range(1, suma + 1);

        for (i = 0; i < tipos.Count; i++)
        {
            contador += tipos[i].prob;
            if (contador >= rnd)
            {
                break;
            }
        }

        return i;
    }

    /// <summary>
    /// Called once per chosen tile. Duplicates are not filtered, and RellenarItems sees the tiles
    /// in this order.
    /// </summary>
    public void LlenarBorrados(GameObject g)
    {
        borrados.Add(g);
    }

    /// <summary>
    /// Returns the tile one row up, or null for the top row 6.
    /// </summary>
    public GameObject ChequeoArriba(Posicion pos)
    {
        //Solo cuando no es la de arriba
        if (pos.GetY() < 6)
        {
            return panel[pos.GetX(), pos.GetY() + 1];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Shows the Android loading spinner, then loads the menu scene, Carrera.
    /// </summary>
    IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        // Yielding lets a frame pass so the spinner can appear before the scene load.
        yield return new WaitForSeconds(0.0f);
        Application.LoadLevel("Carrera");
    }

    

    
}
