/*
 * Base property record for report items, with codes 0 to 8 for unique name, ID, name, label,
 * bookmark, tooltip, style and toggle item. Read caches four of these strings as fields once the
 * record is parsed.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public abstract class ReportItemProperties : ElementProperties
	{
		public const byte c_UniqueName = 0;
		public const byte c_ID = 1;
		public const byte c_Name = 2;
		public const byte c_ToolTip = 5;
		public const byte c_Bookmark = 4;
		public const byte c_Label = 3;
		public const byte c_ToggleItem = 8;
		public const byte c_Style = 6;
		protected static readonly RecTable m_Table;
		public string Name;
		public string ID;
		public string UniqueName;
		public string ToggleItem;
		
		static ReportItemProperties()
		{
			m_Table = new RecTable();
			m_Table.Add(c_UniqueName, () => { return new StringRec(); });
			m_Table.Add(c_ID, () => { return new StringRec(); });
			m_Table.Add(c_Name, () => { return new StringRec(); });
			m_Table.Add(c_ToolTip, () => { return new StringRec(); });
			m_Table.Add(c_Bookmark, () => { return new StringRec(); });
			m_Table.Add(c_Label, () => { return new StringRec(); });
			m_Table.Add(c_ToggleItem, () => { return new StringRec(); });
			m_Table.Add(c_Style, () => { return new ElementStyle(); });
		}

        protected override void Read(RplReader rr)
		{
			// The base parse must run first, because the cached fields are looked up from the
			// values it reads, with null passed as the second argument.
			base.Read(rr);
			Name = GetValue<string>(c_Name, null);
			ID = GetValue<string>(c_ID, null);
			UniqueName = GetValue<string>(c_UniqueName, null);
			ToggleItem = GetValue<string>(c_ToggleItem, null);
		}

		public ElementStyle GetSharedStyle()
		{
			return GetSharedStyle<ElementStyle>(c_Style);
		}

		public ElementStyle GetNonSharedStyle()
		{
			return GetNonSharedStyle<ElementStyle>(c_Style);
		}

		/// <summary>
		/// The tooltip is not cached in a field; it is looked up again on each call.
		/// </summary>
		public string GetToolTip()
		{
			return GetValue<string>(c_ToolTip, null);
		}
	}
}
