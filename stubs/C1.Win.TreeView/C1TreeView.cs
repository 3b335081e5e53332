// Stand-in for the tree control C1TreeView of the outside component library C1.Win.TreeView (not
// served by a registry; 025_Win and 026_C1 hold the pieces around it): a Windows Forms TreeView whose
// nodes are C1TreeNodes with check states. Checking a node can be refused in CheckStateChanging, is
// reported by CheckStateChanged and, with AutoCheckChildNodes, passes on to the child nodes; a change of
// the selected node raises SelectionChanged. The tree columns are kept (the first shows the node
// text). Only the members its callers use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.TreeView
{
    /// <summary>The node a tree event is about.</summary>
    public class C1TreeViewEventArgs : EventArgs
    {
        public C1TreeNode Node { get; internal set; }
    }

    public class C1TreeViewCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
        public C1TreeNode Node { get; internal set; }
    }

    /// <summary>How the tree is drawn: with or without lines between the nodes.</summary>
    public class C1TreeViewStyles
    {
        private readonly System.Windows.Forms.TreeView _tree;
        internal C1TreeViewStyles(System.Windows.Forms.TreeView tree) { _tree = tree; }
        public bool ShowLines { get => _tree.ShowLines; set => _tree.ShowLines = value; }
    }

    /// <summary>A column of the tree; the stand-in shows the node texts in one column.</summary>
    public class C1TreeColumn
    {
        public string Name { get; set; } = "";
        public string HeaderText { get; set; } = "";
        public bool AutoWidth { get; set; }
        public C1TreeView C1TreeView { get; internal set; }
    }

    public class C1TreeColumnCollection : IEnumerable<C1TreeColumn>
    {
        private readonly List<C1TreeColumn> _columns = new List<C1TreeColumn>();
        private readonly C1TreeView _owner;
        internal C1TreeColumnCollection(C1TreeView owner) { _owner = owner; }

        public void Add(C1TreeColumn column)
        {
            column.C1TreeView = _owner;
            _columns.Add(column);
        }

        public int Count => _columns.Count;
        public C1TreeColumn this[int index] => _columns[index];
        public IEnumerator<C1TreeColumn> GetEnumerator() => _columns.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The child nodes of a tree or node.</summary>
    public class C1TreeNodeCollection : IEnumerable<C1TreeNode>
    {
        private readonly TreeNodeCollection _nodes;
        internal C1TreeNodeCollection(TreeNodeCollection nodes) { _nodes = nodes; }

        public int Count => _nodes.Count;
        public C1TreeNode this[int index] => (C1TreeNode)_nodes[index];
        public void Add(C1TreeNode node) => _nodes.Add(node);
        public void Remove(C1TreeNode node) => _nodes.Remove(node);
        public void Clear() => _nodes.Clear();

        public IEnumerator<C1TreeNode> GetEnumerator()
        {
            foreach (TreeNode node in _nodes)
                yield return (C1TreeNode)node;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class C1TreeNode : TreeNode
    {
        public C1TreeNode() : this("") { }

        public C1TreeNode(string text) : base(text)
        {
            Nodes = new C1TreeNodeCollection(base.Nodes);
        }

        public new C1TreeNodeCollection Nodes { get; }

        public bool HasChildren => Nodes.Count > 0;

        public new C1TreeNode Parent => base.Parent as C1TreeNode;

        /// <summary>Checked, unchecked, or indeterminate for a parent some of whose nodes are checked.</summary>
        public CheckState CheckState
        {
            get
            {
                if (Checked)
                    return CheckState.Checked;
                foreach (C1TreeNode child in Nodes)
                    if (child.CheckState != CheckState.Unchecked)
                        return CheckState.Indeterminate;
                return CheckState.Unchecked;
            }
            set => Checked = value == CheckState.Checked;
        }
    }

    public class C1TreeView : System.Windows.Forms.TreeView, System.ComponentModel.ISupportInitialize
    {
        /// <summary>The designer brackets its settings with these; the tree takes each setting at once.</summary>
        public void BeginInit() { }

        public void EndInit() { }

        private bool _checkingChildren;

        public C1TreeView()
        {
            Nodes = new C1TreeNodeCollection(base.Nodes);
            Columns = new C1TreeColumnCollection(this);
            Styles = new C1TreeViewStyles(this);
            HideSelection = false;
        }

        public new C1TreeNodeCollection Nodes { get; }
        public C1TreeColumnCollection Columns { get; }
        public C1TreeViewStyles Styles { get; }
        public ImageList ButtonImageList { get; } = new ImageList();
        public ImageList CheckImageList { get; } = new ImageList();
        public bool AutoCheckChildNodes { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;

        /// <summary>Single selection; the stand-in selects one node at a time in every mode.</summary>
        public C1TreeViewSelectionMode SelectionMode { get; set; }

        public C1TreeNode[] SelectedNodes => SelectedNode is C1TreeNode node ? new[] { node } : new C1TreeNode[0];

        public event C1TreeViewCancelEventHandler CheckStateChanging;
        public event C1TreeViewEventHandler CheckStateChanged;
        public event C1TreeViewEventHandler SelectionChanged;

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            base.OnBeforeCheck(e);
            if (e.Node is C1TreeNode node && !e.Cancel)
            {
                var args = new C1TreeViewCancelEventArgs { Node = node };
                CheckStateChanging?.Invoke(this, args);
                e.Cancel = args.Cancel;
            }
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            if (!(e.Node is C1TreeNode node))
                return;
            if (AutoCheckChildNodes && !_checkingChildren)
            {
                _checkingChildren = true;
                try { CheckChildren(node, node.Checked); }
                finally { _checkingChildren = false; }
            }
            CheckStateChanged?.Invoke(this, new C1TreeViewEventArgs { Node = node });
        }

        private static void CheckChildren(C1TreeNode node, bool check)
        {
            foreach (C1TreeNode child in node.Nodes)
            {
                child.Checked = check;
                CheckChildren(child, check);
            }
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            SelectionChanged?.Invoke(this, new C1TreeViewEventArgs { Node = e.Node as C1TreeNode });
        }
    }
}
