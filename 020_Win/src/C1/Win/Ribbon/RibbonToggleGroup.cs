/*
 * A container restricted to toggle and radio buttons that turns its members into a single
 * exclusive group. Its AllowAllButtonsUp replaces each member's CanDepress, and its Name is
 * reported as each member's ToggleGroupName. The exclusivity itself is applied in
 * RibbonToggleButton.Pressed, which calls RaisePressedButtonChanged here when any member changes.
 * AllowAllButtonsUp and the event handlers are kept on a SharedToggleGroup.
 */
using System;
using System.ComponentModel;
using System.Xml;
using C1.Framework;

using C1.Win.Ribbon.Localization;
namespace C1.Win.Ribbon
{
	/// <summary>
	/// The RibbonToggleGroup control.
	/// </summary>
	public class RibbonToggleGroup : RibbonItemContainer
	{
		/// <summary>
		/// Relies on InitializeItem having stored a ButtonGroupElement.
		/// </summary>
		private ButtonGroupElement GroupElement
		{
			get
			{
				return (ButtonGroupElement)this.XRibbonElement;
			}
		}
		private SharedToggleGroup SharedGroupItem
		{
			get
			{
				return (SharedToggleGroup)this.SharedItem;
			}
		}
		#region RibbonToggleGroup_CreateInstance
		/// <summary>
		/// InitializeDefaults builds the shared item from this element, so the element must exist
		/// first.
		/// </summary>
		internal override void InitializeItem()
		{
			this.XRibbonElement = new ButtonGroupElement(this);
		}
		#endregion RibbonToggleGroup_CreateInstance -------------------------

		#region RibbonToggleGroup_CreateSharedItem
		internal override void InitializeDefaults()
		{
			this.SharedItem = new SharedToggleGroup(GroupElement);
		}
		#endregion RibbonToggleGroup_CreateSharedItem -----------------------

		#region RibbonToggleGroup_GetType
		internal override RibbonItemTypeCode GetTypeCode()
		{
			return RibbonItemTypeCode.ToggleGroup;
		}
		#endregion RibbonToggleGroup_GetType --------------------------------

		#region RibbonToggleGroup_Editor
		/// <summary>
		/// The designer's new-item list offers only RibbonToggleButton for Items; other lists get
		/// null.
		/// </summary>
		internal override Type[] GetEditorNewItemTypes(ItemListType listType)
		{
			if(listType == ItemListType.Items)
				return new Type[]{ typeof(RibbonToggleButton) };
			return null;
		}
		/// <summary>
		/// Items accepts toggle and radio buttons only; every other list rejects everything.
		/// </summary>
		internal override bool IsValidItem(IRibbonItem item, ItemListType listType)
		{
			if(listType == ItemListType.Items)
				if(item.TypeCode == RibbonItemTypeCode.ToggleButton ||
					item.TypeCode == RibbonItemTypeCode.RadioButton)
					return true;
			return false;
		}
		internal override string GetEditorCaption(ItemListType listType)
		{
			if(listType == ItemListType.Items)
				return Strings.MiscStrings.ToggleGroupItemsCE;
			return null;
		}
		#endregion RibbonToggleGroup_Editor
		#region RibbonToggleGroup_LoadXml
		internal override void ReadXmlProperties(XmlNode node)
		{
			// A missing attribute gives true, matching the DefaultValue attribute.
			AllowAllButtonsUp = XmlUtil.Read(node, "allowAllButtonsUp", true);
		}
		#endregion RibbonToggleGroup_LoadXml --------------------------------
		#region RibbonToggleGroup_Save
		/// <summary>
		/// Do not use.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Save(XmlWriter writer)
		{
			// The container's own output is written inside a "toggleGroup" element.
			writer.WriteStartElement("toggleGroup");
			base.Save(writer);
			writer.WriteEndElement();
		}
		#endregion RibbonToggleGroup_Save -----------------------------------
		#region RibbonToggleGroup_WriteXml
		internal override void WriteXmlProperties(XmlWriter writer)
		{
			// True is passed as the default, the same default that ReadXmlProperties uses.
			XmlUtil.Write(writer, "allowAllButtonsUp", AllowAllButtonsUp, true);
		}
		#endregion RibbonToggleGroup_WriteXml -------------------------------
		#region RibbonToggleGroup_AllowAllButtonsUp

		/// <summary>
		/// Gets or sets whether the second click will depress the button in this toggle group.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("RibbonToggleGroup.AllowAllButtonsUp", "Gets or sets whether the second click will depress the button in this toggle group."),
		DefaultValue(true)
		]
		public bool AllowAllButtonsUp
		{
			get
			{
				return SharedGroupItem.AllowAllButtonsUp;
			}
			set
			{
				// Nothing is pushed to the members; each reads this value live through its
				// CanDepress getter.
				SharedGroupItem.AllowAllButtonsUp = value;
			}
		}
		#endregion RibbonToggleGroup_AllowAllButtonsUp
		#region RibbonToggleGroup_PressedButton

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
				// Walks Items directly and returns the first pressed toggle button. Other item
				// types are skipped.
				foreach (object io in this.Items)
				{
					RibbonToggleButton rtb = io as RibbonToggleButton;
					if (rtb != null && rtb.Pressed)
						return rtb;
				}
				return null;
			}
			set
			{
				// Pressing the given button clears the others through its own setter. Null
				// releases the current pressed button, if there is one.
				if (value != null)
					value.Pressed = true;
				else
				{
					RibbonToggleButton rtb = this.PressedButton;
					if (rtb != null)
						rtb.Pressed = false;
				}
			}
		}
		#endregion RibbonToggleGroup_PressedButton
		#region RibbonToggleGroup_Items

		/// <summary>
		/// Gets the collection of child items of this RibbonToggleGroup.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("RibbonToggleGroup.Items", "Gets the collection of child items of this RibbonToggleGroup."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public RibbonItemCollection Items
		{
			get
			{
				return this.ItemsInner;
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="Items"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeItems()
		{
			// An empty collection is not serialized.
			return this.ItemsInner.Count > 0;
		}
		#endregion RibbonToggleGroup_Items
		#region RibbonToggleGroup_PressedButtonChanged

		/// <summary>
		/// Occurs when the Pressed property is changed for some button.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("RibbonToggleGroup.PressedButtonChanged", "Occurs when the Pressed property is changed for some button.")
		]
		public event System.EventHandler PressedButtonChanged
		{
			add
			{
				// Handlers live on the shared item, as they do for toggle buttons.
				this.SharedGroupItem.PressedButtonChanged += value;
			}
			remove
			{
				if (this.SharedGroupItem != null)
					this.SharedGroupItem.PressedButtonChanged -= value;
			}
		}
		/// <summary>
		/// Fires whenever the Pressed property of some containing toggle button is changed.
		/// </summary>
		protected virtual void OnPressedButtonChanged(EventArgs e)
		{
			EventHandler handler = this.SharedGroupItem.GetPressedButtonChangedHandler();
			if (handler != null)
				handler(this, e);
		}
		internal void RaisePressedButtonChanged()
		{
			// Disposed groups raise nothing. User handlers run before the ribbon-level
			// notification.
			if (!this.IsDisposed)
			{
				this.OnPressedButtonChanged(EventArgs.Empty);
				this.NotifyRibbonEvent(RibbonEventType.PressedButtonChanged);
			}
		}
		#endregion RibbonToggleGroup_PressedButtonChanged
	}
}
