/// <summary>
/// Pairs two byte arrays, a key and a salt, held as mutable public fields.
/// </summary>
internal struct ByteArrayPair
{
  public byte[] Key;
  public byte[] Salt;
}
