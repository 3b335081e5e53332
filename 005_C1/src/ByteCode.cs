/// <summary>
/// Byte-sized enumeration of eighteen consecutive codes, Value0 through Value17, valued 0 to 17.
/// </summary>
internal enum ByteCode : byte
{
  Value0 = 0x00,
  Value1 = 0x01,
  Value2 = 0x02,
  Value3 = 0x03,
  Value4 = 0x04,
  Value5 = 0x05,
  Value6 = 0x06,
  Value7 = 0x07,
  Value8 = 0x08,
  Value9 = 0x09,
  Value10 = 0x0A,
  Value11 = 0x0B,
  Value12 = 0x0C,
  Value13 = 0x0D,
  Value14 = 0x0E,
  Value15 = 0x0F,
  Value16 = 0x10,
  Value17 = 0x11,
}
