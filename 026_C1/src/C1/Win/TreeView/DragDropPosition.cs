/*
 * Names where a drop lands relative to a target: after, before, inside, or none.
 */
namespace C1.Win.TreeView
{
	public enum DragDropPosition
	{
		After,
		Before,
		Inner,
		None
	}
}
