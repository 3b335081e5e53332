namespace C1.Win.Ribbon
{
	/// <summary>
	/// This class implements text box item when used in <see cref="RibbonQuickAccessToolBar"/>,
	/// <see cref="RibbonPanel"/>, <see cref="RibbonGroup"/> or <see cref="RibbonToolBar"/>.
	/// </summary>
	/// <remarks>
	/// RibbonEditBox derives from <see cref="RibbonTextBox"/> and is provided for backwards compatibility. You should use <see cref="RibbonTextBox"/>.
	/// </remarks>
	public class RibbonEditBox : RibbonTextBox
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonEditBox"/> class.
		/// </summary>
		public RibbonEditBox()
			: base()
		{
		}
	}
}
