/*
 * Runs the main menu scene, build index 1, from one object kept alive across scene loads. Because
 * the object persists, OnLevelWasLoaded fires after every scene load. Each time the menu loads, it
 * looks up the scene's objects again and lays out stock counts, padlocks, the tutorial step and
 * the mission board from the static Inventario. Update handles one finger at a time: when a touch
 * begins, the touched button gets its pressed sprite. When the touch ends, the sprites are reset,
 * the touched collider is found, and the code either advances Inventario.tuto (steps 0 to 10) or
 * charges money and energy and loads another scene. The coroutines unlock input after a delay,
 * refresh the energy text every second, and time the mascot and status text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Diagnostics;
using GoogleMobileAds.Api;

///<summary>
///<para>Clase que gestiona todo el flujo de tareas e información que aparece en la escena principal.</para>
///<para>Carga cantidades, recetas descubiertas, controla mensajes, botones e información que se muestra.</para>
///<para>Controla la animación de la mascota y redirige a las demás escenas.</para>
///<para>Este script es parcialmente fundamental en el desarrollo y la jugabilidad del videojuego.</para>
///</summary>
public class MenuCarrera : MonoBehaviour
{
    /// <summary>
    /// Child 0 of the Mascota object, looked up again on each menu load. It plays the talk and idle
    /// clips while the tutorial runs and is destroyed from step 10 on.
    /// </summary>
    private GameObject mascota;
    /// <summary>
    /// Tutorial phrases shared by all instances, one per step 0 to 9, read as
    /// frases[Inventario.tuto]. Every read in this class sits behind a test that keeps the step
    /// within 0 to 9.
    /// </summary>
    private static string[] frases;
    /// <summary>
    /// Object that carries the mascot's speech Text. Its text is set either to a phrase or to a
    /// single space, which blanks it.
    /// </summary>
    private GameObject textoCalveras;
    /// <summary>
    /// Seconds HabilitarToques waits after a menu load before touches count. It is public and never
    /// assigned in this class, so its value comes from the Inspector.
    /// </summary>
    public float tiempo;
    private SpriteRenderer sp;
    /// <summary>
    /// Status line for refusals such as too little money, energy, bread or meat. InfoText blanks it
    /// 2 seconds after each menu load.
    /// </summary>
    private Text info;
    /// <summary>
    /// Input gate, reset on each menu load and set by HabilitarToques.
    /// </summary>
    public bool poder;
    /// <summary>
    /// AudioSource on the Fondo Bosque object. It plays the click sound when a touch begins and the
    /// coin sound before most paid scene changes.
    /// </summary>
    private AudioSource emisor;
    /// <summary>
    /// Money and energy counters, written as " : " followed by the value; for example, 35 coins
    /// shows " : 35".
    /// </summary>
    private Text dinero;
    private Text energia;
    /// <summary>
    /// Line under the energy counter that shows either the regeneration wait or the video offer.
    /// Timer rewrites it every second.
    /// </summary>
    private Text energiaExp;
    /// <summary>
    /// Cartel, misionImage and misionText together form the mission board. It is hidden before step
    /// 8, set up by the step 7 and step 8 branches, and forced visible from step 10.
    /// </summary>
    private Image cartel;
    private Image misionImage;
    /// <summary>
    /// Speech bubble object. Its Agrande component gets Dale when a touch-to-continue phrase
    /// appears and Para when that touch arrives.
    /// </summary>
    private GameObject bocadillo;
    private Text misionText;
    /// <summary>
    /// Renderer of the mas object. Timer turns it on only while energy is 0.
    /// </summary>
    private SpriteRenderer mas;
    /// <summary>
    /// Banner size and view from the Google Mobile Ads API. The view is rebuilt on each menu load
    /// and destroyed when scene 0, 2, 3, 5 or 7 loads.
    /// </summary>
    private AdSize adSize;
    private BannerView bannerView;

    /// <summary>
    /// Destroys the current banner. bannerView is only assigned during a menu load, so this needs
    /// one to have happened first.
    /// </summary>
    public void Cierra()
    {
        bannerView.Destroy();
    }
    /// <summary>
    /// <para>Función que gestiona los diversos mensajes que transmite la mascota en la escena principal.</para>
    /// <para>Recupera textos internos para sustuirlos por los que aparecen en pantalla dependiendo del idioma seleccionado.</para>
    /// </summary>
    public static void Frasea()
    {
        // Ten entries, indices 0 to 9, one per tutorial step. Any idioma other than 0 gets the
        // English set.
        frases = new string[10];
        if (Inventario.idioma == 0)
        {
            frases[0] = "¡HOLA! SOY BURGY, ¡ENCANTADO DE CONOCERTE! COMO YA SABRÁS, TENEMOS QUE LEVANTAR EL NEGOCIO Y HAY MUCHO POR HACER";
            frases[1] = "PARA EMPEZAR NUESTRA MISIÓN PRINCIPAL, TOCA EL ICONO DE RECURSOS BÁSICOS PARA CONSEGUIR PAN Y CARNE EN EL MERCADO";
            frases[2] = "INTENTA OBTENER AL MENOS 100 UNIDADES DE CADA INGREDIENTE O NO PODRÁS TRABAJAR EN CONDICIONES. PARA ELLO TRATA DE UNIR AL MENOS 3 PANES O CARNES. PUEDES LLEGAR A HACER COMBOS TREMENDOS";
            frases[3] = "¡BIEN HECHO! YA ESTÁ TODO LISTO PARA UNA JORNADA EN TU NUEVO RESTAURANTE DE DELICIOSAS HAMBURGUESAS";
            frases[4] = "PULSA EL BOTÓN -A TRABAJAR- PARA EMPEZAR. EL DINERO QUE GANES SERVIRÁ PARA CONSEGUIR DISTINTOS INGREDIENTES Y MEJORAR TU LOCAL";
            frases[5] = "DEBES CONSEGUIR 25 MONEDAS PARA PODER USAR LA HUERTA MÁS CERCANA Y COSECHAR VEGETALES BÁSICOS. PARA ELLO HAZ HAMBURGUESAS SEGÚN INDICA LA RECETA";
            frases[6] = "¡FANTÁSTICO! VAS PILLANDO EL TRUQUILLO, COLEGA. ES HORA DE IR A LA HUERTA PARA PODER COCINAR HAMBURGUESAS MÁS VARIADAS Y SANAS";
            frases[7] = "INTENTA CONSEGUIR 100 UNIDADES O MÁS DE LECHUGA Y TOMATE Y ASI PODRÁS ELABORAR NUEVAS RECETAS";
            frases[8] = "¡BIEN! SI TIENES UN INGREDIENTE QUE NO NECESITES PARA COMPLETAR LAS MISIONES, TÓCALO PARA BLOQUEARLO Y SE MOSTRARÁ UN CANDADO. PRUEBA BLOQUEANDO EL TOMATE";
            frases[9] = "¡PERFECTO, YA LO TIENES! EL CANDADO HARÁ QUE EL INGREDIENTE NO SALGA A LA HORA DE TRABAJAR. HASTA AQUÍ LLEGA MI LABOR... ¡NOS VEMOS PRONTO!";
        }
        else
        {
            frases[0] = "HEY! I'M BURGY, NICE TO MEET YOU! AS YOU ALREADY KNOW, WE URGENTLY NEED TO BUILD UP THE BUSINESS AND THERE'S STILL A LOT TO DO";
            frases[1] = "TO BEGIN OUR MAIN MISSION, TOUCH THE ICON OF BASIC RESOURCES TO OBTAIN BREAD AND MEAT AT THE MARKETPLACE";
            frases[2] = "TRY TO GET AT LEAST 100 UNITS OF EACH INGREDIENT OR YOU WON'T HAVE THE CHANCE TO WORK PROPERLY ON YOUR RESTAURANT. JOIN AT LEAST 3 INGREDIENTS OF THE SAME TYPE";
            frases[3] = "GOOD JOB! EVERYTHING IS READY TO BEGIN WORKING IN YOUR NEW RESTAURANT OF YUMMY BURGERS";
            frases[4] = "PRESS THE BUTTON -LET'S WORK!- TO START. THEN, YOU'LL EARN MONEY SO YOU CAN INVEST IT TO OBTAIN DIFFERENT INGREDIENTS AND IMPROVE YOUR OWN RESTAURANT";
            frases[5] = "YOU HAVE TO EARN AT LEAST 25 COINS TO GO TO THE NEAREST ORCHARD AND HARVEST BASIC VEGETABLES";
            frases[6] = "TERRIFIC! YOU'RE GETTING IT, RIGHT BRO? IT'S TIME TO GO TO THE ORCHARD, SO YOU CAN COOK HEALTHIER BURGERS";
            frases[7] = "TRY TO OBTAIN 100 UNITS OR MORE OF LETTUCE AND TOMATO, AND YOU COULD ELABORATE NEW RECIPES";
            frases[8] = "GOOD! IF YOU HAVE AN INGREDIENT THAT YOU DON'T NEED TO COMPLETE AN SPECIFIC MISSION, TOUCH IT TO LOCK IT! TRY IT LOCKING THE TOMATO";
            frases[9] = "PERFECT! THE LOCK WILL MAKE THE WORK EASIER FOR YOU. WELL, THAT'S ALL FOR NOW... I'LL SEE YOU AROUND!";
        }
    }
    

    /// <summary>
    /// Unity calls this after a scene load. Since the object persists, it runs for every scene, not
    /// only the menu. The index-1 branch finds every scene object again, because the objects from
    /// an earlier menu visit were destroyed with that scene. It then builds the banner, tints
    /// icons, sets padlocks, settles missions and the tutorial step, and starts the coroutines.
    /// </summary>
    private void OnLevelWasLoaded()
    {
        // With music on, scenes 0 and 1 enable and play the camera's AudioSource. Enabling it
        // first matters because Awake may have disabled it at launch when music was off.
        if (Inventario.musica == 1)
        {
            if (Application.loadedLevel == 1 || Application.loadedLevel == 0) {
                GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = true;
                GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
      
            }
            
        }
        // Keeps this component alive across scene loads. As a result, Awake and Start run only
        // once, while this callback keeps firing on each load.
        DontDestroyOnLoad(transform.gameObject);
        // In scene 0 the camera source is played again when sfx is on, whatever the music setting.
        if(Application.loadedLevel==0 && Inventario.sfx==1)
        {
            GameObject.Find("Main Camera").GetComponent<AudioSource>().Play();
        }
        if(Application.loadedLevel==1)
        {
            // The banner is 280 by 40 at the top left and is built anew on every menu load. One
            // left hidden by Options is destroyed first.
            if (this.bannerView != null)
            {
                this.bannerView.Destroy();
            }
            this.adSize = new AdSize(280,40);
            this.bannerView = new BannerView("YOUR_AD_UNIT_ID", this.adSize, AdPosition.TopLeft);
            // The request uses the default builder. LoadAd fetches asynchronously, so the rest of
            // this setup goes on without waiting for the banner.
            AdRequest request = new AdRequest.Builder().Build();
            this.bannerView.LoadAd(request);
            // Every lookup here uses GameObject.Find, which returns null for a missing or inactive
            // object. Each of these names must therefore exist and be active in the menu scene, or
            // the GetComponent call throws.
            this.mas = GameObject.Find("mas").GetComponent<SpriteRenderer>();
            this.mascota = GameObject.Find("Mascota").transform.GetChild(0).gameObject;
            this.textoCalveras = GameObject.Find("Texto");
            this.cartel = GameObject.Find("Cartel").GetComponent<Image>();
            this.misionImage = GameObject.Find("MisionImage").GetComponent<Image>();
            this.misionText = GameObject.Find("MisionText").GetComponent<Text>();
            this.emisor = GameObject.Find("Fondo Bosque").GetComponent<AudioSource>();
            this.info = GameObject.Find("Info").GetComponent<Text>();
            this.dinero = GameObject.Find("Dinero").GetComponent<Text>();
            this.energia = GameObject.Find("Energia").GetComponent<Text>();
            this.energiaExp = GameObject.Find("EnergiaExp").GetComponent<Text>();
            // Input stays blocked after each menu load until HabilitarToques sets poder again after
            // tiempo seconds. Without this reset, a touch left over from the previous scene could
            // trigger a button.
            this.poder = false;
            this.bocadillo = GameObject.Find("Bocadillo");
            // Rebuilt on each load, so a change to Inventario.idioma since Start shows up in the
            // mascot's text.
            Frasea();
            
            // Only English swaps sprites. In Spanish the buttons keep the sprites the scene
            // already holds.
            if(Inventario.idioma==1)
            {
                cartel.sprite=Resources.Load<Sprite>("CartelMedievoINGLES");
                GameObject.Find("J").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonATrabajarINGLES");
                GameObject.Find("C").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonCompeticionINGLES");
                GameObject.Find("G1").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("RecursosINGLES");
                GameObject.Find("G2").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("HuertaINGLES");
                GameObject.Find("G3").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalsasINGLES");
                GameObject.Find("G4").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("AnimalINGLES");
                GameObject.Find("Recetario").GetComponent<Image>().sprite = Resources.Load<Sprite>("RecetarioINGLES");
                GameObject.Find("Recetario2").GetComponent<Image>().sprite = Resources.Load<Sprite>("RecetarioSINGLES");
            }
            
            // The three lists share index order. cantidades[i] and imagenes[i] match
            // contenedores[i], while candados[j] matches contenedores[j + 2]; containers 0 and 1
            // have no padlock.
            List<Text> cantidades = this.CargarCantidades();
            List<SpriteRenderer> imagenes = this.CargarImagenes();
            List<Image> candados = this.CargarCandados();
            // Vector4 converts implicitly to Color. These are full white, white at 40% alpha, and
            // fully transparent black.
            Color colorNormal = new Vector4(1, 1, 1, 1);
            Color semiTransparent = new Vector4(1, 1, 1, 0.4f);
            Color colorTransparent = new Vector4(0, 0, 0, 0);
            int x = 0;
            // Any positive amount marks the container discovered and shows its count. Both
            // positive branches do the same, so the test is in effect cantidad > 0. At 0 the count
            // is hidden, but descubierto keeps whatever value it had.
            foreach (Text a in cantidades)
            {
                if (Inventario.contenedores[x].cantidad >= 100)
                {
                    Inventario.contenedores[x].descubierto = true;
                    a.enabled = true;
                }
                else
                {
                    if (Inventario.contenedores[x].cantidad < 100&& Inventario.contenedores[x].cantidad>0)
                    {
                        Inventario.contenedores[x].descubierto = true;
                        a.enabled = true;
                    }
                    else
                    {
                        a.enabled = false;
                    }
                }
                x++;
            }
            x = 0;
            // Tints each icon by stock. 100 or more is opaque, below that but discovered is 0.4
            // alpha, and anything else is invisible. For example, 150 units gives full colour, 40
            // units gives 0.4, and 0 units with descubierto still true also gives 0.4.
            foreach (SpriteRenderer i in imagenes)
            {
                if (Inventario.contenedores[x].cantidad >= 100)
                {
                    i.color = colorNormal;
                }
                else
                {
                    if (Inventario.contenedores[x].descubierto)
                    {
                        i.color = semiTransparent;
                    }
                    else
                    {
                        i.color = colorTransparent;
                    }
                }
                x++;
            }
            // Starts at 2 so the twelve padlocks line up with containers 2 to 13. An opaque
            // padlock means bloqueado is set.
            x = 2;
            foreach (Image candado in candados)
            {
                if (Inventario.contenedores[x].bloqueado)
                {
                    candado.color = colorNormal;
                }
                else
                {
                    candado.color = colorTransparent;
                }
                x++;
            }
            
            
            
            // Both coroutines start on every menu load: the input unlock after tiempo seconds, and
            // the once-a-second energy loop.
            StartCoroutine(HabilitarToques());
            StartCoroutine(Timer());
            // Before step 2, the first two icons and counts are hidden whatever their stock,
            // overriding the loops above. From step 2 on, the PrimerTexto label is hidden instead.
            if (Inventario.tuto < 2)
            {
                imagenes[0].color = colorTransparent;
                cantidades[0].enabled = false;
                imagenes[1].color = colorTransparent;
                cantidades[1].enabled = false;
            }
            else
            {
                GameObject.Find("PrimerTexto").GetComponent<Text>().enabled = false;
            }
            // Steps 0 to 8 hide the renderers of the later buttons and disable their colliders, so
            // OverlapPoint in Update cannot hit them. From step 10 all of them are enabled. Step 9
            // matches neither branch and keeps the scene's own settings.
            if (Inventario.tuto < 9)
            {
                textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                // Every menu load at step 8 resets the mission index to 0, so the board shown at
                // step 8 starts from the first mission.
                if (Inventario.tuto == 8)
                {
                    Inventario.mision = 0;
                }
                GameObject.Find("Peseto 5").GetComponent<Image>().enabled = false;
                GameObject.Find("Precio5").GetComponent<Text>().enabled = false;
                GameObject.Find("C").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("P").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("Logros").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("C").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("P").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("Logros").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("RecetarioIcono").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("RecetarioIcono2").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("RecetarioIcono").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("RecetarioIcono2").GetComponent<SpriteRenderer>().enabled = false;
                GameObject.Find("Receta").GetComponent<BoxCollider2D>().enabled = false;
            }
            else if(Inventario.tuto>9)
            {
                GameObject.Find("Peseto 5").GetComponent<Image>().enabled = true;
                GameObject.Find("Precio5").GetComponent<Text>().enabled = true;
                GameObject.Find("C").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("P").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Logros").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("C").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("P").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("Logros").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("RecetarioIcono").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("RecetarioIcono2").GetComponent<BoxCollider2D>().enabled = true;
                GameObject.Find("RecetarioIcono").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("RecetarioIcono2").GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("Receta").GetComponent<BoxCollider2D>().enabled = true;
            }
            // From step 9 on, at most one mission is checked and paid per menu load. If Cumplido
            // reports the current one done, its premio is added, the index moves on, and the
            // progress counter resets. For example, mision 3 done with premio 50 and dinero 20
            // gives dinero 70 and mision 4.
            if (Inventario.tuto>8)
            {
                if (Inventario.misiones[Inventario.mision].Cumplido())
                {
                    Inventario.dinero += Inventario.misiones[Inventario.mision].premio;
                    Inventario.mision++;
                    Inventario.cantidadMision = 0;
                    // Reaching mission index 8 also sets descubierta on listaRecetas[10].
                    if(Inventario.mision==8 )
                    {
                        Inventario.listaRecetas[10].descubierta = 1;
                    }
                }
                // The mission banner shows once the tutorial is past step 8. The mascot stays for
                // step 9's last phrase, and is removed from step 10 on.
                textoCalveras.GetComponent<Text>().text = " ";
                misionImage.enabled = true;
                cartel.enabled = true;
                // In this branch the last entry of misiones is not shown as a mission: at index
                // Count - 1 the board shows the coming-soon text and the Pizeria sprite instead.
                // Otherwise the text reads, for example, "3 OF " plus texto plus " -> PRIZE: 50
                // COINS" for cantidadMision 3 and premio 50.
                if (Inventario.mision < Inventario.misiones.Count-1)
                {
                    if (Inventario.idioma == 0)
                    {
                        this.misionText.text = Inventario.cantidadMision.ToString() + " DE " + Inventario.misiones[Inventario.mision].texto + " -> PREMIO: " + Inventario.misiones[Inventario.mision].premio.ToString() + " MONEDAS";
                    }
                    else
                    {
                        this.misionText.text = Inventario.cantidadMision.ToString() + " OF " + Inventario.misiones[Inventario.mision].texto + " -> PRIZE: " + Inventario.misiones[Inventario.mision].premio.ToString() + " COINS";
                    }
                    misionImage.sprite = Inventario.misiones[Inventario.mision].foto; 
                }
                else if (Inventario.mision==Inventario.misiones.Count-1)
                {
                    if (Inventario.idioma == 0) 
                    {
                        this.misionText.text = "MÁS MISIONES PRÓXIMAMENTE";
                    }
                    else
                    {
                        this.misionText.text = "COMING SOON... MORE MISSIONS!";
                    }
                    misionImage.sprite = Resources.Load<Sprite>("Pizeria");
                }
                
                if (Inventario.tuto > 9)
                {
                    Destroy(this.mascota);
                    Destroy(GameObject.Find("Bocadillo"));
                }
                
            }
            // From step 9 on, a player with under 10 coins and under 100 of container 0 or 1 is
            // set to exactly 10 coins. That is the price of a regular G1 trip.
            if(Inventario.tuto>8 && Inventario.dinero<10)
            {
                if(Inventario.contenedores[0].cantidad<100 || Inventario.contenedores[1].cantidad < 100)
                {
                    Inventario.dinero = 10;
                }
            }
            // Saves the discoveries, mission payout and money top-up above. Changes made further
            // down, such as tutorial steps and money set to 15 or 25, are saved by the Guardar
            // call in ActualizarRecetasDescubiertas at the end.
            Inventario.Guardar();
            StopCoroutine(InfoText());
            StartCoroutine(InfoText());
            // These counters show the values after the payout and top-up. Money set later in this
            // method by a tutorial branch appears once HabilitarToques calls Actualizar, tiempo
            // seconds later.
            dinero.text = " : " + Inventario.dinero.ToString();
            energia.text = " : " + Inventario.energia.ToString();
            // With no energy left, the Rayo object gets Dale at once.
            if (Inventario.energia==0)
            {
                GameObject.Find("Rayo").GetComponent<Agrande>().Dale();
            }
            // Steps 0, 3, 6 and 9 show a phrase, and Update moves them on at the next accepted
            // touch anywhere. The other steps wait for results checked here: step 2 moves to 3
            // once containers 0 and 1 both hold 100, step 5 moves to 6 at 25 coins, and step 7
            // moves to 8 once containers 2 and 3 both hold 100.
            if (Inventario.tuto==0 || Inventario.tuto==3 || Inventario.tuto==6 || Inventario.tuto==9)
            {
                textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                bocadillo.GetComponent<Agrande>().Dale();
            }
            else if (Inventario.tuto==1)
            {
                // Steps 1 and 2 set money to 15 on every menu load until they are passed.
                Inventario.dinero = 15;
                GameObject.Find("G1").GetComponent<Agrande>().Dale();
            }
            else if (Inventario.tuto == 2 &&(Inventario.contenedores[0].cantidad < 100 || Inventario.contenedores[1].cantidad < 100))
            {
                textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                Inventario.dinero = 15;
                GameObject.Find("G1").GetComponent<Agrande>().Dale();
            }
            else if (Inventario.tuto == 2 && (Inventario.contenedores[0].cantidad >= 100 && Inventario.contenedores[1].cantidad >= 100))
            {
                // The step advances and its phrase shows in the same load, so step 3's text
                // appears without a touch first. The bubble's Dale then marks it as waiting for
                // the next touch.
                Inventario.tuto++;
                textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                bocadillo.GetComponent<Agrande>().Dale();
            }
            else if (Inventario.tuto == 4)
            {
                GameObject.Find("J").GetComponent<Agrande>().Dale();
            }
            else if (Inventario.tuto == 5 && Inventario.dinero<25)
            {
                GameObject.Find("J").GetComponent<Agrande>().Dale();
            }
            else if (Inventario.tuto == 5 && Inventario.dinero >= 25)
            {
                // At 25 coins or more, step 5 ends here. Below that, J gets Dale again on each
                // load.
                Inventario.tuto++;
                bocadillo.GetComponent<Agrande>().Dale();
                textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
            }
            else if (Inventario.tuto == 7 && (Inventario.contenedores[2].cantidad <100 || Inventario.contenedores[3].cantidad<100))
            {
                // Step 7 without 100 each of containers 2 and 3 sets money to 25 on every load.
                Inventario.dinero = 25;
                GameObject.Find("G2").GetComponent<Agrande>().Dale();
            }
            else if (Inventario.tuto == 7 && (Inventario.contenedores[2].cantidad >=100 && Inventario.contenedores[3].cantidad>=100))
            {
                // Moving to step 8 here shows the mission board at once, with the shorter text
                // that has no PRIZE label. The mission index stays as it is until the next load at
                // step 8 resets it to 0.
                Inventario.tuto++;
                GameObject.Find("Ing 3").GetComponent<Agrande>().Dale();
                textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                if (Inventario.idioma == 0)
                {
                    this.misionText.text = Inventario.cantidadMision.ToString() + " DE " + Inventario.misiones[Inventario.mision].texto + " -> " + Inventario.misiones[Inventario.mision].premio.ToString() + " MONEDAS";
                }
                else
                {
                    this.misionText.text = Inventario.cantidadMision.ToString() + " OF " + Inventario.misiones[Inventario.mision].texto + " -> " + Inventario.misiones[Inventario.mision].premio.ToString() + " COINS";
                }
                misionText.enabled = true;
                misionImage.sprite = Inventario.misiones[Inventario.mision].foto;
                misionImage.enabled = true;
                cartel.enabled = true;
            }
            else if (Inventario.tuto == 8)
            {
                // On later loads at step 8, Ing 3 gets Dale again and the board is rebuilt the
                // same way, after the reset of mision to 0 further up.
                GameObject.Find("Ing 3").GetComponent<Agrande>().Dale();
                textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                if (Inventario.idioma == 0)
                {
                    this.misionText.text = Inventario.cantidadMision.ToString() + " DE " + Inventario.misiones[Inventario.mision].texto + " -> " + Inventario.misiones[Inventario.mision].premio.ToString() + " MONEDAS";
                }
                else
                {
                    this.misionText.text = Inventario.cantidadMision.ToString() + " OF " + Inventario.misiones[Inventario.mision].texto + " -> " + Inventario.misiones[Inventario.mision].premio.ToString() + " COINS";
                }
                misionText.enabled = true;
                misionImage.sprite = Inventario.misiones[Inventario.mision].foto;
                misionImage.enabled = true;
                cartel.enabled = true;
            }
            // Containers 0 and 1 are marked discovered on every load. This happens after the loops
            // above have tinted the icons, so an empty container 0 or 1 shows as discovered from
            // the next load.
            Inventario.contenedores[0].descubierto = true;
            Inventario.contenedores[1].descubierto = true;
            // The mission board is hidden before step 8 and forced visible from step 10. Steps 8
            // and 9 keep what the branches above set.
            if (Inventario.tuto<8)
            {
                misionImage.enabled = false;
                misionText.enabled = false;
                cartel.enabled = false;
            }
            // While the tutorial runs, the mascot plays MascotaHabla and then MascotaIdle 3
            // seconds later. The greeting clip plays only at steps 0 and 1, on this object's own
            // AudioSource, and is chosen by language.
            if (Inventario.tuto<10)
            {
                mascota.GetComponent<Animation>().Play("MascotaHabla");
                StartCoroutine("MascotaIdle");
                if(Inventario.tuto<2)
                {
                    if(Inventario.idioma==0)
                    {
                        gameObject.GetComponent<AudioSource>().PlayOneShot(Resources.Load("Hola") as AudioClip);
                    }
                    else
                    {
                        gameObject.GetComponent<AudioSource>().PlayOneShot(Resources.Load("Hey") as AudioClip);
                    }
                }
            }
            else
            {
                cartel.enabled = true;
                misionImage.enabled = true;
                misionText.enabled = true;
            }
            // Recipe discovery runs last and ends with a save, so the state changed during this
            // load is written.
            ActualizarRecetasDescubiertas();

        }
        else if (Application.loadedLevel == 0 || Application.loadedLevel == 2 || Application.loadedLevel == 3 || Application.loadedLevel == 5 || Application.loadedLevel==7)
        {
            // Loading scene 0, 2, 3, 5 or 7 destroys the banner. Other scene indices leave it as
            // it is.
            this.bannerView.Destroy();
        }
    }

    // Use this for initialization
    void Start()
    {
        // Fills the phrases once at startup. Menu loads refill them through OnLevelWasLoaded.
        Frasea();
        // Activates Google Play Games as the Social platform and starts sign-in. The callback
        // stores the outcome in Inventario.autentico, which the P and Logros touches read.
        GooglePlayGames.PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {
            Inventario.autentico = success;
        });
    }
    // Update is called once per frame
    void Update()
    {
        // Only the menu scene is handled, with poder set and exactly one finger down; the
        // touchCount > 0 test is covered by == 1. Frames with two or more touches are ignored
        // entirely.
        if (Application.loadedLevel == 1 && Input.touchCount > 0 && this.poder && Input.touchCount == 1)
        {
            // A finished touch acts. First the pressed sprites from its Began frame are reset and
            // the counters refreshed. Then the touch point is hit-tested against 2D colliders, and
            // zona is the collider under the finger, or null.
            if (Input.touches[0].phase == TouchPhase.Ended)
            {
                ReiniciarBotones();
                Actualizar();
                Vector3 wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                Collider2D zona = Physics2D.OverlapPoint(touchPos);
                // At steps 0, 3, 6 and 9, any touch advances the tutorial before the hit is
                // handled, so the same touch is then judged against the new step. For example,
                // touching G1 at step 0 gives step 1, and the G1 branch below then moves it to 2
                // and loads Busqueda.
                if (Inventario.tuto==0)
                {
                    Inventario.tuto++;
                    GameObject.Find("G1").GetComponent<Agrande>().Dale();
                    bocadillo.GetComponent<Agrande>().Para();
                    textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                }
                else if (Inventario.tuto == 3)
                {
                    Inventario.tuto++;
                    GameObject.Find("J").GetComponent<Agrande>().Dale();
                    bocadillo.GetComponent<Agrande>().Para();
                    textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                }
                else if (Inventario.tuto == 6)
                {
                    Inventario.tuto++;
                    GameObject.Find("G2").GetComponent<Agrande>().Dale();
                    bocadillo.GetComponent<Agrande>().Para();
                    textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                }
                else if (Inventario.tuto == 9)
                {
                    // Step 9 ends the tutorial here: the mascot and bubble are destroyed. The
                    // buttons that steps 0 to 8 disabled are enabled on the next menu load, which
                    // finds step 10.
                    Inventario.tuto++;
                    textoCalveras.GetComponent<Text>().text = " ";
                    Destroy(this.mascota);
                    bocadillo.GetComponent<Agrande>().Para();
                    Destroy(GameObject.Find("Bocadillo"));
                }
                if (zona != null)
                {
                    // Locks work from step 8 on, and only on colliders tagged Ingrediente. Names
                    // Ing 2 to Ing 13 map to containers 2 to 13 and to padlocks i - 2, and a
                    // container under 100 units cannot be toggled. For example, touching Ing 5
                    // with 150 units and no lock sets bloqueado and makes candados[3] opaque; a
                    // second touch clears both.
                    if (Inventario.tuto>=8 && zona.tag == "Ingrediente")
                    {
                        Color colorNormal = new Vector4(1, 1, 1, 1);
                        // Alpha is 0, so this white transparent hides the padlock just as the
                        // black transparent used on load does.
                        Color colorTransparent = new Vector4(1, 1, 1, 0);
                        for(int i=2; i<14; i++)
                        {
                            string a = "Ing " + i.ToString();
                            List<Image> candados = this.CargarCandados();
                            if (zona.name == a && Inventario.contenedores[i].cantidad >= 100)
                            {
                                if(Inventario.contenedores[i].bloqueado==false)
                                {
                                    Inventario.contenedores[i].bloqueado = true;
                                    candados[i-2].color = colorNormal;
                                }
                                else
                                {
                                    Inventario.contenedores[i].bloqueado = false;
                                    candados[i-2].color = colorTransparent;
                                }
                                

                            }
                        }
                        UnityEngine.Debug.Log("Ing bloq" + Inventario.contenedores[3].bloqueado);
                        // Step 8 ends once container 3 is locked, the lock that phrase 8 asks for.
                        // Because the step advance above has already run for this touch, the move
                        // to 9 does not also end step 9.
                        if (Inventario.tuto == 8 && Inventario.contenedores[3].bloqueado==true)
                        {
                            UnityEngine.Debug.Log("Entro");
                            Inventario.tuto++;
                            textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                            GameObject.Find("Ing 3").GetComponent<Agrande>().Para();
                        }
                        // Lock changes are saved right away rather than waiting for the next menu
                        // load.
                        Inventario.Guardar();
                    }
                    else if (zona.name == "G1")
                    {
                        // G1 responds only at steps 1 and 2 and from step 10. Step 1 becomes 2 and
                        // then falls into the free trip, because the two tests run one after the
                        // other.
                        if (Inventario.tuto == 1 || Inventario.tuto == 2 || Inventario.tuto >9)
                        {
                            if (Inventario.tuto == 1)
                            {
                                Inventario.tuto++;
                            }
                            if (Inventario.tuto == 2)
                            {
                                dinero.text = " : " + Inventario.dinero.ToString();
                                // The tutorial trip costs neither money nor energy. Every scene
                                // change in this method calls Energias.Reseteo before loading.
                                Inventario.CrearEscenarioBusqueda(0);
                                Energias.Reseteo();
                                StopCoroutine(HabilitarToques());
                                StopCoroutine(Timer());
                                SceneManager.LoadScene("Busqueda");
                            }
                            else if (Inventario.dinero >= 10 && Inventario.energia > 0)
                            {
                                // A regular G1 trip costs 10 coins and 1 energy. For example, 35
                                // coins and 4 energy become 25 and 3 before Busqueda loads with
                                // scenario 0.
                                Inventario.dinero -= 10;
                                Inventario.energia--;
                                if (Inventario.tuto < 10)
                                {
                                    textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                                }
                                dinero.text = " : " + Inventario.dinero.ToString();
                                Inventario.CrearEscenarioBusqueda(0);
                                Energias.Reseteo();
                                StopCoroutine(HabilitarToques());
                                StopCoroutine(Timer());
                                if (Inventario.sfx == 1)
                                {
                                    this.emisor.PlayOneShot(Resources.Load("Monedas") as AudioClip);
                                }
                                SceneManager.LoadScene("Busqueda");
                            }
                            else
                            {
                                // Refusals check money first, so when both are short only the
                                // money message shows. On a money shortage J gets Para then Dale;
                                // on an energy shortage Rayo does.
                                if (Inventario.idioma == 0)
                                {
                                    if (Inventario.dinero < 10)
                                    {
                                        info.text = "NO HAY SUFICIENTE DINERO";
                                        GameObject.Find("J").GetComponent<Agrande>().Para();
                                        GameObject.Find("J").GetComponent<Agrande>().Dale();
                                    }
                                    else if (Inventario.energia < 1)
                                    {
                                        info.text = "NO HAY SUFICIENTE ENERGÍA";
                                        GameObject.Find("Rayo").GetComponent<Agrande>().Para();
                                        GameObject.Find("Rayo").GetComponent<Agrande>().Dale();
                                    }
                                }   
                                else
                                {
                                    if (Inventario.dinero < 10)
                                    {
                                        info.text = "THERE IS NOT ENOUGH MONEY";
                                        GameObject.Find("J").GetComponent<Agrande>().Para();
                                        GameObject.Find("J").GetComponent<Agrande>().Dale();
                                    }
                                    else if (Inventario.energia < 1)
                                    {
                                        info.text = "THERE IS NOT ENOUGH ENERGY";
                                        GameObject.Find("Rayo").GetComponent<Agrande>().Para();
                                        GameObject.Find("Rayo").GetComponent<Agrande>().Dale();
                                    }
                                }
                            }
                        }
                    }
                    else if (zona.name == "G2" && Inventario.tuto==7)
                    {
                        // The step 7 orchard trip is free and sets stock first. Containers 0 and 1
                        // go to 120, and containers 2 and 3 go to 60 only when container 2 is
                        // empty, so a container 2 that already holds units keeps them.
                        Inventario.contenedores[0].cantidad = 120;
                        Inventario.contenedores[1].cantidad = 120;
                        if(Inventario.contenedores[2].cantidad==0)
                        {
                            Inventario.contenedores[2].cantidad = 60;
                            Inventario.contenedores[3].cantidad = 60;
                        }
                        if (Inventario.tuto < 10)
                        {
                            textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                        }
                        
                        dinero.text = " : " + Inventario.dinero.ToString();
                        // Scenario 1 is the same one the paid orchard trip uses from step 10.
                        Inventario.CrearEscenarioBusqueda(1);
                        Energias.Reseteo();
                        StopCoroutine(HabilitarToques());
                        StopCoroutine(Timer());
                        if (Inventario.sfx == 1)
                        {
                            this.emisor.PlayOneShot(Resources.Load("Monedas") as AudioClip);
                        }
                        SceneManager.LoadScene("Busqueda");
                    }
                    else if (zona.name == "G2" && Inventario.tuto >7 && Inventario.tuto>9)
                    {
                        if (Inventario.energia > 0 && Inventario.dinero >= 25)
                        {
                            Inventario.dinero -= 25;
                            Inventario.energia--;
                            dinero.text = " : " + Inventario.dinero.ToString();
                            Inventario.CrearEscenarioBusqueda(1);
                            Energias.Reseteo();
                            StopCoroutine(HabilitarToques());
                            StopCoroutine(Timer());
                            if (Inventario.sfx == 1)
                            {
                                this.emisor.PlayOneShot(Resources.Load("Monedas") as AudioClip);
                            }
                            SceneManager.LoadScene("Busqueda");
                        }
                        else
                        {
                            if (Inventario.idioma == 0)
                            {
                                if (Inventario.dinero < 25)
                                {
                                    info.text = "NO HAY SUFICIENTE DINERO";
                                    GameObject.Find("J").GetComponent<Agrande>().Para();
                                    GameObject.Find("J").GetComponent<Agrande>().Dale();
                                }
                                else if (Inventario.energia < 1)
                                {
                                    info.text = "NO HAY SUFICIENTE ENERGÍA";
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Para();
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Dale();
                                }
                            }
                            else
                            {
                                if (Inventario.dinero < 25)
                                {
                                    info.text = "THERE IS NOT ENOUGH MONEY";
                                    GameObject.Find("J").GetComponent<Agrande>().Para();
                                    GameObject.Find("J").GetComponent<Agrande>().Dale();
                                }
                                else if (Inventario.energia < 1)
                                {
                                    info.text = "THERE IS NOT ENOUGH ENERGY";
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Para();
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Dale();
                                }
                            }
                        }
                    }
                    else if (zona.name == "J" && (Inventario.tuto==4 || Inventario.tuto==5))
                    {
                        // Steps 4 and 5 start a work round. CrearEscenarioJornada(true) fills
                        // Inventario.escenario, and the round starts only if its ingredients
                        // include indices 0 and 1. Otherwise the missing one is reported, index 0
                        // before index 1, and G1 gets Para then Dale.
                        textoCalveras.GetComponent<Text>().text = frases[Inventario.tuto];
                        Inventario.CrearEscenarioJornada(true);
                        if (Inventario.escenario.ingredientes.Count > 1 && Inventario.escenario.ingredientes.Exists(x => x.indice == 0) && Inventario.escenario.ingredientes.Exists(x => x.indice == 1))
                        {
                            if (Inventario.tuto == 4)
                            {
                                // Step 4 becomes 5 on the first successful start. Step 5 then ends
                                // on a later menu load once money reaches 25.
                                Inventario.tuto++;
                            }
                            // This tutorial work round spends 1 energy while there is any, and
                            // bread and meat are reset to 120 first so the round always has stock.
                            if (Inventario.energia > 0)
                            {
                                Inventario.energia--;
                            }
                            StopCoroutine(HabilitarToques());
                            StopCoroutine(Timer());
                            Energias.Reseteo();
                            Inventario.contenedores[0].cantidad = 120;
                            Inventario.contenedores[1].cantidad = 120;
                            SceneManager.LoadScene("Jornada");

                        }
                        else if (!Inventario.escenario.ingredientes.Exists(x => x.indice == 0))
                        {
                            GameObject.Find("G1").GetComponent<Agrande>().Para();
                            GameObject.Find("G1").GetComponent<Agrande>().Dale();
                            if (Inventario.idioma == 0)
                            {
                                info.text = "NO HAY PAN SUFICIENTE";
                            }
                            else
                            {
                                info.text = "THERE IS NOT ENOUGH BREAD";
                            }
                        }
                        else if (!Inventario.escenario.ingredientes.Exists(x => x.indice == 1))
                        {
                            GameObject.Find("G1").GetComponent<Agrande>().Para();
                            GameObject.Find("G1").GetComponent<Agrande>().Dale();
                            if (Inventario.idioma == 0)
                            {
                                info.text = "NO HAY CARNE SUFICIENTE";
                            }
                            else
                            {
                                info.text = "THERE IS NOT ENOUGH MEAT";
                            }
                        }




                    }
                    else if (zona.name == "J" && Inventario.tuto>9)
                    {
                        // From step 10, J goes to SeleccionRestaurante instead of Jornada. It uses
                        // the same ingredient test and spends no money or energy here.
                        Inventario.CrearEscenarioJornada(true);
                        if (Inventario.escenario.ingredientes.Count > 1 && Inventario.escenario.ingredientes.Exists(x => x.indice == 0) && Inventario.escenario.ingredientes.Exists(x => x.indice == 1))
                        {
                            Energias.Reseteo();
                            StopCoroutine(HabilitarToques());
                            StopCoroutine(Timer());
                            SceneManager.LoadScene("SeleccionRestaurante");
                        }
                        else if (!Inventario.escenario.ingredientes.Exists(x => x.indice == 0))
                        {
                            GameObject.Find("G1").GetComponent<Agrande>().Para();
                            GameObject.Find("G1").GetComponent<Agrande>().Dale();
                            if (Inventario.idioma == 0)
                            {
                                info.text = "NO HAY PAN SUFICIENTE";
                            }
                            else
                            {
                                info.text = "THERE IS NOT ENOUGH BREAD";
                            }
                        }
                        else if (!Inventario.escenario.ingredientes.Exists(x => x.indice == 1))
                        {
                            GameObject.Find("G1").GetComponent<Agrande>().Para();
                            GameObject.Find("G1").GetComponent<Agrande>().Dale();
                            if (Inventario.idioma == 0)
                            {
                                info.text = "NO HAY CARNE SUFICIENTE";
                            }
                            else
                            {
                                info.text = "THERE IS NOT ENOUGH MEAT";
                            }
                        }
                    }
                    else if (zona.name == "G3" && Inventario.tuto>9)
                    {
                        // G3 costs 140 coins and 1 energy and marks containers 6 and 7 discovered
                        // before Busqueda loads with scenario 2. For example, 200 coins leave 60.
                        if (Inventario.dinero >= 140 && Inventario.energia > 0)
                        {
                            Inventario.energia--;
                            Inventario.contenedores[6].descubierto = true;
                            Inventario.contenedores[7].descubierto = true;
                            Inventario.dinero -= 140;
                            dinero.text = " : " + Inventario.dinero.ToString();
                            Inventario.CrearEscenarioBusqueda(2);
                            Energias.Reseteo();
                            StopCoroutine(HabilitarToques());
                            StopCoroutine(Timer());
                            if (Inventario.sfx == 1)
                            {
                                this.emisor.PlayOneShot(Resources.Load("Monedas") as AudioClip);
                            }
                            SceneManager.LoadScene("Busqueda");
                        }
                        else
                        {
                            if (Inventario.idioma == 0)
                            {
                                if (Inventario.dinero < 140)
                                {
                                    info.text = "NO HAY SUFICIENTE DINERO";
                                    GameObject.Find("J").GetComponent<Agrande>().Para();
                                    GameObject.Find("J").GetComponent<Agrande>().Dale();
                                }
                                else if (Inventario.energia < 1)
                                {
                                    info.text = "NO HAY SUFICIENTE ENERGÍA";
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Para();
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Dale();
                                }
                            }
                            else
                            {
                                if (Inventario.dinero < 140)
                                {
                                    info.text = "THERE IS NOT ENOUGH MONEY";
                                    GameObject.Find("J").GetComponent<Agrande>().Para();
                                    GameObject.Find("J").GetComponent<Agrande>().Dale();
                                }
                                else if (Inventario.energia < 1)
                                {
                                    info.text = "THERE IS NOT ENOUGH ENERGY";
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Para();
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Dale();
                                }
                            }
                        }
                    }
                    else if (zona.name == "G4" && Inventario.tuto>9)
                    {
                        // G4 costs 80 coins and 1 energy, marks containers 4 and 5 discovered, and
                        // loads Busqueda with scenario 3.
                        if (Inventario.dinero >= 80 && Inventario.energia > 0)
                        {
                            Inventario.energia--;
                            Inventario.contenedores[4].descubierto = true;
                            Inventario.contenedores[5].descubierto = true;
                            Inventario.dinero -= 80;
                            dinero.text = " : " + Inventario.dinero.ToString();
                            Inventario.CrearEscenarioBusqueda(3);
                            Energias.Reseteo();
                            StopCoroutine(HabilitarToques());
                            StopCoroutine(Timer());
                            if (Inventario.sfx == 1)
                            {
                                this.emisor.PlayOneShot(Resources.Load("Monedas") as AudioClip);
                            }
                            SceneManager.LoadScene("Busqueda");
                        }
                        else
                        {
                            if (Inventario.idioma == 0)
                            {
                                if (Inventario.dinero < 80)
                                {
                                    info.text = "NO HAY SUFICIENTE DINERO";
                                    GameObject.Find("J").GetComponent<Agrande>().Para();
                                    GameObject.Find("J").GetComponent<Agrande>().Dale();
                                }
                                else if (Inventario.energia < 1)
                                {
                                    info.text = "NO HAY SUFICIENTE ENERGÍA";
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Para();
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Dale();
                                }
                            }
                            else
                            {
                                if (Inventario.dinero < 80)
                                {
                                    info.text = "THERE IS NOT ENOUGH MONEY";
                                    GameObject.Find("J").GetComponent<Agrande>().Para();
                                    GameObject.Find("J").GetComponent<Agrande>().Dale();
                                }
                                else if (Inventario.energia < 1)
                                {
                                    info.text = "THERE IS NOT ENOUGH ENERGY";
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Para();
                                    GameObject.Find("Rayo").GetComponent<Agrande>().Dale();
                                }
                            }
                        }
                    }
                    else if (zona.name == "C" && Inventario.tuto>9)
                    {
                        // C needs 100 coins, but they are taken only after
                        // CrearEscenarioJornada(false) yields ingredient index 0 and at least one
                        // recipe. No energy is spent. Below 100 coins the scenario is not built at
                        // all.
                        if (Inventario.dinero >= 100)
                        {
                            Inventario.CrearEscenarioJornada(false);
                            if (Inventario.escenario.ingredientes.Exists(x => x.indice == 0) && Inventario.escenario.recetas.Count>0)
                            {
                                Energias.Reseteo();
                                Inventario.dinero -= 100;
                                StopCoroutine(Timer());
                                StopCoroutine(HabilitarToques());
                                StopCoroutine(Timer());
                                SceneManager.LoadScene("Competi");
                            }
                            else
                            {
                                if (Inventario.idioma == 1)
                                {
                                    info.text = "THERE IS NOT ENOUGH BREAD OR AVAILABLE RECIPES AT THIS MOMENT";
                                }
                                else
                                {
                                    info.text = "NO HAY PAN O RECETAS DISPONIBLES EN ESTE MOMENTO";
                                }
                            }
                        }
                        else
                        {
                            if (Inventario.idioma == 1)
                            {
                                info.text = "THERE IS NOT ENOUGH MONEY";
                            }
                            else
                            {
                                info.text = "NO HAY SUFICIENTE DINERO";
                            }
                        }
                    }
                    else if (zona.name == "P" && Inventario.tuto>9)
                    {
                        // Opens the Play Games leaderboard UI for the given leaderboard ID.
                        GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_PUNTUACIONES_ID");
                    }
                    else if (zona.name == "Logros" && Inventario.tuto>9)
                    {
                        Social.ShowAchievementsUI();
                    }
                    else if (zona.name == "MoreEnergy" && Inventario.energia==0)
                    {
                        // At zero energy, MoreEnergy calls AdvertisementTest.BannerE. With energy
                        // left it only shows the shop hint.
                        AdvertisementTest.BannerE();
                    }
                    else if (zona.name == "MoreEnergy" && Inventario.energia > 0)
                    {
                        if (Inventario.idioma == 1)
                        {
                            info.text = "BUY MORE ENERGY AT THE SHOP";
                        }
                        else
                        {
                            info.text = "COMPRA MÁS ENERGÍA EN LA TIENDA";
                        }
                    }
                    else if (zona.name == "Tienda" && Inventario.tuto>9)
                    {
                        StopCoroutine(HabilitarToques());
                        StopCoroutine(Timer());
                        // Tienda opens only from step 10, while Opciones below works at every
                        // tutorial step.
                        SceneManager.LoadScene("Tienda");
                    }
                    else if (zona.name == "Opciones")
                    {
                        bannerView.Hide();
                        StopCoroutine(HabilitarToques());
                        StopCoroutine(Timer());
                        SceneManager.LoadScene("Opciones");
                    }
                    else if (zona.name == "BotonSalir")
                    {
                        // Ends the process at once, so no code after this call runs.
                        Process.GetCurrentProcess().Kill();
                    }
                }
            }
            // When a touch begins, the click sound plays and the touched button gets its pressed
            // sprite; ReiniciarBotones restores it on the Ended frame. Only J and C have pressed
            // sprites that depend on language, so the two branches below differ only there.
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                if (Inventario.sfx == 1)
                {
                    emisor.PlayOneShot(Resources.Load("golpito") as AudioClip);
                }
                Vector3 wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                Collider2D zona = Physics2D.OverlapPoint(touchPos);
                if (zona!=null && Inventario.idioma==0)
                {
                    if (zona.name == "J")
                    {
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonATrabajarP");
                    }
                    if (zona.name == "C")
                    {
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonCompeticionP");
                    }
                    if (zona.name == "P")
                    {
                        // Retries sign-in if the first attempt failed, in either language.
                        if(Inventario.autentico==false)
                        {
                            Social.localUser.Authenticate((bool success) =>
                            {
                                Inventario.autentico = success;
                            });
                        }
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("LeaderBoardsMultiP");
                    }
                    if (zona.name == "BotonSalir")
                    {
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirYaMultiP");
                    }
                    if (zona.name == "Tienda")
                    {
                        // Tienda gets Para before its pressed sprite is set. Actualizar may give
                        // it Dale again on its next run.
                        GameObject.Find("Tienda").GetComponent<Agrande>().Para();
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("TiendaMultiP");
                    }
                    if (zona.name == "Opciones")
                    {
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("OpcionesMultiP");
                    }
                    if (zona.name == "Logros")
                    {
                        if (Inventario.autentico == false)
                        {
                            Social.localUser.Authenticate((bool success) =>
                            {
                                Inventario.autentico = success;
                            });
                        }
                       zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("LogrosMultiP");
                    }
                    // Receta shows the current mission's recipe while the finger is down. The
                    // first two renderers from GetComponentsInChildren are enabled; that call also
                    // returns a renderer on Receta itself, if it has one. The second renderer gets
                    // the sprite named nombreImagen + "Receta", so nombreImagen "Doble" loads
                    // "DobleReceta".
                    if (zona.name=="Receta")
                    {
                        zona.GetComponentsInChildren<SpriteRenderer>()[0].enabled = true;
                        zona.GetComponentsInChildren<SpriteRenderer>()[1].enabled = true;
                        zona.GetComponentsInChildren<SpriteRenderer>()[1].sprite = Resources.Load<Sprite>(Inventario.misiones[Inventario.mision].receta.nombreImagen + "Receta");
                    }
                }
                else if (zona!=null)
                {
                    if (zona.name == "J")
                    {
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonATrabajarPINGLES");
                    }
                    if (zona.name == "C")
                    {
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonCompeticionPINGLES");
                    }
                    if (zona.name == "P")
                    {
                        if(Inventario.autentico==false)
                        {
                            Social.localUser.Authenticate((bool success) =>
                            {
                                Inventario.autentico = success;
                            });
                        }
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("LeaderBoardsMultiP");
                    }
                    if (zona.name == "BotonSalir")
                    {
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirYaMultiP");
                    }
                    if (zona.name == "Tienda")
                    {
                        GameObject.Find("Tienda").GetComponent<Agrande>().Para();
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("TiendaMultiP");
                    }
                    if (zona.name == "Opciones")
                    {
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("OpcionesMultiP");
                    }
                    if (zona.name == "Logros")
                    {
                        if (Inventario.autentico == false)
                        {
                            Social.localUser.Authenticate((bool success) =>
                            {
                                Inventario.autentico = success;
                            });
                        }
                        zona.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("LogrosMultiP");
                    }
                    if (zona.name == "Receta")
                    {
                        zona.GetComponentsInChildren<SpriteRenderer>()[0].enabled = true;
                        zona.GetComponentsInChildren<SpriteRenderer>()[1].enabled = true;
                        zona.GetComponentsInChildren<SpriteRenderer>()[1].sprite = Resources.Load<Sprite>(Inventario.misiones[Inventario.mision].receta.nombreImagen + "Receta");
                    }
                }
                
            }
        }


    }
    /// <summary>
    /// Busca y recoge los indicadores numéricos de las categorías del inventario.
    /// </summary>
    /// <returns>Lista con la referencia de los textos recogidos en pantalla</returns>
    List<Text> CargarCantidades()
    {
        // Fourteen counters in container order: IngC is container 0 and IngC n is container n.
        // Fresh Find calls on every call mean the list always refers to the current scene's
        // objects.
        return new List<Text>
        {
            GameObject.Find("IngC").GetComponent<Text>(),
            GameObject.Find("IngC 1").GetComponent<Text>(),
            GameObject.Find("IngC 2").GetComponent<Text>(),
            GameObject.Find("IngC 3").GetComponent<Text>(),
            GameObject.Find("IngC 4").GetComponent<Text>(),
            GameObject.Find("IngC 5").GetComponent<Text>(),
            GameObject.Find("IngC 6").GetComponent<Text>(),
            GameObject.Find("IngC 7").GetComponent<Text>(),
            GameObject.Find("IngC 8").GetComponent<Text>(),
            GameObject.Find("IngC 9").GetComponent<Text>(),
            GameObject.Find("IngC 10").GetComponent<Text>(),
            GameObject.Find("IngC 11").GetComponent<Text>(),
            GameObject.Find("IngC 12").GetComponent<Text>(),
            GameObject.Find("IngC 13").GetComponent<Text>()
        };
    }
    /// <summary>
    /// Obtiene los candados asociados a los ingredientes bloqueables, para representarlos.
    /// </summary>
    /// <returns>Lista generada que guarda los candados</returns>
    List<Image> CargarCandados()
    {
        // Twelve padlocks, Can 2 to Can 13; list index j is container j + 2. That is why Update
        // uses i - 2 and OnLevelWasLoaded starts its counter at 2.
        return new List<Image>
        {
            GameObject.Find("Can 2").GetComponent<Image>(),
            GameObject.Find("Can 3").GetComponent<Image>(),
            GameObject.Find("Can 4").GetComponent<Image>(),
            GameObject.Find("Can 5").GetComponent<Image>(),
            GameObject.Find("Can 6").GetComponent<Image>(),
            GameObject.Find("Can 7").GetComponent<Image>(),
            GameObject.Find("Can 8").GetComponent<Image>(),
            GameObject.Find("Can 9").GetComponent<Image>(),
            GameObject.Find("Can 10").GetComponent<Image>(),
            GameObject.Find("Can 11").GetComponent<Image>(),
            GameObject.Find("Can 12").GetComponent<Image>(),
            GameObject.Find("Can 13").GetComponent<Image>()
        };
    }
    /// <summary>
    /// Obtiene las imágenes que representan las categorías de ingredientes.
    /// </summary>
    /// <returns>Lista generada que guarda las imágenes de ingredientes</returns>
    List<SpriteRenderer> CargarImagenes()
    {
        // Fourteen icons: Ing for container 0 and Ing n for container n. Update matches the same
        // names against collider names when locking.
        return new List<SpriteRenderer>
        {
            GameObject.Find("Ing").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 1").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 2").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 3").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 4").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 5").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 6").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 7").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 8").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 9").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 10").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 11").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 12").GetComponent<SpriteRenderer>(),
            GameObject.Find("Ing 13").GetComponent<SpriteRenderer>()
        };
    }
    /// <summary>
    /// <para>Actualiza los indcadores numéricos de interés en la escena inicial.</para>
    /// <para>Comprueba diferentes escalones en las mejoras para resaltar el icono de la tienda.</para>
    /// </summary>
    public void Actualizar()
    {
        // Does nothing outside the menu. HabilitarToques calls it after a delay, when the scene
        // may already have changed. It writes all fourteen counts, then restarts Tienda with Para
        // and Dale at these pairs of mision and mejoras[4]: (6,0), (7,1), (9,2), (10,3), (11,4),
        // (12,5). For example, mision 9 with mejoras[4] 2 triggers it, while mision 9 with 3 does
        // not.
        if (Application.loadedLevel == 1)
        {
            dinero.text = " : " + Inventario.dinero.ToString();
            energia.text = " : " + Inventario.energia.ToString();
            List<Text> cantidades = this.CargarCantidades();
            cantidades[0].text = Inventario.contenedores[0].cantidad.ToString();
            cantidades[1].text = Inventario.contenedores[1].cantidad.ToString();
            cantidades[2].text = Inventario.contenedores[2].cantidad.ToString();
            cantidades[3].text = Inventario.contenedores[3].cantidad.ToString();
            cantidades[4].text = Inventario.contenedores[4].cantidad.ToString();
            cantidades[5].text = Inventario.contenedores[5].cantidad.ToString();
            cantidades[6].text = Inventario.contenedores[6].cantidad.ToString();
            cantidades[7].text = Inventario.contenedores[7].cantidad.ToString();
            cantidades[8].text = Inventario.contenedores[8].cantidad.ToString();
            cantidades[9].text = Inventario.contenedores[9].cantidad.ToString();
            cantidades[10].text = Inventario.contenedores[10].cantidad.ToString();
            cantidades[11].text = Inventario.contenedores[11].cantidad.ToString();
            cantidades[12].text = Inventario.contenedores[12].cantidad.ToString();
            cantidades[13].text = Inventario.contenedores[13].cantidad.ToString();

            if ((Inventario.mision==6 && Inventario.mejoras[4] == 0) || (Inventario.mision ==7 && Inventario.mejoras[4]==1) || (Inventario.mision==9 && Inventario.mejoras[4]==2) || (Inventario.mision==10 && Inventario.mejoras[4]==3) || (Inventario.mision ==11 && Inventario.mejoras[4]==4) || (Inventario.mision==12 && Inventario.mejoras[4]==5))
            {
                GameObject.Find("Tienda").GetComponent<Agrande>().Para();
                GameObject.Find("Tienda").GetComponent<Agrande>().Dale();
            }



        }
       
    }
    /// <summary>
    /// Runs once, before Start, because the object persists. With music off at launch it disables
    /// the first scene's camera source; later loads only enable it, and only when music is on.
    /// </summary>
    void Awake()
    {
        if (Inventario.musica == 0)
        {
            GameObject.Find("Main Camera").GetComponent<AudioSource>().enabled = false;
        }
    }
    /// <summary>
    /// Actualiza las recetas descubiertas comprobando las cantidades disponibles en el inventario.
    /// </summary>
    void ActualizarRecetasDescubiertas()
    {
        // Every discovery here needs at least 100 of containers 0 and 1. Flags are only set to 1
        // and never cleared, so a recipe stays discovered after stock drops. Container 2 gives A1;
        // adding 3 gives A2; adding 8 as well gives A7.
        if (Inventario.contenedores[0].cantidad >= 100 && Inventario.contenedores[1].cantidad >= 100)
        {
            if (Inventario.contenedores[2].cantidad >= 100)
            {
                Inventario.A1.descubierta = 1;
                if (Inventario.contenedores[3].cantidad >= 100)
                {
                    Inventario.A2.descubierta = 1;
                    if (Inventario.contenedores[8].cantidad >= 100)
                    {
                        Inventario.A7.descubierta = 1;
                    }
                }
            }
            // Container 4 gives A3. Adding 5 gives A4, and adding 6 gives A5. With 3 as well, 13
            // gives A11, 10 gives A12, and 10 plus 12 gives A13. Adding 7 gives A6, and 7 plus 9
            // gives A8.
            if (Inventario.contenedores[4].cantidad >= 100)
            {
                Inventario.A3.descubierta = 1;
                if (Inventario.contenedores[5].cantidad >= 100)
                {
                    Inventario.A4.descubierta = 1;
                }
                if (Inventario.contenedores[6].cantidad >= 100)
                {
                    Inventario.A5.descubierta = 1;
                }
                if(Inventario.contenedores[3].cantidad>=100)
                {
                    if (Inventario.contenedores[13].cantidad >= 100)
                    {
                        Inventario.A11.descubierta = 1;
                    }
                    if (Inventario.contenedores[10].cantidad >= 100)
                    {
                        // This repeats the outer test, so A12 needs only containers 4, 3 and 10 at
                        // 100 or more.
                        if (Inventario.contenedores[10].cantidad >= 100)
                        {
                            Inventario.A12.descubierta = 1;
                        }
                        if (Inventario.contenedores[12].cantidad >= 100)
                        {
                            Inventario.A13.descubierta = 1;
                        }
                    }
                }
                if (Inventario.contenedores[7].cantidad >= 100)
                {
                    Inventario.A6.descubierta = 1;
                    if (Inventario.contenedores[9].cantidad >= 100)
                    {
                        Inventario.A8.descubierta = 1;
                    }
                }
                
            }
            // A10 needs containers 8, 5 and 11 at 100 or more, without container 4.
            if (Inventario.contenedores[8].cantidad >= 100 && Inventario.contenedores[5].cantidad >= 100 && Inventario.contenedores[11].cantidad >= 100)
            {
                Inventario.A10.descubierta = 1;
            }
        }
        // Saves on every call, even when containers 0 or 1 are short and no flag changed.
        Inventario.Guardar();
    }
    /// <summary>
    /// Restores every button's resting sprite and hides the two Receta renderers, undoing what the
    /// Began frame set. J and C take the resting sprite for the current language.
    /// </summary>
    void ReiniciarBotones()
    {
        GameObject.Find("Receta").GetComponentsInChildren<SpriteRenderer>()[0].enabled = false;
        GameObject.Find("Receta").GetComponentsInChildren<SpriteRenderer>()[1].enabled = false;
        GameObject.Find("BotonSalir").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirYaMulti");
        GameObject.Find("Tienda").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("TiendaMulti");
        GameObject.Find("Opciones").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("OpcionesMulti");
        GameObject.Find("P").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("LeaderBoardsMulti");
        GameObject.Find("Logros").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("LogrosMulti");
        if (Inventario.idioma == 0)
        {
            GameObject.Find("J").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonATrabajar");
            GameObject.Find("C").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonCompeticion");
        }
        else
        {
            GameObject.Find("J").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonATrabajarINGLES");
            GameObject.Find("C").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("BotonCompeticionINGLES");
        }
    }

    private IEnumerator HabilitarToques()
    {
        // The delay is read from tiempo when the wait starts. Actualizar runs before poder is set,
        // so the counters are current by the time a touch can act.
        yield return new WaitForSeconds(this.tiempo);
        Actualizar();
        this.poder = true;
    }

    /// <summary>
    /// Comprueba constantemente la disponibilidad de energías y actualiza el cartel informativo de las mismas en pantalla.
    /// </summary>
    /// <returns></returns>
    private IEnumerator Timer()
    {
        // Loops while the menu is loaded and ticks once per second. Energias.IntentoLectura runs
        // before the scene check, so if the menu is left during a wait, it runs once more before
        // the loop ends.
        while (Application.loadedLevel == 1)
        {
            yield return new WaitForSeconds(1);
            Energias.IntentoLectura();
            // Checked again after the wait, because the scene can change during it. mas,
            // energiaExp and the counters all belong to the menu scene.
            if (Application.loadedLevel == 1)
            {
                if (Inventario.energia == 0)
                {
                    mas.enabled = true;
                }
                else
                {
                    mas.enabled = false;
                }
                // The countdown shows only while 0 < energia < mejoras[3]. For example, with
                // mejoras[3] at 5, energia 3 shows the text plus Energias.Consulta(), energia 5 or
                // more shows a blank, and 0 shows the wait-or-video line.
                if (Inventario.energia < Inventario.mejoras[3] && Inventario.energia > 0)
                {
                    if (Inventario.idioma == 0)
                    {
                        energiaExp.text = "MÁS ENERGÍA EN: " + Energias.Consulta();
                    }
                    else
                    {
                        energiaExp.text = "MORE ENERGY AFTER: " + Energias.Consulta();
                    }
                }
                else if (Inventario.energia == 0)
                {
                    if (Inventario.idioma == 0)
                    {
                        energiaExp.text = "ESPERA " + Energias.Consulta() + ", U OBTÉN +3 DE ENERGÍA VIENDO UN VÍDEO";
                    }
                    else
                    {
                        energiaExp.text = "WAIT " + Energias.Consulta() + ", OR GET +3 ENERGY WATCHING A VIDEO";
                    }
                }
                else
                {
                    energiaExp.text = " ";
                }
                // Keeps the counters and the Tienda check current once a second, in addition to
                // the refresh on each ended touch.
                Actualizar();
            }
        }
    }
    /// <summary>
    /// Constantes acciones de animación en el idle de la mascota.
    /// </summary>
    /// <returns></returns>
    private IEnumerator MascotaIdle()
    {
        // Plays the idle clip once, 3 seconds after the talk clip started. The level check keeps
        // it from reaching for the mascot after the menu has been left.
        yield return new WaitForSeconds(3f);
        if (Application.loadedLevel == 1)
        {
            mascota.GetComponent<Animation>().Play("MascotaIdle");
        }
    }
    /// <summary>
    /// Actualiza la información visible en pantalla con ciertos parámetros para desaparecer luego
    /// </summary>
    /// <returns></returns>
    private IEnumerator InfoText()
    {
        // Clears the status text once, 2 seconds after it is started. The level check keeps it
        // from writing to the menu's Text after the menu has been left.
        yield return new WaitForSeconds(2f);
        if (Application.loadedLevel == 1)
        {
            this.info.text = string.Empty;
        }
    }
}
