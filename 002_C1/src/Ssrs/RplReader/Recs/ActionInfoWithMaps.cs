/*
 * Container record that pairs an action block with its image-map areas: child code 2 parses an
 * ActionInfoContent and code 10 an ImageMapAreas, through a table built once in the static
 * constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace C1.Ssrs.RplReader.Recs
{
	public class ActionInfoWithMaps : RplContainerRec
	{
		public const int c_ActionInfoContent = 2;
		public const int c_ImageMapAreas = 10;

		private static readonly RecTable ChildTable;

		static ActionInfoWithMaps()
		{
			ChildTable = new RecTable();
			ChildTable.Add(c_ActionInfoContent, () => { return new ActionInfoContent(); });
			ChildTable.Add(c_ImageMapAreas, () => { return new ImageMapAreas(); });
		}

		protected override RecTable Table
		{
			get { return ChildTable; }
		}
	}
}
