/// <summary>
/// Mutable pair of internal integer fields named X and Y.
/// </summary>
internal struct Extent
{
  internal int X;
  internal int Y;
}
