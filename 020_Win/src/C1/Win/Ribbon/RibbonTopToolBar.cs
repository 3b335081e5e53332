/*
 * A container shown as the ribbon's top toolbar, backed by a TopToolbar element. Showing or hiding
 * it asks the ribbon to refresh its state, unless the item is suspended. It saves its content
 * inside a "topToolBar" element and reads its Name from the "id" attribute before the base
 * container loads.
 */
using System.ComponentModel;
using System.Xml;
using C1.Framework;

using C1.Win.Ribbon.Localization;
namespace C1.Win.Ribbon
{
	/// <summary>
	/// The RibbonTopToolBar control.
	/// </summary>
	public class RibbonTopToolBar : RibbonItemContainer
	{
		#region RibbonTopToolBar_CreateInstance
		internal override void InitializeItem()
		{
			this.XRibbonElement = new TopToolbar(this);
		}
		#endregion RibbonTopToolBar_CreateInstance --------------------------

		#region RibbonTopToolBar_Visible

		/// <summary>
		/// Gets or sets whether RibbonTopToolBar is visible.
		/// </summary>
		[
		C1Category("Behavior"),
		C1Description("RibbonTopToolBar.Visible", "Gets or sets whether RibbonTopToolBar is visible.")
		]
		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				// Assigning the current value does nothing and skips the refresh.
				if (Visible != value)
				{
					base.Visible = value;
					// While suspended, the new visibility is stored but the ribbon is not
					// refreshed.
					if (!base.IsSuspended)
						Ribbon.UpdateState(true, true);
				}
			}
		}
		#endregion RibbonTopToolBar_Visible ----------------------
		#region RibbonTopToolBar_GetTypeCode
		internal override RibbonItemTypeCode GetTypeCode()
		{
			return RibbonItemTypeCode.TopToolBar;
		}
		#endregion RibbonTopToolBar_GetTypeCode -----------------------------

		#region RibbonTopToolBar_EditorInitialization
		internal override string GetEditorCaption(ItemListType listType)
		{
			if(listType == ItemListType.Items)
				return Strings.MiscStrings.TopToolBarItemsCE;
			return null;
		}
		#endregion RibbonTopToolBar_EditorInitialization --------------------

		#region RibbonTopToolBar_Load
		/// <summary>
		/// Do not use.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Load(XmlNode node, ISupportDeserialization rc)
		{
			// A missing id gives an empty Name; the base container loads the rest of the node
			// afterward.
			Name = XmlUtil.Read(node, "id", string.Empty);
			base.Load(node, rc);
		}
		#endregion RibbonTopToolBar_Load ------------------------------------
		#region RibbonTopToolBar_Save
		/// <summary>
		/// Do not use.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Save(XmlWriter writer)
		{
			writer.WriteStartElement("topToolBar");
			base.Save(writer);
			writer.WriteEndElement();
		}
		#endregion RibbonTopToolBar_Save ------------------------------------
		internal bool ElementFlag
		{
			get
			{
				// Exposes the TopToolbar element's ContentElement value; the cast relies on
				// InitializeItem having created that element.
				return ((TopToolbar)this.XRibbonElement).ContentElement;
			}
		}
	}
}
