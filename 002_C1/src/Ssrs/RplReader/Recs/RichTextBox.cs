/*
 * Rich text box item that reads its properties under code 15, plus text runs under 20, paragraphs
 * under 19 and the structure record under 18.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class RichTextBox : ReportItem
	{
        public const byte c_TextRun = 20;
        public const byte c_Paragraph = 19;
        public const byte c_RichTextBoxStructure = 18;

		public static readonly RecTable ChildTable;
		public bool IsToggle = false;

		static RichTextBox()
		{
			ChildTable = new RecTable();
			ChildTable.Add(m_Table);
			ChildTable.Add(c_ElementProperties,		() => { return new RichTextBoxProperties(); });
			ChildTable.Add(c_TextRun,				() => { return new TextRun(); });
			ChildTable.Add(c_Paragraph,				() => { return new Paragraph(); });
			ChildTable.Add(c_RichTextBoxStructure,	() => { return new RichTextBoxStructure(); });
		}

		protected override RecTable Table
		{
			get { return ChildTable; }
		}

		/// <summary>
		/// Gives a typed view of the inherited field; the cast throws if another
		/// ReportItemProperties type was read, and yields null if none was read.
		/// </summary>
		public RichTextBoxProperties Properties
		{
			get { return (RichTextBoxProperties)base.Properties; }
		}
	}
}
