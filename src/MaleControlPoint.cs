/// <summary>
/// Holds fixed two-element integer arrays, one per named body measure. waistLength and waistWide
/// repeat the values of abdomenLength and abdomenWide, and legLength and shoulderHeight share their
/// first value.
/// </summary>
public class MaleControlPoint
{
    public int[] thighLength = new int[] { 5143, 5166 };

    public int[] thighWide = { 5149, 5279 };


    public int[] hipLength = new int[] { 4387, 195 };


    public int[] hipWide = new int[] { 4490, 4429 };


    public int[] abdomenLength = new int[] { 454, 4719 };


    public int[] abdomenWide = new int[] { 4499, 4656 };


    public int[] waistLength = new int[] { 454, 4719 };


    public int[] waistWide = new int[] { 4499, 4656 };


    public int[] chestLength = new int[] { 4573, 308 };


    public int[] chestWide = new int[] { 373, 487 };


    public int[] legLength = new int[] { 5454, 4343 };


    public int[] shoulderHeight = new int[] { 5454, 4268 };


    public int[] shoulderWide = new int[] { 4862, 595 };


    public int[] armlength = new int[] { 4268, 8150 };
}
