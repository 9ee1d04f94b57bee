/// <summary>
/// Holds two bytes as separate fields, L and H, in a value type.
/// </summary>
public struct LH2
{
 public byte L,H;
}
