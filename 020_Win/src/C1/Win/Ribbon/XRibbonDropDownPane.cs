/*
 * Abstract base for panes stacked inside a ribbon drop-down. It keeps the owning drop-down and
 * derives the ribbon item, current style and enabled state from it. It applies a style set to the
 * item lists that subclasses expose through GetItemList. RefreshStyle is the entry point that
 * applies the owner control's current style set under the shared ribbon lock.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;
using C1.Framework;
using System.Windows.Forms;
namespace C1.Win.Ribbon
{
	/// <summary>
	/// Provides the capability to create custom pane in the drop-down window for <see cref="C1.Win.Ribbon.C1RibbonDropDown" />. 
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class XRibbonDropDownPane : StackPanel
	{
		private XRibbonDropDownBase m_ownerDropDown;
		/// <summary>
		/// Reads through OwnerDropDown, so it needs a non-null owner drop-down.
		/// </summary>
		internal IRibbonItem OwnerItem
		{
			get
			{
				return this.OwnerDropDown.RibbonItem;
			}
		}
		/// <summary>
		/// The default gathers only the regular item elements; subclasses can add further lists.
		/// </summary>
		internal virtual ArrayList CollectItems()
		{
			ArrayList a_0 = new ArrayList();
			RibbonUtil.AddRange(a_0, GetItemList(ItemListType.Items));
			return a_0;
		}
		/// <summary>
		/// Gets a parent <see cref="C1.Win.Ribbon.XRibbonDropDownBase" /> object that is used for drawing the item.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public XRibbonDropDownBase OwnerDropDown
		{
			get
			{
				return this.m_ownerDropDown;
			}
		}
		internal RibbonStyle CurrentStyle
		{
			get
			{
				return this.m_ownerDropDown.RibbonItem.RibbonControl.RibbonStyle;
			}
		}
		/// <summary>
		/// Maps to <see cref="P:C1.Win.Ribbon.XRibbonDropDownBase.IsEnabled" />.
		/// </summary>
		public override bool IsEnabled
		{
			get
			{
				// A pane with no owner drop-down counts as disabled.
				if (!this.Enabled || this.m_ownerDropDown == null)
				{
					return false;
				}
				return this.m_ownerDropDown.IsEnabled;
			}
		}
		internal void RefreshStyle()
		{
			// The update lock is taken before entering the monitor and reset only after leaving
			// it; the style is applied while both are held.
			RibbonUtil.LockUpdate(6);
			lock (RibbonUtil.LOCK)
			{
				RibbonUtil.SetLock(6);
				IRibbonControl ownerControl = this.m_ownerDropDown.RibbonItem.RibbonControl;
				ApplyStyle(ownerControl.XStyleSet);
			}
			RibbonUtil.ResetLock(6);
		}
		internal virtual void ApplyStyle(XStyleSet styleSet)
		{
			ApplyStyle(styleSet, GetItemList(ItemListType.Items));
			ApplyStyle(styleSet, GetItemList(ItemListType.RightPaneItems));
			ApplyStyle(styleSet, GetItemList(ItemListType.ExtraItems));
		}
		internal abstract ElementList GetItemList(ItemListType listType);
		/// <summary>
		/// Null lists, such as list types a subclass does not support, are skipped, and entries
		/// that are not XRibbonElement are ignored.
		/// </summary>
		private static void ApplyStyle(XStyleSet styleSet, ElementList items)
		{
			if (items == null)
			{
				return;
			}
			for (int i = 0; i < items.Count; i++)
			{
				XRibbonElement re = ((Element)items[i]) as XRibbonElement;
				if (re != null)
				{
					re.ApplyStyle2(styleSet);
				}
			}
		}
		internal XRibbonDropDownPane(XRibbonDropDownBase ownerDropDown)
		{
			this.m_ownerDropDown = ownerDropDown;
		}
	}
}
