/*
 * Eases its object toward medio each frame. After one second it switches the target to final, and
 * one second later it destroys the object.
 */
using UnityEngine;
using System.Collections;

public class Dedal : MonoBehaviour {

    public Vector3 final;
    public Vector3 medio;

	// Use this for initialization
	void Start () {
        StartCoroutine("Desaparece");
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = Vector3.Lerp(transform.position, medio, Time.deltaTime*2);
    }

    IEnumerator Desaparece()
    {
        yield return new WaitForSeconds(1);
        medio = final;
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
}
