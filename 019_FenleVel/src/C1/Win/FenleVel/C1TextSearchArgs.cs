namespace C1.Win.FenleVel
{
	/// <summary>
	/// Class that provides arguments for <see cref="C1PrintPreviewControlBase.FindText"/> method.
	/// </summary>
	/// <example>
	/// This example finds the first occurrence of "Activation_Code" by searching from the top
	/// of the document to activation code page in the C1PrintPreviewControl control.
	/// <code>
	/// C1TextSearchArgs args = new C1TextSearchArgs();
	/// args.FromTop = true;
	/// args.Text = "Activation_Code";
	/// C1TextFragment tf = c1PrintPreviewControl1.FindText(args);
	/// if (tf != null)
	/// {
	///    MessageBox.Show(tf.Prefix + "^" + tf.Text + "^" + tf.Suffix);
	///    c1PrintPreviewControl1.DocumentPageView.DocumentPosition = new DocumentPosition();
	///    c1PrintPreviewControl1.EnsureVisibleScroll();
	///    int[] matchPos = new int[2] { 0,0 };
	///    int[] lengths = new int[2] { c1PrintPreviewControl1.Document.Pages[tf.PageIdx].Text.Length, tf.Length };
	///    System.Drawing.RectangleF[] rects = c1PrintPreviewControl1.Document.Pages[tf.PageIdx].GetHighlightCharactersRectangles(matchPos, lengths);
	///    c1PrintPreviewControl1.DocumentPageView.HighlightRectangles.Add(new C1HighlightRectangle(tf.PageIdx, rects));
	/// }
	/// 
	/// </code>
	/// </example>
	public class C1TextSearchArgs
	{
		/// <summary>
		/// Defines the string to search for.
		/// </summary>
		public string Text = string.Empty;
		/// <summary>
		/// Indicates whether the search moves forward or backward through the document.
		/// </summary>
		public bool Forward = true;
		/// <summary>
		/// Indicates whether the letter case of the text found should ignore the letter case of searched text.
		/// </summary>
		public bool IgnoreCase = true;
		/// <summary>
		/// Indicates whether the search should start from the top of the document.
		/// </summary>
		public bool FromTop;
		/// <summary>
		/// Indicates whether the search is for a whole word.
		/// </summary>
		public bool WholeWord;
	   
	}
}
