/*
 * Plain pair of integer coordinates with a private squared-length property.
 */
using UnityEngine;

public struct IntVector2 {

	public int x;
	public int y;
	
	public IntVector2(int px, int py){
		x = px;
		y = py;
	}
	
	/// <summary>
	/// Example: (3, 4) gives 25.
	/// </summary>
	int sqrMagnitude {get{return x * x + y * y;}}
}
