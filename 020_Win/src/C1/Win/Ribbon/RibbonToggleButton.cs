/*
 * A ribbon button that stays pressed or released. It saves that state to XML and reads it back,
 * and it keeps a group of mutually exclusive buttons consistent. Pressed, CanDepress,
 * ToggleGroupName, the pressed icons and the event handlers all live in a SharedIconItem that
 * every synced element of the button shares. Group membership is worked out on each call by
 * GetGroupButtons. Pressing a button writes false straight into the shared items of the other
 * pressed members. It then raises PressedChanged on each button it changed, and
 * PressedButtonChanged on the owning RibbonToggleGroup and on every member. When a client designer
 * is present, changes to other buttons go through its Changing check and change service.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Collections;
using System.Drawing;
using C1.Framework;
using System.ComponentModel.Design;

using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;

using C1.Win.Ribbon.Localization;
using C1.Win.Accessibility.Items.BaseInterfaces;
using System.Windows.Automation;
namespace C1.Win.Ribbon{
	/// <summary>
	/// The RibbonToggleButton control.
	/// </summary>
	public class RibbonToggleButton : RibbonButton, IUiaToggleButton, IUiaToggleProvider
	{
		/// <summary>
		/// Relies on InitializeItem having stored an XRibbonToggleButton in XRibbonElement; any
		/// other element type makes this cast throw.
		/// </summary>
		internal XRibbonToggleButton ToggleElement
		{
			get
			{
				return (XRibbonToggleButton)this.XRibbonElement;
			}
		}
		/// <summary>
		/// Cast of the item set by InitializeDefaults; every getter and setter below reads or
		/// writes state through it, so the state is seen by all synced copies of the button.
		/// </summary>
		internal SharedIconItem SharedToggleItem
		{
			get
			{
				return (SharedIconItem)this.SharedItem;
			}
		}
		#region RibbonToggleButton_New
		/// <summary>
		/// Caches the descriptors passed to the designer's Changing and OnComponentChanged calls.
		/// The Find is case-sensitive, so a renamed property would leave these null.
		/// </summary>
		static RibbonToggleButton()
		{
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(RibbonToggleButton));
			CanDepressProperty = properties.Find("CanDepress", false);
			PressedProperty = properties.Find("Pressed", false);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonToggleButton"/> class.
		/// </summary>
		public RibbonToggleButton()
		{
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonToggleButton"/> class.
		/// </summary>
		/// <param name="smallImage">Image to display next to the RibbonToggleButton's text.</param>
		public RibbonToggleButton(Image smallImage)
			: base(string.Empty, smallImage, null)
		{
		}
		#endregion RibbonToggleButton_New ------------------------------------

		#region RibbonToggleButton_CreateInstance
		internal override void InitializeItem()
		{
			// InitializeDefaults reads this element through ToggleElement, so the element must
			// exist before the shared item is built.
			this.XRibbonElement = new XRibbonToggleButton(this);
		}
		#endregion RibbonToggleButton_CreateInstance ------------------------

		#region RibbonToggleButton_CreateSharedItem
		internal override void InitializeDefaults()
		{
			this.SharedItem = new SharedIconItem(ToggleElement);
		}
		#endregion RibbonToggleButton_CreateSharedItem ----------------------

		#region RibbonToggleButton_InitializeNew
		/// <summary>
		/// Do not use.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void InitializeNew(RibbonItemCollection collection)
		{
			// Only sets the localized default caption; the collection argument is not used.
			Text = Strings.MiscStrings.ToggleButton;
		}
		#endregion RibbonToggleButton_InitializeNew -------------------------

		#region RibbonToggleButton_GetTypeCode
		internal override RibbonItemTypeCode GetTypeCode()
		{
			return RibbonItemTypeCode.ToggleButton;
		}		
		#endregion RibbonToggleButton_GetTypeCode ---------------------------
		#region RibbonToggleButton_Load
		/// <summary>
		/// Do not use.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Load(XmlNode node, ISupportDeserialization rc)
		{
			((RibbonItem)this).LoadXmlAttributes(node);
			// This goes through the full Pressed setter, so loading a pressed button releases any
			// button of its group that was already loaded as pressed.
			Pressed = XmlUtil.Read(node, "pressed", false);
			// An absent or empty attribute resets CanDepress to true. Any other text goes to
			// Boolean.Parse, which accepts only "True" or "False" in any case and throws
			// FormatException otherwise.
			string strCanDepress = XmlUtil.Read(node, "canDepress", string.Empty);
			if (strCanDepress.Length > 0)
				CanDepress = Boolean.Parse(strCanDepress);
			else ResetCanDepress();
			// A missing attribute gives an empty name, which means the button belongs to no named
			// group.
			ToggleGroupName = XmlUtil.Read(node, "toggleGroupName", string.Empty);

			base.LoadXmlAttributes(node);
			((RibbonIconItem)this).LoadXmlAttributes(node);
			// Pressed icons are read last; ReadPressedIconSets binds index- or key-based icons to
			// the owning Ribbon's image lists.
			ReadPressedIconSets(node);
		}
		#endregion RibbonToggleButton_Load ----------------------------------
		#region RibbonToggleButton_Save
		/// <summary>
		/// Do not use.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Save(XmlWriter writer)
		{
			writer.WriteStartElement("toggleButton");
			((RibbonItem)this).SaveXmlAttributes(writer);

			// Uses false as the default value, the same default that Load reads with.
			XmlUtil.Write(writer, "pressed", Pressed, false);
			// Writes canDepress only when it is false and the button is not hosted in a toggle
			// group. Load treats a missing attribute as true, so the value survives a round trip.
			if (ShouldSerializeCanDepress())
				writer.WriteAttributeString("canDepress", CanDepress.ToString());
			if (ShouldSerializeToggleGroupName())
				writer.WriteAttributeString("toggleGroupName", ToggleGroupName);

			base.SaveXmlAttributes(writer);
			((RibbonIconItem)this).SaveXmlAttributes(writer);

			// The pressed icon set is written as nested content before the element is closed.
			PressedIconSet.WriteXml(writer, "Pressed");

			writer.WriteEndElement();
		}
		#endregion RibbonToggleButton_Save ----------------------------------	
		#region RibbonToggleButton_ReadXmlPressSmallImage
		/// <summary>
		/// Rebuilds PressedIconSet from the node. It first reads a 16x16 icon (smallPressed*
		/// attributes and "pressedImage") and a 32x32 icon (largePressed* attributes and
		/// "largePressedImage"). Then, if an "iconSetPressed" child exists, that child is read into
		/// the set. For example, a node whose only pressed attribute is smallPressedImageIndex="3"
		/// yields one 16x16 icon bound to Ribbon.SmallImageList.
		/// </summary>
		internal void ReadPressedIconSets(XmlNode parent)
		{
			PressedIconSet.Clear();
			C1BitmapIcon smallIcon = new C1BitmapIcon
			{
				ImageIndex = XmlUtil.Read(parent, "smallPressedImageIndex", -1),
				ImageKey = XmlUtil.Read(parent, "smallPressedImageKey", string.Empty),
				Source = XmlUtil.ReadImage(parent, "pressedImage"),
				Size = new System.Drawing.Size(16, 16)
			};
			// An index other than -1, or a non-empty key, means the icon comes from an image list
			// rather than from an embedded image.
			bool hasSmallIndex = smallIcon.ImageIndex != -1 || !string.IsNullOrEmpty(smallIcon.ImageKey);
			if (hasSmallIndex)
				smallIcon.ImageList = Ribbon.SmallImageList;
			// An icon with neither an image-list reference nor an embedded source is dropped.
			if (hasSmallIndex || smallIcon.Source != null)
				PressedIconSet.Add(smallIcon);
			C1BitmapIcon largeIcon = new C1BitmapIcon
			{
				ImageIndex = XmlUtil.Read(parent, "largePressedImageIndex", -1),
				ImageKey = XmlUtil.Read(parent, "largePressedImageKey", string.Empty),
				Source = XmlUtil.ReadImage(parent, "largePressedImage"),
				Size = new System.Drawing.Size(32, 32)
			};
			bool hasLargeIndex = largeIcon.ImageIndex != -1 || !string.IsNullOrEmpty(largeIcon.ImageKey);
			if (hasLargeIndex)
				largeIcon.ImageList = Ribbon.LargeImageList;
			if (hasLargeIndex || largeIcon.Source != null)
				PressedIconSet.Add(largeIcon);
			// The child set is read after the attribute-based icons, so both sources end up in the
			// same set.
			XmlNode node = parent.SelectSingleNode("iconSetPressed");
			if (node != null) 
				PressedIconSet.ReadXml(node);
		}
		#endregion RibbonToggleButton_ReadXmlPressSmallImage ----------------

		#region RibbonToggleButton_PressedIconSet

		/// <summary>
		/// Gets the icon set for the Pressed state.
		/// </summary>
		[
		C1Category("Appearance"),
		C1Description("RibbonToggleButton.PressedIconSet", "Gets the icon set for the Pressed state."),
		RefreshProperties(RefreshProperties.Repaint),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor("C1.Win.Ribbon.Design.IconSetEditor", typeof(System.Drawing.Design.UITypeEditor))
		]
		public IconSet PressedIconSet
		{
			get
			{
				return SharedToggleItem.PressedIconSet;
			}
		}
		#endregion RibbonToggleButton_PressedIconSet

		#region RibbonToggleButton_Pressed

		/// <summary>
		/// Indicates whether the button is pressed.
		/// </summary>
		[
		C1Category("Appearance"),
		C1Description("RibbonToggleButton.Pressed", "Indicates whether the button is pressed."),
		DefaultValue(false)
		]
		public bool Pressed
		{
			get
			{
				return SharedToggleItem.Pressed;
			}
			set
			{
				// Assigning the current value does nothing and raises no events.
				if (SharedToggleItem.Pressed != value)
				{
					// The own state is stored first, so later reads of Pressed on this button
					// during the loop already see the new value.
					SharedToggleItem.Pressed = value;
					// GetGroupButtons always returns at least one button.
					ArrayList items = GetGroupButtons();
					ArrayList changedItems = new ArrayList();
					changedItems.Add(this);
					// Exclusivity is enforced only when pressing. Releasing a button never presses
					// another one, and a group of one needs no clearing.
					if (value && items.Count > 1)
					{
						IRibbonClientDesigner rcd = null;
						// Without a designer, others are cleared silently. With one, each change
						// is announced so it can be undone and persisted.
						if (RibbonControl != null)
							rcd = RibbonControl.ClientDesigner;
						if (rcd == null)
						{
							foreach (RibbonToggleButton rtb in items)
							{
								// Buttons are compared by shared item because one logical button
								// may appear in several places. Writing to SharedToggleItem
								// directly, not through Pressed, keeps the setter from re-entering
								// itself for every member.
								if (rtb.SharedItem != SharedItem && rtb.SharedToggleItem.Pressed)
								{
									rtb.SharedToggleItem.Pressed = false;
									changedItems.Add(rtb);
								}
							}
						}
						else
						{
							foreach (RibbonToggleButton rtb in items)
							{
								// If Changing returns false for a member, that member stays
								// pressed and raises no PressedChanged.
								if (rtb.SharedItem != SharedItem && rtb.SharedToggleItem.Pressed &&
									rcd.Changing(rtb, PressedProperty))
								{
									rtb.SharedToggleItem.Pressed = false;
									// Reports the old value true and the new value false for the
									// released member.
									rcd.ChangeService.OnComponentChanged(rtb, PressedProperty, true, false);
									changedItems.Add(rtb);
								}
							}
						}
					}
					// Events fire only after every state change, so handlers already see the final
					// state of the whole group.
					foreach (RibbonToggleButton rtb in changedItems)
						rtb.RaisePressedChanged();
					// The group event fires before the per-button PressedButtonChanged events, and
					// those reach every member, including this button.
					RibbonToggleGroup rtg = FindToggleGroup();
					if (rtg != null)
						rtg.RaisePressedButtonChanged();
					foreach (RibbonToggleButton rtb in items)
						rtb.RaisePressedButtonChanged();
				}
			}
		}
		#endregion RibbonToggleButton_Pressed
		#region RibbonToggleButton_CanDepress

		/// <summary>
		/// Indicates whether the second click depresses the button.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("RibbonToggleButton.CanDepress", "Indicates whether the second click depresses the button.")
		]
		public virtual bool CanDepress
		{
			get
			{
				// Inside a toggle group, the group's AllowAllButtonsUp replaces the button's own
				// CanDepress.
				RibbonToggleGroup rtg = FindToggleGroup();
				if (rtg != null)
					return rtg.AllowAllButtonsUp;
				return SharedToggleItem.CanDepress;
			}
			set
			{
				// Assignments are ignored while hosted in a toggle group, because the group's
				// value wins there.
				if (!HostedInToggleGroup && SharedToggleItem.CanDepress != value)
				{
					SharedToggleItem.CanDepress = value;
					// The new value is copied to every other member of the named group so all of
					// them depress the same way.
					ArrayList items = GetGroupButtons();
					if (items.Count > 1)
					{
						IRibbonClientDesigner rcd = null;
						if (RibbonControl != null)
							rcd = RibbonControl.ClientDesigner;
						if (rcd == null)
						{
							foreach (RibbonToggleButton rtb in items)
							{
								if (rtb.SharedItem != SharedItem)
									rtb.SharedToggleItem.CanDepress = value;
							}
						}
						else
						{
							foreach (RibbonToggleButton rtb in items)
							{
								// In the designer path, only members whose value really differs
								// are changed and announced. The old value is reported as the
								// opposite of the new one.
								if (rtb.SharedToggleItem.CanDepress != value && rcd.Changing(rtb, CanDepressProperty))
								{
									rtb.SharedToggleItem.CanDepress = value;
									rcd.ChangeService.OnComponentChanged(rtb, CanDepressProperty, !value, value);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="CanDepress"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeCanDepress()
		{
			// True is the default, so only a false value on a button outside a toggle group is
			// worth persisting.
			return !HostedInToggleGroup && !SharedToggleItem.CanDepress;
		}
		/// <summary>
		/// Resets the <see cref="CanDepress"/> property.
		/// </summary>
		protected void ResetCanDepress()
		{
			// Goes through the setter, so the reset also reaches the other members of the group.
			CanDepress = true;
		}

		#endregion RibbonToggleButton_CanDepress
		#region RibbonToggleButton_ToggleGroupName

		/// <summary>
		/// Allows to create a group of mutually exclusive toggle buttons.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("RibbonToggleButton.ToggleGroupName", "Allows to create a group of mutually exclusive toggle buttons."),
		RefreshProperties(RefreshProperties.Repaint)
		]
		public string ToggleGroupName
		{
			get
			{
				RibbonToggleGroup rtg = FindToggleGroup();
				if (rtg != null)
					return rtg.Name;
				return SharedToggleItem.ToggleGroupName;
			}
			set
			{
				// Null is stored as an empty string; ShouldSerializeToggleGroupName and the group
				// matching both rely on a non-null name.
				if (value == null)
					value = string.Empty;
				if (!HostedInToggleGroup && SharedToggleItem.ToggleGroupName != value)
				{
					SharedToggleItem.ToggleGroupName = value;
					// The group is recomputed with the new name, so it lists the buttons being
					// joined.
					ArrayList items = GetGroupButtons();
					if (items.Count > 1)
					{
						// Aligns this button's CanDepress with the joined group. If any member
						// differs, this button flips to that value; the other members are left as
						// they are. For example, this button true and another member false makes
						// this button false.
						bool canDepress = SharedToggleItem.CanDepress;
						bool hasChanges = false;
						foreach (RibbonToggleButton rtb in items)
						{
							if (rtb.SharedToggleItem.CanDepress != canDepress)
							{
								canDepress = !canDepress;
								hasChanges = true;
								break;
							}
						}
						if (hasChanges)
						{
							IRibbonClientDesigner rcd = null;
							if (RibbonControl != null)
								rcd = RibbonControl.ClientDesigner;
							if (rcd == null)
								SharedToggleItem.CanDepress = canDepress;
							else
							{
								// If the designer refuses the change, CanDepress stays mismatched
								// with the group.
								if (rcd.Changing(this, CanDepressProperty))
								{
									SharedToggleItem.CanDepress = canDepress;
									rcd.ChangeService.OnComponentChanged(this, CanDepressProperty, !canDepress, canDepress);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="ToggleGroupName"/> property should be serialized.
		/// </summary>
		protected virtual bool ShouldSerializeToggleGroupName()
		{
			// An empty name is the default, so only a non-empty name on a button outside a toggle
			// group is saved.
			return !HostedInToggleGroup && SharedToggleItem.ToggleGroupName.Length > 0;
		}
		/// <summary>
		/// Resets the <see cref="ToggleGroupName"/> property.
		/// </summary>
		protected virtual void ResetToggleGroupName()
		{
			ToggleGroupName = string.Empty;
		}
		#endregion RibbonToggleButton_ToggleGroupName
		#region RibbonToggleButton_PressedButton

		/// <summary>
		/// Gets or sets the current pressed toggle button in this group.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public RibbonToggleButton PressedButton
		{
			get
			{
				// Returns the first pressed button in group order, or null when none is pressed.
				foreach (RibbonToggleButton rtb in GetGroupButtons())
					if (rtb.Pressed)
						return rtb;
				return null;
			}
			set
			{
				// Pressing the given button lets its own setter clear the other members. The
				// button is pressed even if it is not in this button's group.
				if (value != null)
					value.Pressed = true;
				else
				{
					// Null releases the current pressed button, whatever its CanDepress is.
					RibbonToggleButton rtb = PressedButton;
					if (rtb != null)
						rtb.Pressed = false;
				}
			}
		}
		#endregion RibbonToggleButton_PressedButton
		#region RibbonToggleButton_RepeatPressDelay
		/// <summary>
		/// Do not use.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override int RepeatPressDelay
		{
			get
			{
				// A fixed value; assignments are ignored.
				return 0;
			}
			set
			{
			}
		}
		#endregion RibbonToggleButton_RepeatPressDelay
		#region RibbonToggleButton_RepeatPressInterval
		/// <summary>
		/// Do not use.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override int RepeatPressInterval
		{
			get
			{
				// A fixed value; assignments are ignored.
				return 150;
			}
			set
			{
			}
		}
		#endregion RibbonToggleButton_RepeatPressInterval

		#region RibbonToggleButton_PressedChanged

		/// <summary>
		/// Occurs whenever the Pressed property is changed.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("RibbonToggleButton.PressedChanged", "Occurs whenever the Pressed property is changed.")
		]
		public event System.EventHandler PressedChanged
		{
			add
			{
				// Handlers are stored on the shared item, so subscribing through any synced copy
				// reaches them all.
				this.SharedToggleItem.PressedChanged += value;
			}
			remove
			{
				// Removal tolerates a missing shared item; adding does not.
				if (this.SharedToggleItem != null)
					this.SharedToggleItem.PressedChanged -= value;
			}
		}
		/// <summary>
		/// Fires whenever the Pressed property is changed.
		/// </summary>
		protected virtual void OnPressedChanged(EventArgs e)
		{
			// The handler comes from the shared item, but the sender is this instance.
			EventHandler handler = this.SharedToggleItem.GetPressedChangedHandler();
			if (handler != null)
				handler(this, e);
		}
		internal void RaisePressedChanged()
		{
			// Disposed buttons raise nothing. Otherwise user handlers run before the ribbon-level
			// notification.
			if (!IsDisposed)
			{
				OnPressedChanged(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.PressedChanged);
			}
		}
		#endregion RibbonToggleButton_PressedChanged
		#region RibbonToggleButton_PressedButtonChanged

		/// <summary>
		/// Occurs when the Pressed property is changed for some button that belongs to the same toggle group.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("RibbonToggleButton.PressedButtonChanged", "Occurs when the Pressed property is changed for some button that belongs to the same toggle group.")
		]
		public event System.EventHandler PressedButtonChanged
		{
			add
			{
				this.SharedToggleItem.PressedButtonChanged += value;
			}
			remove
			{
				if (this.SharedToggleItem != null)
					this.SharedToggleItem.PressedButtonChanged -= value;
			}
		}
		/// <summary>
		/// Fires whenever the Pressed property is changed for some button.
		/// </summary>
		protected virtual void OnPressedButtonChanged(EventArgs e)
		{
			EventHandler handler = this.SharedToggleItem.GetPressedButtonChangedHandler();
			if (handler != null)
				handler(this, e);
		}
		internal void RaisePressedButtonChanged()
		{
			// Same guard and order as RaisePressedChanged.
			if (!IsDisposed)
			{
				OnPressedButtonChanged(EventArgs.Empty);
				NotifyRibbonEvent(RibbonEventType.PressedButtonChanged);
			}
		}
		#endregion RibbonToggleButton_PressedButtonChanged

		// Hides the DoubleClick event from the component's event list.
		#region RibbonToggleButton_DoubleClick

		/// <summary>
		/// Do not use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public new event System.EventHandler DoubleClick { add { } remove { } }
		#endregion

		#region RibbonToggleButton_Utils
		/// <summary>
		/// Gets whether the button is hosted in a <see cref="RibbonToggleGroup"/>.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HostedInToggleGroup
		{
			// True when any attached synced element, meaning one with a Parent, belongs to an item
			// whose owner is a RibbonToggleGroup.
			get
			{
				bool hasParent = false;
				foreach (XRibbonElement el in this.SharedItem.SyncElements)
				{
					if (el.Parent != null && el.RibbonItem.Owner is RibbonToggleGroup)
					{
						hasParent = true;
						break;
					}
				}
				return hasParent;
			}
		}
		/// <summary>
		/// Takes the first attached synced element whose owner is not the quick access toolbar. It
		/// returns that owner only if it is a RibbonToggleGroup, and null otherwise, without
		/// looking at later elements.
		/// </summary>
		internal RibbonToggleGroup FindToggleGroup()
		{
			RibbonToggleGroup group = null;
			foreach (XRibbonElement el in this.SharedItem.SyncElements)
			{
				IRibbonItem owner = el.RibbonItem.Owner;
				if (el.Parent != null && owner != null && !(owner is RibbonQat))
				{
					group = owner as RibbonToggleGroup;
					break;
				}
			}
			return group;
		}
		/// <summary>
		/// Builds the exclusive group. It first picks an owner, preferring an attached element
		/// outside the quick access toolbar and falling back to any element that has an owner. It
		/// then finds the collection (Items, ExtraItems or RightPaneItems) that holds the button. A
		/// toggle-group owner yields all of its toggle buttons. Any other owner yields siblings
		/// with the same ToggleGroupName, which also searches nested toolbars, and only when the
		/// name is non-empty or this is a RibbonRadioButton. An empty result becomes just this
		/// button.
		/// </summary>
		internal ArrayList GetGroupButtons()
		{
			IRibbonItem oneOwner = null;
			bool hasLinkedElem = false;
			foreach (XRibbonElement el in this.SharedItem.SyncElements)
			{
				oneOwner = el.RibbonItem;
				if (el.Parent != null && oneOwner.Owner != null && !(oneOwner.Owner is RibbonQat))
				{
					hasLinkedElem = true;
					break;
				}
			}
			if (!hasLinkedElem)
			{
				// try to find at least in QuickAccessToolBar
				foreach (XRibbonElement el in this.SharedItem.SyncElements)
				{
					oneOwner = el.RibbonItem;
					if (oneOwner.Owner != null)
					{
						hasLinkedElem = true;
						break;
					}
				}
			}
			ArrayList list = new ArrayList();
			if (hasLinkedElem)
			{
				IRibbonItem owner = oneOwner.Owner;

				RibbonItemCollectionBase col = owner.GetItems(ItemListType.Items);
				// oneOwner is the synced element's item, which may be a different instance from
				// this one that shares the same shared item.
				RibbonToggleButton rtb = (RibbonToggleButton)oneOwner;
				if (col == null || !col.Contains(rtb))
				{
					col = owner.GetItems(ItemListType.ExtraItems);
					if (col == null || !col.Contains(rtb))
					{
						col = owner.GetItems(ItemListType.RightPaneItems);
						// A right-pane collection that lacks the button is discarded; a null
						// collection stays null.
						if (col != null && !col.Contains(rtb))
							col = null;
					}
				}
				if (col != null)
				{
					// Inside a toggle group, names are ignored and every toggle button counts as a
					// member.
					if (owner is RibbonToggleGroup)
					{
						ArrayList rtbCol = col.GetInnerList();
						for (int i = 0; i < rtbCol.Count; i++)
						{
							rtb = rtbCol[i] as RibbonToggleButton;
							if (rtb != null && !ContainsSharedItem(list, rtb))
								list.Add(rtb);
						}
					}
					else
					{
						// A button in a toolbar is grouped across the toolbar's parent items, so
						// same-named buttons in sibling toolbars are exclusive together.
						if (owner is RibbonToolBar && owner.Owner != null)
							col = owner.Owner.GetItems(ItemListType.Items);
						string toggleGroupName = rtb.SharedToggleItem.ToggleGroupName;
						// Unnamed plain toggle buttons form no group. Radio buttons group even
						// with an empty name.
						if (toggleGroupName.Length > 0 || this is RibbonRadioButton)
						{
							foreach (RibbonItem item in col)
							{
								rtb = item as RibbonToggleButton;
								if (rtb != null)
								{
									if (rtb.ToggleGroupName == toggleGroupName && !ContainsSharedItem(list, rtb))
										list.Add(rtb);
								}
								else if (item is RibbonToolBar)
								{
									// Descends only one level into each sibling toolbar.
									foreach (object innerItem in item.GetItems(ItemListType.Items))
									{
										rtb = innerItem as RibbonToggleButton;
										if (rtb != null && rtb.ToggleGroupName == toggleGroupName && !ContainsSharedItem(list, rtb))
											list.Add(rtb);
									}
								}
							}
						}
					}
				}
			}
			// Guarantees a non-empty list, so callers can always iterate it and compare its count.
			if (list.Count == 0)
				list.Add(this);
			return list;
		}
		/// <summary>
		/// A linear scan that treats buttons sharing one shared item as duplicates.
		/// </summary>
		static bool ContainsSharedItem(ArrayList buttons, RibbonToggleButton button)
		{
			bool contains = false;
			foreach (RibbonToggleButton rtb in buttons)
			{
				if (rtb.SharedItem == button.SharedItem)
				{
					contains = true;
					break;
				}
			}
			return contains;
		}
		#endregion RibbonToggleButton_Utils

		#region IUiaToggleButton
		/// <summary>
		/// The UI Automation members below forward the toggle state, the Toggle action and the
		/// accelerator key to the button element.
		/// </summary>
		private IUiaToggleButton IUiaToggleButtonObject
		{
			get { return XRibbonButton as IUiaToggleButton; }
		}
		ToggleState IUiaToggleProvider.ToggleState
		{
			get
			{
				return IUiaToggleButtonObject.ToggleState;
			}
		}
		void IUiaToggleProvider.Toggle()
		{
			IUiaToggleButtonObject.Toggle();
		}

		string IUiaToggleButton.AcceleratorKey
		{
			get { return this.IUiaToggleButtonObject.AcceleratorKey; }
		}
		#endregion IUiaToggleButton
		#region RibbonToggleButton_StaticMembers
		/// <summary>
		/// Do not use.
		/// </summary>
		readonly static PropertyDescriptor CanDepressProperty;
		/// <summary>
		/// Do not use.
		/// </summary>
		readonly static PropertyDescriptor PressedProperty;
		#endregion RibbonToggleButton_StaticMembers
	}
}
