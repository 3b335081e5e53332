/*
 * Reads an Int32 byte count and then that many raw image bytes into Data.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class DynamicImageData : RplRec
	{
		public byte[] Data;

        protected override void Read(RplReader rr)
		{
			int byteCount = rr.ReadInt32();
			Data = rr.ReadBytes(byteCount);
		}
	}

}
