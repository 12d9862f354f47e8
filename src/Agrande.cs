using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/* Define la behaviour sobre el efecto del zoom en los objetos. */
public class Agrande : MonoBehaviour{

		float tiempo;
		Vector3 normal;
	// Use this for initialization
	void Start () {
		// Only the objects named "Bocadillo" and "Rayo" are read through their Image's
		// RectTransform. Every other object uses its own transform. The same name test is repeated
		// in both coroutines and in Para.
		if(gameObject.name == "Bocadillo" || gameObject.name == "Rayo"){
			normal = GetComponent<Image> ().rectTransform.localScale;
		}
		else{
			normal = transform.localScale;
		}
	}

	/* Inicia el zoom. */
	public void Dale(){
		// The coroutines are started by string name, so Para can stop them by the same name.
		// Calling Dale twice runs two loops that multiply the scale together.
		StartCoroutine ("Agrandar");
	}

	/* Detiene el zoom y devuelve el tamaño normal. */
	public void Para(){
		StopCoroutine ("Agrandar");
		StopCoroutine ("Disminuir");
		if(gameObject.name == "Bocadillo" || gameObject.name == "Rayo"){
			GetComponent<Image>().rectTransform.localScale=normal;
		}
		else{
			transform.localScale = normal;
		}
	}

	/* Gestiona el zoom creciente. */
	IEnumerator Agrandar() {

		// Six steps 0.02 s apart. For "Rayo", 1.02^6 gives about 1.126 times the size. After that
		// the scale snaps back to normal.
		for (int i = 0; i < 6; i++) {
			if(gameObject.name == "Bocadillo"){
				GetComponent<Image> ().rectTransform.localScale*=1.002f;
			}
			else if(gameObject.name == "Rayo"){
				GetComponent<Image> ().rectTransform.localScale*=1.02f;
			}
			else{
				transform.localScale *= 1.01f;
			}
			yield return new WaitForSeconds (.02f);
		}
		if(gameObject.name == "Bocadillo" || gameObject.name == "Rayo"){
			GetComponent<Image>().rectTransform.localScale=normal;
		}
		else{
			transform.localScale = normal;
		}
		// Agrandar and Disminuir start each other, so the pulse repeats until Para is called.
		StartCoroutine ("Disminuir");
	}

	/* Gestiona el zoom decreciente. */
	IEnumerator Disminuir() {
			
		for (int i = 0; i < 6; i++) {
			if(gameObject.name == "Bocadillo"){
				GetComponent<Image> ().rectTransform.localScale*=0.998f;
			}
			else if(gameObject.name == "Rayo"){
				GetComponent<Image> ().rectTransform.localScale*=0.998f;
			}
			else{
				transform.localScale *= 0.999f;
			}
			yield return new WaitForSeconds (.02f);
		}
		// The scale is reset to normal after each half, so rounding from the repeated multiplies
		// never builds up.
		if(gameObject.name == "Bocadillo" || gameObject.name == "Rayo"){
			GetComponent<Image>().rectTransform.localScale=normal;
		}
		else{
			transform.localScale = normal;
		}
		StartCoroutine ("Agrandar");
	}
}
