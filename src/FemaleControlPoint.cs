/*
 * Holds fourteen public two-element int arrays with fixed starting values and no methods. Each
 * instance gets its own arrays, so changing one instance's array leaves other instances untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public class FemaleControlPoint {
	public int[]  thighLength = new int[]{5555, 4921};    
	public int[] thighWide = new int[]{6650, 4460};    
	public int[] hipLength = new int[]{2212, 4558};
	public int[] hipWide = new int[]{4520, 4611};
	public int[] abdomenLength = new int[]{7216, 2711};
	public int[] abdomenWide = new int[]{4834, 2069};
	/// <summary>
	/// waistLength and waistWide start with the same values as abdomenLength and abdomenWide.
	/// </summary>
	public int[] waistLength = new int[]{7216, 2711};
	public int[] waistWide = new int[]{4834, 2069};
	public int[] chestLength = new int[]{7182, 2818};
	public int[] chestWide = new int[]{4688, 5051};
	public int[] legLength = new int[]{6139, 2019};
	public int[] shoulderHeight = new int[]{4737, 6139};
	public int[] shoulderWide = new int[]{415, 5229};
	public int[] armlength = new int[]{5228, 7568};

}
