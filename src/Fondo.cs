/*
 * Any frame with exactly one touch starts Load, which shows a small activity indicator, yields
 * once and loads "Carrera".
 */
using UnityEngine;
using System.Collections;

public class Fondo : MonoBehaviour {

	// Update is called once per frame
	void Update ()
    {
		if ( Input.touchCount == 1){
			StartCoroutine ("Load");
		}
	}
	IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
		Application.LoadLevel("Carrera");
	}
}
