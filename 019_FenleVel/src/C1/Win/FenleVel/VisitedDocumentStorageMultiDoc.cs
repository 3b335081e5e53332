using System.IO;
using System.Drawing.Imaging;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using C1.FenleVel;

namespace C1.Win.FenleVel
{
	/// <summary>
	/// The class contains a set of static methods that restore a document object for FenleVel
	/// control when a document is received from a visited documents list.
	/// </summary>
	/// <exclude />
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class VisitedDocumentStorageMultiDoc : VisitedDocumentStorage
	{
		/// <summary>
		/// Recreates the C1.FenleVel.C1MultiDocument document from the current visited document
		/// file of the <see cref="C1.Win.FenleVel.VisitedDocumentsCollection"/>.
		/// </summary>
		/// <param name="stream">stream</param>
		/// <returns>Returns a C1.FenleVel.C1DocumentSource.</returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "<Pending>")]
		protected override object CreateDocument( Stream stream )
		{
			// The document is created through the preview pane factory and then filled from the
			// stream, so the caller receives a loaded document it must own and dispose.
			var doc = FenleVelPane.CreateMultiDocument();
			doc.Load(stream);
			return doc;
		}
	}
}
