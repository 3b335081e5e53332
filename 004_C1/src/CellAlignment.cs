/// <summary>
/// Names three horizontal cell alignments, numbered 0 (Left) through 2 (Right).
/// </summary>
internal enum CellAlignment
{
  Left = 0,

  Center = 1,

  Right = 2
}
