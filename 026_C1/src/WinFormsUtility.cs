/*
 * Adapts ADO.NET tables to a C1 tree view in two ways. RelatedDataViewModel builds one tree level
 * per table, finding a row's children by matching a parent key column to a child key column in the
 * next level's table, and can derive those key columns from single-column DataSet relations during
 * Bind. DataViewModel shows one table as a self-referencing tree, placing each row under the row
 * whose KeyField equals its ParentKeyField. In both, Bind turns a BindingSource, DataSet or
 * DataTable into a DataView before calling the base Bind, and disposing that view calls Unbind.
 * Edits made in the tree are written back into the tables, with IsUpdating raised around each
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.TreeView;


class RelatedDataViewModel : ViewBindingBase
{
    /// <summary>
    /// Fallback table name, used by Bind only when the adapter's level-0 data value is empty.
    /// </summary>
    string _tableName;

    /// <summary>
    /// Null whenever the bound source is not a DataView.
    /// </summary>
    public DataView DataView
    {
        get
        {
            return DataSource as DataView;
        }
    }

    public RelatedDataViewModel(string tableName)
    {
        _tableName = tableName;
    }

    protected override void RegisterView(C1TreeNode node, object src)
    {
        var view = (DataView)src;
        // Each view is subscribed and recorded in _context at most once, so repeated
        // LoadChildNodes calls for the same child table do not stack ListChanged handlers; the
        // first node registered for a view stays mapped to it.
        if (!_context.ContainsKey(view))
        {
            view.ListChanged += new ListChangedEventHandler(OnBindableNodeChanged);
            _context.Add(view, node);
        }
    }

    protected override void UnregisterView(object src)
    {
        var view = (DataView)src;
        if (_context.ContainsKey(view))
        {
            // Only views that went through RegisterView have a handler to detach.
            view.ListChanged -= new ListChangedEventHandler(OnBindableNodeChanged);
        }
    }

    protected override object GetItemAt(object src, int index)
    {
        var view = (DataView)src;
        // The index is a position in the view, so it follows the view's sort and filter, and the
        // underlying DataRow is returned rather than the DataRowView.
        var row = view[index].Row;
        return row;
    }

    protected override object GetFieldValue(object item, string propertyName)
    {
        var row = (DataRow)item;
        // A missing column yields null instead of the exception the DataRow indexer would throw.
        if (row.Table.Columns.Contains(propertyName))
            return row[propertyName];
        return null;
    }

    protected override void Initialize()
    {
        // Root nodes come from the rows visible in the bound view, unwrapped to DataRow to match
        // GetItemAt.
        LoadNodes(DataView.Cast<DataRowView>().Select(x => x.Row), TreeModel.Nodes);
    }

    protected override void LoadChildNodes(object parent, C1TreeNode node)
    {
        // Each tree level maps to a table name and key columns from the adapter: the child table
        // and its key come from the next level, and the parent key comes from this node's level.
        string childTableName = TreeModel.GetDataValue(node.Level + 1);
        string childKey = TreeModel.GetKeyValue(node.Level + 1);
        string tableName = TreeModel.GetDataValue(node.Level);
        string parentKey = TreeModel.GetParentKeyValue(node.Level);

        // When the next level names the same table with the same key column, there is no distinct
        // child level, so nothing is loaded.
        if (parentKey == childKey && tableName == childTableName)
            return;

        var parentRow = (DataRow)parent;
        // If the parent key column is absent from the row's table, no child can be matched and the
        // node stays childless.
        if (!parentRow.Table.Columns.Contains(parentKey))
            return;
        var parentValue = parentRow[parentKey];

        var resultRows = new List<DataRow>(0);
        // The child table is reachable only through the DataSet behind the view's DataViewManager;
        // a view without one gets no children.
        if (DataView.DataViewManager != null && DataView.DataViewManager.DataSet != null && DataView.DataViewManager.DataSet.Tables.Contains(childTableName))
        {
            DataTable childTable = DataView.DataViewManager.DataSet.Tables[childTableName];
            // The child table's default view is registered even when no rows match, so rows added
            // to it later still reach OnBindableNodeChanged.
            RegisterView(node, childTable.DefaultView);
            if (childTable.Columns.Contains(childKey))
                foreach (DataRowView drv in childTable.DefaultView)
                    if (drv.Row[childKey].Equals(parentValue))
                        resultRows.Add(drv.Row);
        }

        if (resultRows.Count > 0)
            LoadNodes(resultRows, node.Nodes);
    }

    public override void Bind(object source, TreeViewAdapter adapter)
    {
        // The level-0 data value names the root table; when it is empty, the source itself or
        // _tableName supplies the rows.
        string tableName = adapter.GetDataValue(0);
        if (source is BindingSource)
        {
            var ds = ((BindingSource)source);
            // With no table name the BindingSource's list is bound directly; otherwise its
            // underlying DataSource is taken so the named table can be looked up.
            if (string.IsNullOrEmpty(tableName))
                source = ds.List;
            else
                source = ds.DataSource;
        }

        if (source is DataSet)
        {
            DataSet ds = (DataSet)source;
            // Key fields are inferred from relations only when no KeyField is configured, the
            // DataSet has relations, and the root table exists.
            if (string.IsNullOrEmpty(adapter.BindingSettings.KeyField) && ds.Relations.Count > 0 && ds.Tables.Contains(tableName))
            {
                var relations = ds.Relations.Cast<DataRelation>().ToList();
                // Walks level by level and stops at the first level whose data value equals the
                // next one; each step copies one relation's columns into the key paths for that
                // level and the next.
                for (int i = 0; adapter.GetDataValue(i) != adapter.GetDataValue(i + 1); i++)
                    UpdateKeyField(adapter.BindingSettings, adapter.GetDataValue(i), i, relations);
            }
            if (!string.IsNullOrEmpty(tableName))
            {
                // An unknown table name ends Bind without calling the base, leaving the model
                // unbound.
                if (ds.Tables.Contains(tableName))
                    source = ds.Tables[tableName].DefaultView;
                else return;
            }
            else if (ds.Tables.Contains(_tableName))
                source = ds.Tables[_tableName].DefaultView;
            else return;
        }
        else if (source is DataTable)
            source = ((DataTable)source).DefaultView;

        base.Bind(source, adapter);
        DataView.Disposed += new EventHandler(view_Disposed);
    }


    public override void Unbind()
    {
        // The guard lets Unbind run even when binding never produced a DataView.
        if (DataView != null)
            DataView.Disposed -= new EventHandler(view_Disposed);
        base.Unbind();
    }

    public override void RefreshNode(C1TreeNode node)
    {
        if (SuppressEvents)
            return;
        // A node whose collection has no parent is a root node and belongs to the bound table;
        // deeper nodes go to the table named for their level.
        C1TreeNode pNode = node.ParentCollection.Parent;
        var newRow = (DataRow)node.GetValue();
        if (pNode == null)
        {
            // IsUpdating is true only while the table changes, so the ListChanged notification
            // raised by this change happens while it is set.
            IsUpdating = true;
            DataView.Table.Rows.Add(newRow);
            IsUpdating = false;

            // Children are re-added after their parent row, each to the table of its own level.
            foreach (var n in node.Nodes)
                RefreshNode(n);
        }
        else
        {
            string tableName = TreeModel.GetDataValue(node.Level);
            if (DataView.DataViewManager != null && DataView.DataViewManager.DataSet != null && DataView.DataViewManager.DataSet.Tables.Contains(tableName))
            {
                IsUpdating = true;
                DataView.DataViewManager.DataSet.Tables[tableName].Rows.Add(newRow);
                IsUpdating = false;

                foreach (var n in node.Nodes)
                    RefreshNode(n);
            }
        }
    }

    public override void SetNodeIndex(C1TreeNode node, int index)
    {
        C1TreeNode pNode = node.ParentCollection.Parent;
        var newRow = (DataRow)node.GetValue();
        if (pNode == null)
        {
            IsUpdating = true;
            // At root level the tree index is used directly as the row index in the bound table.
            DataView.Table.Rows.InsertAt(newRow, index);
            IsUpdating = false;

            foreach (var n in node.Nodes)
                RefreshNode(n);
        }
        else
        {
            var pRow = (DataRow)pNode.GetValue();
            string tableName = TreeModel.GetDataValue(node.Level);
            if (DataView.DataViewManager != null && DataView.DataViewManager.DataSet != null && DataView.DataViewManager.DataSet.Tables.Contains(tableName))
            {
                // A child table holds rows for all parents, so the row is placed next to a sibling
                // instead. Example: if the sibling at index - 1 sits at table row 7, the new row
                // is inserted at 8.
                if (index > 0)
                {
                    var seniorRow = (DataRow)node.ParentCollection[index - 1].GetValue();
                    int seniorIndex = DataView.DataViewManager.DataSet.Tables[tableName].Rows.IndexOf(seniorRow);
                    IsUpdating = true;
                    DataView.DataViewManager.DataSet.Tables[tableName].Rows.InsertAt(newRow, seniorIndex + 1);
                    IsUpdating = false;
                }
                else if (node.ParentCollection.Count > 1)
                {
                    var penioRow = (DataRow)node.ParentCollection[1].GetValue();
                    int penioIndex = DataView.DataViewManager.DataSet.Tables[tableName].Rows.IndexOf(penioRow);
                    IsUpdating = true;
                    DataView.DataViewManager.DataSet.Tables[tableName].Rows.InsertAt(newRow, penioIndex);
                    IsUpdating = false;
                }
                else
                {
                    // A node with no siblings is appended to the end of the table.
                    IsUpdating = true;
                    DataView.DataViewManager.DataSet.Tables[tableName].Rows.Add(newRow);
                    IsUpdating = false;
                }

                foreach (var n in node.Nodes)
                    RefreshNode(n);
            }
        }
    }

    /// <summary>
    /// Removes the node's row from its table, then recurses so that each child's row is removed
    /// from the table of its own level.
    /// </summary>
    public override void InsertNodeAfter(C1TreeNode node, C1TreeNode pNode)
    {
        var row = (DataRow)node.GetValue();
        if (pNode == null)
        {
            IsUpdating = true;
            DataView.Table.Rows.Remove(row);
            IsUpdating = false;

            // Passing the node as pNode sends every child through the nested branch, which looks
            // up its table by the child's level.
            foreach (var n in node.Nodes)
                InsertNodeAfter(n, node);
        }
        else
        {
            string tableName = TreeModel.GetDataValue(node.Level);
            if (DataView.DataViewManager != null && DataView.DataViewManager.DataSet != null && DataView.DataViewManager.DataSet.Tables.Contains(tableName))
            {
                IsUpdating = true;
                DataView.DataViewManager.DataSet.Tables[tableName].Rows.Remove(row);
                IsUpdating = false;

                foreach (var n in node.Nodes)
                    InsertNodeAfter(n, node);
            }
        }
    }

    /// <summary>
    /// Removes the rows of the given nodes; under a non-root parent this happens only when the
    /// DataSet contains the table for the level below that parent.
    /// </summary>
    public override void AddNodes(C1TreeNode parent, C1TreeNode[] removedNodes)
    {
        if (SuppressEvents)
            return;
        if (parent == null)
        {
            IsUpdating = true;
            foreach (var node in removedNodes)
                InsertNodeAfter(node, parent);
            IsUpdating = false;
        }
        else
        {
            string tableName = TreeModel.GetDataValue(parent.Level + 1);
            if (DataView.DataViewManager != null && DataView.DataViewManager.DataSet != null && DataView.DataViewManager.DataSet.Tables.Contains(tableName))
            {
                IsUpdating = true;
                foreach (var node in removedNodes)
                    InsertNodeAfter(node, parent);
                IsUpdating = false;
            }
        }
    }

    public override void MoveNode(C1TreeNode node, int oldIndex, int newIndex)
    {
        C1TreeNode pNode = node.ParentCollection.Parent;
        var row = (DataRow)node.GetValue();
        if (pNode == null)
        {
            IsUpdating = true;
            // Root moves treat the tree index as the row index in the bound table: the row is
            // detached at oldIndex and reinserted at newIndex, so a move from 2 to 5 leaves it at
            // row 5.
            DataView.Table.Rows.RemoveAt(oldIndex);
            DataView.Table.Rows.InsertAt(row, newIndex);
            IsUpdating = false;
        }
        else
        {
            // Nested moves remove the row and reinsert it next to its new siblings through
            // SetNodeIndex.
            InsertNodeAfter(node, pNode);
            SetNodeIndex(node, newIndex);
        }
    }

    /// <summary>
    /// Takes the first relation whose parent table is this level's table, and uses it only when it
    /// has one column on each side. Example: a relation from table A's column Id to table B's
    /// column AId, found at level 0, sets ParentKeyMemberPath[0] to Id and KeyMemberPath[1] to AId.
    /// Without a usable relation the paths stay as they were.
    /// </summary>
    void UpdateKeyField(BindingInfo bindInfo, string childTableName, int level, List<DataRelation> relations)
    {
        var parentTableName = childTableName;
        var relation = relations.FirstOrDefault(r => r.ParentTable.TableName == parentTableName);
        if (relation != null && relation.ParentColumns.Length == 1 && relation.ChildColumns.Length == 1)
        {
            bindInfo.KeyMemberPath[(level) + 1] = relation.ChildColumns[0].ColumnName;
            bindInfo.ParentKeyMemberPath[(level)] = relation.ParentColumns[0].ColumnName;
        }
    }

    void view_Disposed(object sender, EventArgs e)
    {
        Unbind();
    }
}

class DataViewModel : DataBindingBase
{
    /// <summary>
    /// Fallback table name, used only when the adapter's level-0 data value is empty.
    /// </summary>
    string _tableName;

    public DataView DataView
    {
        get
        {
            return DataSource as DataView;
        }
    }

    public DataViewModel(string tableName)
    {
        _tableName = tableName;
    }

    protected override void RegisterView(C1TreeNode node, object src)
    {
        var view = (DataView)src;
        if (!_context.ContainsKey(view))
        {
            view.ListChanged += new ListChangedEventHandler(OnNodeChanged);
            _context.Add(view, node);
        }
    }

    protected override void UnregisterView(object src)
    {
        var view = (DataView)src;
        if (_context.ContainsKey(view))
        {
            view.ListChanged -= new ListChangedEventHandler(OnNodeChanged);
        }
    }

    protected override object GetItemAt(object src, int index)
    {
        var view = (DataView)src;
        return view[index].Row;
    }

    /// <summary>
    /// Finds the collection an item belongs in by scanning the view for the row whose KeyField
    /// equals the item's ParentKeyField. Example: a row with parent key 3 lands under the node of
    /// the row whose key is 3; with no match it becomes a root node.
    /// </summary>
    protected override C1TreeNodeCollection GetChildNodes(object parent, object src)
    {
        var view = (DataView)src;
        object parentValue = GetFieldValue(parent, ParentKeyField);
        foreach (DataRowView drv in view)
        {
            object pValue = GetFieldValue(drv.Row, KeyField);
            if (parentValue.Equals(pValue))
                return TreeModel.FindNodeForValue(drv.Row).Nodes;
        }
        return TreeModel.Nodes;
    }

    protected override object GetFieldValue(object item, string propertyName)
    {
        var row = (DataRow)item;
        if (row.Table.Columns.Contains(propertyName))
            return row[propertyName];
        return null;
    }

    protected override void Initialize()
    {
        if (TreeModel.BindingSettings.AutoGenerateColumns)
            AddPropertyColumns(DataView, TreeModel.Nodes);
        // Nodes load from the table's rows rather than from the view, so table row order is used
        // and the view's sort and filter are not applied.
        LoadNodes(DataView.Table.Rows, TreeModel.Nodes);
    }

    protected override int IndexOf(C1TreeNode node, int i)
    {
        // Maps the i-th sibling to its row index in the table; DataRowCollection.IndexOf gives -1
        // if the row is not in the table.
        return DataView.Table.Rows.IndexOf((DataRow)node.ParentCollection[i].GetValue());
    }

    protected override void AddItem(object node)
    {
        // Each table change is wrapped in IsUpdating, so its ListChanged notifications occur while
        // the flag is set.
        IsUpdating = true;
        DataView.Table.Rows.Add((DataRow)node);
        IsUpdating = false;
    }

    protected override void InsertItem(object node, int index)
    {
        IsUpdating = true;
        DataView.Table.Rows.InsertAt((DataRow)node, index);
        IsUpdating = false;
    }

    protected override void RemoveItem(object node)
    {
        IsUpdating = true;
        DataView.Table.Rows.Remove((DataRow)node);
        IsUpdating = false;
    }

    protected override void ClearItems()
    {
        IsUpdating = true;
        DataView.Table.Rows.Clear();
        IsUpdating = false;
    }

    public override void Bind(object source, TreeViewAdapter adapter)
    {
        // A BindingSource is always replaced by its DataSource here, whatever the adapter's table
        // name.
        if (source is BindingSource)
            source = ((BindingSource)source).DataSource;

        if (source is DataSet)
        {
            DataSet ds = (DataSet)source;
            // The level-0 data value selects the table; when it is empty _tableName is tried, and
            // a missing table ends Bind without binding.
            if (!string.IsNullOrEmpty(adapter.GetDataValue(0)))
            {
                if (ds.Tables.Contains(adapter.GetDataValue(0)))
                    source = ds.Tables[adapter.GetDataValue(0)].DefaultView;
                else return;
            }
            else if (ds.Tables.Contains(_tableName))
                source = ds.Tables[_tableName].DefaultView;
            else return;
        }
        else if (source is DataTable)
            source = ((DataTable)source).DefaultView;

        base.Bind(source, adapter);
        DataView.Disposed += new EventHandler(view_Disposed);
    }

    public override void Unbind()
    {
        if (DataView != null)
            DataView.Disposed -= new EventHandler(view_Disposed);
        base.Unbind();
    }

    void view_Disposed(object sender, EventArgs e)
    {
        Unbind();
    }
}
