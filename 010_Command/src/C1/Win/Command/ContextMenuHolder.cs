/*
 * Builds and shows a drop-down menu that lists the visible pages of one docking tab control and
 * selects a page when its item is clicked. The constructor creates a command holder owned by the
 * tab control and one context menu from it. ShowMenu rebuilds the menu's links before each show,
 * so the items follow the current pages, captions, enabled states and selection. Each page command
 * keeps its page in UserData, which is how RebuildMenuLinks finds the previous page commands and
 * removes them. Dispose releases the holder and the menu and drops the tab control reference.
 */
#pragma warning disable 1591
namespace C1.Win.Command
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	internal class ContextMenuHolder : IDisposable
	{
		private C1DockingTab m_dock_tabs;
		private C1CommandHolder m_cmd_holder;
		private C1ContextMenu m_ctx_menu;

		public ContextMenuHolder(C1DockingTab dockTabs)
		{
			m_dock_tabs = dockTabs;
			Install();
		}

		void IDisposable.Dispose()
		{
			if (m_cmd_holder != null)
				m_cmd_holder.Dispose();
			if (m_ctx_menu != null)
				m_ctx_menu.Dispose();

			m_cmd_holder = null;
			m_ctx_menu = null;
			m_dock_tabs = null;
		}

		private void Install()
		{
			m_cmd_holder = new C1CommandHolder(true);
			m_cmd_holder.Owner = m_dock_tabs;

			m_ctx_menu = m_cmd_holder.CreateCommand(typeof(C1ContextMenu)) as C1ContextMenu;
		}

		public void CloseMenu()
		{
			m_ctx_menu.CloseContextMenu();
		}

		public void ShowMenu(Rectangle rect)
		{
			// If this menu is already the top of the command stack it is open, so a second request
			// does nothing.
			if (C1CommandStack.CurrentStack.Top == m_ctx_menu)
				return;

			MessageHandler.Install();

			RebuildMenuLinks();

			if (m_dock_tabs.IsRightToLeftLayout)
				m_ctx_menu.ShowContextMenu(m_dock_tabs, new Point(rect.Right, rect.Bottom));
			else
				m_ctx_menu.ShowContextMenu(m_dock_tabs, new Point(rect.Left, rect.Bottom));
		}

		public void RebuildMenuLinks()
		{
			m_ctx_menu.CommandLinks.ClearAll();
			m_ctx_menu.RightToLeft = m_dock_tabs.RightToLeft;

			// Runs backwards so that RemoveAt does not shift entries still to be visited; only
			// commands tagged with a page are removed.
			for (int index = m_cmd_holder.Commands.Count - 1; index >= 0; index--)
			{
				if (m_cmd_holder.Commands[index].UserData is C1DockingTabPage)
				{
					m_cmd_holder.Commands[index].UserData = null;
					m_cmd_holder.Commands.RemoveAt(index);
				}
			}

			for (int index = 0; index < m_dock_tabs.TabCount; index++)
			{
				if (m_dock_tabs.TabPages[index].TabVisible)
					m_ctx_menu.CommandLinks.Add(new C1CommandLink(CreateDockingTabPageCommand(m_dock_tabs.TabPages[index])));
			}
		}

		private C1Command CreateDockingTabPageCommand(C1DockingTabPage page)
		{
			C1Command cmd = m_cmd_holder.CreateCommand();
			cmd.UserData = page;
			cmd.Text = page.CaptionText;
			// Only the page currently selected in its owner is checked; a page with no owner is
			// unchecked.
			cmd.Checked = page.Owner != null && page.Owner.SelectedTab == page;
			cmd.Enabled = page.Enabled;
			cmd.Click += new ClickEventHandler(OnDockingTabPageClick);
			return cmd;
		}

		private void OnDockingTabPageClick(object sender, ClickEventArgs e)
		{
			if (m_dock_tabs.CanHideActivePage())
				m_dock_tabs.SelectedTab = ((C1Command)sender).UserData as C1DockingTabPage;
		}
	}
}
#pragma warning restore 1591
