/// <summary>
/// Holds two LH2 values, LW and HW, so four bytes in total.
/// </summary>
public struct LH4
{
 public LH2 LW,HW;
}
