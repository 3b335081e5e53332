#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#endif

namespace C1.Document
{
	/// <summary>
	/// Determines the C1DocumentSource features.
	/// </summary>
	public abstract class C1DocumentSourceFeatures
	{
		/// <summary>
		/// Indicates if C1DocumentSource supports common operations for generating the document in paginated mode.
		/// </summary>
		public abstract bool SupportsPaginated { get; }

		/// <summary>
		/// Indicates if C1DocumentSource supports common operations for generating the document in non-paginated mode.
		/// </summary>
		public abstract bool SupportsNonPaginated { get; }

		/// <summary>
		/// Indicates if C1DocumentSource supports page settings.
		/// </summary>
		public virtual bool SupportsPageSettings { get { return true; } }

		/// <summary>
		/// Indicates if C1DocumentSource supports a document text search in paginated mode (default search).
		/// </summary>
		public abstract bool SupportsTextSearchInPaginatedMode { get; }

		/// <summary>
		/// Indicates if C1DocumentSource supports a document text selection in paginated mode (default selection).
		/// </summary>
		public abstract bool SupportsTextSelectionInPaginatedMode { get; }
	}
}
