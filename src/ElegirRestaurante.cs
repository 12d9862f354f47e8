/*
 * Runs the restaurant-choice screen: it keeps the money and energy labels and the energy countdown
 * current, spawns flying birds, eases the camera to match restaurant progress, and turns single
 * taps into actions. Energias.IntentoLectura refreshes energy from its stored timestamp before
 * Energias.Consulta builds the countdown. Entering the restaurant spends one energy, calls
 * Energias.Reseteo and loads "Jornada", while the exit button loads "Carrera".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ElegirRestaurante : MonoBehaviour
{
	Text info;
	public GameObject cam;
	Text dinero;
	Text energia;
	Text energiaExp;
	public GameObject pajaro;
	SpriteRenderer mas;

	void Start ()
	{
		mas = GameObject.Find("mas").GetComponent<SpriteRenderer>();

		// Both coroutines start before the Text fields below are looked up, but Actualizar first
		// waits one second, so the fields are assigned by the time it uses them.
		StartCoroutine ("Actualizar");
		StartCoroutine ("Pajaros");
		dinero = GameObject.Find ("Dinero").GetComponent<Text> ();
		info = GameObject.Find ("Info").GetComponent<Text> ();
		energia = GameObject.Find ("Energia").GetComponent<Text> ();
		energiaExp = GameObject.Find ("EnergiaExp").GetComponent<Text> ();
		// Regenerate energy from the saved timestamp before the labels and the timer text are
		// built, so the first frame shows current values.
		Energias.IntentoLectura();
		dinero.text = " : " + Inventario.dinero.ToString ();
		energia.text = " : " + Inventario.energia.ToString ();

		// mejoras[3] serves as the energy cap here. An idioma of 0 picks the Spanish text, and any
		// other value picks English.
		if( Inventario.energia < Inventario.mejoras[3]){
			if( Inventario.idioma == 0)
				energiaExp.text = "MÁS ENERGÍA EN: " + Energias.Consulta ();
			else
				energiaExp.text = "MORE ENERGY AFTER: " + Energias.Consulta ();
		}else{
			energiaExp.text = " ";
		}
	}
	IEnumerator Pajaros(){
		while (true) {
			// Each bird spawns after a random 0.3 to 3.1 seconds, just past the left edge at a
			// random height, and gets a rightward, slightly upward push.
			yield return new WaitForSeconds(Random.Range(0.3f,3.1f));
			GameObject bird;
			bird = Instantiate(pajaro, new Vector3(-6.46f, Random.Range(3.6f,7f), 0), Quaternion.identity)as GameObject;
			bird.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(300,700),Random.Range(50, 200)));
		}
	}

	IEnumerator Actualizar ()
	{
		while (true) {
			yield return new WaitForSeconds(1);
			dinero.text = " : " + Inventario.dinero.ToString ();
			energia.text = " : " + Inventario.energia.ToString ();

			Energias.IntentoLectura();
			// There are three cases: below the cap with some energy shows the countdown, zero
			// energy adds the video offer, and energy at or above the cap clears the text.
			if( Inventario.energia < Inventario.mejoras[3] && Inventario.energia > 0){
				if( Inventario.idioma == 0)
					energiaExp.text = "MÁS ENERGÍA EN: " + Energias.Consulta ();
				else
					energiaExp.text = "MORE ENERGY AFTER: " + Energias.Consulta ();
			}else if( Inventario.energia == 0){
				if( Inventario.idioma == 0)
					energiaExp.text = "ESPERA " + Energias.Consulta () + ", U OBTÉN +3 DE ENERGÍA VIENDO UN VÍDEO"; 
				else
					energiaExp.text = "WAIT " + Energias.Consulta () + ", OR GET +3 ENERGY WATCHING A VIDEO"; 
			}else{
				energiaExp.text = " ";
			}
			if( Inventario.energia < Inventario.mejoras[3]){
				mas.enabled = true;
			}else{
				mas.enabled = false;
			}
		}
	}
	void Update ()
	{
		// Lerp with 4 * deltaTime closes a share of the remaining gap each frame. The camera eases
		// toward x 4.17, 10.07 or 16.64 for progress 0, 1 or any higher value.
		if (Inventario.avanceRestaurantes == 0) {
			cam.transform.position = Vector3.Lerp(cam.transform.position, new Vector3(4.17f, 0, -5), 4  * Time.deltaTime);
		}else if(Inventario.avanceRestaurantes == 1){
			cam.transform.position = Vector3.Lerp(cam.transform.position, new Vector3(10.07f, 0, -5), 4  * Time.deltaTime);
		}else {
			cam.transform.position = Vector3.Lerp(cam.transform.position, new Vector3(16.64f, 0, -5), 4  * Time.deltaTime);
		}

		if (Input.touchCount > 0 && Input.touchCount == 1) {
			if (Input.touches[0].phase == TouchPhase.Began) {
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
				Collider2D hit = Physics2D.OverlapPoint(touchPos);
				if(hit != null && hit.name == "BotonSalir"){
					GameObject.Find("BotonSalir").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirMultiP");
				}
			}else if (Input.touches[0].phase == TouchPhase.Ended) {
				GameObject.Find("BotonSalir").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SalirMulti");
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
				Collider2D hit = Physics2D.OverlapPoint(touchPos);
				if (hit != null && hit.name == "BotonSalir") {
					StartCoroutine ("Load");
				}else if (hit != null && hit.name == "Hamburgueseria") {
					if (Inventario.energia > 0){
						Inventario.CrearEscenarioJornada(true);
						// The decrement must come before Reseteo, because Reseteo stamps the
						// regeneration time only when energy now equals the cap minus one.
						Inventario.energia--;
						Energias.Reseteo();
						Application.LoadLevel ("Jornada");
					}else{
						if( Inventario.idioma == 0)
							info.text = "NO HAY ENERGÍA SUFICIENTE";
						else
							info.text = "THERE IS NOT ENOUGH ENERGY";
					}
				}else if (hit != null && hit.name == "MoreEnergy") {
					if(Inventario.energia < Inventario.mejoras[3]){
						AdvertisementTest.BannerE();
					}
				}
			}
		}
	}

	IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
		Application.LoadLevel("Carrera");
	}
}
