namespace C1.Win.TreeView
{
	/// <summary>
	/// Specifies the node text comparison type.
	/// </summary>
	public enum ComparisonType
	{
		/// <summary>
		/// Return nodes whose text equals the search text.
		/// </summary>
		Equal,
		/// <summary>
		/// Return nodes whose text starts with the search text.
		/// </summary>
		StartsWith,
		/// <summary>
		/// Return nodes whose text contains the search text.
		/// </summary>
		Contains
	}
}
