/*
 * Regenerates energy in a second way: a coroutine adds one point after each 3000-second wait while
 * energy is below the cap mejoras[3]. Its static IntentoLectura and Consulta read the same
 * "sysString" stamp as Energias. On quit it stops the timer and records the closing time under
 * "HoraClose".
 */
using UnityEngine;
using System.Collections;
using System;
public class Energias2 : MonoBehaviour {
	public static int minutosEspera = 5;
	
	static DateTime currentDate;
	static DateTime oldDate;

	void Start(){
		StartCoroutine("TimerGanaVida");
	}

	public IEnumerator TimerGanaVida() {
		while (true) {
			// At the cap the loop yields one frame at a time, polling until energy drops again.
			if (Inventario.energia < Inventario.mejoras[3] ) {
				yield return new WaitForSeconds (3000);
				// Energy may have reached the cap by other means during the wait.
				if (Inventario.energia < Inventario.mejoras[3]) {
					Inventario.energia++;
					Inventario.Guardar ();
				}
			} else {
				yield return null;
			}
		}
	}
	
	public static void IntentoLectura(){
		long temp = Convert.ToInt64( PlayerPrefs. GetString("sysString")); 
		currentDate = DateTime.Now;
		oldDate = DateTime.FromBinary(temp); 
		// The loop compares fractional TotalMinutes, so 4.9 minutes grants nothing and 5.0 minutes
		// grants one point.
		TimeSpan differenceTime = currentDate.Subtract(oldDate);
		
		// Each point granted takes minutosEspera off differenceTime, so one point comes per
		// interval passed, up to the cap.
		while(Inventario.energia < Inventario.mejoras[3] && differenceTime.TotalMinutes >= minutosEspera){
			print("Vida*");
			Inventario.energia++;
			Inventario.Guardar ();
			differenceTime -= TimeSpan.FromMinutes(minutosEspera);
			PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());  
		}
	}

	void OnApplicationQuit(){
		StopCoroutine("TimerGanaVida");
		PlayerPrefs.SetString("HoraClose", DateTime.Now.ToBinary().ToString());
		print("Saving HoraClose: " + DateTime.Now);
	}

	public static string Consulta(){
		DateTime currentDate = DateTime.Now;
		long temp = Convert.ToInt64( PlayerPrefs. GetString("sysString")); 

		DateTime oldDate = DateTime.FromBinary(temp);
		DateTime newDate = oldDate.AddMinutes(minutosEspera);
		TimeSpan differ = newDate.Subtract(currentDate);

		// Returns "M:S" only when the whole minutes left are from 0 to below minutosEspera and
		// energy is below the cap. Otherwise it returns a single space.
		if(differ.Minutes < minutosEspera && differ.Minutes > -1 && Inventario.energia < Inventario.mejoras[3])
			return differ.Minutes.ToString() + ":" + differ.Seconds.ToString();

		else{
			return " ";
		}
	}
}
