/*
 * Hosts a user control as a tab page in the main form's bottom dock and keeps the main form's
 * window list in step with where that page lives. PlaceUserControl puts the control on this
 * manager's single tab page and moves the page into the first docking tab of DockBottom, creating
 * that tab from a template if needed. page_ParentChanged then registers or unregisters the window
 * and adjusts dock heights whenever the page or tab is moved or removed. Close unregisters and
 * closes the page, and CloseAllTabPages empties the bottom dock of any container.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.Command;
using HEManagerInterface;

namespace Evdania.Gui.Controls
{
	public class DockPageManager : IUcManagerCore, IUcManager
	{
		private System.Windows.Forms.UserControl userControl;
		private String db;
		private IDockPageContainer mainForm;
		/// <summary>
		/// The docking tab the page was last placed in, remembered so it can be collapsed to height
		/// 0 once its last page has left.
		/// </summary>
		private Control oldParent;

		public eUcUse UcUse => eUcUse.DOCKPAGE;


		public object UserControl
		{
			set { userControl = (System.Windows.Forms.UserControl)value; }
		}

		public String Database
		{
			get { return db; }
			set { db = value; }
		}

		/// <summary>
		/// One page per manager, reused by every PlaceUserControl call.
		/// </summary>
		private C1DockingTabPage page = new C1DockingTabPage();

		/// <summary>
		/// 
		/// </summary>
		/// <param name="uc"></param>
		/// <param name="mainform"></param>
		public DockPageManager(System.Windows.Forms.UserControl uc, IDockPageContainer mainform)
		{
			userControl = uc;
			userControl.AutoSize = false;
			mainForm = mainform;
		}

		/// <summary>
		/// Copies only layout and behaviour settings from the template; no tab pages are copied.
		/// </summary>
		public static void CopyDockTabPage(C1DockingTab quelle, C1DockingTab ziel)
		{
			ziel.Alignment = quelle.Alignment;
			ziel.AutoHiding = quelle.AutoHiding;
			ziel.BorderStyle = quelle.BorderStyle;
			ziel.CanAutoHide = quelle.CanAutoHide;
			ziel.CanCloseTabs = quelle.CanCloseTabs;
			ziel.CanMoveTabs = quelle.CanMoveTabs;
			ziel.KeepClosedPages = quelle.KeepClosedPages;
			ziel.MultiLine = quelle.MultiLine;
			ziel.ShowCaption = quelle.ShowCaption;
			ziel.TabSizeMode = quelle.TabSizeMode;
			ziel.TabsSpacing = quelle.TabsSpacing;		
		}

		public void PlaceUserControl()
		{
			C1CommandDock dock = mainForm.DockBottom;
			userControl.Dock = DockStyle.Fill;

			// The control is added and the handler subscribed only on the first call, so later
			// calls do not add them twice.
			if ( page.Controls.Count == 0 )
			{
				page.Controls.Add(userControl);
				page.ParentChanged += page_ParentChanged;
			}

			C1DockingTab dt;

			if ( dock.Controls.Count < 1 )
			{
				dt = new C1DockingTab();
	
				CopyDockTabPage(mainForm.DockTabVorlage, dt);
				dt.Name = "dockTabDiagramm";
				dock.Controls.Add(dt);
			}
			else
			{
				dt = dock.Controls[0] as C1DockingTab;
			}
			dt.Visible = true;
			dt.ParentChanged += page_ParentChanged;

			// A collapsed dock gets its height back from the settings.
			if ( dock.Height == 0 )
			{
				dock.Size = new Size(dock.Width, mainForm.SettingsDiagramDockHeight);
			}

			// If the page sits in a different docking tab, it is detached before that tab's form
			// is closed, so it is no longer part of that form when it closes. The main form itself
			// is never closed here.
			if ( page.Parent != null && page.Parent != dt )
			{
				C1DockingTab olddt = page.Parent as C1DockingTab;
				page.Parent = null;
				if ( olddt != null )
				{
					Form frm = olddt.FindForm();
					if ( frm != null && frm != mainForm.GetForm() && mainForm.GetForm() != null )
					{
						frm.Close();
					}
				}
			}

			if ( page.Parent == null )
			{
				dt.TabPages.Add(page);

				// In single-dialog mode every other page is removed. The loop runs backwards so
				// RemoveAt does not shift pages that have not been checked yet.
				if ( !mainForm.SettingsMultipleDockingDialogs )
				{
					for ( int count = dt.TabPages.Count - 1 ; count > -1 ; count-- )
					{
						if ( dt.TabPages[count] != page )
						{
							dt.TabPages.RemoveAt(count);
						}
					}
				}
			}

			page.Show();

			IKeyEventsHandler keh = userControl as IKeyEventsHandler;
			if ( keh != null )
			{
				// Removing before adding leaves exactly one subscription of each handler, however
				// often this method runs.
				page.KeyUp -= keh.KeyUpEventHandler;
				page.KeyPress -= keh.KeyPressEventHandler;
				page.KeyDown -= keh.KeyDownEventHandler;
				page.KeyUp += keh.KeyUpEventHandler;
				page.KeyPress += keh.KeyPressEventHandler;
				page.KeyDown += keh.KeyDownEventHandler;
			}
		}

		private void page_ParentChanged(object sender, EventArgs e)
		{
			if ( sender is C1DockingTabPage )
			{
				// Only the page's own parent changes update the window list; a change on the
				// docking tab skips to the height check below.
				if ( page.Parent == null )
				{
					mainForm.RemoveWindow((userControl as IUcManager) ?? this);
				}
				else
				{
					mainForm.AddWindow((userControl as IUcManager) ?? this);

					if ( (page.Parent as C1DockingTab) != null && (page.Parent as C1DockingTab).Height == 0 )
					{
						(page.Parent as C1DockingTab).Height = mainForm.SettingsDiagramDockHeight;
					}

					// When the previous tab has no pages left, it and every empty tab in
					// DockBottom are set to height 0.
					if ( oldParent != null && oldParent as C1DockingTab != null )
					{
						if ( (oldParent as C1DockingTab).TabPages == null || (oldParent as C1DockingTab).TabPages.Count == 0 )
						{
							(oldParent as C1DockingTab).Height = 0;
							Control parent = (oldParent as C1DockingTab).Parent;
							if ( parent != null && parent == mainForm.DockBottom)
							{
								foreach ( Control c in parent.Controls )
								{
									if ( (c as C1DockingTab).TabPages.Count == 0 )
									{
										c.Height = 0;
									}
								}
							}
						}
					}
					oldParent = page.Parent;



				}
			}

			// Counts pages in docking tabs that are not auto-hiding; if there is at least one, the
			// bottom dock gets the configured height. This handler never collapses it.
			int Tabcount = 0;
			foreach ( Control control in mainForm.DockBottom.Controls )
			{
				if ( control is C1DockingTab )
				{
					C1DockingTab dock = control as C1DockingTab;
					if ( !dock.AutoHiding )
					{
						Tabcount = Tabcount + dock.TabPages.Count;
					}
				}
			}
			if ( Tabcount >= 1 )
			{
				mainForm.DockBottom.Height = mainForm.SettingsDiagramDockHeight;
			}
		}


		public void SetCaption()
		{
			page.Text = userControl.Text;
		}

		public virtual void Close()
		{
			// Registers and removes either the user control itself, if it implements IUcManager,
			// or this manager, matching what page_ParentChanged added.
			mainForm.RemoveWindow((userControl as IUcManager) ?? this);
			if ( page.Parent != null && (page.Parent as C1DockingTab) != null )
			{
				(page.Parent as C1DockingTab).Close(page);
			}
		}

		public static void CloseAllTabPages(IDockPageContainer dockPageContainer)
		{
			C1CommandDock dock = dockPageContainer.DockBottom;
			if ( dock.Controls.Count > 0 )
			{
				// Removes every docking tab from the bottom dock.
				dock.Controls.Clear();
			}
		}
	}
}
