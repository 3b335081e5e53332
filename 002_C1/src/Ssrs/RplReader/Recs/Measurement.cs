/*
 * Holds one item's measured bounds, read in order as four Singles, an Int32 z-index, a state byte
 * and an Int64 end offset, 29 bytes in all.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace C1.Ssrs.RplReader.Recs
{
	public class Measurement : RplRec
	{
		public float Left;
		public float Top;
		public float Width;
		public float Height;
		public int ZIndex;
		public ItemState State;
		public static readonly Measurement Empty = new Measurement();

        public long ReportElemntEndOffset;
		protected override void Read(RplReader rr)
		{
			Left = rr.ReadSingle();
			Top = rr.ReadSingle();
			Width = rr.ReadSingle();
			Height = rr.ReadSingle();
			ZIndex = rr.ReadInt32();
			State = (ItemState)rr.ReadByte();
			ReportElemntEndOffset = rr.ReadInt64();
		}

        /// <summary>
        /// Formats the numbers with the invariant culture, so the decimal separator is a period
        /// whatever the current locale, e.g. Bounds = [1.5, 0, 2, 3].
        /// </summary>
        public override string ToString()
		{
			return string.Format("Bounds = [{0}, {1}, {2}, {3}], State={4}", Left.ToString(CultureInfo.InvariantCulture), Top.ToString(CultureInfo.InvariantCulture), Width.ToString(CultureInfo.InvariantCulture), Height.ToString(CultureInfo.InvariantCulture), State.ToString());
		}
	}
}
