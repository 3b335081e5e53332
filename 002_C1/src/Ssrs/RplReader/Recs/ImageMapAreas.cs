/*
 * Parses image-map areas: ImageMapAreas reads an Int32 count and then that many ImageMapArea
 * records, each holding a shape byte, a counted list of float coordinates and an optional tooltip.
 */
using System.Collections.Generic;

namespace C1.Ssrs.RplReader.Recs
{
	public class ImageMapArea : RplRec
	{
		public ShapeType ShapeType;
		public float[] Coordinates;
		public string ToolTip;

		protected override void Read(RplReader rr)
		{
			this.ShapeType = (ShapeType)rr.ReadByte();
			int cnt = rr.ReadInt32();
			if (cnt < 0)
				throw new RplParsingException(Strings.RplReaderInvalidRplRecord, this.GetType().Name);
			List<float> coordinates = new List<float>();
			for (int i = 0; i < cnt; i++)
			{
				coordinates.Add(rr.ReadSingle());
			}
			Coordinates = coordinates.ToArray();

			// A trailing 255 leaves ToolTip null, 5 means a string follows, and any other byte
			// throws.
			byte type = rr.ReadByte();
			if (type == 255)
				return;
			if (type != 5)
			{
				throw new RplParsingException(Strings.RplReaderInvalidRplRecord, this.GetType().Name);
			}
			ToolTip = rr.ReadString();
		}
	}

	public class ImageMapAreas : RplRec
	{
		public List<ImageMapArea> Items = new List<ImageMapArea>();

		protected override void Read(RplReader rr)
		{
			int cnt = rr.ReadInt32();
			// Unlike the coordinate count, a negative area count is not rejected; it just leaves
			// Items empty.
			for (int i = 0; i < cnt; i++)
			{
				ImageMapArea area = new ImageMapArea();
				area.ReadRec(rr);
				Items.Add(area);
			}
		}
	}
}
