using System;

namespace C1.Win.TreeView
{
	/// <summary>
	/// Enumeration that defines tree selection modes.
	/// </summary>
	public enum C1TreeViewSelectionMode
	{
		/// <summary>
		/// The tree allows only a single node to be selected.
		/// </summary>
		Single,
		/// <summary>
		/// The tree allows multiple nodes to be selected.
		/// </summary>
		Multi,
		/// <summary>
		/// The tree allows multiple nodes to be selected as long as they are sibling nodes. Nodes can be selected with the shift or control key.
		/// </summary>
		MultiSibling,
		/// <summary>
		/// The selection style is none.
		/// </summary>
		None,
		MultiSelectLeafs
	}
}
