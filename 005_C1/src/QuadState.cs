/// <summary>
/// Four states, Quad0 through Quad3, valued 0 to 3.
/// </summary>
internal enum QuadState
{
  Quad0 = 0,
  Quad1 = 1,
  Quad2 = 2,
  Quad3 = 3,
}
