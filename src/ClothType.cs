/// <summary>
/// Values run from Suit at 0 to Other at 6.
/// </summary>
public enum ClothType
{
    Suit,
    Jacket,
    Pants,
    Ddress,
    Shoes,
    Hair,
    Other
}
