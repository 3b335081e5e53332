using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using C1.FenleVel;
using C1.FenleVel.Export;

/// <summary>
/// Provides the selected text of a preview as lines, as plain text and as page metafiles with text fragments.
/// </summary>
internal class EmfTextExporter
{
	/// <summary>
	/// Gets the selection to export.
	/// </summary>
	public PreviewSelection Selection { get; private set; }

	/// <summary>
	/// Initializes a new instance of the EmfTextExporter class.
	/// </summary>
	/// <param name="selection">The selection to export.</param>
	public EmfTextExporter(PreviewSelection selection)
	{
		Selection = selection;
	}

	#region Clipboard support
	internal IEnumerable<EmfTextPage> GetPages()
	{
		Int32 selectedPageNo1 = Selection.FirstPage;
		Int32 selectedRangesCount = Selection.RangeCount;
		for (Int32 indx = selectedPageNo1; indx < selectedPageNo1 + selectedRangesCount; indx++)
		{
			Image pageImg = Selection.Pane.Pages[indx].GetImage(false);
			Metafile mfOld = pageImg as Metafile;
			// The page image converted to EMF is handed to the caller, then disposed here after
			// the caller moves on, unless the conversion returned the original image.
			Metafile mfNew = GraphicsUtils.ConvertToEmf(mfOld, (Graphics)null);
			List<EmfTextFragment> text = Selection.GetEmfFragments(indx);
			yield return new EmfTextPage(mfNew, text);
			if (mfNew != mfOld)
				mfNew.Dispose();
		}
	}
	#endregion

	#region Copy Text support
	internal IEnumerable<String> GetLines()
	{
		Int32 selectedPageNo1 = Selection.FirstPage;
		Int32 selectedRangesCount = Selection.RangeCount;
		for (Int32 indx = selectedPageNo1; indx < selectedPageNo1 + selectedRangesCount; indx++)
		{
			foreach (String line in Selection.GetLines(indx))
				yield return line;
		}
	}

	internal String GetText()
	{
		StringBuilder result = new StringBuilder();
		foreach (String line in GetLines())
		{
			result.Append(line);
			result.Append(Environment.NewLine);
		}
		// The trailing newline added after the last line is removed again.
		if (result.Length > 0)
			result.Remove(result.Length - Environment.NewLine.Length, Environment.NewLine.Length);
		return result.ToString();
	}
	#endregion
}
