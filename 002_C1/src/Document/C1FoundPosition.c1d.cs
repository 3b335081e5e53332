using C1.Interop;

namespace C1.Document
{
	/// <summary>
	/// Defines the position of the found expression coordinates.
	/// </summary>
	public abstract class C1FoundPosition
	{
		/// <summary>
		/// Returns the page of the found expression.
		/// </summary>
		public abstract C1Page GetPage();

		/// <summary>
		/// Returns the start position of the found expression.
		/// </summary>
		public abstract C1DocumentTextPosition GetStart();

		/// <summary>
		/// Returns the end position of the found expression.
		/// </summary>
		public abstract C1DocumentTextPosition GetEnd();

		/// <summary>
		/// Returns the bounding rectangle for the found expression.
		/// </summary>
		public Rect GetBounds()
		{
			// The bounds span the page coordinates of the start and end positions.
			return C1CaretCoords.GetBounds(GetStart().PageCoords, GetEnd().PageCoords);
		}

		/// <summary>
		/// Returns the part of the found expression that lies within the specified fragment.
		/// </summary>
		/// <param name="fragment">The fragment to examine.</param>
		public abstract object GetFragmentRange(RenderFragment fragment);

		/// <summary>
		/// Gets a string containing the text before and after found expression.
		/// </summary>
		public abstract string NearText
		{ get; }

		/// <summary>
		/// Returns the found expression position in the <see cref="NearText"/> string.
		/// </summary>
		public abstract int PositionInNearText
		{ get; }
	}
}
