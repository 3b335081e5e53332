/*
 * A container for ribbon items with adjustable top and bottom margins. The margins live in a
 * SharedToolBar, and they are written to and read from XML with defaults 5 and 3, matching their
 * DefaultValue attributes. When toggle buttons are grouped by name, buttons placed in a toolbar
 * are matched against the items of the toolbar's parent.
 */
using System.ComponentModel;
using System.Xml;
using System.Drawing.Design;
using C1.Framework;
using C1.Win.Ribbon.Localization;
namespace C1.Win.Ribbon
{
	/// <summary>
	/// The RibbonToolBar control.
	/// </summary>
	public class RibbonToolBar : RibbonItemContainer
	{
		/// <summary>
		/// Relies on InitializeItem having stored a DropExcludedElement.
		/// </summary>
		private DropExcludedElement ToolBarElement
		{
			get
			{
				return (DropExcludedElement)this.XRibbonElement;
			}
		}
		private SharedToolBar SharedToolBarItem
		{
			get
			{
				return (SharedToolBar)this.SharedItem;
			}
		}
		#region RibbonToolBar_CreateInstance
		internal override void InitializeItem()
		{
			this.XRibbonElement = new DropExcludedElement(this);
		}
		#endregion RibbonToolBar_CreateInstance -----------------------------

		#region RibbonToolBar_CreateSharedItem
		/// <summary>
		/// The shared item is built from the element, so InitializeItem must run first.
		/// </summary>
		internal override void InitializeDefaults()
		{
			this.SharedItem = new SharedToolBar(ToolBarElement);
		}
		#endregion RibbonToolBar_CreateSharedItem ---------------------------

		#region RibbonToolBar_GetTypeCode
		internal override RibbonItemTypeCode GetTypeCode()
		{
			return RibbonItemTypeCode.ToolBar;
		}
		#endregion RibbonToolBar_GetTypeCode --------------------------------

		#region RibbonToolBar_EditorInitialization
		internal override string GetEditorCaption(ItemListType listType)
		{
			if(listType == ItemListType.Items)
				return Strings.MiscStrings.ToolBarItemsCE;
			return null;
		}
		#endregion RibbonToolBar_EditorInitialization -----------------------

		#region RibbonToolBar_Save
		/// <summary>
		/// Do not use.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Save(XmlWriter writer)
		{
			// The base container output is nested inside a "toolBar" element.
			writer.WriteStartElement("toolBar");
			base.Save(writer);
			writer.WriteEndElement();
		}
		#endregion RibbonToolBar_Save ---------------------------------------

		#region RibbonToolBar_LoadXml
		internal override void ReadXmlProperties(XmlNode node)
		{
			// Missing attributes give 5 and 3, the same defaults WriteXmlProperties passes.
			MarginTop = XmlUtil.Read(node, "marginTop", 5);
			MarginBottom = XmlUtil.Read(node, "marginBottom", 3);
		}
		#endregion RibbonToolBar_LoadXml ------------------------------------
		#region RibbonToolBar_WriteXml
		internal override void WriteXmlProperties(XmlWriter writer)
		{
			XmlUtil.Write(writer, "marginTop", MarginTop, 5);
			XmlUtil.Write(writer, "marginBottom", MarginBottom, 3);
		}
		#endregion RibbonToolBar_WriteXml ------------------------------------
		#region RibbonToolBar_MarginTop

		/// <summary>
		/// Gets or sets the top margin for the RibbonToolBar.
		/// </summary>
		[
		C1Category("Appearance"),
		C1Description("RibbonToolBar.MarginTop", "Gets or sets the top margin for the RibbonToolBar."),
		DefaultValue(5),
		Localizable(true)
		]
		public int MarginTop
		{
			get
			{
				// Both margins are read from and written to the shared item, so every synced copy
				// of the toolbar sees the same values.
				return SharedToolBarItem.MarginTop;
			}
			set
			{
				SharedToolBarItem.MarginTop = value;
			}
		}
		#endregion RibbonToolBar_MarginTop
		#region RibbonToolBar_MarginBottom

		/// <summary>
		/// Gets or sets the bottom margin for the RibbonToolBar.
		/// </summary>
		[
		C1Category("Appearance"),
		C1Description("RibbonToolBar.MarginBottom", "Gets or sets the bottom margin for the RibbonToolBar."),
		DefaultValue(3),
		Localizable(true)
		]
		public int MarginBottom
		{
			get
			{
				return SharedToolBarItem.MarginBottom;
			}
			set
			{
				SharedToolBarItem.MarginBottom = value;
			}
		}
		#endregion RibbonToolBar_MarginBottom ---------------------
	}
}
