/*
 * Hosts a user control inside a C1 docking tab page on the main form's bottom dock, and keeps the
 * main form's window list and the dock heights in step with where that page sits. PlaceOnTabPage
 * wraps the control in its private page, creates or reuses the dock's first docking tab, pulls the
 * page out of any other tab and adds it there. page_ParentChanged reacts to moves of the page or
 * of that tab. Close undoes the subscriptions and closes the page through its current tab.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1Command;

namespace Evdania.Viewer
{
    public class UcDockPage : UserControl
    {
        /// <summary>
        /// Created once per instance and reused on every placement, so the control is added to it
        /// only the first time.
        /// </summary>
        private C1DockingTabPage page = new C1DockingTabPage();
        /// <summary>
        /// Docking tab that held the page at the last non-null parent change, kept so that tab can
        /// be collapsed once it is empty.
        /// </summary>
        private Control oldParent;
        private System.ComponentModel.IContainer components;

        public UcDockPage()
        {
            InitializeComponent();
            this.AutoSize = false;
        }

        public void PlaceOnTabPage()
        {
      
            C1CommandDock dock = Program.MainForm.dockBottom;
            int index = Program.MainForm.datenbankListe.IndexOf(Program.MainForm.aktuelleDatenbank);
            int gesamtIndex = Program.MainForm.datenbankListe.Count-1;
            Dock = DockStyle.Fill;

            // An empty page means first placement, so the control and the parent-change handler
            // are attached only once.
            if (page.Controls.Count == 0)
            {
                page.Controls.Add(this);
                page.ParentChanged += new EventHandler(page_ParentChanged);
            }

            C1DockingTab tab_root;

            // An empty bottom dock gets a new tab styled like the form's template tab; otherwise
            // the dock's first control is taken as the tab.
            if (dock.Controls.Count < 1)
            {
                tab_root = new C1DockingTab();
                tab_root.Visible = true;
                CopyDockTabPage(Program.MainForm.dockTabVorlage, tab_root);
                tab_root.Name = "dockTabDiagramm";
               
                dock.Controls.Add(tab_root);
            }
            else
                tab_root = dock.Controls[0] as C1DockingTab;

            tab_root.Visible = true;
            // The handler is detached before attaching, so repeated placement keeps a single subscription.
            tab_root.ParentChanged -= new EventHandler(page_ParentChanged);
            tab_root.ParentChanged += new EventHandler(page_ParentChanged);
	    // A collapsed dock is reopened to the height saved in the settings.
	    if (dock.Height == 0)
		dock.Size = new System.Drawing.Size(dock.Width, Program.Settings.FrmViewerMain.DiagramDockHeight);

            // A page still in another tab is detached first, and if that tab lives on a form other
            // than the main form, that form is closed.
            if (page.Parent != null && page.Parent != tab_root)
            {
                C1DockingTab dTab = page.Parent as C1DockingTab;
                page.Parent = null;

                if (dTab != null)
                {
                    Form dialog = dTab.FindForm();
                    if (dialog != null && dialog.GetType() != typeof(FrmViewerMain))
                    {
                        dialog.Close();
                    }
                }
            }
            // Without MultipleDockingDialogs every other page is removed after the new one is
            // added, walking backwards so RemoveAt does not shift indexes still to visit; with
            // pages A, B and this one, A and B go.
            if (page.Parent == null)
            {
                tab_root.TabPages.Add(page);
                if (!Program.Settings.FrmViewerMain.MultipleDockingDialogs)
                {
                    for (int i = tab_root.TabPages.Count - 1; i > -1; i--)
                    {
                        if (tab_root.TabPages[i] != page)
                        {
                            tab_root.TabPages.RemoveAt(i);
                        }
                    }
                }
            }
            page.Show();
        }

        /// <summary>
        /// Only the page's own parent changes drive the window-list and collapse logic; for any
        /// sender the dock height is reset to the setting when some tab of the bottom dock still
        /// holds a page, and left alone when none do.
        /// </summary>
        private void page_ParentChanged(object sender, EventArgs e)
        {
            if (sender is C1DockingTabPage)
            {
                if (page.Parent == null)
                {
                    Program.MainForm.RemoveFensterFromFensterliste(this);
                }
                else
                {
                    Program.MainForm.AddFensterToFensterliste(this);

                    if ((page.Parent as C1DockingTab) != null && (page.Parent as C1DockingTab).Height == 0)
                    {
                        (page.Parent as C1DockingTab).Height = Program.Settings.FrmViewerMain.DiagramDockHeight;
                    }
                    // An emptied source tab is collapsed to zero height, and if it sits in the
                    // bottom dock every empty tab there is collapsed as well.
                    if (oldParent != null && oldParent is C1DockingTab)
                    {
                        if ((oldParent as C1DockingTab).TabPages == null || (oldParent as C1DockingTab).TabPages.Count == 0)
                        {
                            (oldParent as C1DockingTab).Height = 0;
                            Control parent = (oldParent as C1DockingTab).Parent;
                            if (parent != null && parent == Program.MainForm.dockBottom)
                            {
                                foreach (Control ctrl in parent.Controls)
                                {
                                    if ((ctrl as C1DockingTab).TabPages.Count == 0)
                                        ctrl.Height = 0;
                                }
                            }
                        }
                    }
                    oldParent = page.Parent;
                }
            }
            int count = 0;
            foreach (Control ctrl in Program.MainForm.dockBottom.Controls)
            {
                if (ctrl is C1DockingTab)
                {
                    count += (ctrl as C1DockingTab).TabPages.Count;
                }
            }
            if (count < 1)
            {
                return;
            }
            Program.MainForm.dockBottom.Height = Program.Settings.FrmViewerMain.DiagramDockHeight;
        }

        /// <summary>
        /// Copies layout and behaviour settings, but neither pages nor size, so a new tab matches
        /// the template tab.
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
            ziel.TabStyle = quelle.TabStyle;
            ziel.VisualStyle = quelle.VisualStyle;
            ziel.VisualStyleBase = quelle.VisualStyleBase;
        }

        /// <summary>
        /// Text is not mirrored automatically, so this must be called again after it changes.
        /// </summary>
        public void SetCaption()
        {
            this.page.Text = this.Text;
        }

        /// <summary>
        /// Detaches the handler from each control of the bottom dock; a page without a parent tab
        /// is not closed.
        /// </summary>
        public virtual void Close()
        {
            Program.MainForm.RemoveFensterFromFensterliste(this);

            foreach (Control c in Program.MainForm.dockBottom.Controls)
                c.ParentChanged -= new EventHandler(page_ParentChanged);

            if (this.page.Parent != null && this.page.Parent is C1DockingTab)
            {
                (this.page.Parent as C1DockingTab).Close(this.page);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcDockPage));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "UcDockPage";
            this.ResumeLayout(false);
        }

    }
}
