/*
 * Fixed gear tables for two car classes, held in static arrays that need no instance: six top
 * speeds each, plus twelve ascending setup values.
 */
using UnityEngine;

public class ReglajesCoche : MonoBehaviour {
	
	[System.NonSerialized]
	public static float[] array_velocidad_maxima_marchas_formula_1 = new float[]{115.0f, 165.0f, 195.0f, 220.0f, 260.0f, 290.0f};
	/// <summary>
	/// Read as six consecutive pairs, each pair brackets the top speed at the same index: 115 lies
	/// in 100–130, and 290 in 271–300.
	/// </summary>
	[System.NonSerialized]
	public static float[] array_reglajes_formula_1 = new float[]{100, 130, 131, 170, 171, 200, 201, 230, 231, 270, 271, 300};
	
	[System.NonSerialized]
	public static float[] array_velocidad_maxima_marchas_rally = new float[]{80.0f, 110.0f, 130.0f, 150.0f, 170.0f, 190.0f};
	[System.NonSerialized]
	public static float[] array_reglajes_rally = new float[]{60, 100, 101, 120, 121, 140, 141, 160, 161, 180, 181, 200};
}
