/*
 * Turns a one-finger drag into a chain of touched ingredients of one kind. Each frame Update reads
 * the touch phase: Began starts the chain, Moved or Stationary extends or backtracks it and
 * redraws the LineRenderer, and Ended or Canceled either hands three or more items to
 * BusquedaManager or cancels. Selection is marked by material alpha 0.5, which the extend and
 * backtrack checks read back. Zero or several fingers cancel any open chain.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TouchManager : MonoBehaviour {
	public TipoIngrediente primer;
	public TipoIngrediente actual;
	private Vector3 wp = Vector3.zero;
	public List<GameObject> lista = new List<GameObject>();
	private GameObject ultimo;
	private Vector2 touchPos;
	private Collider2D col;
	public AudioClip[] audios = new AudioClip[2];
	/// <summary>
	/// Rises 0.1 per added link and falls 0.1 per backtrack, so Began plus two extensions gives
	/// 1.2.
	/// </summary>
	private float freq=1f;
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount>0){
			
			if (Input.touchCount == 1){
				// Set before the phase handling, so a change to freq made this frame is heard from
				// the next frame.
				this.GetComponent<AudioSource>().pitch=freq;
				if (Input.touches[0].phase == TouchPhase.Began){
					
					//Raycast para comprovar toque
					wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
					touchPos = new Vector2(wp.x, wp.y);
					// Null when no collider is under the finger; a hit collider needs Ingrediente
					// and Renderer components.
					col = Physics2D.OverlapPoint(touchPos);
					
					//Si el raycast colisiona
					if (col != null){
						// primer is the kind every later link must match.
						primer = col.GetComponent<Ingrediente>().DevolverTipoIngrediente();
						lista.Add(col.gameObject);
						ultimo = col.gameObject;
						if(Inventario.sfx==1){
							this.GetComponent<AudioSource>().PlayOneShot(audios[0]);
						}
						
						col.GetComponent<Ingrediente>().Selecc();
						Color transparente = col.GetComponent<Renderer>().material.color;
						// Half alpha marks an item as selected; later checks compare alpha against
						// exactly 0.5.
						transparente.a=0.5f;
						col.GetComponent<Renderer>().material.color = transparente;
					}
				}else if (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary){
					//Raycast para comprovar toque
					wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
					touchPos = new Vector2(wp.x, wp.y);
					col = Physics2D.OverlapPoint(touchPos);
					
					//Si el raycast colisiona
					if (col != null){
						actual = col.GetComponent<Ingrediente>().DevolverTipoIngrediente();
						//Si el ingrediente es del mismo tipo, en una cadena empezada
						if (lista.Count>0 && primer.indice==actual.indice){
							//si el objeto que toca no es el último y la distancia es corta
							if (ultimo!=col.gameObject && Vector2.Distance(col.transform.position, lista.Last().transform.position)<1.5f){
								// Alpha 0.5 means the item is already in the chain, so it is not
								// added twice.
								if (col.GetComponent<Renderer>().material.color.a!=0.5f){
									lista.Add(col.gameObject);
									ultimo = col.gameObject;
									freq +=0.1f ;
									if(Inventario.sfx==1){
										this.GetComponent<AudioSource>().PlayOneShot(audios[0]);
									}
									
									col.GetComponent<Ingrediente>().Selecc();
									Color transparente = col.GetComponent<Renderer>().material.color;
									transparente.a=0.5f;
									col.GetComponent<Renderer>().material.color = transparente;
								}
							}
							// An add sets ultimo to col, so this backtrack check can only fire on
							// frames where nothing was added.
							if (ultimo!=col.gameObject && Vector2.Distance(col.transform.position, lista.Last().transform.position)<1.5f){
								// Touching the second-to-last link again drops the tail: with
								// chain A,B,C and the finger back on B, C returns to alpha 1 and
								// is removed.
								if (col.GetComponent<Renderer>().material.color.a==0.5f && col.gameObject==lista[lista.Count-2]){
									freq-=0.1f;
									if(Inventario.sfx==1){
										this.GetComponent<AudioSource>().PlayOneShot(audios[0]);
									}
									Color transparente = lista[lista.Count-1].GetComponent<Renderer>().material.color;
									transparente.a=1f;
									lista[lista.Count-1].GetComponent<Renderer>().material.color = transparente;
									
									// Each object enters lista once, so removing by value drops
									// the tail entry.
									lista.Remove(lista[lista.Count-1]);
									ultimo=col.gameObject;
								}
							}
						}
						// The line is rebuilt from lista on every collider hit during a move, even
						// when the chain did not change.
						this.GetComponent<LineRenderer>().SetVertexCount(lista.Count);
						for (int i = 0; i<lista.Count; i++){
							this.GetComponent<LineRenderer>().SetPosition(i, new Vector3(lista[i].transform.position.x, lista[i].transform.position.y, 0f));
						}
						this.GetComponent<LineRenderer>().enabled=true;
					}
				}else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled){
					// Three or more links count as a match: each item goes to LlenarBorrados, then
					// RellenarItems runs once; alpha is not restored here.
					if (lista.Count >=3){
						foreach (GameObject item in lista){
							transform.GetComponent<BusquedaManager>().LlenarBorrados(item);
						}
						lista.Clear();
						this.GetComponent<LineRenderer>().enabled=false;
						transform.GetComponent<BusquedaManager>().RellenarItems();
						freq =1f;
						if(Inventario.sfx==1){
							this.GetComponent<AudioSource>().PlayOneShot(audios[1]);
						}
					}else {
						foreach (GameObject item in lista){
							// Each item takes the tail item's color with alpha set back to 1.
							Color transparente = lista[lista.Count-1].GetComponent<Renderer>().material.color;
							transparente.a=1f;
							item.GetComponent<Renderer>().material.color = transparente;
						}
						
						
						lista.Clear();
						
						this.GetComponent<LineRenderer>().enabled=false;
					}
					// Reset on every release, matched or cancelled.
					freq =1f;
				}
			}else{
				// A second finger cancels the open chain the same way a short chain is cancelled;
				// freq is not reset here.
				if (lista.Count()>0){
					foreach (GameObject item in lista){
						Color transparente = lista[lista.Count-1].GetComponent<Renderer>().material.color;
						transparente.a=1f;
						item.GetComponent<Renderer>().material.color = transparente;
					}
					lista.Clear();
					//hace que el line renderer no se dibuje
					this.GetComponent<LineRenderer>().enabled=false;
					
				}
			}
		}else{
			// With no finger down, any chain still open is cancelled and the line hidden; freq is
			// left as it was.
			if (lista.Count()>0){
				foreach (GameObject item in lista){
					Color transparente = lista[lista.Count-1].GetComponent<Renderer>().material.color;
					transparente.a=1f;
					item.GetComponent<Renderer>().material.color = transparente;
				}
				lista.Clear();
				//Hace que el line renderer no se dibuje
				this.GetComponent<LineRenderer>().enabled=false;
				
			}
		}
	}
}
