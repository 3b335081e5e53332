/*
 * Text run container whose only child code, 15, yields TextRunProperties.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class TextRun : RplContainerRec
	{
		public const byte c_ElementProperties = 15;
		public static readonly RecTable ChildTable;
		public long Offset;

		static TextRun()
		{
			ChildTable = new RecTable();
			ChildTable.Add(c_ElementProperties, () => { return new TextRunProperties(); });
		}

        protected override void Read(RplReader rr)
		{
			// Captured before base.Read moves the reader, this is one byte before the position on
			// entry.
			Offset = rr.Offset - 1;
			base.Read(rr);
		}

		protected override RecTable Table
		{
			get { return ChildTable; }
		}
	}
}
