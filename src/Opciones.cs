using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Options screen: a released tap on Musica, Sonido or Idioma switches that setting, saves it and
/// shows the new state; BotonSalir goes back to the menu.
/// </summary>
public class Opciones : MonoBehaviour {

	void Start () {
		Mostrar ();
	}

	void Update () {
		if (Input.touchCount == 1 && Input.touches [0].phase == TouchPhase.Ended) {
			Vector3 wp = Camera.main.ScreenToWorldPoint (Input.touches [0].position);
			Collider2D hit = Physics2D.OverlapPoint (new Vector2 (wp.x, wp.y));
			if (hit == null) {
				return;
			}
			if (hit.name == "Musica") {
				// The music is the Main Camera's AudioSource, as on every other screen.
				Inventario.musica = 1 - Inventario.musica;
				if (Inventario.musica == 1) {
					Camera.main.GetComponent<AudioSource> ().enabled = true;
					Camera.main.GetComponent<AudioSource> ().Play ();
				} else {
					Camera.main.GetComponent<AudioSource> ().Stop ();
				}
			} else if (hit.name == "Sonido") {
				Inventario.sfx = 1 - Inventario.sfx;
			} else if (hit.name == "Idioma") {
				// The missions keep their texts, so they are rebuilt in the new language.
				Inventario.idioma = 1 - Inventario.idioma;
				Inventario.ActualizaMisiones ();
			} else if (hit.name == "BotonSalir") {
				Application.LoadLevel ("Carrera");
			}
			Inventario.Guardar ();
			Mostrar ();
		}
	}

	/* Muestra el estado de cada opción en el idioma actual. */
	void Mostrar () {
		if (Inventario.idioma == 0) {
			GameObject.Find ("Musica").GetComponent<Text> ().text = "MÚSICA: " + (Inventario.musica == 1 ? "SÍ" : "NO");
			GameObject.Find ("Sonido").GetComponent<Text> ().text = "SONIDO: " + (Inventario.sfx == 1 ? "SÍ" : "NO");
			GameObject.Find ("Idioma").GetComponent<Text> ().text = "IDIOMA: ESPAÑOL";
		} else {
			GameObject.Find ("Musica").GetComponent<Text> ().text = "MUSIC: " + (Inventario.musica == 1 ? "ON" : "OFF");
			GameObject.Find ("Sonido").GetComponent<Text> ().text = "SOUND: " + (Inventario.sfx == 1 ? "ON" : "OFF");
			GameObject.Find ("Idioma").GetComponent<Text> ().text = "LANGUAGE: ENGLISH";
		}
	}
}
