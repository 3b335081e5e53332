/// <summary>
/// Groups two byte arrays into one value; both fields start null.
/// </summary>
internal struct ByteArrayPair
{
  public byte[] First;
  public byte[] Second;
}
