/*
 * Holds design-time settings for a ribbon-style preview control. ToolBarElements is built once
 * from a C1RibbonPreview. It wraps a fixed set of that control's parts as preview element objects,
 * each tagged with a RibbonPreviewAction, and exposes them as read-only properties.
 * ZoomDialogStrings keeps the captions of a zoom dialog, each starting from a default read from
 * Strings.ZoomDialog. The Windows Forms designer finds each property's paired ShouldSerialize
 * method by name and uses it to decide what goes into generated code. ZoomDialogStrings also pairs
 * each property with a Reset method.
 */
using C1.Win.RibbonPreview.Localization;
using System;
using System.ComponentModel;

namespace C1.Win.RibbonPreview
{
	[System.ComponentModel.TypeConverterAttribute(typeof(UnsortedExpandableConverter))]
	public class ToolBarElements
	{
		/// <summary>
		/// Each element field is private and assigned only in the constructor, so every getter
		/// below returns the same instance for the life of this object.
		/// </summary>
		private ButtonPreviewElement _export;
		private ButtonPreviewElement _print;
		/// <summary>
		/// The two separators are plain BasePreviewElement objects tagged RibbonPreviewAction.None,
		/// and no property of this class returns them, so designer serialization never reaches them
		/// through this object.
		/// </summary>
		private BasePreviewElement _printSeparator;
		private ButtonPreviewElement _firstPage;
		private ButtonPreviewElement _prevPage;
		private TextBoxPreviewElement _pageNumberBox;
		private LabelPreviewElement _pageCountLabel;
		private ButtonPreviewElement _nextPage;
		private ButtonPreviewElement _lastPage;
		private BasePreviewElement _navigationSeparator;
		private ButtonPreviewElement _thumbnailPanel;
		private ButtonPreviewElement _outlinePanel;
		private ButtonPreviewElement _textSearchPanel;
		private ButtonPreviewElement _minimizeRibbon;
		private ButtonPreviewElement _expandRibbon;

		/// <summary>
		/// Internal, so only code in this assembly can create the set. Each element gets the same
		/// parentControl, one member of that control and the action it represents. The constructor
		/// creates elements in the same order as the fields are declared.
		/// </summary>
		internal ToolBarElements(C1.Win.RibbonPreview.C1RibbonPreview parentControl)
		{
			this._export = new ButtonPreviewElement(parentControl, parentControl.ck, RibbonPreviewAction.Export, true);
			this._print = new ButtonPreviewElement(parentControl, parentControl.cl, RibbonPreviewAction.Print, true);
			this._printSeparator = new BasePreviewElement(parentControl, parentControl.cm, RibbonPreviewAction.None, true);
			
			this._firstPage = new ButtonPreviewElement(parentControl, parentControl.bj, RibbonPreviewAction.FirstPage, true);
			this._prevPage = new ButtonPreviewElement(parentControl, parentControl.bk, RibbonPreviewAction.PrevPage, true);
			// The page box and count label use their own element types, TextBoxPreviewElement and
			// LabelPreviewElement, and their actions name the item itself rather than a page move.
			this._pageNumberBox = new TextBoxPreviewElement(parentControl, parentControl.bn, RibbonPreviewAction.PageNumberBox, true);
			this._pageCountLabel = new LabelPreviewElement(parentControl, parentControl.bo, RibbonPreviewAction.PageCountLabel, true);
			this._nextPage = new ButtonPreviewElement(parentControl, parentControl.bl, RibbonPreviewAction.NextPage, true);
			this._lastPage = new ButtonPreviewElement(parentControl, parentControl.bm, RibbonPreviewAction.LastPage, true);
			this._navigationSeparator = new BasePreviewElement(parentControl, parentControl.cr, RibbonPreviewAction.None, true);
			
			this._thumbnailPanel = new ButtonPreviewElement(parentControl, parentControl.cs, RibbonPreviewAction.ThumbnailPanel, true);
			this._outlinePanel = new ButtonPreviewElement(parentControl, parentControl.ct, RibbonPreviewAction.OutlinePanel, true);
			this._textSearchPanel = new ButtonPreviewElement(parentControl, parentControl.cu, RibbonPreviewAction.TextSearchPanel, true);
			
			// MinimizeRibbon and ExpandRibbon are the only elements built with false as the last
			// argument; all the others pass true.
			this._minimizeRibbon = new ButtonPreviewElement(parentControl, parentControl.at, RibbonPreviewAction.MinimizeRibbon, false);
			this._expandRibbon = new ButtonPreviewElement(parentControl, parentControl.au, RibbonPreviewAction.ExpandRibbon, false);
		}

		#region Export
		/// <summary>
		/// Gets the element for the Export action.
		/// </summary>
		[C1Description("ToolBarElements.Export", "Gets the element for the Export action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement Export
		{
			// There is no setter, so the designer cannot swap the element. With Content
			// visibility, it writes the element's own properties into generated code instead of
			// assigning a new instance.
			get { return this._export; }
		}

		protected bool ShouldSerializeExport()
		{
			// The designer calls this by name. A false result keeps Export and all its
			// sub-properties out of generated code. Each ShouldSerialize method in this class
			// delegates to DpiScaling.HasSerializableProperties, so changing that helper changes
			// what is persisted for every element here.
			return DpiScaling.HasSerializableProperties(this._export);
		}
		#endregion

		#region Print
		/// <summary>
		/// Gets the element for the Print action.
		/// </summary>
		[C1Description("ToolBarElements.Print", "Gets the element for the Print action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement Print
		{
			get { return this._print; }
		}

		protected bool ShouldSerializePrint()
		{
			// Same rule as for Export: Print is written out only when the helper reports something
			// worth saving in this element.
			return DpiScaling.HasSerializableProperties(this._print);
		}
		#endregion
		
		#region FirstPage
		/// <summary>
		/// Gets the element for the FirstPage action.
		/// </summary>
		[C1Description("ToolBarElements.FirstPage", "Gets the element for the FirstPage action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement FirstPage
		{
			get { return this._firstPage; }
		}

		protected bool ShouldSerializeFirstPage()
		{
			return DpiScaling.HasSerializableProperties(this._firstPage);
		}
		#endregion

		#region PrevPage
		/// <summary>
		/// Gets the element for the PrevPage action.
		/// </summary>
		[C1Description("ToolBarElements.PrevPage", "Gets the element for the PrevPage action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement PrevPage
		{
			get { return this._prevPage; }
		}

		protected bool ShouldSerializePrevPage()
		{
			return DpiScaling.HasSerializableProperties(this._prevPage);
		}
		#endregion

		#region PageNumberBox
		/// <summary>
		/// Gets the element for the PageNumberBox item.
		/// </summary>
		[C1Description("ToolBarElements.PageNumberBox", "Gets the element for the PageNumberBox item.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextBoxPreviewElement PageNumberBox
		{
			// The text box element gets the same Content serialization as the buttons, so its own
			// settings are persisted property by property.
			get { return this._pageNumberBox; }
		}

		protected bool ShouldSerializePageNumberBox()
		{
			// Delegates to the shared helper, even though the field has its own
			// TextBoxPreviewElement type.
			return DpiScaling.HasSerializableProperties(this._pageNumberBox);
		}
		#endregion

		#region PageCountLabel
		/// <summary>
		/// Gets the element for the PageCountLabel item.
		/// </summary>
		[C1Description("ToolBarElements.PageCountLabel", "Gets the element for the PageCountLabel item.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LabelPreviewElement PageCountLabel
		{
			// The label is exposed the same way as the buttons, but its type is
			// LabelPreviewElement.
			get { return this._pageCountLabel; }
		}

		protected bool ShouldSerializePageCountLabel()
		{
			return DpiScaling.HasSerializableProperties(this._pageCountLabel);
		}
		#endregion

		#region NextPage
		/// <summary>
		/// Gets the element for the NextPage action.
		/// </summary>
		[C1Description("ToolBarElements.NextPage", "Gets the element for the NextPage action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement NextPage
		{
			get { return this._nextPage; }
		}

		protected bool ShouldSerializeNextPage()
		{
			return DpiScaling.HasSerializableProperties(this._nextPage);
		}
		#endregion

		#region LastPage
		/// <summary>
		/// Gets the element for the LastPage action.
		/// </summary>
		[C1Description("ToolBarElements.LastPage", "Gets the element for the LastPage action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement LastPage
		{
			get { return this._lastPage; }
		}

		protected bool ShouldSerializeLastPage()
		{
			// Renaming the LastPage property without also renaming this method would break the
			// designer's name-based lookup, and the property would then always be serialized.
			return DpiScaling.HasSerializableProperties(this._lastPage);
		}
		#endregion
		
		#region ThumbnailPanel
		/// <summary>
		/// Gets the element for the ThumbnailPanel action.
		/// </summary>
		[C1Description("ToolBarElements.ThumbnailPanel", "Gets the element for the ThumbnailPanel action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement ThumbnailPanel
		{
			get { return this._thumbnailPanel; }
		}

		protected bool ShouldSerializeThumbnailPanel()
		{
			return DpiScaling.HasSerializableProperties(this._thumbnailPanel);
		}
		#endregion
		
		#region OutlinePanel
		/// <summary>
		/// Gets the element for the OutlinePanel action.
		/// </summary>
		[C1Description("ToolBarElements.OutlinePanel", "Gets the element for the OutlinePanel action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement OutlinePanel
		{
			get { return this._outlinePanel; }
		}

		protected bool ShouldSerializeOutlinePanel()
		{
			// OutlinePanel follows the same pattern as its neighbours: one getter over a fixed
			// field, plus one ShouldSerialize method that delegates to the helper.
			return DpiScaling.HasSerializableProperties(this._outlinePanel);
		}
		#endregion

		#region TextSearchPanel
		/// <summary>
		/// Gets the element for the TextSearchPanel action.
		/// </summary>
		[C1Description("ToolBarElements.TextSearchPanel", "Gets the element for the TextSearchPanel action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement TextSearchPanel
		{
			get { return this._textSearchPanel; }
		}

		protected bool ShouldSerializeTextSearchPanel()
		{
			return DpiScaling.HasSerializableProperties(this._textSearchPanel);
		}
		#endregion
		
		#region MinimizeRibbon
		/// <summary>
		/// Gets the element for the MinimizeRibbon action.
		/// </summary>
		[C1Description("ToolBarElements.MinimizeRibbon", "Gets the element for the MinimizeRibbon action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement MinimizeRibbon
		{
			// This element was built with false as its last constructor argument, unlike the
			// navigation and panel buttons.
			get { return this._minimizeRibbon; }
		}

		protected bool ShouldSerializeMinimizeRibbon()
		{
			return DpiScaling.HasSerializableProperties(this._minimizeRibbon);
		}
		#endregion
		
		#region ExpandRibbon
		/// <summary>
		/// Gets the element for the ExpandRibbon action.
		/// </summary>
		[C1Description("ToolBarElements.ExpandRibbon", "Gets the element for the ExpandRibbon action.")]
		[System.ComponentModel.TypeConverterAttribute(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement ExpandRibbon
		{
			get { return this._expandRibbon; }
		}

		protected bool ShouldSerializeExpandRibbon()
		{
			// This is the last element check. ExpandRibbon is persisted only when the shared
			// helper finds serializable properties on it.
			return DpiScaling.HasSerializableProperties(this._expandRibbon);
		}
		#endregion
	}

	/// <summary>
	/// Zoom Dialog user interface element strings
	/// </summary>
	public class ZoomDialogStrings
	{
		/// <summary>
		/// Calls every Reset method, so each caption starts out equal to its Strings.ZoomDialog
		/// default. Each value passes through its setter, so a null default is stored as
		/// String.Empty. If a default read later matches the one read here, the caption's
		/// ShouldSerialize method returns false.
		/// </summary>
		internal ZoomDialogStrings()
		{
			this.ResetDialogCaption();
			this.ResetZoomLabel();
			this.ResetActualSizeOption();
			this.ResetFitWindowOption();
			this.ResetFitWidthOption();
			this.ResetFitTextWidthOption();
			this.ResetAutoZoomGroupBox();
			this.ResetPageRowsLabel();
			this.ResetPageColumnsLabel();
			this.ResetContinuousCheck();
			this.ResetFacingPagesCheck();
			this.ResetCloseButton();
		}

		/// <summary>
		/// The backing field is null only until the constructor calls ResetDialogCaption; after
		/// that the setter keeps it non-null.
		/// </summary>
		string _dialogCaption;
		/// <summary>
		/// Gets or sets the text displayed in Zoom dialog caption.
		/// </summary>
		[C1Description("ZoomDialogStrings.DialogCaption", "Gets or sets the text displayed in Zoom dialog caption.")]
		public string DialogCaption
		{
			get { return _dialogCaption; }
			// A null assignment is stored as String.Empty, so callers reading DialogCaption never
			// receive null.
			set { _dialogCaption = value ?? String.Empty; }
		}
		/// <summary>
		/// The default is read from Strings.ZoomDialog on each call instead of being cached, so the
		/// comparison is with its value at that moment. The string != operator compares text
		/// ordinally. For example, text identical to the default gives false and nothing is
		/// written, while any differing text gives true.
		/// </summary>
		internal protected bool ShouldSerializeDialogCaption() { return DialogCaption != Strings.ZoomDialog.DialogCaption; }
		/// <summary>
		/// Assigns through the property so the null-to-empty rule also covers the default. The
		/// property grid uses this method to offer a reset, and the constructor uses it to set the
		/// starting value.
		/// </summary>
		internal protected void ResetDialogCaption() { DialogCaption = Strings.ZoomDialog.DialogCaption; }

		string _zoomLabel;
		/// <summary>
		/// Gets or sets the text displayed for the "Zoom %" label.
		/// </summary>
		[C1Description("ZoomDialogStrings.ZoomLabel", "Gets or sets the text displayed for the \"Zoom %\" label.")]
		public string ZoomLabel
		{
			get { return _zoomLabel; }
			// The same null guard as DialogCaption: clearing the label in the property grid or in
			// code leaves an empty string rather than null.
			set { _zoomLabel = value ?? String.Empty; }
		}
		/// <summary>
		/// The label is written only when its text differs from Strings.ZoomDialog.ZoomLabel,
		/// compared ordinally at the time of the call.
		/// </summary>
		internal protected bool ShouldSerializeZoomLabel() { return ZoomLabel != Strings.ZoomDialog.ZoomLabel; }
		internal protected void ResetZoomLabel() { ZoomLabel = Strings.ZoomDialog.ZoomLabel; }

		string _actualSizeOption;
		/// <summary>
		/// Gets or sets the text displayed for the "100%" option.
		/// </summary>
		[C1Description("ZoomDialogStrings.ActualSizeOption", "Gets or sets the text displayed for the \"100%\" option.")]
		public string ActualSizeOption
		{
			get { return _actualSizeOption; }
			// Null becomes String.Empty here too, so code that builds the dialog can use this text
			// without a null check.
			set { _actualSizeOption = value ?? String.Empty; }
		}
		internal protected bool ShouldSerializeActualSizeOption() { return ActualSizeOption != Strings.ZoomDialog.ActualSizeOption; }
		/// <summary>
		/// Calling this method after a custom value was set puts the caption back to the default,
		/// and ShouldSerializeActualSizeOption then returns false.
		/// </summary>
		internal protected void ResetActualSizeOption() { ActualSizeOption = Strings.ZoomDialog.ActualSizeOption; }

		string _fitWindowOption;
		/// <summary>
		/// Gets or sets the text displayed for the "Fit Window" option.
		/// </summary>
		[C1Description("ZoomDialogStrings.FitWindowOption", "Gets or sets the text displayed for the \"Fit Window\" option.")]
		public string FitWindowOption
		{
			get { return _fitWindowOption; }
			set { _fitWindowOption = value ?? String.Empty; }
		}
		internal protected bool ShouldSerializeFitWindowOption() { return FitWindowOption != Strings.ZoomDialog.FitWindowOption; }
		internal protected void ResetFitWindowOption() { FitWindowOption = Strings.ZoomDialog.FitWindowOption; }

		string _fitWidthOption;
		/// <summary>
		/// Gets or sets the text displayed for the "Fit Width" option.
		/// </summary>
		[C1Description("ZoomDialogStrings.FitWidthOption", "Gets or sets the text displayed for the \"Fit Width\" option.")]
		public string FitWidthOption
		{
			get { return _fitWidthOption; }
			set { _fitWidthOption = value ?? String.Empty; }
		}
		/// <summary>
		/// Changing only the letter case of the default text still counts as a difference, because
		/// the comparison is case-sensitive.
		/// </summary>
		internal protected bool ShouldSerializeFitWidthOption() { return FitWidthOption != Strings.ZoomDialog.FitWidthOption; }
		internal protected void ResetFitWidthOption() { FitWidthOption = Strings.ZoomDialog.FitWidthOption; }

		string _fitTextWidthOption;
		/// <summary>
		/// Gets or sets the text displayed for the "Fit Text Width" option.
		/// </summary>
		[C1Description("ZoomDialogStrings.FitTextWidthOption", "Gets or sets the text displayed for the \"Fit Text Width\" option.")]
		public string FitTextWidthOption
		{
			get { return _fitTextWidthOption; }
			set { _fitTextWidthOption = value ?? String.Empty; }
		}
		internal protected bool ShouldSerializeFitTextWidthOption() { return FitTextWidthOption != Strings.ZoomDialog.FitTextWidthOption; }
		/// <summary>
		/// Each Reset method is independent, so restoring one caption leaves every other custom
		/// caption unchanged.
		/// </summary>
		internal protected void ResetFitTextWidthOption() { FitTextWidthOption = Strings.ZoomDialog.FitTextWidthOption; }

		string _autoZoomGroupBox;
		/// <summary>
		/// Gets or sets the caption text for the "Auto Zoom" group box.
		/// </summary>
		[C1Description("ZoomDialogStrings.AutoZoomGroupBox", "Gets or sets the caption text for the \"Auto Zoom\" group box.")]
		public string AutoZoomGroupBox
		{
			get { return _autoZoomGroupBox; }
			// The setter stores the group box caption, with null turned into an empty string.
			set { _autoZoomGroupBox = value ?? String.Empty; }
		}
		internal protected bool ShouldSerializeAutoZoomGroupBox() { return AutoZoomGroupBox != Strings.ZoomDialog.AutoZoomGroupBox; }
		/// <summary>
		/// The constructor calls this method, so the group box caption has its default even if the
		/// designer never touches it.
		/// </summary>
		internal protected void ResetAutoZoomGroupBox() { AutoZoomGroupBox = Strings.ZoomDialog.AutoZoomGroupBox; }

		string _pageRowsLabel;
		/// <summary>
		/// Gets or sets the "Page Rows" label text.
		/// </summary>
		[C1Description("ZoomDialogStrings.PageRowsLabel", "Gets or sets the \"Page Rows\" label text.")]
		public string PageRowsLabel
		{
			get { return _pageRowsLabel; }
			set { _pageRowsLabel = value ?? String.Empty; }
		}
		internal protected bool ShouldSerializePageRowsLabel() { return PageRowsLabel != Strings.ZoomDialog.PageRowsLabel; }
		internal protected void ResetPageRowsLabel() { PageRowsLabel = Strings.ZoomDialog.PageRowsLabel; }

		string _pageColumnsLabel;
		/// <summary>
		/// Gets or sets the "Page Columns" label text.
		/// </summary>
		[C1Description("ZoomDialogStrings.PageColumnsLabel", "Gets or sets the \"Page Columns\" label text.")]
		public string PageColumnsLabel
		{
			get { return _pageColumnsLabel; }
			// The same null-to-empty rule keeps the column label non-null after construction.
			set { _pageColumnsLabel = value ?? String.Empty; }
		}
		internal protected bool ShouldSerializePageColumnsLabel() { return PageColumnsLabel != Strings.ZoomDialog.PageColumnsLabel; }
		internal protected void ResetPageColumnsLabel() { PageColumnsLabel = Strings.ZoomDialog.PageColumnsLabel; }

		string _continuousCheck;
		/// <summary>
		/// Gets or sets the text displayed on the "Continuous" check box.
		/// </summary>
		[C1Description("ZoomDialogStrings.ContinuousCheck", "Gets or sets the text displayed on the \"Continuous\" check box.")]
		public string ContinuousCheck
		{
			get { return _continuousCheck; }
			// An empty string is a valid stored value and is not treated as the default.
			set { _continuousCheck = value ?? String.Empty; }
		}
		internal protected bool ShouldSerializeContinuousCheck() { return ContinuousCheck != Strings.ZoomDialog.ContinuousCheck; }
		/// <summary>
		/// This method restores the check box text from Strings.ZoomDialog, reading the value at
		/// the time of the call.
		/// </summary>
		internal protected void ResetContinuousCheck() { ContinuousCheck = Strings.ZoomDialog.ContinuousCheck; }

		string _facingPagesCheck;
		/// <summary>
		/// Gets or sets the text displayed on the "Facing Pages" check box.
		/// </summary>
		[C1Description("ZoomDialogStrings.FacingPagesCheck", "Gets or sets the text displayed on the \"Facing Pages\" check box.")]
		public string FacingPagesCheck
		{
			get { return _facingPagesCheck; }
			set { _facingPagesCheck = value ?? String.Empty; }
		}
		internal protected bool ShouldSerializeFacingPagesCheck() { return FacingPagesCheck != Strings.ZoomDialog.FacingPagesCheck; }
		/// <summary>
		/// The constructor calls this Reset method second to last.
		/// </summary>
		internal protected void ResetFacingPagesCheck() { FacingPagesCheck = Strings.ZoomDialog.FacingPagesCheck; }

		string _closeButton;
		/// <summary>
		/// Gets or sets the text displayed on the Close button.
		/// </summary>
		[C1Description("ZoomDialogStrings.CloseButton", "Gets or sets the text displayed on the Close button.")]
		public string CloseButton
		{
			get { return _closeButton; }
			// The setter stores the close button text, with null turned into String.Empty as in
			// every other property of this class.
			set { _closeButton = value ?? String.Empty; }
		}
		/// <summary>
		/// This is the last caption check. The close button text is serialized only when it differs
		/// from Strings.ZoomDialog.CloseButton.
		/// </summary>
		internal protected bool ShouldSerializeCloseButton() { return CloseButton != Strings.ZoomDialog.CloseButton; }
		/// <summary>
		/// The constructor calls this Reset last, so every caption field is set once construction
		/// finishes.
		/// </summary>
		internal protected void ResetCloseButton() { CloseButton = Strings.ZoomDialog.CloseButton; }
	}
}
