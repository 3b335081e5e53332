using System;
using System.Windows.Forms;
using C1.Win.RibbonPreview.Localization;

namespace C1.Win.RibbonPreview
{
	/// <summary>
	/// Stores the strings used in the internal <see cref="C1.Win.RibbonPreview.C1RibbonPreview">C1RibbonPreview</see> elements.
	/// </summary>
	public class TextSearchPanelStrings
	{
		#region Private Data
		C1RibbonPreview _owner;
		#endregion

		#region Internal Constructors
		internal TextSearchPanelStrings(C1RibbonPreview owner)
		{
			// Unlike SideBarStrings, nothing is reset here; every value is read from and written
			// to PreviewTextSearchPanel, so its starting text comes from that panel.
			_owner = owner;
		}
		#endregion

		/// <summary>
		/// Gets or sets the text of the "Search" button.
		/// </summary>
		[C1Description("TextSearchPanelStrings.SearchButton", "Gets or sets the text of the \"Search\" button.")]
		public string SearchButton
		{
			// There is no local storage; the panel is the single source of the text, and setting
			// the value here writes straight to it.
			get { return _owner.PreviewTextSearchPanel.SearchButtonText; }
			set { _owner.PreviewTextSearchPanel.SearchButtonText = value; }
		}

		protected internal bool ShouldSerializeSearchButton()
		{
            // The text is saved only when it differs from the localized default of the current
            // culture.
            return SearchButton != Strings.TextSearch.SearchButton;
		}

		protected internal void ResetSearchButton()
		{
            SearchButton = Strings.TextSearch.SearchButton;
		}

		/// <summary>
		/// Gets or sets the text of the "Find What:" label.
		/// </summary>
		[C1Description("TextSearchPanelStrings.FindWhat", "Gets or sets the text of the \"Find What:\" label.")]
		public string FindWhat
		{
			// Values pass straight through with no null handling in this class.
			get { return _owner.PreviewTextSearchPanel.FindWhatText; }
			set { _owner.PreviewTextSearchPanel.FindWhatText = value; }
		}

		protected internal bool ShouldSerializeFindWhat()
		{
            // This check is paired with FindWhat by naming convention, as the designer expects.
            return FindWhat != Strings.TextSearch.FindWhat;
		}

		protected internal void ResetFindWhat()
		{
            FindWhat = Strings.TextSearch.FindWhat;
		}

		/// <summary>
		/// Gets or sets the text of the "Match Case" checkbox.
		/// </summary>
		[C1Description("TextSearchPanelStrings.MatchCase", "Gets or sets the text of the \"Match Case\" checkbox.")]
		public string MatchCase
		{
			// The text is held by the panel, so changes made directly on the panel show up here as
			// well.
			get { return _owner.PreviewTextSearchPanel.MatchCaseText; }
			set { _owner.PreviewTextSearchPanel.MatchCaseText = value; }
		}

		protected internal bool ShouldSerializeMatchCase()
		{
            return MatchCase != Strings.TextSearch.MatchCase;
		}

		protected internal void ResetMatchCase()
		{
            MatchCase = Strings.TextSearch.MatchCase;
		}

		/// <summary>
		/// Gets or sets the text of the "Math Whole Word" checkbox.
		/// </summary>
		[C1Description("TextSearchPanelStrings.MatchWord", "Gets or sets the text of the \"Math Whole Word\" checkbox.")]
		public string MatchWord
		{
			// The property is named MatchWord, and the method names must keep that name rather
			// than the wording shown in the caption.
			get { return _owner.PreviewTextSearchPanel.MatchWordText; }
			set { _owner.PreviewTextSearchPanel.MatchWordText = value; }
		}

		protected internal bool ShouldSerializeMatchWord()
		{
            return MatchWord != Strings.TextSearch.MatchWord;
		}

		protected internal void ResetMatchWord()
		{
            MatchWord = Strings.TextSearch.MatchWord;
		}

		/// <summary>
		/// Gets or sets the text of the "Search Up" checkbox.
		/// </summary>
		[C1Description("TextSearchPanelStrings.SearchUp", "Gets or sets the text of the \"Search Up\" checkbox.")]
		public string SearchUp
		{
			get { return _owner.PreviewTextSearchPanel.SearchUpText; }
			set { _owner.PreviewTextSearchPanel.SearchUpText = value; }
		}

		protected internal bool ShouldSerializeSearchUp()
		{
            // The text is saved only when it differs from Strings.TextSearch.SearchUp.
            return SearchUp != Strings.TextSearch.SearchUp;
		}

		protected internal void ResetSearchUp()
		{
            SearchUp = Strings.TextSearch.SearchUp;
		}

		/// <summary>
		/// Gets or sets the text of the caption of the "Text" column in the result list.
		/// </summary>
		[C1Description("TextSearchPanelStrings.TextCaption", "Gets or sets the text of the caption of the \"Text\" column in the result list.")]
		public string TextCaption
		{
			// This sets the header text of the result list's Text column in the panel.
			get { return _owner.PreviewTextSearchPanel.TextCaptionText; }
			set { _owner.PreviewTextSearchPanel.TextCaptionText = value; }
		}

		protected internal bool ShouldSerializeTextCaption()
		{
            return TextCaption != Strings.TextSearch.TextCaption;
		}

		protected internal void ResetTextCaption()
		{
            TextCaption = Strings.TextSearch.TextCaption;
		}

		/// <summary>
		/// Gets or sets the text of the caption of the "Page" column in the result list.
		/// </summary>
		[C1Description("TextSearchPanelStrings.PageCaption", "Gets or sets the text of the caption of the \"Page\" column in the result list.")]
		public string PageCaption
		{
			// This sets the header text of the result list's Page column in the panel.
			get { return _owner.PreviewTextSearchPanel.PageCaptionText; }
			set { _owner.PreviewTextSearchPanel.PageCaptionText = value; }
		}

		protected internal bool ShouldSerializePageCaption()
		{
            return PageCaption != Strings.TextSearch.PageCaption;
		}

		protected internal void ResetPageCaption()
		{
            // Reset writes the localized default back to the panel, after which
            // ShouldSerializePageCaption returns false.
            PageCaption = Strings.TextSearch.PageCaption;
		}
	}
}
