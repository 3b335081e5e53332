// Written for the build from its caller (103's FrmMain, the overview page "Baumansicht"): the editor's tree of the
// model's tables. The tree is the EditorManager's EditorTreeView, which it fills when a model opens
// (HelperClassDialog.InitTreeViewTabellen: a node per table, its Tag the table definition) and clears on close.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Baumansicht der Tabellen des Modells; ein Doppelklick auf eine Tabelle öffnet sie.
    /// </summary>
    public class UCEditorTreeView : UserControl
    {
        private readonly EvdaniaTreeView treeView;

        public UCEditorTreeView()
        {
            treeView = new EvdaniaTreeView
            {
                Dock = DockStyle.Fill,
                Name = "treeView"
            };
            treeView.NodeMouseDoubleClick += TreeView_NodeMouseDoubleClick;
            Controls.Add(treeView);
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                EditorManager.GetInstance().EditorTreeView = treeView;
            }
        }

        private void TreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node?.Tag is KatalogdefinitionTabelle tabelle && EditorManager.GetInstance().ExtranSystem != null)
            {
                EditorManager.GetInstance().ShowObjectTable(tabelle.Name);
            }
        }
    }
}
