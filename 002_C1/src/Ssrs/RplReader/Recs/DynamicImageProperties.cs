/*
 * Property record for a dynamic image that adds four codes to the shared report-item codes: 38 for
 * image-map actions, 39 for raw image bytes, 40 for a stream name string and 47 for consolidation
 * offsets.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class DynamicImageProperties : ReportItemProperties
	{
		public const byte c_ActionImageMapAreas = 38;
		public const byte c_DynamicImageData = 39;
		public const byte c_StreamName = 40;

		public const byte c_ImageConsolidationOffsets = 47;
		public static readonly RecTable ChildTable;

		static DynamicImageProperties()
		{
			ChildTable = new RecTable();
			// Reading ReportItemProperties.m_Table here runs that class's static constructor
			// first, so its codes 0 to 8 are already registered.
			ChildTable.Add(m_Table);
			ChildTable.Add(c_ActionImageMapAreas, () => { return new ActionImageMapAreas(); });
			ChildTable.Add(c_DynamicImageData, () => { return new DynamicImageData(); });
			ChildTable.Add(c_StreamName, () => { return new StringRec(); });
			ChildTable.Add(c_ImageConsolidationOffsets, () => { return new ImageConsolidationOffsetsRec(); });
		}

		protected override ElementProperties CreateSame()
		{
			return new DynamicImageProperties();
		}

		protected override RecTable SharedTable
		{
			get { return ChildTable; }
		}
	}
}
