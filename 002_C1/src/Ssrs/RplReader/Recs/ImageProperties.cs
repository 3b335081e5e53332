/*
 * Property record for a static image that adds four codes after the shared report-item codes: 41
 * for the sizing mode (with SizingType.AutoSize as the third argument), 7 for an action block, 38
 * for image-map actions and 42 for image data properties.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class ImageProperties : ReportItemProperties
	{
		public const byte c_Sizing = 41;
		public const byte c_ActionInfo = 7;
		public const byte c_ActionImageMapAreas = 38;
		public const byte c_ImageDataProperties = 42;
		public static readonly RecTable ChildTable;

		static ImageProperties()
		{
			ChildTable = new RecTable();
			ChildTable.Add(m_Table);
			ChildTable.Add(c_Sizing, () => { return new EnumRec<SizingType>(); }, SizingType.AutoSize);
			ChildTable.Add(c_ActionInfo, () => { return new ActionInfo(); });
			ChildTable.Add(c_ActionImageMapAreas, () => { return new ActionImageMapAreas(); });
			ChildTable.Add(c_ImageDataProperties, () => { return new ImageDataProperties(); });
		}

		protected override ElementProperties CreateSame()
		{
			return new ImageProperties();
		}

		protected override RecTable SharedTable
		{
			get { return ChildTable; }
		}
	}
}
