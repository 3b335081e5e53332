using System;
using System.Collections;
using System.Windows.Forms;

namespace LittleQuery
{
    /// <summary>
    /// Keeps the category nodes (Tables, Views, System tables) in the order they were added and
    /// sorts tables and columns by name.
    /// </summary>
    class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            var a = (TreeNode)x;
            var b = (TreeNode)y;
            if (a.Parent == null || b.Parent == null)
            {
                return 0;
            }
            return string.Compare(a.Text, b.Text, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
