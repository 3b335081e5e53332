using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Base of the programs' settings dialogs (the editor's FrmEditorEinstellungen, GIPS's FrmGipsEinstellungen); no
    /// part held it. Written from the derived dialogs: they add their pages (<see cref="ISettingsUserControl"/>) under
    /// a category, in the constructor or in <see cref="AddPages"/>; the tree on the left lists the categories and their
    /// pages, the selected page is shown on the right. OK checks every page, then saves every page and the product
    /// settings (<see cref="Einstellungen"/>).
    /// </summary>
    public class FrmBasisEinstellungen : Form
    {
        public enum Category
        {
            MainCategory,
            DbCategory,
            Umgebung,
            System,
            Projekt
        }

        private readonly List<Tuple<Category, string, ISettingsUserControl>> pages = new List<Tuple<Category, string, ISettingsUserControl>>();
        private readonly TreeView treeView = new TreeView { Dock = DockStyle.Left, Width = 200, HideSelection = false };
        private readonly Panel pagePanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private bool pagesAdded;

        /// <summary>Die Einstellungen der Netzansicht des Programms (gespeichert mit OK).</summary>
        public ProduktabhaengigeEinstellung Einstellungen { get; set; }

        public FrmBasisEinstellungen()
        {
            Text = "Einstellungen";
            ClientSize = new Size(760, 520);
            StartPosition = FormStartPosition.CenterParent;
            var unten = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var btnAbbrechen = new Button { Name = "btnAbbrechen", Text = "Abbrechen", AutoSize = true, DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Name = "btnOk", Text = "OK", AutoSize = true };
            btnOk.Click += (s, e) => Uebernehmen();
            unten.Controls.AddRange(new Control[] { btnAbbrechen, btnOk });
            Controls.Add(pagePanel);
            Controls.Add(treeView);
            Controls.Add(unten);
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
            treeView.AfterSelect += (s, e) => ShowPage(e.Node?.Tag as ISettingsUserControl);
            Shown += FrmBasisEinstellungen_Shown;
        }

        /// <summary>Die Seiten des Dialogs anlegen (<see cref="AddPage(Category, string, ISettingsUserControl)"/>).</summary>
        protected virtual void AddPages()
        {
        }

        /// <summary>Die Kategorieknoten des Baums anlegen.</summary>
        protected virtual void InitCategoryNodes()
        {
            AddCategoryNode(Category.MainCategory);
            AddCategoryNode(Category.DbCategory);
            AddCategoryNode(Category.Umgebung);
            AddCategoryNode(Category.System);
        }

        protected void AddCategoryNode(Category category)
        {
            if (!treeView.Nodes.ContainsKey(category.ToString()))
            {
                treeView.Nodes.Add(category.ToString(), GetCategoryText(category));
            }
        }

        protected void AddPage(Category category, ISettingsUserControl page)
        {
            AddPage(category, page?.GetProgName(), page);
        }

        protected void AddPage(Category category, string title, ISettingsUserControl page)
        {
            if (page != null && pages.All(p => p.Item3 != page))
            {
                pages.Add(Tuple.Create(category, title, page));
            }
        }

        /// <summary>Die Seite im Baum auswählen und anzeigen.</summary>
        protected void SelectPage(ISettingsUserControl page)
        {
            TreeNode node = treeView.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).FirstOrDefault(n => n.Tag == page);
            if (node != null)
            {
                treeView.SelectedNode = node;
            }
        }

        protected virtual void FrmBasisEinstellungen_Shown(object sender, EventArgs e)
        {
            if (pagesAdded)
            {
                return;
            }
            pagesAdded = true;
            InitCategoryNodes();
            AddPages();
            foreach (var page in pages)
            {
                AddCategoryNode(page.Item1);
                treeView.Nodes[page.Item1.ToString()].Nodes.Add(new TreeNode(page.Item2 ?? page.Item3.GetProgName() ?? (page.Item3 as Control)?.Name) { Tag = page.Item3 });
            }
            // Categories without pages are not shown.
            foreach (TreeNode node in treeView.Nodes.Cast<TreeNode>().Where(n => n.Nodes.Count == 0).ToList())
            {
                treeView.Nodes.Remove(node);
            }
            treeView.ExpandAll();
            if (pages.Count > 0)
            {
                SelectPage(pages[0].Item3);
            }
        }

        private void ShowPage(ISettingsUserControl page)
        {
            if (!(page is Control control))
            {
                return;
            }
            pagePanel.Controls.Clear();
            control.Dock = DockStyle.Fill;
            pagePanel.Controls.Add(control);
        }

        private void Uebernehmen()
        {
            foreach (var page in pages)
            {
                if (!page.Item3.Check())
                {
                    SelectPage(page.Item3);
                    return;
                }
            }
            // A page never shown saves nothing and answers false; OK closes all the same, as the programs' own settings
            // windows (103's, 108's) ignore what Save answers.
            foreach (var page in pages)
            {
                page.Item3.Save();
            }
            if (!string.IsNullOrEmpty(Einstellungen?.Dateiname))
            {
                Einstellungen.Save();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private static string GetCategoryText(Category category)
        {
            switch (category)
            {
                case Category.MainCategory: return "Programm";
                case Category.DbCategory: return "Datenbank";
                default: return category.ToString();
            }
        }
    }
}
