/*
 * Wizard page that shows the current licence in a tree with three root nodes loaded from
 * resources: customer, modules and system. Init reads everything from Program.Lizenz between
 * Prepare(true) and Quit() and rebuilds each root's children. User names sit at level 2, under
 * their module, tagged with that module's ID. Selecting such a user enables the form's remove
 * button, and Entfernen then removes the user through Program.Lizenz.Remove. Next closes the whole
 * form, and Previous hides the remove button and goes back to the page that started the flow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace FenbeFen
{
    public class PageLizenzinformation : BasisSeite
    {
        private IContainer components;
        private ToolTip toolTip1;
        internal TreeView treeview;

        public PageLizenzinformation()
        {
            this.InitializeComponent();
        }

        public override void Init()
        {
            // Wait cursor covers the licence reads and is reset after the tree is filled.
            BasisSeite.form.Cursor = Cursors.WaitCursor;
            base.Init();
            // Remove button is shown but stays disabled until a user node is selected; Previous
            // hides it again.
            BasisSeite.form.btnRemove.Visible = true;
            BasisSeite.form.btnRemove.Enabled = false;
            this.SetButtonNext(Properties.Resources.Schliessen, Properties.Resources.TooltipBeenden);
            // Licence data is read only between Prepare(true) and the Quit() call below.
            Program.Lizenz.Prepare(true);
            TreeNode parentNode1 = this.treeview.Nodes["NodeKunde"];
            parentNode1.Nodes.Clear();
            parentNode1.Nodes.Add(string.Format(Properties.Resources.MeldungHersteller, (object)Program.Lizenz.Hersteller));
            parentNode1.Nodes.Add(string.Format(Properties.Resources.MeldungProgramm, (object)Program.Lizenz.Projekt));
            parentNode1.Nodes.Add(string.Format(Properties.Resources.MeldungKunde, (object)Program.Lizenz.Kunde));
            List<ModulInfo> module = Program.Lizenz.Module;
            TreeNode parentNode2 = this.treeview.Nodes["NodeModule"];
            parentNode2.Nodes.Clear();
            foreach (ModulInfo modulInfo in module)
            {
                string text = modulInfo.Name;
                // Text per module, e.g. Total 5, Demo true, Days 30 gives the name, "  (5, ", the
                // demo text, ")" and then the GueltigBis text filled with 30. Total 0 appends only
                // NichtVorhanden. Days -1 appends no validity text.
                if (modulInfo.Total == 0)
                    text += Properties.Resources.NichtVorhanden;
                else
                {
                    text = text + "  (" + modulInfo.Total.ToString();
                    if (modulInfo.Demo)
                        text = text + ", " + Properties.Resources.DemoVersion;
                    text += ")";
                    if (modulInfo.Days != -1)
                        text += string.Format(Properties.Resources.GueltigBis, (object)modulInfo.Days);
                }
                TreeNode treeNode = parentNode2.Nodes.Add(text);
                // Users are listed even for modules with Total 0. Each user node's Tag carries the
                // module ID that Entfernen passes to Remove.
                foreach (string user in modulInfo.Benutzer)
                    treeNode.Nodes.Add(user).Tag = (object)modulInfo.ID;
            }
            TreeNode parentNode3 = this.treeview.Nodes["NodeSystem"];
            parentNode3.Nodes.Clear();
            // Shows the copy-protection code together with the installation code computed from it.
            parentNode3.Nodes.Add(string.Format(Properties.Resources.MeldungLizenzcode, (object)Program.Lizenz.CopyProtectionCode, (object)Program.Lizenz.GetInstallationCode(Program.Lizenz.CopyProtectionCode)));
            parentNode3.Nodes.Add(string.Format(Properties.Resources.MeldungLizenzdatei, (object)Program.Lizenz.Lizenzdatei));
            parentNode3.Nodes.Add(string.Format(Properties.Resources.MeldungLizenzdateiID, (object)Program.Lizenz.LizenzdateiID));
            parentNode3.Nodes.Add(string.Format(Properties.Resources.MeldungLizenzdateiVersion, (object)Program.Lizenz.LizenzdateiVersion));
            parentNode3.Nodes.Add(string.Format(Properties.Resources.MeldungLizenzdateiDatum, (object)Program.Lizenz.LizenzdateiDatum.ToString()));
            Program.Lizenz.Quit();
            this.treeview.Nodes["NodeModule"].Expand();
            BasisSeite.form.Cursor = Cursors.Default;
            // Only in activation mode is the Previous button relabelled to request a new key;
            // Previous resets it on the same condition.
            if (!BasisSeite.form.pageStart.rbActivation.Checked)
                return;
            this.SetButtonPrevious(Properties.Resources.NeuerSchluessel, Properties.Resources.TooltipNeuerSchluessel);
        }

        public override bool Next()
        {
            // Ends the wizard by setting the exit code and closing the main form instead of
            // showing another page.
            Program.retCode = -99;
            BasisSeite.form.Close();
            return false;
        }

        public override bool Previous()
        {
            BasisSeite.form.btnRemove.Visible = false;
            this.ResetButtonNext();
            // Activation mode goes back to pageAktivierung and restores the Previous label changed
            // in Init; otherwise it returns to pageStart.
            if (BasisSeite.form.pageStart.rbActivation.Checked)
            {
                this.ResetButtonPrevious();
                this.ShowPage(BasisSeite.form.pageAktivierung);
            }
            else
                this.ShowPage(BasisSeite.form.pageStart);
            return true;
        }

        private void treeview_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Ignores selection events caused by expanding or collapsing and nodes that are not
            // actually selected.
            if (e.Action == TreeViewAction.Collapse || e.Action == TreeViewAction.Expand || !e.Node.IsSelected)
                return;
            // Only user nodes (root, module, user) are at level 2, so only they can be removed.
            if (e.Node.Level == 2)
                BasisSeite.form.btnRemove.Enabled = true;
            else
                BasisSeite.form.btnRemove.Enabled = false;
        }

        public override bool Entfernen()
        {
            TreeNode selectedNode = this.treeview.SelectedNode;
            if (selectedNode != null && MessageBox.Show(string.Format(Properties.Resources.BenutzerEntfernen, (object)selectedNode.Text), Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Remove returns a message: non-empty means failure and is shown with the node
                // kept; empty means success and the node is dropped from the tree.
                string str = Program.Lizenz.Remove(selectedNode.Tag as string, selectedNode.Text);
                if (str.Length > 0)
                    MessageBox.Show(str, Properties.Resources.UeberschriftMeldungen);
                else
                    selectedNode.Remove();
            }
            return true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenbeFen.PageLizenzinformation));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.treeview = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            //
            //treeview
            //
            this.treeview.AccessibleDescription = null;
            this.treeview.AccessibleName = null;
            resources.ApplyResources(this.treeview, "treeview");
            this.treeview.BackgroundImage = null;
            this.treeview.Font = null;
            this.treeview.Name = "treeview";
            this.treeview.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {((System.Windows.Forms.TreeNode)(resources.GetObject("treeview.Nodes"))), ((System.Windows.Forms.TreeNode)(resources.GetObject("treeview.Nodes1"))), ((System.Windows.Forms.TreeNode)(resources.GetObject("treeview.Nodes2")))});
            this.toolTip1.SetToolTip(this.treeview, resources.GetString("treeview.ToolTip"));
            this.treeview.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeview_AfterSelect);
            //
            //PageLizenzinformation
            //
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.treeview);
            this.Font = null;
            this.HelpId = 1025;
            this.Name = "PageLizenzinformation";
            this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.ResumeLayout(false);
        }
        #endregion
    }
}
