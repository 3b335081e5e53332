using System.ComponentModel;
using System.Drawing.Design;
using C1.Win.RibbonPreview.Localization;
using C1.Win.SplitContainer;

namespace C1.Win.RibbonPreview
{
	#region SearchBarElements

	/// <summary>
	/// Enumerates and stores references to each element in the SearchBar.
	/// </summary>
	[TypeConverter(typeof(UnsortedExpandableConverter))]
	public class SearchBarElements
	{
		private ButtonPreviewElement _closeSearch;
		private TextBoxPreviewElement _searchTextBox;
		private ButtonPreviewElement _searchNext;
		private ButtonPreviewElement _searchPrev;
		private ButtonPreviewElement _matchCase;
		private ButtonPreviewElement _matchWholeWord;
		private BasePreviewElement _separator1;
		private BasePreviewElement _separator2;
		private BasePreviewElement _separator3;

		#region Internal Constructor

		internal SearchBarElements(C1RibbonPreview owner)
		{
			// Each element wraps one of the owner's existing search-bar controls and is tied to a
			// fixed action, so these fields must be created after the owner has built those
			// controls.
			_closeSearch = new ButtonPreviewElement(owner, owner._closeSearchPane, RibbonPreviewAction.CloseSearch, false);
			_searchTextBox = new TextBoxPreviewElement(owner, owner._searchTextBox, RibbonPreviewAction.SearchTextBox, false);
			_searchNext = new ButtonPreviewElement(owner, owner._searchNext, RibbonPreviewAction.SearchNext, false);
			_searchPrev = new ButtonPreviewElement(owner, owner._searchPrev, RibbonPreviewAction.SearchPrev, false);
			_matchCase = new ButtonPreviewElement(owner, owner._matchCase, RibbonPreviewAction.MatchCase, false);
			_matchWholeWord = new ButtonPreviewElement(owner, owner._matchWord, RibbonPreviewAction.MatchWholeWord, false);
			// All three separators share the SearchBarSeparator action; they differ only in the
			// owner control they wrap.
			_separator1 = new BasePreviewElement(owner, owner._separator1, RibbonPreviewAction.SearchBarSeparator, false);
			_separator2 = new BasePreviewElement(owner, owner._separator2, RibbonPreviewAction.SearchBarSeparator, false);
			_separator3 = new BasePreviewElement(owner, owner._separator3, RibbonPreviewAction.SearchBarSeparator, false);
		}

		#endregion

		#region Element Properties

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the CloseSearch action.
		/// </summary>
		[C1Description("SearchBarElements.CloseSearch", "Gets the element for the CloseSearch action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement CloseSearch
		{
			// The same instance is always returned, so designer edits change the live element
			// rather than a copy.
			get { return _closeSearch; }
		}

		/// <summary>
		/// Determines whether the CloseSearch element should be serialized.
		/// </summary>
		protected bool ShouldSerializeCloseSearch()
		{
			// In the Windows Forms ShouldSerialize pattern, returning false keeps this element out
			// of designer-generated code, so an untouched element writes nothing.
			return DpiScaling.HasSerializableProperties(_closeSearch);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.TextBoxPreviewElement">TextBoxPreviewElement</see> element for the SearchTextBox item.
		/// </summary>
		[C1Description("SearchBarElements.SearchTextBox", "Gets the element for the SearchTextBox item.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextBoxPreviewElement SearchTextBox
		{
			get { return _searchTextBox; }
		}

		/// <summary>
		/// Determines whether the SearchTextBox element should be serialized.
		/// </summary>
		protected bool ShouldSerializeSearchTextBox()
		{
			// The text box follows the same rule as the buttons: it is saved only when
			// DpiScaling.HasSerializableProperties reports something to save.
			return DpiScaling.HasSerializableProperties(_searchTextBox);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the SearchNext action.
		/// </summary>
		[C1Description("SearchBarElements.SearchNext", "Gets the element for the SearchNext action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement SearchNext
		{
			get { return _searchNext; }
		}

		/// <summary>
		/// Determines whether the SearchNext element should be serialized.
		/// </summary>
		protected bool ShouldSerializeSearchNext()
		{
			// The designer calls this by name through the ShouldSerialize convention, so renaming
			// the SearchNext property without renaming this method breaks the pairing.
			return DpiScaling.HasSerializableProperties(_searchNext);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the SearchPrev action.
		/// </summary>
		[C1Description("SearchBarElements.SearchPrev", "Gets the element for the SearchPrev action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement SearchPrev
		{
			get { return _searchPrev; }
		}

		/// <summary>
		/// Determines whether the SearchPrev element should be serialized.
		/// </summary>
		protected bool ShouldSerializeSearchPrev()
		{
			// Paired with SearchPrev by naming convention; the pair must be renamed together.
			return DpiScaling.HasSerializableProperties(_searchPrev);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the MatchCase action.
		/// </summary>
		[C1Description("SearchBarElements.MatchCase", "Gets the element for the MatchCase action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement MatchCase
		{
			get { return _matchCase; }
		}

		/// <summary>
		/// Determines whether the MatchCase element should be serialized.
		/// </summary>
		protected bool ShouldSerializeMatchCase()
		{
			// Paired with MatchCase by naming convention; the pair must be renamed together.
			return DpiScaling.HasSerializableProperties(_matchCase);
		}

		/// <summary>
		/// Gets a reference to the <see cref="C1.Win.RibbonPreview.ButtonPreviewElement">ButtonPreviewElement</see> element for the MatchWholeWord action.
		/// </summary>
		[C1Description("SearchBarElements.MatchWholeWord", "Gets the element for the MatchWholeWord action.")]
		[TypeConverter(typeof(GenericExpandableConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonPreviewElement MatchWholeWord
		{
			get { return _matchWholeWord; }
		}

		/// <summary>
		/// Determines whether the MatchWholeWord element should be serialized.
		/// </summary>
		protected bool ShouldSerializeMatchWholeWord()
		{
			// Paired with MatchWholeWord by naming convention; the pair must be renamed together.
			return DpiScaling.HasSerializableProperties(_matchWholeWord);
		}
		#endregion		
	}
	#endregion
}
