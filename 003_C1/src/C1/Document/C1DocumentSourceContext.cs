#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#endif

namespace C1.Document
{
	/// <summary>
	/// Represents a base class for providing contextual information about internal processes of <see cref="C1DocumentSource"/>.
	/// </summary>
	public abstract class C1DocumentSourceContext
	{
	}
}
