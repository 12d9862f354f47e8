/*
 * Regenerates energy from a PlayerPrefs timestamp under "sysString", adding one point per
 * minutosEspera minutes up to the cap mejoras[3]. Consulta formats the time left until the next
 * point.
 */
using UnityEngine;
using System;

public class Energias : MonoBehaviour {

	public static int minutosEspera = 5; 

	static DateTime currentDate; 
	static DateTime oldDate; 

	public static void Reseteo(){
		// The clock starts only when a spend first drops energy from the cap, so later spends
		// leave a running countdown alone.
		if(Inventario.energia == Inventario.mejoras[3]-1){
			PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
			print ("Saving this date to prefs: " + DateTime.Now);
		}
		Inventario.Guardar ();
	}
	public static void IntentoLectura(){
		long temp = Convert.ToInt64( PlayerPrefs. GetString("sysString")); 

		currentDate = DateTime.Now;
		oldDate = DateTime.FromBinary(temp); 

		TimeSpan differenceTime = currentDate.Subtract(oldDate);
		int timew = (int)differenceTime.TotalMinutes;

		// Only whole minutes count. With 12 minutes elapsed, energy 2 and cap 5, energy reaches 4
		// and the stamp becomes now, so the 2 leftover minutes start over.
		while(Inventario.energia < Inventario.mejoras[3] && timew >= minutosEspera){
			print("Vida*");
			Inventario.energia++;
			Inventario.Guardar ();
			timew -= minutosEspera;
			PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());  
		}
	}

	void OnApplicationQuit(){
		if(Inventario.energia == Inventario.mejoras[3]-1){
			PlayerPrefs.SetString("sysString", DateTime.Now.ToBinary().ToString());
			print ("Saving this date to prefs: " + DateTime.Now);
		}
	}


	public static string Consulta(){
		DateTime currentDate = DateTime.Now;
		long temp = Convert.ToInt64( PlayerPrefs. GetString("sysString")); 

		DateTime oldDate = DateTime.FromBinary(temp);
		DateTime newDate = oldDate.AddMinutes(minutosEspera);

		// The time left is the stamp plus minutosEspera minus now, and seconds are not padded: 3
		// minutes 7 seconds left returns "3:7".
		TimeSpan differ = newDate.Subtract(currentDate);
		if(differ.Minutes < minutosEspera && differ.Minutes > -1 && Inventario.energia < Inventario.mejoras[3])
			return differ.Minutes.ToString() + ":" + differ.Seconds.ToString();
		else{
			return " ";
		}
	}
}
