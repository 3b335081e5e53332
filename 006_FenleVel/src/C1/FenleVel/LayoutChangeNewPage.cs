using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using C1.FenleVel.NativeSerialization;

namespace C1.FenleVel
{
	/// <summary>
	/// The change definition object that calls for a start of a new page during layouting.
	/// </summary>
	public class LayoutChangeNewPage : LayoutChangeBase
	{
		[Serialization.C1Reference]
		[XmlAttribute("Document")]
		private C1PrintDocument _document;

		[XmlElement("PageLayout")]
		private PageLayout _pageLayout;

		internal const PageDirectionEnum DefaultDirection = PageDirectionEnum.Default;
		[XmlAttribute("Direction")]
		[DefaultValue(PageDirectionEnum.Default)]
		private PageDirectionEnum _direction;

		internal const bool DefaultNested = false;
		[XmlAttribute("Nested")]
		[DefaultValue(false)]
		private bool _nested;

		#region serialization stuff

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int DocumentTagId = 1001;
		/// <summary>
		/// Same tag as DocumentTagId; NS_DeserializeProp matches on DocumentTagId, so the two must
		/// stay equal.
		/// </summary>
		private const int NSPR_Document = 1001;
		private const int NSPR_PageLayout = 1002;
		private const int NSPR_Direction = 1003;
		private const int NSPR_Nested = 1004;

		#endregion

		#region ctor()

		/// <summary>
		/// Initializes a new instance of the LayoutChangeNewPage class.
		/// </summary>
		public LayoutChangeNewPage()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LayoutChangeNewPage"/> class with the specified page layout.
		/// </summary>
		/// <param name="pageLayout">The initial <see cref="PageLayout"/>.</param>
		public LayoutChangeNewPage(PageLayout pageLayout)
		{
			_pageLayout = pageLayout;
		}

		#endregion

		#region overrides of serializable..

		internal override void NS_Serialize(NativeWriter writer)
		{
			base.NS_Serialize(writer);
			// The document is written as a reference, not a copy; reading back sets the field
			// through a callback rather than directly.
			writer.WriteNestedObjectProperty(DocumentTagId, _document);
			// Page layout, direction and nested are written only when set or differing from their
			// defaults, so a missing tag on read leaves the field at its default.
			writer.WriteSerializableItemPropertyIfSet(NSPR_PageLayout, _pageLayout, false, false);
			// The default 0 is compared with the integer value of Direction, so it has to match
			// the value of PageDirectionEnum.Default.
			writer.WriteLongPropertyIfChanged(NSPR_Direction, (int)_direction, 0);
			writer.WriteBoolPropertyIfChanged(NSPR_Nested, _nested, false);
		}

		internal override void NS_Deserialize(NativeReader reader)
		{
			base.NS_Deserialize(reader);
		}

		internal override void NS_DeserializeProp(NativeReader reader)
		{
			switch (reader.Position)
			{
				case DocumentTagId:
					// The value comes through a handler, so _document may be set after this call
					// returns rather than immediately.
					reader.ReadList(new ValueHandler((v) => { _document = (C1PrintDocument)v; }));
					break;
				case NSPR_PageLayout:
					// Passing the current _pageLayout lets the reader fill an existing instance
					// instead of allocating a new one.
					_pageLayout = (PageLayout)reader.ReadObject(_pageLayout, null, typeof(PageLayout));
					break;
				case NSPR_Direction:
					_direction = (PageDirectionEnum)(int)reader.ReadLong();
					break;
				case NSPR_Nested:
					_nested = reader.ReadFlag();
					break;
				// Unknown tags fall through to the base, so derived and base tags must not
				// collide.
				default:
					base.NS_DeserializeProp(reader);
					break;
			}
		}

		internal override void SetDocument(C1PrintDocument document)
		{
			_document = document;

			if (_pageLayout != null)
			{
				// Keeps the page layout tied to the same document as this change.
				_pageLayout.SetDocument(document);
			}
		}

		internal override void CollectPageLayouts(C1PrintDocument.FontCache collector)
		{
			if (_pageLayout != null)
				collector.Add(_pageLayout);
		}

		#endregion

		/// <summary>
		/// Assign other <see cref="LayoutChangeBase"/> to this one.
		/// </summary>
		/// <remarks>
		/// All properties of another object will be assigned to this one.
		/// But homologous child are ignored (for example: <see cref="PageLayout"/>).
		/// </remarks>
		/// <param name="source">Source object for assigning.</param>
		public override void AssignFrom(LayoutChangeBase source)
		{
			LayoutChangeNewPage changeNewPage = source as LayoutChangeNewPage;
			if (changeNewPage != null)
			{
				_direction = changeNewPage._direction;
				_nested = changeNewPage._nested;
				// The layout is cloned rather than shared, so editing the copy's layout leaves the
				// source unchanged.
				if (changeNewPage._pageLayout == null)
				{
					_pageLayout = null;
				}
				else
				{
					_pageLayout = changeNewPage._pageLayout.Clone();
				}
			}

			// _document is not copied, so a clone has no document until SetDocument is called.
			base.AssignFrom(source);
		}

		#region public members

		/// <summary>
		/// Gets information about the page layout.
		/// </summary>
		/// <remarks>
		/// <see cref="PageLayout"/> contains information about orientation, margins, columns
		/// and some other things that determine the layout of the next pages.
		/// </remarks>
		public PageLayout PageLayout
		{
			get
			{
				return _pageLayout;
			}
			set
			{
				_pageLayout = value;
				if (_pageLayout != null)
				{
					// _document may still be null here if SetDocument has not run yet.
					_pageLayout.SetDocument(_document);
				}
			}
		}

		/// <summary>
		/// The PageDirectionEnum value, which determines the direction in which
		/// pages should follow each other.
		/// </summary>
		public PageDirectionEnum Direction
		{
			get
			{
				return _direction;
			}
			set
			{
				_direction = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the flow of blocks
		/// continues in a deeper page context (when stacking blocks and page rules are used)
		/// or in the original context as in prior versions of C1PrintDocument (see <see cref="C1StackPanel.StackingRules"/>).
		/// </summary>
		/// <remarks>
		/// When set to true, blocks belonging to a LayoutChangeNewPage can only be stacked inside
		/// other blocks belonging to the same LayoutChangeNewPage. The first block that doesn’t fit on the page
		/// triggers a LayoutChangeNewPage (of the same kind), which then becomes the context for subsequent blocks.
		/// This context defines both the page layout as well as the margins to be taken into account for stacking.
		/// Ending the pages triggers returning one or more blocks to the previous context.
		/// </remarks>
		public bool Nested
		{
			get
			{
				return _nested;
			}
			set
			{
				_nested = value;
			}
		}

		internal override void RefreshHeaderFooter()
		{
			if (_pageLayout == null)
				return;

			if (_pageLayout.PageHeader != null)
			{
				_pageLayout.PageHeader.ResetLayout();
			}

			if (_pageLayout.PageFooter != null)
			{
				_pageLayout.PageFooter.ResetLayout();
			}
		}

		/// <summary>
		/// Example: Default with BlockTopToBottom gives true; Horizontal gives false whatever the
		/// stacking rules.
		/// </summary>
		internal static bool IsVerticalStacking(PageDirectionEnum direction, StackingRulesEnum stackingRules)
		{
			//page direction default means "do as stacking rules are"
			return direction != PageDirectionEnum.Default ? direction == PageDirectionEnum.Vertical : stackingRules == StackingRulesEnum.BlockTopToBottom;

		}

		#endregion
	}
}
