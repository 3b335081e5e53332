/*
 * Container record for an action block whose only registered child code, 2, is parsed as an
 * ActionInfoContent list.
 */
namespace C1.Ssrs.RplReader.Recs
{
	public class ActionInfo : RplContainerRec
	{
		public const byte c_ActionInfoContent = 2;
		public static readonly RecTable ChildTable;

		static ActionInfo()
		{
			ChildTable = new RecTable();
			ChildTable.Add(c_ActionInfoContent, () => { return new ActionInfoContent(); });
		}

		protected override RecTable Table
		{
			get { return ChildTable; }
		}
	}
}
