using System;
using System.Xml;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Windows.Automation.Provider;
using C1.Framework;
using C1.Win.Localization;
using C1.Win.Ribbon.Localization;
using C1.Util.Licensing;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;

namespace C1.Win.Ribbon
{
	/// <summary>
	/// Represents a ribbon tab.
	/// </summary>
	[
	DesignTimeVisible(false),
	ToolboxItem(false),
	Designer("C1.Win.Ribbon.Design.RibbonTabDesigner")
	]
	public class RibbonTab : System.ComponentModel.Component, IRibbonItem, ISupportDpi, ISupportUiaContainer, IUiaSelectionItemProvider
	{
		#region Ctors
		/// <summary>
		/// Creates a default instance of the class.
		/// </summary>
		public RibbonTab()
			: this(string.Empty)
		{
		}

		/// <summary>
		/// Creates an instance of the class.
		/// </summary>
		/// <param name="text">Text.</param>
		public RibbonTab(string text)
		{
			_xTab = new XRibbonTab(this);
			_groups = new RibbonGroupCollection(this);

			Text = text;
		}

		internal void ReleaseGroups()
		{
			// Runs at most once per instance: Dispose and any other caller share the _cleared
			// flag, so the groups are never disposed twice.
			if (!_cleared)
			{
				if (_rc != null)
				{
					// The floatie owner is detached before the groups go away, so the client
					// designer keeps no reference to this tab's element.
					IRibbonClientDesigner cd = _rc.ClientDesigner;

					if (cd != null)
						cd.RemoveFloatieOwner(_xTab);
				}

				_groups.ClearAndDisposeGroups();

				_cleared = true;
			}
		}

		/// <summary>
		/// Releases all resources used by the instance and its children.
		/// </summary>
		/// <param name="disposing">Determines whether to release managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Groups are released before base.Dispose, while the tab still holds its ribbon
			// control and element.
			if (disposing)
				ReleaseGroups();

			base.Dispose(disposing);

			// Base disposal always runs, but the removal and cleanup below happen only on the
			// first call.
			if (_disposed)
				return;

			if (disposing)
			{
				RibbonTabCollection nc = null;

				// The owning collection depends on the owner type: either the ribbon's own tabs or
				// a contextual tab group's tabs.
				if (_ro is C1Ribbon)
					nc = ((C1Ribbon)_ro).Tabs;
				else if (_ro is RibbonContextualTabGroup)
					nc = ((RibbonContextualTabGroup)_ro).Tabs;

				// Removing the tab from its collection here means the ribbon never keeps a
				// disposed tab.
				if (nc != null && nc.Count > 0)
					nc.Remove(this);

				_xTab.ClearTabContent();
			}

			// Set even when disposing is false, so IsDisposed becomes true on any disposal path.
			_disposed = true;
		}
		#endregion

		#region Reset methods
		/// <summary>
		/// This method is for internal use only and should not be used.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public void InitializeNew()
		{
			Text = Strings.MiscStrings.Tab;
		}
		#endregion

		bool IRibbonItem.Initializing
		{
			get { return IsInitializing; }
		}

		string IRibbonItem.Name
		{
			get { return Name; }
		}

		IRibbonControl IRibbonItem.RibbonControl
		{
			get { return _rc;  }
			set { SetRibbonControl(value);  }
		}

		bool IRibbonItem.ParentVisible
		{
			get
			{
				// A hidden tab reports false at once; otherwise visibility is inherited up the
				// owner chain, and a tab with no owner counts as visible.
				if (!Visible)
					return false;

				return _ro == null ? true : _ro.ParentVisible;
			}
		}

		void IRibbonItem.OnParentVisibleUpdated()
		{
			UpdateVisible();
		}

		IRibbonItem IRibbonItem.Owner
		{
			get { return _ro; }
		}

		void IRibbonItem.SetOwner(IRibbonItem owner, CollectionBase c)
		{
			// The owner and collection are replaced together; OwnerCollection returns whatever
			// collection was passed here.
			_ro = owner;
			_nc = (RibbonTabCollection)c;

			if (owner != null)
			{
				SetRibbonControl(owner.RibbonControl);
			}
			else if (_rc != null)
			{
				IRibbonClientDesigner cd = _rc.ClientDesigner;

				if (cd != null)
					cd.RemoveFloatieOwner(_xTab);
				
				_rc = null;
			}

			// Visibility is recomputed because ParentVisible depends on the new owner.
			UpdateVisible();
		}

		RibbonItemTypeCode IRibbonItem.TypeCode
		{
			get { return RibbonItemTypeCode.Tab; }
		}

		C1.Framework.Element IRibbonItem.ThisElement
		{
			get { return _xTab; }
		}

		string IRibbonItem.TextLabel
		{
			get { return Text; }
		}

		RibbonItemCollectionBase IRibbonItem.GetItems(ItemListType listType)
		{
			return null;
		}
		
		C1.Framework.ElementList IRibbonItem.GetElements(ItemListType listType)
		{
			return null;
		}
		
		Type[] IRibbonItem.GetEditorNewItemTypes(ItemListType listType)
		{
			return null;
		}
		
		bool IRibbonItem.IsValidItem(IRibbonItem item, ItemListType listType)
		{
			return false;
		}

		string IRibbonItem.GetEditorCaption(ItemListType listType)
		{
			return null;
		}

		internal void SetRibbonControl(IRibbonControl rc)
		{
			// A null control is ignored, so SetOwner must handle detaching itself.
			if (rc != null)
			{
				IRibbonClientDesigner cd;

				if (_rc != null)
				{
					// Setting the same control again returns early, so the floatie owner is not
					// registered twice.
					if (_rc == rc)
						return;

					cd = _rc.ClientDesigner;

					if (cd != null)
						cd.RemoveFloatieOwner(_xTab);
				}

				_rc = rc;
				cd = rc.ClientDesigner;

				if (cd != null)
					cd.AddTabFloatieOwner(this);

				// Groups receive the new control only after this tab is registered, so they see
				// the same control.
				_groups.SetRibbonControl(_rc);
			}
		}

		bool IRibbonItem.SupportTabIndex
		{
			get { return true; }
		}

		IContainer IRibbonItem.Container
		{
			get { return Container; }
		}

		#region ISupportDpi interface
		int ISupportDpi.LogicalToDeviceUnits(int value)
		{
			// All DPI conversions go through the ribbon control, so they need the tab to be
			// attached to one.
			return ((ISupportDpi)_rc).LogicalToDeviceUnits(value);
		}
		Size ISupportDpi.LogicalToDeviceUnits(Size value)
		{
			return ((ISupportDpi)_rc).LogicalToDeviceUnits(value);
		}
		void ISupportDpi.ScaleBitmapLogicalToDevice(ref System.Drawing.Bitmap bitmap)
		{
			_rc.ScaleBitmapLogicalToDevice(ref bitmap);
		}
		C1.Framework.Thickness ISupportDpi.LogicalToDeviceUnits(int left, int top, int right, int bottom)
		{
			return ((ISupportDpi)_rc).LogicalToDeviceUnits(left, top, right, bottom);
		}
		C1.Framework.Thickness ISupportDpi.LogicalToDeviceThickness(C1.Framework.Thickness t)
		{
			return _rc.LogicalToDeviceThickness(t);
		}
		#endregion

		#region Load/Save Methods
		/// <summary>
		/// This method is for internal use only and should not be used.
		/// </summary>
		[ 
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public void Load(XmlNode node, IRibbonControl rc)
		{
			// Missing attributes fall back to the same defaults that Save omits, so a
			// save-and-load round trip restores them.
			Text = XmlUtil.Read(node, "text", string.Empty);
			string tag = XmlUtil.Read(node, "tag", string.Empty);
			// An empty tag is not written, so Tag keeps its current value instead of becoming an
			// empty string.
			if (tag.Length > 0)
				Tag = tag;
			KeyTip = XmlUtil.Read(node, "keyTip", string.Empty);
			Visible = XmlUtil.Read(node, "visible", true);
			Clickable = XmlUtil.Read(node, "clickable", true);
			Enabled = XmlUtil.Read(node, "enabled", true);
			ToolTip = XmlUtil.Read(node, "toolTip", string.Empty);
			TabIndex = XmlUtil.Read(node, "tabIndex", 0);

			// Any existing icons are discarded, so the legacy attributes and the iconSet node
			// below fully define the icon set.
			IconSet.Clear();
			C1BitmapIcon ic = new C1BitmapIcon()
			{
				ImageIndex = XmlUtil.Read(node, "smallImageIndex", -1),
				ImageKey = XmlUtil.Read(node, "smallImageKey", string.Empty),
				Source = XmlUtil.ReadImage(node, "image"),
				Size = new Size(16, 16)
			};

			// An index or key refers into the ribbon's small image list. The icon is added only if
			// it has an index, a key, or an embedded image. For example, an index of -1 with an
			// empty key and no image adds nothing.
			bool flag = ic.ImageIndex != -1 || !string.IsNullOrEmpty(ic.ImageKey);
			if (flag)
				ic.ImageList = Ribbon.SmallImageList;
			if (flag || ic.Source != null)
				IconSet.Add(ic);
			// A nested iconSet node is read after the legacy icon, so its entries are added on top
			// of it.
			XmlNode node2 = node.SelectSingleNode("iconSet");
			if (node2 != null)
				IconSet.ReadXml(node2);

			// Existing groups are replaced entirely by the group nodes in the XML.
			_groups.ClearAndDisposeGroups();

			foreach (XmlNode n in node.SelectNodes("group"))
			{
				RibbonGroup g = new RibbonGroup();
				g.Name = XmlUtil.Read(n, "id", string.Empty);
				// Each group is added to the collection before it loads, so it is attached to this
				// tab and its ribbon while reading its own content.
				_groups.Add(g);
				g.Load(n, rc);
			}

			// Raised only after all groups have loaded, so handlers see the complete tab.
			rc.RaiseTabDeserialized(new TabDeserializedEventArgs(this));
		}

		/// <summary>
		/// This method is for internal use only and should not be used.
		/// </summary>
		[ 
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public void Save(XmlWriter writer)
		{
			writer.WriteStartElement("tab");
			XmlUtil.Write(writer, "id", Name, string.Empty);
			XmlUtil.Write(writer, "text", Text, string.Empty);
			// Only string tags are written; other tag types are not saved.
			if(Tag is string)
				XmlUtil.Write(writer, "tag", (string)Tag, string.Empty);
			XmlUtil.Write(writer, "keyTip", KeyTip, string.Empty);
			XmlUtil.Write(writer, "visible", Visible, true);
			XmlUtil.Write(writer, "clickable", Clickable, true);
			XmlUtil.Write(writer, "enabled", Enabled, true);
			XmlUtil.Write(writer, "toolTip", ToolTip, string.Empty);
			XmlUtil.Write(writer, "tabIndex", TabIndex, 0);

			// Groups are written after the icon set, inside the same tab element.
			IconSet.WriteXml(writer, "");

			foreach (RibbonGroup g in _groups)
				g.Save(writer);

			writer.WriteEndElement();
		}
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets or sets the tab order of the item within its container.
		/// </summary>
		[C1Description("RibbonTab.TabIndex"), C1Category("Behavior"),
		Localizable(true)
		]
		public int TabIndex
		{
			get { return XRibbonTab.TabIndex; }
			set { XRibbonTab.TabIndex = value; }
		}
		/// <summary>
		/// Gets or sets a value indicating whether the user can give the focus to this item using the TAB key.
		/// </summary>
		[C1Description("RibbonTab.TabStop"), C1Category("Behavior"),
		DefaultValue(true),
		Localizable(true)
		]
		public bool TabStop
		{
			// Reads and writes the NoTabStop flag, inverting the value.
			get { return !XRibbonTab.GetFlags(C1.Framework.Element.ElementFlags.NoTabStop); }
			set { XRibbonTab.SetFlags(C1.Framework.Element.ElementFlags.NoTabStop, !value); }
		}
		/// <summary>
		/// Gets the parent ribbon component.
		/// </summary>
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public System.ComponentModel.Component Owner
		{
			get
			{
				return _ro as System.ComponentModel.Component;
			}
		}

		/// <summary>
		/// Determines whether the item is disposed.
		/// </summary>
		[Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsDisposed
		{
			get { return _disposed; }
		}

		/// <summary>
		/// Gets or sets the name of the tab.
		/// </summary>
		[Browsable(false)]
		public string Name
		{
			get
			{
				// A sited component (for example, in the designer) reports the site name;
				// otherwise the stored name is used.
				return Site == null ? _name : Site.Name;
			}
			set
			{
				// Null is stored as an empty string, so Name is never null when the tab is not
				// sited.
				_name = value == null ? string.Empty : value;
			}
		}

		/// <summary>
		/// Determines whether the Name property should be serialized.
		/// </summary>
		protected bool ShouldSerializeName()
		{
			// Name and ID are mutually exclusive for serialization: with PermanentIDs only ID is
			// written, otherwise only Name.
			return _rc == null || !_rc.PermanentIDs;
		}

		/// <summary>
		/// Gets or sets the ID of the tab.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public string ID
		{
			// Returns the stored name even when sited, unlike Name.
			get { return _name; }
			set { Name = value; }
		}

		/// <summary>
		/// Determines whether the ID property should be serialized.
		/// </summary>
		protected bool ShouldSerializeID()
		{
			return _rc != null && _rc.PermanentIDs;
		}

		/// <summary>
		/// Gets or sets the text for this tab.
		/// </summary>
		[C1Description("RibbonTab.Text"), C1Category("Appearance"), Localizable(true)
		]
		public string Text
		{
			get { return _xTab.Text; }
			set { _xTab.Text = value; }
		}

		/// <summary>
		/// Determines whether the Text property should be serialized.
		/// </summary>
		protected virtual bool ShouldSerializeText()
		{
			return !string.IsNullOrEmpty(Text);
		}

		/// <summary>
		/// Resets the Text property to its default value.
		/// </summary>
		protected virtual void ResetText()
		{
			Text = string.Empty;
		}

		/// <summary>
		/// Gets or sets the KeyTip providing keyboard access to a ribbon tab.
		/// </summary>
		[
		C1Description("RibbonTab.KeyTip"), C1Category("Behavior"), DefaultValue(""), Localizable(true)
		]
		public string KeyTip
		{
			get { return _xTab.UpperText; }
			set { _xTab.UpperText = value; }
		}

		/// <summary>
		/// User-defined data associated with the RibbonTab.
		/// </summary>
		[C1Description("RibbonTab.Tag"), C1Category("Data"), DefaultValue(null)]
		[TypeConverter(typeof(StringConverter))]
		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		/// <summary>
		/// Gets the icon set.
		/// </summary>
		[C1Description("RibbonTab.IconSet"), C1Category("Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), RefreshProperties(RefreshProperties.Repaint),
		Editor("C1.Win.Ribbon.Design.IconSetEditor", typeof(UITypeEditor))]
		public C1.Framework.IconSet IconSet
		{
			get { return _xTab.Icons; }
		}

		/// <summary>
		/// Gets or sets the ToolTip string.
		/// </summary>
		[C1Description("RibbonTab.ToolTip"), C1Category("Behavior"), Editor("C1.Win.Ribbon.Design.ToolTipEditor", typeof(UITypeEditor))]
		[DefaultValue(""), Localizable(true)]
		public string ToolTip
		{
			get { return _xTab.ToolTipText; }
			set { _xTab.SetToolTip(value); }
		}

		/// <summary>
		/// Specifies whether it is allowed to click this tab.
		/// </summary>
		[C1Description("RibbonTab.Clickable"), C1Category("Behavior"), DefaultValue(true)]
		public bool Clickable
		{
			// Clickable maps to the tab header element's Enabled state. This is separate from the
			// Enabled property, which controls the tab's content.
			get { return _xTab.Enabled; }
			set { _xTab.Enabled = value; }
		}

		/// <summary>
		/// Gets or set whether the contents of this tab are enabled.
		/// </summary>
		[C1Description("RibbonTab.Enabled"), C1Category("Behavior"), DefaultValue(true)]
		public bool Enabled
		{
			get { return _xTab.ContentElement.Enabled; }
			set
			{
				// Skipping unchanged values avoids a needless repaint.
				if (Enabled == value)
					return;

				_xTab.TextElement.Enabled = value;
				_xTab.TabIcon.Enabled = value;
				_xTab.ContentElement.Enabled = value;

				// Casts the ribbon control to Control, which is only reached when the tab is
				// attached and not initializing.
				if (!IsInitializing)
					((Control)_rc).Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets whether this tab is visible.
		/// </summary>
		[C1Description("RibbonTab.Visible"), C1Category("Behavior"), DefaultValue(true)]
		public bool Visible
		{
			// Visible is stored in the element's IsMinimizedHold flag. The element's own Visible
			// holds the effective visibility, which also includes the parent's.
			get { return _xTab.IsMinimizedHold; }
			set
			{
				if (Visible == value)
					return;

				_xTab.IsMinimizedHold = value;
				UpdateVisible();
			}
		}

		private void UpdateVisible()
		{
			bool visibility = (this as IRibbonItem).ParentVisible;

			if (_xTab.Visible != visibility)
			{
				// Groups are reordered before the visibility change takes effect.
				_groups.Reorder();
				_xTab.Visible = visibility;

				// While detached, initializing, or disposed, only the element is updated and
				// ribbon selection is left alone.
				if (IsInitializing)
					return;

				C1Ribbon ribbon = (C1Ribbon)_rc;
				RibbonHost panel = ribbon.RibbonRoot;
				XRibbonTab tab = panel.ActiveTab;

				if (!panel.IsHidden)
				{
					if (visibility)
					{
						// Showing a tab when none is active makes this tab the active one.
						if (tab == null)
							panel.ShowTab(_xTab, null);
					}
					else
					{
						// Hiding the active tab moves the selection to the first visible tab.
						if (tab == _xTab)
							ribbon.SelectFirstVisibleTab(this);
					}
				}

				ribbon.UpdateState(false, true);
			}

			// Accessibility children are refreshed even when nothing changed.
			Ribbon?.UiaProvider?.RefreshInnerItems();
		}

		/// <summary>
		/// Gets a value indicating whether the tab is selected.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Selected
		{
			get { return _xTab.Checked; }
			set
			{
				// Selection can only be turned on, through a simulated click; setting false does
				// nothing.
				if (value == true && !Selected)
					_xTab.PerformClick();
			}
		}

		/// <summary>
		/// Gets the collection of item groups on this tab.
		/// </summary>
		[C1Description("RibbonTab.Groups"), C1Category("Behavior"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public RibbonGroupCollection Groups
		{
			get { return _groups; }
		}

		/// <summary>
		/// Determines whether the Groups property should be serialized.
		/// </summary>
		protected bool ShouldSerializeGroups()
		{
			return _groups.Count > 0;
		}

		/// <summary>
		/// Gets a reference to the RibbonControl.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public C1Ribbon Ribbon
		{
			get
			{
				return (C1Ribbon)_rc;
			}
		}

		/// <summary>
		/// Gets a reference to the tab collection.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RibbonTabCollection OwnerCollection
		{
			get { return _nc; }
		}

		/// <summary>
		/// Gets the tab image.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Drawing.Image Image
		{
			get
			{
				return GetSetImage(RibbonConst.Ribbon_SmallImageSize);
			}
			set
			{
				SetImage(value, RibbonConst.Ribbon_SmallImageSize);
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Occurs after a Ribbon tab is selected.
		/// </summary>
		[C1Description("RibbonTab.Select"), C1Category("Behavior")
		]
		public event EventHandler Select;

		/// <summary>
		/// Called when the <see cref="Select"/> event is raised and calls the event handler, if one exists.
		/// </summary>
		/// <param name="e">An empty <see cref="EventArgs"/> object.</param>
		protected virtual void OnSelect(EventArgs e)
		{
			if (Select != null)
				Select(this, e);
		}

		internal void RaiseSelect()
		{
			if (!IsDisposed)
			{
				OnSelect(EventArgs.Empty);
				RaiseRibbonEvent(RibbonEventType.SelectTab);
			}
		}

		/// <summary>
		/// Occurs after a Ribbon tab is deselected.
		/// </summary>
		[C1Description("RibbonTab.Deselect"), C1Category("Behavior")
		]
		public event EventHandler Deselect;

		/// <summary>
		/// Called when the <see cref="Deselect"/> event is raised and calls the event handler, if one exists.
		/// </summary>
		/// <param name="e">An empty <see cref="EventArgs"/> object.</param>
		protected virtual void OnDeselect(EventArgs e)
		{
			if (Deselect != null)
				Deselect(this, e);
		}

		internal void RaiseDeselect()
		{
			if (!IsDisposed)
			{
				OnDeselect(EventArgs.Empty);
				RaiseRibbonEvent(RibbonEventType.DeselectTab);
			}
		}

		/// <summary>
		/// Occurs when a Ribbon tab is double clicked.
		/// </summary>
		[C1Description("RibbonTab.DoubleClick"), C1Category("Action"),
		]
		public event EventHandler DoubleClick;

		/// <summary>
		/// Called when the <see cref="DoubleClick"/> event is raised and calls the event handler, if one exists.
		/// </summary>
		/// <param name="e">An empty <see cref="EventArgs"/> object.</param>
		protected virtual void OnDoubleClick(EventArgs e)
		{
			if (DoubleClick != null)
				DoubleClick(this, e);
		}

		internal void RaiseDoubleClick()
		{
			if (!IsDisposed)
			{
				// Mouse capture is released before handlers run, so a handler that opens UI does
				// not lose mouse input.
				C1.Util.Win.Win32.ReleaseCapture();
				OnDoubleClick(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Occurs when the mouse enters the tab header.
		/// </summary>
		[C1Description("RibbonTab.MouseEnter"), C1Category("Mouse")
		]
		public event EventHandler MouseEnter;

		/// <summary>
		/// Called when the <see cref="MouseEnter"/> event is raised and calls the event handler, if one exists.
		/// </summary>
		/// <param name="e">An empty <see cref="EventArgs"/> object.</param>
		protected virtual void OnMouseEnter(EventArgs e)
		{
			if (MouseEnter != null)
				MouseEnter(this, e);
		}

		internal void RaiseMouseEnter()
		{
			if (!IsDisposed)
			{
				OnMouseEnter(EventArgs.Empty);
				RaiseRibbonEvent(RibbonEventType.MouseEnter);
			}
		}

		/// <summary>
		/// Occurs when the mouse leaves the tab header.
		/// </summary>
		[C1Description("RibbonTab.MouseLeave"), C1Category("Mouse")
		]
		public event EventHandler MouseLeave;

		/// <summary>
		/// Called when the <see cref="MouseLeave"/> event is raised and calls the event handler, if one exists.
		/// </summary>
		/// <param name="e">An empty <see cref="EventArgs"/> object.</param>
		protected virtual void OnMouseLeave(EventArgs e)
		{
			if (MouseLeave != null)
				MouseLeave(this, e);
		}

		internal void RaiseMouseLeave()
		{
			if (!IsDisposed)
			{
				OnMouseLeave(EventArgs.Empty);
				RaiseRibbonEvent(RibbonEventType.MouseLeave);
			}
		}
        #endregion

		#region Private methods
		//------------ Image
		private void SetImage(System.Drawing.Image img, Size size)
		{
			// Each icon size holds only one image; any existing image of that size is replaced. A
			// null value just removes it.
			if (IconSet.Contains(size))
				IconSet.Remove(size);

			if (img != null)
			{
				C1BitmapIcon ic = new C1BitmapIcon { Source = img, Size = size };
				IconSet.Add(ic);
			}
		}

		private System.Drawing.Image GetSetImage(Size size)
		{
			if (IconSet.Contains(size))
			{
				C1BitmapIcon ic = IconSet[size] as C1BitmapIcon;
				if (ic != null)
					return ic.Source;
			}

			return null;
		}
		#endregion

		#region Internal properties
		/// <summary>
		/// This member supports the ribbon infrastructure and is not intended to be used directly from your code.
		/// </summary>
		[Browsable(false), 
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public XRibbonTab XRibbonTab
		{
			get { return _xTab; }
		}

		internal bool IsInitializing
		{
			// A tab counts as initializing when it is detached, when the ribbon is initializing,
			// or after disposal; this suppresses repaints and ribbon events.
			get { return _rc == null || _rc.Initializing || _disposed; }
		}
		#endregion

		#region Private Methods
		void RaiseRibbonEvent(RibbonEventType type)
		{
			if (!IsInitializing)
				_rc.RaiseRibbonEvent(this, type);
		}

		#endregion

		#region Private Fields
		XRibbonTab _xTab;
		RibbonGroupCollection _groups;
		IRibbonControl _rc;
		IRibbonItem _ro;
		RibbonTabCollection _nc;
		string _name = string.Empty;
		bool _disposed = false;
		object _tag;
		bool _cleared;

		#endregion

		#region ISupportUiaContainer
		IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
		{
			List<UiaItem> res = new List<UiaItem>();
			// Only the selected tab exposes children to screen readers; other tabs return an empty
			// list.
			if (Ribbon.SelectedTab != this)
				return res;
			// When the ribbon is minimized, the content lives in the drop-down, which is exposed
			// as a single group.
			if (Ribbon.Minimized && XRibbonTab.DropDown != null && XRibbonTab.DropDownEnabled)
			{
				res.Add(new UiaGroup(XRibbonTab.DropDown, XRibbonTab.DropDown, parent, null, null, null, XRibbonTab.DropDown));
				return res;
			}
			return BuildUiaItems(parent);
		}

		internal List<UiaItem> BuildUiaItems(UiaItem parent)
		{
			List<UiaItem> res = new List<UiaItem>();
			foreach (RibbonGroup child in Groups)
			{
				// A collapsed group is exposed as its button, and a hidden group is left out.
				if (child.AllowCollapsed && child.XRibbonGroup.Sizing == GroupSizing.Collapsed)
					res.Add(new UiaButton(child.XRibbonGroup.GroupButton, child.XRibbonGroup.GroupButton, parent, null, null, null, child.XRibbonGroup.GroupButton, child.XRibbonGroup.GroupButton));
				else if (child.XRibbonGroup.Visible)
					res.Add(new UiaGroup(child.XRibbonGroup, child, parent, null, null, null, child));
			}
			if (XRibbonTab.GroupPanelVisible && XRibbonTab.GroupPanel.AccessibleEnabled)
				res.Add(new UiaToggleButton(XRibbonTab.GroupPanel, XRibbonTab.GroupPanel, parent, null, null, null, XRibbonTab.GroupPanel, XRibbonTab.GroupPanel));
			// Scroll buttons are listed only while they are visible.
			if (XRibbonTab.ContentHost.ButtonNext.IsVisible)
				res.Add(new UiaButton(XRibbonTab.ContentHost.ButtonNext, XRibbonTab.ContentHost.ButtonNext, parent, "ButtonNext", null, null, null, null));
			if (XRibbonTab.ContentHost.ButtonPrevious.IsVisible)
				res.Add(new UiaButton(XRibbonTab.ContentHost.ButtonPrevious, XRibbonTab.ContentHost.ButtonPrevious, parent, "ButtonPrevious", null, null, null, null));
			return res;
		}
		#endregion

		#region IUiaSelectionItemProvider

		IRawElementProviderSimple IUiaSelectionItemProvider.SelectionContainer
		{
			get
			{
				return Ribbon.UiaProvider;
			}
		}

		bool IUiaSelectionItemProvider.IsSelected
		{
			get
			{
				return Ribbon.SelectedTab == this;
			}
		}

		void IUiaSelectionItemProvider.AddToSelection()
		{
			// Tabs are selected one at a time, so adding to or removing from the selection is not
			// supported.
			throw new InvalidOperationException();
		}

		void IUiaSelectionItemProvider.RemoveFromSelection()
		{
			throw new InvalidOperationException();
		}

		void IUiaSelectionItemProvider.Select()
		{
			Ribbon.SelectedTab = this;
		}
		#endregion
	}
}
