/*
 * Lays out the ribbon's top-level tab area as a row panel whose first child is the tab strip
 * panel; any later children are cast to RibbonTabContainer. ApplyStyle passes a style set down to
 * each tab and each container. A right-click context menu needs two steps: a right mouse-down
 * while hot sets a pending flag, and a matching right mouse-up while hot shows the ribbon's
 * context menu once, if AllowContextMenu is true.
 */
using System.Windows.Forms;
using C1.Framework;


namespace C1.Win.Ribbon
{
	/// <summary>
	/// <para>Represents the area that the tabs occupy on the top level of the ribbon bar.</para>
	/// </summary>
	internal class RibbonHostAdapter : RowPanel
	{
		private C1Ribbon ribbon;

		/// <summary>
		/// Always child 0, which is why ApplyStyle starts its container loop at index 1.
		/// </summary>
		private ContentRowPanel tabPanel;

		private bool contextMenuPending;

		internal RibbonHostAdapter(C1Ribbon ribbon)
		{
			this.ribbon = ribbon;
			base.HitTestable = true;
			this.tabPanel = new ContentRowPanel();
			this.Children.Add(this.tabPanel);
		}

		/// <summary>
		/// <para>Gets the panel that holds the tabs.</para>
		/// </summary>
		internal ContentRowPanel TabStripPanel
		{
			get
			{
				return this.tabPanel;
			}
		}

		internal void ApplyStyle(XStyleSet styleSet)
		{
			base.Style = styleSet[XRibbonStyles.TabArea];
			this.tabPanel.Style = styleSet[XCommonStyles.SpreadContents];
			foreach (object obj in this.tabPanel.Children)
			{
				XRibbonTab xribbonTab = (XRibbonTab)obj;
				xribbonTab.ApplyStyle(styleSet, null);
			}
			// Starts at 1 to skip tabPanel; every later child must be a RibbonTabContainer or the
			// cast throws.
			for (int i = 1; i < this.Children.Count; i++)
			{
				((RibbonTabContainer)this.Children[i]).ApplyStyle(styleSet);
			}
		}

		public override void OnMouseDown(MouseEventArgs e)
		{
			if (base.IsHot)
			{
				base.OnMouseDown(e);
				if (e.Button == MouseButtons.Right)
				{
					this.MarkContextMenuPending(e);
				}
			}
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			// A mouse-up while not hot only sets IsHot and returns, so no menu appears and any
			// pending flag remains set.
			if (!base.IsHot)
			{
				base.IsHot = true;
				return;
			}
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Right)
			{
				this.ShowContextMenuIfPending(e);
			}
		}

		internal void MarkContextMenuPending(MouseEventArgs e)
		{
			this.contextMenuPending = true;
		}

		internal void ShowContextMenuIfPending(MouseEventArgs e)
		{
			if (this.contextMenuPending)
			{
				// The flag is cleared before the AllowContextMenu check, so one press yields at
				// most one menu even when menus are disabled.
				this.contextMenuPending = false;
				if (this.ribbon.AllowContextMenu)
				{
					// The click location is converted from ribbon coordinates to screen
					// coordinates for the menu.
					this.ribbon.RibbonRoot.p_j.m_b(this.ribbon, false, true, this.ribbon.PointToScreen(e.Location), this.ribbon);
				}
			}
		}
	}
}
