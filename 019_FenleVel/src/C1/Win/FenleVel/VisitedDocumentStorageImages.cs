using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using C1.FenleVel;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace C1.Win.FenleVel
{
	/// <summary>
	/// The class contains a set of static methods that restore a document object for FenleVel
	/// control when a document is received from a visited documents list.
	/// </summary>
	/// <exclude />
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class VisitedDocumentStorageImages : VisitedDocumentStorage
	{
		/// <summary>
		/// Recreates a list of images from the current visited document file of the <see cref="C1.Win.FenleVel.VisitedDocumentsCollection"/>.
		/// </summary>
		/// <param name="stream">stream</param>
		/// <returns>Returns an ArrayList.</returns>
		protected override object CreateDocument(System.IO.Stream stream )
		{
			var alImages = new ArrayList();
			// Records are read until the stream ends; a truncated final record makes ReadExactly
			// throw.
			while (stream.Position < stream.Length)
			{
				Int32 type = Utils.ReadInt(stream);
				Int32 nLen = Utils.ReadInt(stream);
				var aData = new byte[nLen];
				stream.ReadExactly(aData, 0, aData.Length);
				Image img;
				if (type == 1)
				{
					img = GraphicsUtils.ReadMetafileFromMemory(aData);
				}
				else
				{
#pragma warning disable CA2000 // Dispose objects before losing scope
					// The memory stream stays open for the lifetime of the image, which needs
					// it for later drawing and saving.
					var ms = new MemoryStream(aData);
#pragma warning restore CA2000 // Dispose objects before losing scope
					img = Image.FromStream(ms);
				}
				// Entries that fail to produce an image are skipped, so the list can be shorter
				// than the record count.
				if (img != null)
					alImages.Add(img);
			}
			return alImages;
		}
	}
}
