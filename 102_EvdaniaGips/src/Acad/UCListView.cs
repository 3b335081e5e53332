// Written for the build from its caller GipsPalette (the project tab of the GIPS palette; no part held it): a tree of
// the project above a list of the chosen node's entries, which the plug-in fills through GuiIntegration's treeView and
// listView.
using System.Windows.Forms;

namespace Evdania.Gips.Acad
{
    public class UCListView : UserControl
    {
        private readonly SplitContainer split;
        private readonly TreeView treeView;
        private readonly ListView listView;

        public UCListView()
        {
            split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            treeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            listView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            split.Panel1.Controls.Add(treeView);
            split.Panel2.Controls.Add(listView);
            Controls.Add(split);
        }

        public ListView getListView()
        {
            return listView;
        }

        public TreeView getTreeView()
        {
            return treeView;
        }
    }
}
