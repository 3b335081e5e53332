/*
 * Rectangle container whose table maps child codes to the items it may hold: 15 its properties, 7
 * rich text, 8 line, 9 image, 10 nested rectangle, 11 chart, 12 subreport, 13 tablix, 14 gauge
 * panel, 16 measurements and 21 map.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class Rectangle : ReportItem
	{
		public static readonly RecTable ChildTable;
		
		static Rectangle()
		{
			ChildTable = new RecTable();
			ChildTable.Add(m_Table);
			ChildTable.Add(c_ElementProperties,			() => { return new RectangleProperties(); });
			ChildTable.Add(8,							() => { return new Line(); });
			ChildTable.Add(9,							() => { return new Image(); });
			// Code 10 creates another Rectangle, so rectangles can nest to any depth.
			ChildTable.Add(10,							() => { return new Rectangle(); });
			ChildTable.Add(7,							() => { return new RichTextBox(); });
            ChildTable.Add(11,                          () => { return new Chart(); });
            ChildTable.Add(21,                          () => { return new Map(); });
			ChildTable.Add(14,							() => { return new GaugePanel(); });
			ChildTable.Add(12,							() => { return new SubReport(); });
			ChildTable.Add(13,							() => { return new Tablix(); });
			ChildTable.Add(16,							() => { return new Measurements(); });
        }

		protected override RecTable Table
		{
			get { return ChildTable; }
		}
	}
}
