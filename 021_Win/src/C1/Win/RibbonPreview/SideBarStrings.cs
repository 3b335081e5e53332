/*
 * Holds the side bar's user-visible texts for the owning C1RibbonPreview. The three button
 * tooltips are kept in fields of this object, while the thumbnail page-number format and the three
 * panel captions are read and written straight through to members of the owner. Each property has
 * a Reset method that restores the localized default from Strings.SideBar, and a ShouldSerialize
 * method that reports whether the current value differs from that default, so the designer writes
 * out only changed texts. The constructor runs every Reset once to seed the starting values.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using C1.Win.RibbonPreview.Localization;

namespace C1.Win.RibbonPreview
{
	/// <summary> 
	/// Stores the strings used in the internal <see cref="C1.Win.RibbonPreview.C1RibbonPreview">C1RibbonPreview</see> elements.
	/// </summary>
	public class SideBarStrings
	{
		#region Private Data

		/// <summary>
		/// The owning preview; the page-format and caption properties have no storage of their own
		/// and reach through this reference on every get and set.
		/// </summary>
		private C1RibbonPreview _owner;
		/// <summary>
		/// Backing fields for the three tooltips; their setters store String.Empty in place of
		/// null, so after construction these never hold null.
		/// </summary>
		private string _thumbnailToolTip, _outlineToolTip, _searchToolTip;

		#endregion	

		#region Internal Constructors 
		internal SideBarStrings(C1RibbonPreview owner)
		{
			// Must be assigned before the Reset calls, because the Reset methods for the page
			// format and captions write through _owner and would otherwise dereference null.
			_owner = owner;

			ResetThumbnailButtonToolTip();
			ResetThumbnailPageFormat();
			ResetThumbnailPanelCaption();
			ResetOutlineButtonToolTip();
			ResetOutlinePanelCaption();
			ResetTextSearchButtonToolTip();
			ResetTextSearchPanelCaption();
		}
		#endregion

		/// <summary>
		/// Gets or sets the tooltip text for the Thumbnail button.
		/// </summary>
		[C1Description("SideBarStrings.ThumbnailButtonToolTip", "Gets or sets the tooltip text for the Thumbnail button.")]
		public string ThumbnailButtonToolTip
		{
			get { return this._thumbnailToolTip; }
			// Example: assigning null stores String.Empty, so
			// ShouldSerializeThumbnailButtonToolTip then returns true whenever the localized
			// default is non-empty.
			set { this._thumbnailToolTip = value ?? String.Empty; }
		}

		protected internal bool ShouldSerializeThumbnailButtonToolTip()
		{
            // Ordinary string comparison, so a value equal in text to the localized default is
            // treated as unchanged and not serialized.
            return ThumbnailButtonToolTip != Strings.SideBar.ThumbnailButtonToolTip;
		}

		protected internal void ResetThumbnailButtonToolTip()
		{
			ThumbnailButtonToolTip = Strings.SideBar.ThumbnailButtonToolTip;
		}

		/// <summary>
		/// Gets or sets the format used to display the page number below the page thumbnail.
		/// </summary>
		[C1Description("SideBarStrings.ThumbnailPageFormat", "Gets or sets the format used to display the page number below the page thumbnail.")]
		public string ThumbnailPageFormat
		{
			// No local copy is kept: the value is the owner's thumbnail PageNoFmt, so a change
			// made there directly is what this getter returns and what
			// ShouldSerializeThumbnailPageFormat compares.
			get { return _owner.m_thumbnails.PageNoFmt;  }
			set { _owner.m_thumbnails.PageNoFmt = value; }
		}

		protected internal bool ShouldSerializeThumbnailPageFormat()
		{
            return ThumbnailPageFormat != Strings.SideBar.ThumbnailPageFormat;
		}

		protected internal void ResetThumbnailPageFormat()
		{
            ThumbnailPageFormat = Strings.SideBar.ThumbnailPageFormat;
		}

		/// <summary>
		/// Gets or sets the Thumbnail panel caption.
		/// </summary>
		[C1Description("SideBarStrings.ThumbnailPanelCaption", "Gets or sets the Thumbnail panel caption.")]
		public string ThumbnailPanelCaption
		{
			// The caption is the Text of the owner's thumbnail panel; unlike the tooltip setters,
			// null is passed through unchanged.
			get { return _owner.m_thumbpanel.Text; }
			set { _owner.m_thumbpanel.Text = value; }
		}

		protected internal bool ShouldSerializeThumbnailPanelCaption()
		{
            return ThumbnailPanelCaption != Strings.SideBar.ThumbnailPanelCaption;
		}

		protected internal void ResetThumbnailPanelCaption()
		{
            ThumbnailPanelCaption = Strings.SideBar.ThumbnailPanelCaption;
		}


		/// <summary>
		/// Gets or sets the tooltip text for the Outline button.
		/// </summary>
		[C1Description("SideBarStrings.OutlineButtonToolTip", "Gets or sets the tooltip text for the Outline button.")]
		public string OutlineButtonToolTip
		{
			get { return this._outlineToolTip; }
			// Same null-to-empty rule as the other two tooltips.
			set { this._outlineToolTip = value ?? String.Empty; }
		}

		protected internal bool ShouldSerializeOutlineButtonToolTip()
		{
            return OutlineButtonToolTip != Strings.SideBar.OutlineButtonToolTip;
		}

		protected internal void ResetOutlineButtonToolTip()
		{
			OutlineButtonToolTip = Strings.SideBar.OutlineButtonToolTip;
		}

		/// <summary>
		/// Gets or sets the Outline panel caption.
		/// </summary>
		[C1Description("SideBarStrings.OutlinePanelCaption", "Gets or sets the Outline panel caption.")]
		public string OutlinePanelCaption
		{
			get { return _owner.m_outlinepanel.Text; }
			// Reads and writes the Text of the owner's outline panel directly.
			set { _owner.m_outlinepanel.Text = value; }
		}

		protected internal bool ShouldSerializeOutlinePanelCaption()
		{
            return OutlinePanelCaption != Strings.SideBar.OutlinePanelCaption;
		}

		protected internal void ResetOutlinePanelCaption()
		{
            OutlinePanelCaption = Strings.SideBar.OutlinePanelCaption;
		}

		/// <summary>
		/// Gets or sets the tooltip text for the Text Search button.
		/// </summary>
		[C1Description("SideBarStrings.TextSearchButtonToolTip", "Gets or sets the tooltip text for the Text Search button.")]
		public string TextSearchButtonToolTip
		{
			get { return this._searchToolTip; }
			set { this._searchToolTip = value ?? String.Empty; }
		}

		protected internal bool ShouldSerializeTextSearchButtonToolTip()
		{
            return TextSearchButtonToolTip != Strings.SideBar.TextSearchButtonToolTip;
		}

		protected internal void ResetTextSearchButtonToolTip()
		{
            TextSearchButtonToolTip = Strings.SideBar.TextSearchButtonToolTip;
		}

		/// <summary>
		/// Gets or sets the caption of the text search panel.
		/// </summary>
		[C1Description("SideBarStrings.TextSearchPanelCaption", "Gets or sets the caption of the text search panel.")]
		public string TextSearchPanelCaption
		{
			// The search panel caption is the Text of the owner's search bar rather than a field
			// of this class.
			get { return _owner.m_searchbar.Text; }
			set { _owner.m_searchbar.Text = value; }
		}

		protected internal bool ShouldSerializeTextSearchPanelCaption()
		{
            return TextSearchPanelCaption != Strings.SideBar.TextSearchPanelCaption;
		}

		protected internal void ResetTextSearchPanelCaption()
		{
            TextSearchPanelCaption = Strings.SideBar.TextSearchPanelCaption;
		}

	}
}
