using UnityEngine;

/// <summary>
/// A board cell: x is the column and y the row, 0 at the bottom.
/// </summary>
public class Posicion : Object {
	int x;
	int y;

	public Posicion(int x, int y){
		this.x = x;
		this.y = y;
	}
	public int GetX(){
		return x;
	}
	public int GetY(){
		return y;
	}
	/// <summary>
	/// Moves the cell n rows; a negative n moves it down.
	/// </summary>
	public void IncY(int n){
		y += n;
	}
}
