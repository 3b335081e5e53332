/*
 * Defines the abstract base for items hosted by a ribbon control: each item is a Component whose
 * own fields hold its place in a tree (owner, owning collection, hosting control), while most
 * property values, event handlers and the header live in a SharedItem that linked copies made by
 * Clone also reference. Because properties delegate to SharedItem, a change made through one copy
 * shows in every copy, and equality, hashing and Site follow the same sharing. SetOwner passes the
 * owner's control to SetRibbonControl, which passes it on to the child collections, and visibility
 * changes spread downward through UpdateParentVisible. Create, LoadXmlAttributes and
 * SaveXmlAttributes handle the XML form shared by all item types, and Detach and Dispose undo the
 * links.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using C1.Framework;
using C1.Win.Ribbon.Localization;

namespace C1.Win.Ribbon
{
	/// <summary>
	/// Base for every ribbon item; subclasses supply the element and defaults through
	/// InitializeItem and InitializeDefaults, and may expose child lists through GetItems and
	/// GetElements.
	/// </summary>
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	[Designer("C1.Win.Ribbon.Design.RibbonItemDesigner")]
	public abstract class RibbonItem : Component, IRibbonItem, ISupportDpi
	{
		/// <summary>
		/// Hosting control; changed only through SetRibbonControl, and cleared to null only on a
		/// copy made by Clone.
		/// </summary>
		private IRibbonControl m_ribbonControl = null;
		/// <summary>
		/// Set once by Detach so that a later Detach or Dispose does not remove the element from
		/// SharedItem a second time.
		/// </summary>
		private bool m_detached;

		internal abstract void InitializeItem();
		internal abstract void InitializeDefaults();

		/// <summary>
		/// Runs the three setup steps in a fixed order: the element first, then default values,
		/// then the OnInitialized hook; Clone repeats InitializeItem and OnInitialized in the same
		/// order for a copy.
		/// </summary>
		internal RibbonItem()
		{
			InitializeItem();
			InitializeDefaults();
			OnInitialized();
		}

		/// <summary>
		/// Unregisters the element from the designer of the current control, lets subclasses react
		/// through OnDetaching, then removes this copy's element from SharedItem; repeated calls do
		/// nothing.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Detach()
		{
			if (!m_detached)
			{
				if (RibbonControl != null)
				{
					IRibbonClientDesigner cd = RibbonControl.ClientDesigner;

					if (cd != null)
						cd.RemoveFloatieOwner(XRibbonElement);
				}

				OnDetaching();
				SharedItem.RemoveElement(XRibbonElement);
				m_detached = true;
			}
		}

		/// <summary>
		/// Detaches first, then lets the container release the site, and finally removes the item
		/// from its owner's lists, disposes its element and drops SharedItem; the IsDisposed check
		/// makes a second call skip that last part.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Detach();

			// The container clears Site during base.Dispose. This copy alone gives up its site;
			// the other linked copies keep theirs.
			var shared = SharedItem;

			if (shared != null)
				shared.IsDetaching = true;

			base.Dispose(disposing);

			if (shared != null)
				shared.IsDetaching = false;

			// Detach above is guarded by its own flag, so a repeated Dispose runs only the base
			// call and exits here.
			if (IsDisposed == false)
			{
				if (disposing)
				{
					// Remove from its collection.
					if (ItemOwner != null)
					{
						// Searches Items, then ExtraItems, then RightPaneItems, and removes the
						// item from the first list that holds this exact reference; a null list
						// leaves index at -1 and moves on to the next.
						int index = -1;
						RibbonItemCollectionBase rc = ItemOwner.GetItems(ItemListType.Items);

						if (rc != null)
							index = rc.IndexOfRef(this);

						if (index >= 0)
							rc.RemoveAtCore(index);
						else
						{
							rc = ItemOwner.GetItems(ItemListType.ExtraItems);

							if (rc != null)
								index = rc.IndexOfRef(this);

							if (index >= 0)
								rc.RemoveAtCore(index);
							else
							{
								rc = ItemOwner.GetItems(ItemListType.RightPaneItems);

								if (rc != null)
									index = rc.IndexOfRef(this);

								if (index >= 0)
									rc.RemoveAtCore(index);
							}
						}
					}

					// SharedItem is set to null only after the element is disposed; afterwards the
					// property getters that read SharedItem cannot be used on this copy, while the
					// event remove accessors check for null.
					XRibbonElement.Dispose();
					SharedItem = null;
				}

				IsDisposed = true;
			}
		}

		internal virtual void OnInitialized()
		{
		}

		internal virtual void OnDetaching()
		{
		}

		public virtual void ClearCollectionsOnDesignSurface(IRibbonClientDesigner cd)
		{
		}

		internal virtual void CopyStateFrom(RibbonItem a)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void InitializeNew(RibbonItemCollection collection)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string GetCollectionEditorDisplayText()
		{
			return null;
		}

		/// <summary>
		/// An item with no hosting control counts as initializing, like a control that is still
		/// being set up.
		/// </summary>
		bool IRibbonItem.Initializing
		{
			get
			{ 
				return RibbonControl == null || RibbonControl.Initializing; 
			}
		}

		string IRibbonItem.Name
		{
			get
			{
				return Name;
			}
		}

		IRibbonControl IRibbonItem.RibbonControl
		{
			get
			{
				return RibbonControl;
			}
			set
			{
				SetRibbonControl(value);
			}
		}

		/// <summary>
		/// True when SharedItem is absent; otherwise the item must be visible itself and SharedItem
		/// must report it as visible in the ribbon.
		/// </summary>
		bool IRibbonItem.ParentVisible
		{
			get
			{
				return SharedItem == null || (Visible && SharedItem.IsVisibleInRibbon);
			}
		}

        void IRibbonItem.OnParentVisibleUpdated()
        {
            UpdateParentVisible();
        }

        IRibbonItem IRibbonItem.Owner
		{
			get
			{
				return ItemOwner;
			}
		}

		/// <summary>
		/// Collections of another type than RibbonItemCollectionBase arrive here as a null typed
		/// owner.
		/// </summary>
		void IRibbonItem.SetOwner(IRibbonItem value, CollectionBase typedOwner)
		{
			SetOwner(value, typedOwner as RibbonItemCollectionBase);
		}

		/// <summary>
		/// A null owner clears the owner fields but keeps the current RibbonControl, since
		/// SetRibbonControl is only called for a non-null owner.
		/// </summary>
		internal virtual void SetOwner(IRibbonItem ribbonOwner, RibbonItemCollectionBase typedOwner)
		{
			ItemOwner = ribbonOwner;
			OwnerCollection = typedOwner;

			if (ribbonOwner != null)
				SetRibbonControl(ribbonOwner.RibbonControl);

            UpdateParentVisible();
        }

		RibbonItemTypeCode IRibbonItem.TypeCode
		{
			get
			{
				return GetTypeCode();
			}
		}

		C1.Framework.Element IRibbonItem.ThisElement
		{
			get
			{
				return XRibbonElement;
			}
		}

		string IRibbonItem.TextLabel
		{
			get
			{
				return GetTextLabel();
			}
		}

		RibbonItemCollectionBase IRibbonItem.GetItems(ItemListType listType)
		{
			return GetItems(listType);
		}

		ElementList IRibbonItem.GetElements(ItemListType listType)
		{
			return GetElements(listType);
		}

		Type[] IRibbonItem.GetEditorNewItemTypes(ItemListType listType)
		{
			return GetEditorNewItemTypes(listType);
		}

		bool IRibbonItem.IsValidItem(IRibbonItem value, ItemListType listType)
		{
			return IsValidItem(value, listType);
		}

		string IRibbonItem.GetEditorCaption(ItemListType listType)
		{
			return GetEditorCaption(listType);
		}

		/// <summary>
		/// Returns true only when the control actually changes; a null argument or the same control
		/// returns false and leaves everything as it was.
		/// </summary>
		internal virtual bool SetRibbonControl(IRibbonControl ribbonControl)
		{
			if (ribbonControl != null)
			{
				// Before moving to a new control, the element is removed from the old control's
				// designer so that only one designer has it.
				if (RibbonControl != null)
				{
					if (RibbonControl == ribbonControl)
						return false;
					else
					{
						IRibbonClientDesigner cd = RibbonControl.ClientDesigner;

						if (cd != null)
							cd.RemoveFloatieOwner(XRibbonElement);
					}
				}

				RibbonControl = ribbonControl;
				IRibbonClientDesigner cd2 = ribbonControl.ClientDesigner;

				if (cd2 != null)
					cd2.AddItemFloatieOwner(this);

				// The element state is reset only outside initialization; during initialization
				// the reset is skipped.
				if (!RibbonControl.Initializing)
					XRibbonElement.ResetState();

				// Passes the new control to each of the three child lists, so a whole subtree
				// follows its root.
				RibbonItemCollectionBase items = GetItems(ItemListType.Items);
				if (items != null)
					items.OnRibbonControlChanged(RibbonControl);

				items = GetItems(ItemListType.RightPaneItems);
				if (items != null)
					items.OnRibbonControlChanged(RibbonControl);

				items = GetItems(ItemListType.ExtraItems);
				if (items != null)
					items.OnRibbonControlChanged(RibbonControl);

				return true;
			}

			return false;
		}


		internal virtual RibbonItemTypeCode GetTypeCode()
		{
			return RibbonItemTypeCode.Abstract;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual RibbonItemCollectionBase GetItems(ItemListType listType)
		{
			return null;
		}

		internal virtual ElementList GetElements(ItemListType listType)
		{
			return null;
		}

		internal virtual Type[] GetEditorNewItemTypes(ItemListType listType)
		{
			return null;
		}

		internal virtual bool IsValidItem(IRibbonItem value, ItemListType listType)
		{
			return true;
		}

		internal virtual string GetEditorCaption(ItemListType listType)
		{
			return null;
		}

		internal virtual string GetTextLabel()
		{
			return string.Empty;
		}

		bool IRibbonItem.SupportTabIndex => true;

        /// <summary>
        /// Builds an empty item from the XML element name and sets only its Name from the "id"
        /// attribute (empty when missing); the caller loads the rest through Load.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public static RibbonItem Create(XmlNode nd, ISupportDeserialization rc)
		{
			RibbonItem item;

			switch (nd.Name)
			{
				case "backstageViewTab":
					item = new BackstageViewTab();
					break;
				case "button":
					item = new RibbonButton();
					break;
				case "checkBox":
					item = new RibbonCheckBox();
					break;
				case "radioButton":
					item = new RibbonRadioButton();
					break;
				case "colorPicker":
					item = new RibbonColorPicker();
					break;
				case "colorPickerItem":
					item = new RibbonColorPickerItem();
					break;
				case "comboBox":
					item = new RibbonComboBox();
					break;
				case "datePicker":
					item = new RibbonDatePicker();
					break;
				case "editBox":
					item = new RibbonEditBox();
					break;
				case "fontComboBox":
					item = new RibbonFontComboBox();
					break;
				case "gallery":
					item = new RibbonGallery();
					break;
				case "galleryItem":
					item = new RibbonGalleryItem();
					break;
				case "labelControl":
					item = new RibbonLabel();
					break;
				case "listItem":
					item = new RibbonListItem();
					break;
				case "menu":
					item = new RibbonMenu();
					break;
				case "numericBox":
					item = new RibbonNumericBox();
					break;
				case "progressBar":
					item = new RibbonProgressBar();
					break;
				case "separator":
					item = new RibbonSeparator();
					break;
				case "splitButton":
					item = new RibbonSplitButton();
					break;
				case "textBox":
					item = new RibbonTextBox();
					break;
				case "timePicker":
					item = new RibbonTimePicker();
					break;
				case "toggleButton":
					item = new RibbonToggleButton();
					break;
				case "toggleGroup":
					item = new RibbonToggleGroup();
					break;
				case "toolBar":
					item = new RibbonToolBar();
					break;
				case "trackBar":
					item = new RibbonTrackBar();
					break;
				default:
					// Names not in the table are offered to the deserializer through
					// RaiseControlHostFromXml so that a handler can supply a control host; with a
					// null rc nothing is asked.
					ControlHostFromXmlNodeEventArgs e = new ControlHostFromXmlNodeEventArgs(nd);

					if (rc != null)
						rc.RaiseControlHostFromXml(e);

					item = e.ControlHost;

					// If no handler filled ControlHost, the load fails with an ArgumentException
					// that includes the unknown element name.
					if (item == null)
						throw new ArgumentException(string.Format(Localization.Strings.MiscStrings.UnknownItemType, nd.Name));

					break;
			}

			item.Name = XmlUtil.Read(nd, "id", string.Empty);
			return item;
		}

		/// <summary>
		/// Reads the attributes common to all items, each with the same default that
		/// SaveXmlAttributes writes it with.
		/// </summary>
		internal void LoadXmlAttributes(XmlNode node)
		{
			string tag = XmlUtil.Read(node, "tag", string.Empty);

			// An empty or missing tag leaves the current Tag unchanged instead of setting it to an
			// empty string.
			if (0 < tag.Length)
				Tag = tag;

			ToolTip = XmlUtil.Read(node, "toolTip", string.Empty);
			TabIndex = XmlUtil.Read(node, "tabIndex", 0);
			Description = XmlUtil.Read(node, "description", string.Empty);
			Visible = XmlUtil.Read(node, "visible", true);
			Enabled = XmlUtil.Read(node, "enabled", true);
			ShowInSimplified = XmlUtil.Read(node, "showInSimplified", true);
			CanBeAddedToQat = XmlUtil.Read(node, "canBeAddedToQat", true);
			// The string written by SaveXmlAttributes through ToString is parsed back here; a name
			// that is not a SupportedGroupSizing member makes Enum.Parse throw, and a missing
			// attribute means Any.
			tag = XmlUtil.Read(node, "supportedGroupSizing", string.Empty);

			if (0 < tag.Length)
				SupportedGroupSizing = (SupportedGroupSizing)Enum.Parse(typeof(SupportedGroupSizing), tag);
			else
				SupportedGroupSizing = SupportedGroupSizing.Any;

			// Set the QAT index as the last steps. 
			if (XRibbonElement.CanBeAddedToQat)
			{
				// QAT links are rebuilt only for a C1Ribbon that is loading XML; any other control
				// or load path skips them.
				C1Ribbon ribbon = RibbonControl as C1Ribbon;
				if (ribbon != null && ribbon.IsLoadingXml)
				{
					int qatIndex = XmlUtil.Read(node, "qatIndex", -1);
					int hotIndex = XmlUtil.Read(node, "hotIndex", -1);

					// Priority keeps the QAT position in the low 16 bits and the hot position
					// above them: qatIndex 3 with hotIndex 2 gives 3 | (2 << 16) = 131075,
					// hotIndex 2 alone gives 131072, and qatIndex 3 alone gives 3.
					if (qatIndex >= 0)
					{
						ribbon.Qat.ItemLinks.Add(this);

						if (hotIndex < 0)
						{
							SharedItem.Priority = qatIndex;
						}
						else
						{
							ribbon.Qat.HotItemLinks.Add(this);
							SharedItem.Priority = qatIndex | (hotIndex << 16);
						}
					}
					else if (hotIndex >= 0)
					{
						ribbon.Qat.HotItemLinks.Add(this);
						SharedItem.Priority = (hotIndex << 16);
					}
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Load(XmlNode node, ISupportDeserialization rc)
		{
		}

		/// <summary>
		/// Writes the common attributes that LoadXmlAttributes reads back.
		/// </summary>
		internal void SaveXmlAttributes(XmlWriter writer)
		{
			XmlUtil.Write(writer, "id", Name, string.Empty);

			// Tag is written only when it holds a string; a Tag of any other type is not saved.
			if (Tag is string)
				XmlUtil.Write(writer, "tag", (string)Tag, string.Empty);

			XmlUtil.Write(writer, "toolTip", ToolTip, string.Empty);
			XmlUtil.Write(writer, "tabIndex", TabIndex, 0);
			XmlUtil.Write(writer, "description", Description, string.Empty);
			XmlUtil.Write(writer, "visible", Visible, true);
			XmlUtil.Write(writer, "enabled", Enabled, true);
			XmlUtil.Write(writer, "showInSimplified", ShowInSimplified, true);
			XmlUtil.Write(writer, "canBeAddedToQat", CanBeAddedToQat, true);

			// Any is the value LoadXmlAttributes assumes when the attribute is missing, so only
			// other values are written.
			if (SupportedGroupSizing != SupportedGroupSizing.Any)
				writer.WriteAttributeString("supportedGroupSizing", SupportedGroupSizing.ToString());

			// Records the item's positions in Qat.Items and Qat.MenuItems, passing -1 as the
			// default; loading turns them back into links plus a packed Priority.
			if (XRibbonElement.CanBeAddedToQat)
			{
				C1Ribbon ribbon = RibbonControl as C1Ribbon;

				if (ribbon != null)
				{
					XmlUtil.Write(writer, "qatIndex", ((RibbonItemCollectionBase)ribbon.Qat.Items).IndexOf(this), -1);
					XmlUtil.Write(writer, "hotIndex", ((RibbonItemCollectionBase)ribbon.Qat.MenuItems).IndexOf(this), -1);
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Save(XmlWriter writer)
		{
		}

		/// <summary>
		/// Copies that share one SharedItem are equal, so an item and its Clone compare equal;
		/// without a SharedItem, reference equality applies.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (SharedItem == null)
				return base.Equals(obj);

			RibbonItem item = obj as RibbonItem;
			return item != null && SharedItem == item.SharedItem;
		}

		/// <summary>
		/// object.Equals handles null operands and same references first, then calls the Equals
		/// override, so two linked copies are == as well.
		/// </summary>
		public static bool operator == (RibbonItem item1, RibbonItem item2)
		{
			return object.Equals(item1, item2);
		}

		public static bool operator != (RibbonItem item1, RibbonItem item2)
		{
			return !object.Equals(item1, item2);
		}

		/// <summary>
		/// Hashes through SharedItem whenever Equals does, keeping equal copies in the same hash
		/// bucket.
		/// </summary>
		public override int GetHashCode()
		{
			if (SharedItem != null)
				return SharedItem.GetHashCode();

			return base.GetHashCode();
		}

		[Localization.C1Category("Behavior")]
		[Localization.C1Description("TabIndex", "Gets or sets the tab order of the item within its container.")]
		public virtual int TabIndex
		{
			get
			{
				return ((Element)XRibbonElement).TabIndex;
			}
			set
			{
				((Element)XRibbonElement).TabIndex = value;
			}
		}

		[Localization.C1Category("Behavior")]
		[Localization.C1Description("TabStop", "Gets or sets a value indicating whether the user can give the focus to this item using the TAB key.")]
		[DefaultValue(true)]
		public virtual bool TabStop
		{
			get
			{
				return XRibbonElement.TabStop;
			}
			set
			{
				XRibbonElement.TabStop = value;
			}
		}

		/// <summary>
		/// Stored in SharedItem.Visible; the item's own Visible property is stored in
		/// SharedItem.AllowOverflow.
		/// </summary>
		[Localization.C1Category("Behavior")]
		[Localization.C1Description("RibbonItem.ShowInSimplified", "The value indicating whether this RibbonItem can be shown in a simplified view.")]
		[DefaultValue(true)]
		public virtual bool ShowInSimplified
		{
			get
			{
				return SharedItem.Visible;
			}
			set
			{
				SharedItem.Visible = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDisposed
		{
			get;
			private set;
		}

		/// <summary>
		/// Assigning a site sets it on every linked copy; IsDetaching marks the pass so that each
		/// copy's own setter only sets its base site instead of starting the loop again.
		/// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				if (SharedItem == null ||
					SharedItem.IsDetaching)
				{
					base.Site = value;
					return;
				}

				SharedItem.IsDetaching = true;

				foreach (XRibbonElement element in SharedItem.SyncElements)
					((RibbonItem)element.RibbonItem).Site = value;

				SharedItem.IsDetaching = false;
			}
		}

		/// <summary>
		/// Uses the designer site's name when the item is sited and SharedItem.Header otherwise,
		/// but the setter always writes Header.
		/// </summary>
		[Browsable(false)]
		public string Name
		{
			get
			{
				if (Site == null)
					return SharedItem.Header;

				return Site.Name;
			}
			set
			{
				SharedItem.Header = value;
			}
		}

		/// <summary>
		/// ShouldSerializeName and ShouldSerializeID are exact opposites, so the designer writes
		/// the header through one of them: through ID only when a control is present and uses
		/// PermanentIDs.
		/// </summary>
		protected bool ShouldSerializeName()
		{
			return RibbonControl == null || !RibbonControl.PermanentIDs;
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string ID
		{
			get
			{
				return SharedItem.Header;
			}
			set
			{
				SharedItem.Header = value;
			}
		}

		protected bool ShouldSerializeID()
		{
			return RibbonControl != null && RibbonControl.PermanentIDs;
		}

		/// <summary>
		/// Stored in SharedItem.ShowCaption; the QAT steps in LoadXmlAttributes and
		/// SaveXmlAttributes check XRibbonElement.CanBeAddedToQat instead.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(true)]
		public virtual bool CanBeAddedToQat
		{
			get
			{
				return SharedItem.ShowCaption;
			}
			set
			{
				SharedItem.ShowCaption = value;
			}
		}

		/// <summary>
		/// Stored in SharedItem.KeyTip.
		/// </summary>
		[Localization.C1Category("Appearance")]
		[Localization.C1Description("RibbonItem.Description", "Gets or sets the description for this RibbonItem.")]
		[Localizable(true), DefaultValue("")]
		public virtual string Description
		{
			get
			{
				return SharedItem.KeyTip;
			}
			set
			{
				SharedItem.KeyTip = value;
			}
		}

		[Localization.C1Category("Appearance")]
		[Localization.C1Description("RibbonItem.SupportedGroupSizing", "Imposes a restriction on sizing the item when it appears on a RibbonGroup.")]
		[DefaultValue(SupportedGroupSizing.Any)]
		public virtual SupportedGroupSizing SupportedGroupSizing
		{
			get
			{
				return SharedItem.GroupSizing;
			}
			set
			{
				SharedItem.GroupSizing = value;
			}
		}

		[Localization.C1Category("Behavior")]
		[Localization.C1Description("RibbonItem.ToolTip", "Gets or sets the ToolTip string.")]
		[Localizable(true)]
		[Editor("C1.Win.Ribbon.Design.ToolTipEditor", typeof(UITypeEditor))]
		public virtual string ToolTip
		{
			get
			{
				return SharedItem.ToolTip;
			}
			set
			{
				SharedItem.ToolTip = value;
			}
		}

		protected virtual bool ShouldSerializeToolTip()
		{
			return !string.IsNullOrEmpty(ToolTip);
		}

		protected virtual void ResetToolTip()
		{
			ToolTip = string.Empty;
		}

		/// <summary>
		/// The setter repaints the hosting control only when the item is not suspended, which
		/// covers having no control, initialization, detach and disposal.
		/// </summary>
		[Localization.C1Category("Behavior")]
		[Localization.C1Description("RibbonItem.Enabled", "Gets or sets whether this RibbonItem is enabled.")]
		[DefaultValue(true)]
		public virtual bool Enabled
		{
			get
			{
				return SharedItem.Enabled;
			}
			set
			{
				SharedItem.Enabled = value;

				if (!IsSuspended)
					((Control)RibbonControl).Invalidate();
			}
		}

		/// <summary>
		/// Stored in SharedItem.AllowOverflow; setting the value it already has does nothing, and a
		/// real change updates parent visibility down the subtree.
		/// </summary>
		[Localization.C1Category("Behavior")]
		[Localization.C1Description("RibbonItem.Visible", "Gets or sets whether this RibbonItem is visible.")]
		[DefaultValue(true)]
		public virtual bool Visible
		{
			get
			{
				return SharedItem.AllowOverflow;
			}
			set
			{
				if (Visible != value)
				{
					SharedItem.AllowOverflow = value;
					UpdateParentVisible();
				}
			}
		}

		/// <summary>
		/// Shared by all linked copies; the string converter lets the designer edit it as text, and
		/// only string values are saved to XML.
		/// </summary>
		[Localization.C1Category("Data")]
		[Localization.C1Description("RibbonItem.Tag", "User-defined data associated with the RibbonItem.")]
		[TypeConverter(typeof(StringConverter))]
		[DefaultValue(null)]
		public object Tag
		{
			get
			{
				return SharedItem.Tag;
			}
			set
			{
				SharedItem.Tag = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control OwnerControl
		{
			get
			{
				return RibbonControl as Control;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public C1Ribbon Ribbon
		{
			get
			{
				return RibbonControl as C1Ribbon;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public C1StatusBar StatusBar
		{
			get
			{
				return RibbonControl as C1StatusBar;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Parent
		{
			get
			{
				return ItemOwner;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonItemCollectionBase OwnerCollection
		{
			get;
			private set;
		}

		/// <summary>
		/// Goes through Group, which searches all linked copies, and returns that group's tab, or
		/// null when no group is found.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTab Tab
		{
			get
			{
				RibbonGroup group = Group;

				if (group != null)
					return group.TabDirect;

				return null;
			}
		}

		/// <summary>
		/// Like Tab but uses only this copy's own owner chain.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public RibbonTab TabDirect
		{
			get
			{
				RibbonGroup group = GroupDirect;

				if (group != null)
					return group.TabDirect;

				return null;
			}
		}

		/// <summary>
		/// For each linked copy in turn, walks up its owners and keeps the outermost RibbonGroup
		/// found; a copy under a RibbonQat yields nothing, and when no copy yields a group the
		/// result is GroupDirect.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonGroup Group
		{
			get
			{
				if (SharedItem != null)
				{
					foreach (XRibbonElement element in SharedItem.SyncElements)
					{
						RibbonGroup group = null;

						// The loop keeps going after a match, so a group nested inside another
						// group is replaced by the outer one.
						for (IRibbonItem owner = element.RibbonItem.Owner; owner != null; owner = owner.Owner)
						{
							if (owner is RibbonGroup)
								group = (RibbonGroup)owner;

							if (owner is RibbonQat)
							{
								group = null;
								break;
							}
						}

						if (group != null)
							return group;
					}
				}

				return GroupDirect;
			}
		}

		/// <summary>
		/// Returns the nearest RibbonGroup above this copy, or null; unlike Group it does not skip
		/// owners below a RibbonQat.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public RibbonGroup GroupDirect
		{
			get
			{
				RibbonGroup group = null;

				for (IRibbonItem owner = ItemOwner; owner != null; owner = owner.Owner)
				{
					group = (owner as RibbonGroup);

					if (group != null)
						break;
				}

				return group;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public IRibbonControl RibbonControl
		{
			get { return m_ribbonControl; }
			private set { m_ribbonControl = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public IRibbonItem ItemOwner
		{
			get;
			private set;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public XRibbonElement XRibbonElement
		{
			get;
			set;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public SharedItem SharedItem
		{
			get;
			set;
		}

		/// <summary>
		/// True while there is no hosting control, while the control is initializing, or after
		/// Detach or Dispose; repaints and ribbon notifications are skipped while it holds.
		/// </summary>
		internal bool IsSuspended
		{
			get
			{
				return RibbonControl == null || RibbonControl.Initializing || m_detached || IsDisposed;
			}
		}

		/// <summary>
		/// Handlers are kept on SharedItem, so a handler added through one copy also fires for its
		/// linked copies; removal checks for null because Dispose sets SharedItem to null.
		/// </summary>
		[Localization.C1Category("Mouse")]
		[Localization.C1Description("RibbonItem.MouseEnter", "Fires when the mouse enters the item.")]
		public event EventHandler MouseEnter
		{
			add
			{
				SharedItem.MouseEntered += value;
			}
			remove
			{
				if (SharedItem != null)
					SharedItem.MouseEntered -= value;
			}
		}

		/// <summary>
		/// Reads the handler stored on SharedItem and calls it with this copy as the sender.
		/// </summary>
		protected virtual void OnMouseEnter(EventArgs e)
		{
			var eh = SharedItem.GetMouseEnterHandler();

			if (eh != null)
				eh(this, e);
		}

		/// <summary>
		/// Does nothing once disposed; otherwise calls the handler and then notifies the hosting
		/// control, which NotifyRibbonEvent skips while suspended.
		/// </summary>
		internal void RaiseMouseEnter()
		{
			if (IsDisposed == false)
			{
				OnMouseEnter(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.MouseEnter);
			}
		}

		[Localization.C1Category("Mouse")]
		[Localization.C1Description("RibbonItem.MouseLeave", "Fires when the mouse leaves the item.")]
		public event EventHandler MouseLeave
		{
			add
			{
				SharedItem.MouseLeft += value;
			}
			remove
			{
				if (SharedItem != null)
					SharedItem.MouseLeft -= value;
			}
		}

		protected virtual void OnMouseLeave(EventArgs e)
		{
			var eh = SharedItem.GetMouseLeaveHandler();

			if (eh != null)
				eh(this, e);
		}

		internal void RaiseMouseLeave()
		{
			if (IsDisposed == false)
			{
				OnMouseLeave(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.MouseLeave);
			}
		}

		int ISupportDpi.LogicalToDeviceUnits(int value)
		{
			return LogicalToDevice(value);
		}

		Size ISupportDpi.LogicalToDeviceUnits(Size value)
		{
			return ((ISupportDpi)RibbonControl).LogicalToDeviceUnits(value);
		}

		void ISupportDpi.ScaleBitmapLogicalToDevice(ref Bitmap bitmap)
		{
			RibbonControl.ScaleBitmapLogicalToDevice(ref bitmap);
		}

		Thickness ISupportDpi.LogicalToDeviceUnits(int left, int top, int right, int bottom)
		{
			return ((ISupportDpi)RibbonControl).LogicalToDeviceUnits(left, top, right, bottom);
		}

		Thickness ISupportDpi.LogicalToDeviceThickness(Thickness value)
		{
			return RibbonControl.LogicalToDeviceThickness(value);
		}

		/// <summary>
		/// With no hosting control the logical value is returned unscaled, so 16 stays 16; the
		/// other ISupportDpi members call RibbonControl without such a check.
		/// </summary>
		internal int LogicalToDevice(int value)
		{
			if (RibbonControl == null)
				return value;

			return ((ISupportDpi)RibbonControl).LogicalToDeviceUnits(value);
		}

		/// <summary>
		/// Compares the computed parent visibility with the value stored on SharedItem and acts
		/// only when they differ, which ends the walk down the tree once a branch is already up to
		/// date.
		/// </summary>
		private void UpdateParentVisible()
		{
			bool parentVisible = ((IRibbonItem)this).ParentVisible;

			if (SharedItem.IsGroupVisible != parentVisible)
			{
				// Child lists are updated before the new value is stored with SetGroupVisible.
				RibbonItemCollectionBase items = GetItems(ItemListType.Items);

				if (items != null)
					items.UpdateParentVisible();

				items = GetItems(ItemListType.RightPaneItems);

				if (items != null)
					items.UpdateParentVisible();

				items = GetItems(ItemListType.ExtraItems);

				if (items != null)
					items.UpdateParentVisible();

				SharedItem.SetGroupVisible(parentVisible);
			}
		}

		/// <summary>
		/// Makes a linked copy: MemberwiseClone copies the SharedItem reference, so the copy shares
		/// values, handlers and equality with this item but gets its own element and no owner,
		/// collection or control.
		/// </summary>
		internal virtual RibbonItem Clone()
		{
			RibbonItem item = (RibbonItem)MemberwiseClone();

			// These per-copy links are cleared so that the copy joins a tree only through a later
			// SetOwner.
			item.ItemOwner = null;
			item.OwnerCollection = null;
			item.RibbonControl = null;
			item.IsDisposed = false;
			// InitializeItem runs before item.XRibbonElement is passed to ApplyToElement, and
			// CopyStateFrom runs last so that subclasses copy their own state after
			// initialization.
			item.InitializeItem();
			SharedItem.ApplyToElement(item.XRibbonElement);
			item.OnInitialized();
			item.CopyStateFrom(this);

			// IsDetaching is set while the site is assigned, so only the new copy's base site is
			// set and the site is not reassigned on every linked copy.
			if (Site != null)
			{
				SharedItem.IsDetaching = true;
				item.Site = Site;
				SharedItem.IsDetaching = false;
			}
			return item;
		}

		/// <summary>
		/// Forwards the event to the hosting control unless the item is suspended, which also
		/// covers a missing control.
		/// </summary>
		internal void NotifyRibbonEvent(RibbonEventType type)
		{
			if (!IsSuspended)
				RibbonControl.RaiseRibbonEvent(this, type);
		}

		IContainer IRibbonItem.Container
		{
			get
			{
				return Container;
			}
		}
	}
}
