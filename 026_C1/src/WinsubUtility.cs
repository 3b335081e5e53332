/*
 * Binds object collections to a C1 tree view in four ways. BindingListModel and
 * EnumerablePropertyModel build one level per property: the adapter's data value for a level names
 * a property, read by reflection, that holds each item's child collection. KeyedBindingListModel
 * shows one IBindingList as a self-referencing tree by matching each item's ParentKeyField to
 * another item's KeyField, and ReadOnlyEnumerableModel loads a plain IEnumerable. The IBindingList
 * models subscribe to ListChanged on lists that support change notification and write tree edits
 * back to those lists with IsUpdating raised. The two enumerable models leave tree edits
 * unapplied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C1.Win.TreeView;
using System.Reflection;
using System.Data;

class BindingListModel : ViewBindingBase
{
    protected override void Initialize()
    {
        // The items of the source list become the root nodes.
        LoadNodes(DataSource as IBindingList, TreeModel.Nodes);
    }

    protected override void LoadChildNodes(object parent, C1TreeNode node)
    {
        // The next level's data value names the property on the parent item that holds its
        // children.
        PropertyInfo childProp = FindProperty(parent, TreeModel.GetDataValue(node.Level + 1));
        if (childProp != null)
        {
            Type[] childInterfaces = childProp.PropertyType.GetInterfaces();
            // Only properties whose declared type implements IBindingList are followed, and a null
            // value leaves the node childless; the getter is called again for each use.
            if (childInterfaces != null && childInterfaces.Contains(typeof(IBindingList)))
                if (childProp.GetValue(parent, null) != null)
                {
                    RegisterView(node, childProp.GetValue(parent, null) as IBindingList);
                    LoadNodes((IBindingList)childProp.GetValue(parent, null), node.Nodes);
                }
        }
    }

    protected override void RegisterView(C1TreeNode node, object src)
    {
        var list = (IBindingList)src;
        // Lists without change notification are never subscribed or recorded; any other list is
        // subscribed once and stays mapped to the first node that registered it.
        if (list.SupportsChangeNotification && !_context.ContainsKey(list))
        {
            list.ListChanged += new ListChangedEventHandler(OnBindableNodeChanged);
            _context.Add(list, node);
        }
    }

    protected override void UnregisterView(object src)
    {
        var list = (IBindingList)src;
        if (list.SupportsChangeNotification)
        {
            list.ListChanged -= new ListChangedEventHandler(OnBindableNodeChanged);
        }
    }

    protected override object GetItemAt(object src, int index)
    {
        var list = (IBindingList)src;
        // Positions are indexes into the list itself.
        return list[index];
    }

    protected override object GetFieldValue(object item, string propertyName)
    {
        // The property is looked up by name through FindProperty; an unknown name yields null.
        var p = FindProperty(item, propertyName);
        if (p != null)
            return p.GetValue(item, null);
        return null;
    }

    public override void RefreshNode(C1TreeNode node)
    {
        if (SuppressEvents)
            return;
        C1TreeNode pNode = node.ParentCollection.Parent;
        var newRow = node.GetValue();
        if (pNode == null)
        {
            // A root node's item is appended to the source list.
            IsUpdating = true;
            ((IBindingList)DataSource).Add(newRow);
            IsUpdating = false;

            // The property named at this node's level is read on the new item, and its child list,
            // when present, is registered for this node.
            PropertyInfo childProp = FindProperty(newRow, TreeModel.GetDataValue(node.Level));
            if (childProp != null)
            {
                Type[] childInterfaces = childProp.PropertyType.GetInterfaces();
                var newList = childProp.GetValue(newRow, null);
                if (childInterfaces != null && childInterfaces.Contains(typeof(IBindingList)) && newList != null)
                {
                    RegisterView(node, newList as IBindingList);
                }
            }

            foreach (var n in node.Nodes)
                RefreshNode(n);
        }
        else
        {
            var parentNode = pNode.GetValue();
            var parentLevel = pNode.Level;
            PropertyInfo parentChildProp = FindProperty(parentNode, TreeModel.GetDataValue(parentLevel));
            if (parentChildProp != null)
            {
                Type[] childInterfaces = parentChildProp.PropertyType.GetInterfaces();
                var childList = parentChildProp.GetValue(parentNode, null);
                if (childInterfaces != null && childInterfaces.Contains(typeof(IBindingList)))
                {
                    if (childList == null)
                    {
                        // A parent whose child-list property is null gets a new instance of the
                        // property's declared type, so that type must be concrete with a public
                        // parameterless constructor.
                        childList = Activator.CreateInstance(parentChildProp.PropertyType);
                        parentChildProp.SetValue(parentNode, childList, null);
                    }
                    // IsUpdating is true only while the list changes, so the ListChanged raised by
                    // this change occurs while it is set.
                    IsUpdating = true;
                    ((IBindingList)childList).Add(newRow);
                    IsUpdating = false;

                    PropertyInfo childProp = FindProperty(newRow, TreeModel.GetDataValue(node.Level));
                    if (childProp != null)
                    {
                        Type[] newInterfaces = childProp.PropertyType.GetInterfaces();
                        var newList = childProp.GetValue(newRow, null);
                        if (newInterfaces != null && newInterfaces.Contains(typeof(IBindingList)) && newList != null)
                        {
                            RegisterView(node, newList as IBindingList);
                        }
                    }

                    // Recursion re-adds each child to the child list of this node's item, creating
                    // that list when it is null.
                    foreach (var n in node.Nodes)
                        RefreshNode(n);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors RefreshNode but inserts at the given index; each child list belongs to a single
    /// parent item, so the tree index is used directly as the list index.
    /// </summary>
    public override void SetNodeIndex(C1TreeNode node, int index)
    {
        C1TreeNode pNode = node.ParentCollection.Parent;
        var newRow = node.GetValue();
        if (pNode == null)
        {
            IsUpdating = true;
            ((IBindingList)DataSource).Insert(index, newRow);
            IsUpdating = false;

            PropertyInfo childProp = FindProperty(newRow, TreeModel.GetDataValue(node.Level));
            if (childProp != null)
            {
                Type[] childInterfaces = childProp.PropertyType.GetInterfaces();
                var newList = childProp.GetValue(newRow, null);
                if (childInterfaces != null && childInterfaces.Contains(typeof(IBindingList)) && newList != null)
                {
                    RegisterView(node, newList as IBindingList);
                }
            }

            foreach (var n in node.Nodes)
                RefreshNode(n);
        }
        else
        {
            var parentNode = pNode.GetValue();
            var parentLevel = pNode.Level;
            PropertyInfo parentChildProp = FindProperty(parentNode, TreeModel.GetDataValue(parentLevel));
            if (parentChildProp != null)
            {
                Type[] childInterfaces = parentChildProp.PropertyType.GetInterfaces();
                var childList = parentChildProp.GetValue(parentNode, null);
                if (childInterfaces != null && childInterfaces.Contains(typeof(IBindingList)))
                {
                    if (childList == null)
                    {
                        childList = Activator.CreateInstance(parentChildProp.PropertyType);
                        parentChildProp.SetValue(parentNode, childList, null);
                    }
                    IsUpdating = true;
                    ((IBindingList)childList).Insert(index, newRow);
                    IsUpdating = false;

                    PropertyInfo childProp = FindProperty(newRow, TreeModel.GetDataValue(node.Level));
                    if (childProp != null)
                    {
                        Type[] newInterfaces = childProp.PropertyType.GetInterfaces();
                        var newList = childProp.GetValue(newRow, null);
                        if (newInterfaces != null && newInterfaces.Contains(typeof(IBindingList)) && newList != null)
                        {
                            RegisterView(node, newList as IBindingList);
                        }
                    }

                    foreach (var n in node.Nodes)
                        RefreshNode(n);
                }
            }
        }
    }

    /// <summary>
    /// Calls UnbindNode, then removes the node's item from the root list or from its parent's child
    /// list; child nodes are not visited here.
    /// </summary>
    public override void InsertNodeAfter(C1TreeNode node, C1TreeNode pNode)
    {
        var row = node.GetValue();
        if (pNode == null)
        {
            IsUpdating = true;
            UnbindNode(node);
            ((IBindingList)DataSource).Remove(row);
            IsUpdating = false;
        }
        else
        {
            var parentRow = pNode.GetValue();
            var parentLevel = pNode.Level;
            PropertyInfo childProp = FindProperty(parentRow, TreeModel.GetDataValue(parentLevel));
            if (childProp != null)
            {
                Type[] childInterfaces = childProp.PropertyType.GetInterfaces();
                var childList = childProp.GetValue(parentRow, null);
                if (childInterfaces != null && childInterfaces.Contains(typeof(IBindingList)))
                {
                    IsUpdating = true;
                    UnbindNode(node);
                    ((IBindingList)childList).Remove(row);
                    IsUpdating = false;
                }
            }
        }
    }

    /// <summary>
    /// Unbinds each given node, then clears the whole list (the root list or the parent's child
    /// list), so every item in it is removed, not only the given ones.
    /// </summary>
    public override void AddNodes(C1TreeNode parent, C1TreeNode[] removedNodes)
    {
        if (SuppressEvents)
            return;

        if (parent == null)
        {
            IsUpdating = true;
            foreach (var node in removedNodes)
                UnbindNode(node);
            ((IBindingList)DataSource).Clear();
            IsUpdating = false;
        }
        else
        {
            var parentRow = parent.GetValue();
            var parentLevel = parent.Level;
            PropertyInfo childProp = FindProperty(parentRow, TreeModel.GetDataValue(parentLevel));
            if (childProp != null)
            {
                Type[] childInterfaces = childProp.PropertyType.GetInterfaces();
                var childList = childProp.GetValue(parentRow, null);
                if (childInterfaces != null && childInterfaces.Contains(typeof(IBindingList)))
                {
                    IsUpdating = true;
                    foreach (var node in removedNodes)
                        UnbindNode(node);
                    ((IBindingList)childList).Clear();
                    IsUpdating = false;
                }
            }
        }
    }

    public override void MoveNode(C1TreeNode node, int oldIndex, int newIndex)
    {
        C1TreeNode pNode = node.ParentCollection.Parent;
        var row = node.GetValue();
        if (pNode == null)
        {
            // Tree indexes are used as list indexes: moving from 1 to 3 removes item 1, which
            // shifts later items down, then inserts the item at 3 in the shortened list.
            IsUpdating = true;
            ((IBindingList)DataSource).RemoveAt(oldIndex);
            ((IBindingList)DataSource).Insert(newIndex, row);
            IsUpdating = false;
        }
        else
        {
            var parentRow = pNode.GetValue();
            var parentLevel = pNode.Level;
            PropertyInfo childProp = FindProperty(parentRow, TreeModel.GetDataValue(parentLevel));
            if (childProp != null)
            {
                Type[] childInterfaces = childProp.PropertyType.GetInterfaces();
                var childList = childProp.GetValue(parentRow, null);
                if (childInterfaces != null && childInterfaces.Contains(typeof(IBindingList)))
                {
                    IsUpdating = true;
                    ((IBindingList)childList).RemoveAt(oldIndex);
                    ((IBindingList)childList).Insert(newIndex, row);
                    IsUpdating = false;
                }
            }
        }
    }
}

class KeyedBindingListModel : DataBindingBase
{
    protected override void Initialize()
    {
        // Column generation runs before the nodes load, and only when AutoGenerateColumns is set.
        if (TreeModel.BindingSettings.AutoGenerateColumns)
            AddPropertyColumns(DataSource as IBindingList, TreeModel.Nodes);
        LoadNodes(DataSource as IBindingList, TreeModel.Nodes);
    }

    protected override void RegisterView(C1TreeNode node, object src)
    {
        var list = (IBindingList)src;
        if (list.SupportsChangeNotification && !_context.ContainsKey(list))
        {
            list.ListChanged += new ListChangedEventHandler(OnNodeChanged);
            _context.Add(list, node);
        }
    }

    protected override void UnregisterView(object src)
    {
        var list = (IBindingList)src;
        // Only registered lists are unsubscribed; lists without change notification were never
        // registered.
        if (list.SupportsChangeNotification && _context.ContainsKey(list))
        {
            list.ListChanged -= new ListChangedEventHandler(OnNodeChanged);
        }
    }

    protected override object GetItemAt(object src, int index)
    {
        var list = (IBindingList)src;
        return list[index];
    }

    protected override object GetFieldValue(object item, string propertyName)
    {
        var p = FindProperty(item, propertyName);
        if (p != null)
            return p.GetValue(item, null);
        return null;
    }

    /// <summary>
    /// Finds the collection an item belongs in: the first list item whose KeyField equals this
    /// item's ParentKeyField. Example: an item with ParentKeyField 4 goes under the node of the
    /// item whose KeyField is 4; with no match it goes to the root.
    /// </summary>
    protected override C1TreeNodeCollection GetChildNodes(object parent, object src)
    {
        var list = (IBindingList)src;
        object parentValue = GetFieldValue(parent, TreeModel.BindingSettings.ParentKeyField);
        foreach (var item in list)
        {
            object pValue = GetFieldValue(item, TreeModel.BindingSettings.KeyField);
            if (parentValue.Equals(pValue))
                return TreeModel.FindNodeForValue(item).Nodes;
        }
        return TreeModel.Nodes;
    }

    protected override int IndexOf(C1TreeNode node, int i)
    {
        // Maps the i-th sibling to its index in the flat source list; IndexOf gives -1 when the
        // item is absent.
        return ((IBindingList)DataSource).IndexOf(node.ParentCollection[i].GetValue());
    }

    protected override void AddItem(object node)
    {
        // Every write wraps the list change in IsUpdating.
        IsUpdating = true;
        ((IBindingList)DataSource).Add(node);
        IsUpdating = false;
    }

    protected override void InsertItem(object node, int index)
    {
        IsUpdating = true;
        ((IBindingList)DataSource).Insert(index, node);
        IsUpdating = false;
    }

    protected override void RemoveItem(object node)
    {
        IsUpdating = true;
        ((IBindingList)DataSource).Remove(node);
        IsUpdating = false;
    }

    protected override void ClearItems()
    {
        IsUpdating = true;
        ((IBindingList)DataSource).Clear();
        IsUpdating = false;
    }
}

class EnumerablePropertyModel : ReadOnlyTreeBase
{
    /// <summary>
    /// Each edit override in this class is empty, so moves, inserts and removals in the tree never
    /// reach the source.
    /// </summary>
    public override void RefreshNode(C1TreeNode node)
    {
    }

    public override void AddNodes(C1TreeNode parent, C1TreeNode[] removedNodes)
    {
    }

    public override void SetNodeIndex(C1TreeNode node, int index)
    {
    }

    public override void MoveNode(C1TreeNode node, int oldIndex, int newIndex)
    {
    }

    public override void InsertNodeAfter(C1TreeNode node, C1TreeNode pNode)
    {
    }

    protected override void LoadChildNodes(object parent, C1TreeNode node)
    {
        // The next level's data value names a property on the parent, and any non-null IEnumerable
        // value supplies the child nodes; no view is registered, so these collections are not
        // subscribed for changes.
        PropertyInfo childProp = FindProperty(parent, TreeModel.GetDataValue(node.Level + 1));
        if (childProp != null)
        {
            Type[] childInterfaces = childProp.PropertyType.GetInterfaces();
            if (childInterfaces != null && childInterfaces.Contains(typeof(IEnumerable)))
                if (childProp.GetValue(parent, null) != null)
                {
                    LoadNodes(childProp.GetValue(parent, null) as IEnumerable, node.Nodes);
                }
        }
    }

    protected override void Initialize()
    {
        // Root nodes come from enumerating the source.
        LoadNodes(DataSource as IEnumerable, TreeModel.Nodes);
    }

    protected override object GetFieldValue(object item, string propertyName)
    {
        var p = FindProperty(item, propertyName);
        if (p != null)
            return p.GetValue(item, null);
        return null;
    }
}

class ReadOnlyEnumerableModel : EnumerableBindingBase
{

    protected override void Initialize()
    {
        // Column generation runs before the nodes load, and only when AutoGenerateColumns is set.
        if (TreeModel.BindingSettings.AutoGenerateColumns)
            AddPropertyColumns(DataSource as IEnumerable, TreeModel.Nodes);
        LoadNodes(DataSource as IEnumerable, TreeModel.Nodes);
    }

    protected override object GetFieldValue(object item, string propertyName)
    {
        var p = FindProperty(item, propertyName);
        if (p != null)
            return p.GetValue(item, null);
        return null;
    }

    protected override int IndexOf(C1TreeNode node, int i)
    {
        // No position in the source is reported for any node; -1 is returned for every index.
        return -1;
    }

    /// <summary>
    /// Item writes are no-ops, so tree edits leave the enumerable unchanged.
    /// </summary>
    protected override void AddItem(object node)
    {
    }

    protected override void InsertItem(object node, int index)
    {
    }

    protected override void RemoveItem(object node)
    {
    }

    protected override void ClearItems()
    {
    }
}
