using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.TreeView;
using Xunit;

namespace Evdania.Tests.P026
{
    [Collection("C1 controls")]
    public class TreeViewTests
    {
        [Fact]
        public void SelectingANodeOfTheSecondLevelRaisesSelectionChanged()
        {
            using (var form = new Form())
            {
                var tree = new C1TreeView();
                var root = new C1TreeNode("Dienst");
                var layer = new C1TreeNode("Ebene 1");
                tree.Nodes.Add(root);
                root.Nodes.Add(layer);
                root.Nodes.Add(new C1TreeNode("Ebene 2"));
                form.Controls.Add(tree);
                form.Show();
                var selected = new List<C1TreeNode>();
                tree.SelectionChanged += (s, e) => selected.Add(e.Node);

                tree.SelectedNode = layer;

                Assert.Equal(new[] { layer }, selected);
                Assert.True(root.HasChildren);
                Assert.Equal(new[] { layer }, tree.SelectedNodes);
            }
        }
    }
}
