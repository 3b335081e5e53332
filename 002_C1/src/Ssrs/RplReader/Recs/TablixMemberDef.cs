/*
 * Tablix member definition container: code 0 reads a definition path string, codes 1 and 2 read
 * the level and member cell index as Int32s with 0 as the third argument, and code 3 reads a
 * TablixMemberDefState with None.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class TablixMemberDef : RplContainerRec
	{
		public const byte c_DefinitionPath = 0;
		public const byte c_Level = 1;
		public const byte c_MemberCellIndex = 2;
		public const byte c_MemberDefState = 3;
		public static readonly RecTable ChildTable;
		static TablixMemberDef()
		{
			ChildTable = new RecTable();
			ChildTable.Add(c_DefinitionPath,	() => { return new StringRec(); });
			ChildTable.Add(c_Level,				() => { return new Int32Rec(); }, 0);
			ChildTable.Add(c_MemberCellIndex,	() => { return new Int32Rec(); }, 0);
			ChildTable.Add(c_MemberDefState,	() => { return new EnumRec<TablixMemberDefState>(); }, TablixMemberDefState.None);
		}

		protected override RecTable Table
		{
			get { return ChildTable; }
		}
	}
}
