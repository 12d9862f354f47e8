using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Sandwich mode. A chain must start on bread (indice 0), hold at least one filling and end on a
/// second bread.
/// </summary>
public class TouchManager2 : MonoBehaviour {
	public TipoIngrediente primerI;
	public TipoIngrediente ultimoI;
	public TipoIngrediente actual;
	private Vector3 wp = Vector3.zero;
	public List<GameObject> lista = new List<GameObject>();
	private GameObject ultimo;
	private Vector2 touchPos;
	private Collider2D col;
	public AudioClip[] audios = new AudioClip[2];
	//bool de si tiene pan acabar siendo true
	private bool panfinal;
	private float freq=1f;
	
	// Update is called once per frame
	void Update () {
		
		if (Input.touchCount>0){
			
			if (Input.touchCount == 1){
				this.GetComponent<AudioSource>().pitch=freq;
				if (Input.touches[0].phase == TouchPhase.Began){
					
					//Raycast para comprovar toque
					wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
					touchPos = new Vector2(wp.x, wp.y);
					col = Physics2D.OverlapPoint(touchPos);
					
					//Si el raycast colisiona
					if (col != null){
						//si el ingrediente que colisiona es el pan
						if (col.GetComponent<Ingrediente>().DevolverTipoIngrediente().indice==0){
							// Only bread opens a chain. Any other first touch sets primerI to
							// Inventario.nulo.
							lista.Add(col.gameObject);
							ultimo = col.gameObject;
							if(Inventario.sfx==1){
								this.GetComponent<AudioSource>().PlayOneShot(audios[0]);
							}
							
							col.GetComponent<Ingrediente>().Selecc();
							Color transparente = col.GetComponent<Renderer>().material.color;
							transparente.a=0.5f;
							col.GetComponent<Renderer>().material.color = transparente;
							// Both ends are bread, so the next piece must be a filling.
							ultimoI=Inventario.tipos[0];
							primerI=Inventario.tipos[0];
						}else
							primerI=Inventario.nulo;
						
					}
				}else if (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary){
					//Raycast para comprovar toque
					wp = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
					touchPos = new Vector2(wp.x, wp.y);
					col = Physics2D.OverlapPoint(touchPos);
					
					//Si el raycast colisiona
					if (col != null){
						
						//si se ha tocado primero pan
						if (lista.Count>0 && primerI.indice==0){
							// Moves are handled only while a chain is open and primerI.indice is 0,
							// that is, while the chain opened on bread.
							actual = col.GetComponent<Ingrediente>().DevolverTipoIngrediente();
							
							//si el actual no es pan, el ultimo es pan y no hay pan final
							if (actual.indice!=0 && ultimoI.indice==0 && !panfinal){
								// Right after the opening bread only a filling may join, so a
								// sandwich is never empty.
								if ( ultimo!=col.gameObject && Vector2.Distance(col.transform.position, lista.Last().transform.position)<1.5f){
									if (col.GetComponent<Renderer>().material.color.a!=0.5f){
										lista.Add(col.gameObject);
										ultimo = col.gameObject;
										ultimoI = col.GetComponent<Ingrediente>().DevolverTipoIngrediente();
										// Pitch climbs 0.1 per piece and drops 0.1 per backtrack.
										// It returns to 1 on release.
										freq +=0.1f;
										if(Inventario.sfx==1){
											this.GetComponent<AudioSource>().PlayOneShot(audios[0]);
										}
										
										col.GetComponent<Ingrediente>().Selecc();
										Color transparente = col.GetComponent<Renderer>().material.color;
										transparente.a=0.5f;
										col.GetComponent<Renderer>().material.color = transparente;
									}
								}
							}else{
								//si el actual no es pan
								if (actual.indice!=0 ){
									//y el ultimo tampoco es pan y no hay pan final y toca un item que no sea el ultimo y que su distancia sea menor que 1.5
									if (ultimoI.indice!=0 && !panfinal && ultimo!=col.gameObject && Vector2.Distance(col.transform.position, lista.Last().transform.position)<1.5f){
										//y el tocado no es de alpha 0.5
										if (col.GetComponent<Renderer>().material.color.a!=0.5f){
											// Fillings of any type may follow each other until the
											// closing bread sets panfinal.
											lista.Add(col.gameObject);
											ultimo = col.gameObject;
											ultimoI = col.GetComponent<Ingrediente>().DevolverTipoIngrediente();
											freq +=0.1f;
											if(Inventario.sfx==1){
												this.GetComponent<AudioSource>().PlayOneShot(audios[0]);
											}
											
											col.GetComponent<Ingrediente>().Selecc();
											Color transparente = col.GetComponent<Renderer>().material.color;
											transparente.a=0.5f;
											col.GetComponent<Renderer>().material.color = transparente;
										}
									}
									//si el ultimo no es el que se toca y el que se toca es de alpha 0.5 y es igual que el penultimo de la lista
									if (ultimo!=col.gameObject && Vector2.Distance(col.transform.position, lista.Last().transform.position)<1.5f){
										// Backing onto the second-to-last piece drops the last. If
										// that was the closing bread, panfinal clears and the
										// sandwich is open again.
										if (col.GetComponent<Renderer>().material.color.a==0.5f && col.gameObject==lista[lista.Count-2]){
											freq -=0.1f;
											if(Inventario.sfx==1){
												this.GetComponent<AudioSource>().PlayOneShot(audios[0]);
											}
											Color transparente = lista[lista.Count-1].GetComponent<Renderer>().material.color;
											transparente.a=1f;
											lista[lista.Count-1].GetComponent<Renderer>().material.color = transparente;
											
											lista.Remove(lista[lista.Count-1]);
											ultimo=col.gameObject;
											panfinal = false;
											ultimoI = col.GetComponent<Ingrediente>().DevolverTipoIngrediente();
										}
									}
								}
								//si el tocado es pan
								else {
									// Bread is accepted only after a filling and only once. That
									// makes bread, filling, bread the shortest valid chain.
									if (actual.indice==0 && ultimoI.indice!=0 && !panfinal){
										
										//si el ultimo no es el tocado y el tocado está cerca del ultimo de la lista
										if (ultimo!=col.gameObject && Vector2.Distance(col.transform.position, lista.Last().transform.position)<1.5f){
											//y el tocado no es de alpfa 0.5 y no es el primer ingrediente de la lista
											if (col.GetComponent<Renderer>().material.color.a!=0.5f && col.gameObject!=lista[0]){
												lista.Add(col.gameObject);
												ultimo = col.gameObject;
												ultimoI = col.GetComponent<Ingrediente>().DevolverTipoIngrediente();
												freq +=0.1f;
												if(Inventario.sfx==1){
													this.GetComponent<AudioSource>().PlayOneShot(audios[0]);
												}
												
												col.GetComponent<Ingrediente>().Selecc();
												Color transparente = col.GetComponent<Renderer>().material.color;
												transparente.a=0.5f;
												col.GetComponent<Renderer>().material.color = transparente;
												// Once set, panfinal blocks further additions until
												// a backtrack or release.
												panfinal =true;
											}
										}
										//si el ultimo no es el tocado y el tocado es de alpha la mitad
										if (ultimo!=col.gameObject && Vector2.Distance(col.transform.position, lista.Last().transform.position)<1.5f){
											// Backing onto the opening bread while the chain holds
											// a single filling drops that filling and resets both
											// end types to bread.
											if (col.GetComponent<Renderer>().material.color.a==0.5f && col.gameObject==lista[0] && lista.Count==2){
												//disminuyo la frecuencia
												freq -=0.1f;
												if(Inventario.sfx==1){
													this.GetComponent<AudioSource>().PlayOneShot(audios[0]);
												}
												Color transparente = lista[lista.Count-1].GetComponent<Renderer>().material.color;
												transparente.a=1f;
												lista[lista.Count-1].GetComponent<Renderer>().material.color = transparente;
												
												lista.Remove(lista[lista.Count-1]);
												ultimo=col.gameObject;
												panfinal = false;
												ultimoI=Inventario.tipos[0];
												primerI=Inventario.tipos[0];
											}
										}
										
									}
								}
							}
						
							// The line is rebuilt from the list on every move frame, so its
							// vertices always match the chain.
							this.GetComponent<LineRenderer>().SetVertexCount(lista.Count);
							for (int i = 0; i<lista.Count; i++){
								this.GetComponent<LineRenderer>().SetPosition(i, new Vector3(lista[i].transform.position.x, lista[i].transform.position.y, 0f));
							}
							this.GetComponent<LineRenderer>().enabled=true;
						}
					}
				}else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled){
					// Reset on every release, valid or not, so the next chain starts open and at
					// base pitch.
					panfinal =false;
					freq =1f;
					//si tiene 3 o más y el último es pan lo mete a la cesta, sino, cancela
					if (lista.Count >=3 && lista[lista.Count-1].GetComponent<Ingrediente>().DevolverTipoIngrediente().indice==0){
						// Scene build index 3 sends pieces to JornadaManager. Any other scene uses
						// Competicion.
						foreach (GameObject item in lista){
							if (Application.loadedLevel==3)
								transform.GetComponent<JornadaManager>().LlenarBorrados(item);
							else transform.GetComponent<Competicion>().LlenarBorrados(item);
							
						}
						lista.Clear();
						//hace que el line renderer no se dibuje
						this.GetComponent<LineRenderer>().enabled=false;
						// Refill runs only after every piece has been handed over and the list
						// cleared.
						if (Application.loadedLevel==3)
							transform.GetComponent<JornadaManager>().RellenarItems();
						else transform.GetComponent<Competicion>().RellenarItems();
					}else{
						// An invalid chain is discarded and its pieces go back to full alpha.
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
				//si tiene algún item en la lista (cuando hay más de un toque)
				if (lista.Count()>0){
					foreach (GameObject item in lista){
						Color transparente = lista[lista.Count-1].GetComponent<Renderer>().material.color;
						transparente.a=1f;
						item.GetComponent<Renderer>().material.color = transparente;
					}
					//hace que el line renderer no se dibuje
					this.GetComponent<LineRenderer>().enabled=false;
					lista.Clear();
					
				}
			}
		}else{
			// With no touch the chain is dropped, so no pieces stay marked as selected.
			if (lista.Count()>0){
				foreach (GameObject item in lista){
					Color transparente = lista[lista.Count-1].GetComponent<Renderer>().material.color;
					transparente.a=1f;
					item.GetComponent<Renderer>().material.color = transparente;
				}
				//hace que el line renderer no se dibuje
				this.GetComponent<LineRenderer>().enabled=false;
				lista.Clear();
				
			}
		}
	}
}
