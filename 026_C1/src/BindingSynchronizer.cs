/*
 * Keeps one expression object per tree node level in step with a TreeViewAdapter's columns, data
 * source and data members; each object is an ExpressionCollectionProxy built by reflection. The
 * list _expressionCollections stays null until InitializeEditors finds the expression assembly,
 * and public calls do nothing unless IsActive holds. UpdateColumnExpressions grows the list to one
 * proxy per expression and gives level i its expression. It then evaluates root nodes and expanded
 * descendants and writes results into node cells. Editing goes to one proxy's editor or, for
 * several editable levels, to a shared ExpressionsForm dialog.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.TreeView;
using C1.Win.TreeView.UI;
using C1.Win.TreeView.Localization;

class BindingSynchronizer : IDisposable
{
    private TreeViewAdapter _model;

    /// <summary>
    /// Created lazily by ThemeChanged or EditColumnExpression, then reused for every later dialog
    /// and disposed together with this object.
    /// </summary>
    private ExpressionsForm _exprForm;
    /// <summary>
    /// The index is the node level: entry i serves nodes whose Level is i, and GetEditorAt reuses
    /// the last entry for deeper levels. Null means not initialized, which also keeps IsActive
    /// false; loops over it skip null entries.
    /// </summary>
    private List<ExpressionCollectionProxy> _expressionCollections;
    /// <summary>
    /// Cached by GetTypeResolver so the expression assembly is looked up only once.
    /// </summary>
    private TypeResolver _assemblyResolver;

    public BindingSynchronizer(TreeViewAdapter model)
    {
        _model = model;
    }


    /// <summary>
    /// True until InitializeEditors has created the list, and true again after Dispose sets it back
    /// to null; Clear keeps it false.
    /// </summary>
    public bool NeedsInitialization
    {
        get
        {
            return _expressionCollections == null;
        }
    }

    /// <summary>
    /// Leaves the list null when the resolver cannot resolve the expression assembly, so the
    /// synchronizer stays inactive; once the list exists, later calls change nothing.
    /// </summary>
    public void InitializeEditors()
    {
        if ((_expressionCollections == null) && GetTypeResolver().CanResolve)
        {
            _expressionCollections = new List<ExpressionCollectionProxy>();
        }
    }

    /// <summary>
    /// Recomputes every expression column for one node and, through Evaluate(node, column), its
    /// expanded descendants. At least one proxy is required, since GetEditorAt yields null on an
    /// empty list.
    /// </summary>
    public void Evaluate(C1TreeNode node)
    {
        if (IsActive && (_expressionCollections.Count > 0) && HasDataSource)
        {
            foreach (C1TreeColumn column in _model.Columns)
            {
                if (column.HasExpression)
                    Evaluate(node, column);
            }
        }
    }

    public bool Rename(string oldName, string newName)
    {
        if (!IsActive)
            return false;
        if (!EmptyExpressionName(newName))
        {
            return Remove(oldName);
        }

        foreach (ExpressionCollectionProxy exprCollection in _expressionCollections)
        {
            if (exprCollection != null)
                exprCollection.Rename(oldName, newName);
        }
        return false;
    }


    /// <summary>
    /// Drops the column's expression data from each node in the model's Nodes collection, then
    /// removes the column name from every proxy; true if any proxy reported a removal.
    /// </summary>
    public bool Remove(C1TreeColumn column)
    {
        if (!IsActive)
            return false;
        foreach (C1TreeNode node in _model.Nodes)
        {
            node.DeleteExpressionColumn(column);
        }
        return Remove(column.Name);
    }

    /// <summary>
    /// Clears each proxy and empties the list but keeps the list object, so NeedsInitialization
    /// stays false and UpdateColumnExpressions can refill it later.
    /// </summary>
    public void Clear()
    {
        if (!IsActive)
            return;
        foreach (var item in _expressionCollections)
        {
            if (item != null)
                item.Clear();
        }
        _expressionCollections.Clear();
    }

    public bool UpdateDataSource()
    {
        bool result = false;
        if (!IsActive)
            return false;
        foreach (var item in _expressionCollections)
        {
            if (item != null)
            {
                // The call sits before || so it runs for every proxy; with result first,
                // short-circuiting would skip the remaining proxies once one returned true.
                result = item.SetDataSource(_model.BindingSettings.DataSource) || result;
            }
        }
        return result;
    }

    /// <summary>
    /// Gives proxy i the data member the model reports for level i, keeping index equal to level;
    /// true if any proxy changed.
    /// </summary>
    public bool UpdateDataMembers()
    {
        bool result = false;
        if (!IsActive)
            return false;
        for (int i = 0; i < _expressionCollections.Count; i++)
        {
            ExpressionCollectionProxy exprCollection = _expressionCollections[i];
            if (exprCollection != null)
            {
                result = exprCollection.SetDataMember(_model.GetDataValue(i)) || result;
            }
        }
        return result;
    }

    /// <summary>
    /// Re-pushes and re-evaluates each column that has an expression, one column at a time, through
    /// UpdateColumnExpressions.
    /// </summary>
    public void EvaluateAllColumns()
    {
        if (!IsActive)
            return;
        foreach (C1TreeColumn column in _model.Columns)
        {
            if (column.HasExpression)
                UpdateColumnExpressions(column);
        }
    }

    public void UpdateColumnExpressions(C1TreeColumn column)
    {
        // Called before the IsActive check so that the first column update can create the list.
        InitializeEditors();
        if (IsActive)
        {
            // EmptyExpressionName is true for a non-empty name; an empty or null column name
            // throws ExpressionException, because the name is the key handed to every proxy.
            if (EmptyExpressionName(column.Name))
            {
                string[] exps = column.ExpressionInfo.Expressions;
                // A column with no expressions left is removed from the nodes and every proxy
                // instead of being updated.
                if (exps == null || exps.Length == 0)
                {
                    Remove(column);
                    return;
                }

                // Grows the list to one proxy per expression; a zero or negative difference does
                // nothing, so the list never shrinks here.
                AddNewExpressionCollections(exps.Length - _expressionCollections.Count);
                for (int i = 0; i < _expressionCollections.Count; i++)
                {
                    ExpressionCollectionProxy exprCollection = _expressionCollections[i];
                    if (exprCollection != null)
                    {
                        // Levels past the end of exps reuse the last expression. Example: exps
                        // {"a","b"} with three proxies gives level 0 "a", level 1 "b" and level 2
                        // "b".
                        string expr = i < exps.Length ? exps[i] : exps[exps.Length - 1];
                        exprCollection.Update(column.Name, expr);
                    }
                }
                if (_expressionCollections.Count > 0)
                    Evaluate(column);
            }
            else
            {
                throw new ExpressionException(Strings.Errors.InvalidExpressionColumnName);
            }
        }
    }

    /// <summary>
    /// Forwards the theme to each proxy and to the dialog, creating the dialog first if needed so a
    /// later edit opens already themed.
    /// </summary>
    public void ThemeChanged(object theme)
    {
        if (IsActive)
        {
            foreach (ExpressionCollectionProxy exprCollection in _expressionCollections)
            {
                if (exprCollection != null)
                    exprCollection.ThemeChanged(theme);
            }
            if (_exprForm == null)
                _exprForm = new ExpressionsForm(_model);
            _exprForm.ThemeChanged(theme);
        }
    }

    public void EditColumnExpression(C1TreeColumn column)
    {
        if (IsActive)
        {
            string columnName = column.Name;
            if (EmptyExpressionName(columnName))
            {
                Point mouseLocation = new Point(Cursor.Position.X, Cursor.Position.Y);

                ExpressionInfo info = column.ExpressionInfo;
                // With exactly one editable level, that level's proxy opens its own editor at the
                // cursor; any other count goes to the multi-level dialog.
                if (info.EditableLevelCount == 1)
                {
                    int level = info.FirstEditableLevel;
                    if (level >= 0)
                    {
                        // GetEditorAt clamps the level to the last proxy. Any result that differs
                        // from the stored expression is written back, pushed to the proxies and
                        // announced through OnExpressionChanged.
                        string result = GetEditorAt(level)?.OpenExpressionEditor(columnName, mouseLocation);
                        if (column.ExpressionInfo.Expressions[level] != result)
                        {
                            column.ExpressionInfo.Expressions[level] = result;
                            UpdateColumnExpressions(column);
                            column.OnExpressionChanged(EventArgs.Empty);
                        }
                    }
                }
                else
                {
                    // The dialog object is reused; assigning ExpressionInfo rebuilds its rows, and
                    // OpenLocation positions it near the cursor when shown.
                    if (_exprForm == null)
                        _exprForm = new ExpressionsForm(_model, column.ExpressionInfo);
                    else
                    {
                        _exprForm.ExpressionInfo = column.ExpressionInfo;
                    }
                    _exprForm.OpenLocation = mouseLocation;

                    // Only OK copies back the merged list from the dialog's Expressions; Cancel
                    // leaves the column's expressions untouched.
                    if (_exprForm.ShowDialog() == DialogResult.OK)
                    {
                        column.ExpressionInfo.Expressions = _exprForm.Expressions;
                    }
                }
            }
            else
            {
                throw new ExpressionException(Strings.Errors.InvalidExpressionColumnName);
            }
        }
    }

    /// <summary>
    /// Opens a free-standing editor for an expression at the given level. A proxy created here for
    /// the call is not added to the list. Returns "" when inactive and null when the proxy's object
    /// could not be created.
    /// </summary>
    public string OpenCustomEditor(string columnName, string expression, int level)
    {
        if (IsActive)
        {
            ExpressionCollectionProxy exprCollection = GetEditorAt(level);
            if (exprCollection == null)
                exprCollection = CreateExpressionCollection(level);
            return exprCollection == null ? null : exprCollection.OpenCustomExpressionEditor(columnName, expression, new Point(Cursor.Position.X, Cursor.Position.Y));
        }
        return "";
    }

    #region Private


    #region Properties
    internal bool IsActive
    {
        get
        {
            // SuppressEditorVisibility lets editing work without a data source; evaluation still
            // checks HasDataSource separately.
            return _expressionCollections != null && (HasDataSource || _model.SuppressEditorVisibility);
        }
    }

    internal bool HasDataSource
    {
        get
        {
            return _model.BindingSettings.DataSource != null;
        }
    }
    #endregion

    #region Evaluate

    /// <summary>
    /// Recomputes one column for each root node; descendants follow through the overload below.
    /// </summary>
    void Evaluate(C1TreeColumn column)
    {
        foreach (C1TreeNode node in _model.Nodes)
        {
            Evaluate(node, column);
        }
    }

    /// <summary>
    /// Writes the value at the column's index in the model's Columns. Children are evaluated only
    /// under an expanded node; under a collapsed node they are marked dirty for this column
    /// instead. Without a data source nothing happens.
    /// </summary>
    void Evaluate(C1TreeNode node, C1TreeColumn column)
    {
        if (HasDataSource)
        {
            object value = Evaluate(node, column.Name);
            node.SetValue(value, _model.Columns.IndexOf(column));
            if (node.Expanded)
            {
                // Evaluate only nodes on already expanded branches. Data will be loaded when needed.
                foreach (C1TreeNode child in node.Nodes)
                {
                    Evaluate(child, column);
                }
            }
            else
            {
                foreach (C1TreeNode child in node.Nodes)
                {
                    child.SetDirty(column);
                }
            }
        }
    }

    /// <summary>
    /// Picks the proxy for the node's level, sets the node's data item as its item context and
    /// evaluates the column by name. Returns null when there is no proxy or when SetItemContext
    /// reports that it set nothing.
    /// </summary>
    object Evaluate(C1TreeNode node, string columnName)
    {
        ExpressionCollectionProxy exprCollection = GetEditorAt(node.Level);
        if (exprCollection != null && exprCollection.SetItemContext(node.GetValue()))
        {
            return exprCollection.Evaluate(columnName);
        }
        return null;
    }

    #endregion
    /// <summary>
    /// Clamps the level to the last proxy. Example: two proxies and level 5 give index 1. A null or
    /// empty list gives null.
    /// </summary>
    internal ExpressionCollectionProxy GetEditorAt(int level)
    {
        if (_expressionCollections == null || _expressionCollections.Count == 0)
            return null;
        int index = level < _expressionCollections.Count ? level : _expressionCollections.Count - 1;
        return _expressionCollections[index];
    }

    /// <summary>
    /// Built once and cached; its CanResolve decides whether InitializeEditors creates the list.
    /// </summary>
    TypeResolver GetTypeResolver()
    {
        if (_assemblyResolver == null)
        {
            _assemblyResolver = new TypeResolver("C1.Win.ExpressionEditor", Assembly.GetExecutingAssembly());
        }
        return _assemblyResolver;
    }

    /// <summary>
    /// Each new proxy is built for the level equal to its new index, so list positions stay equal
    /// to node levels. Counts below 1 return at once, and nothing is added if the state is still
    /// inactive after InitializeEditors.
    /// </summary>
    void AddNewExpressionCollections(int requiredCount = 1)
    {
        if (requiredCount < 1)
            return;

        InitializeEditors();
        if (!IsActive)
            return;
        for (int i = 0; i < requiredCount; i++)
        {
            var col = CreateExpressionCollection(_expressionCollections.Count);
            _expressionCollections.Add(col);
        }
    }

    /// <summary>
    /// Returns the proxy even when its object could not be created; such a proxy gets no data
    /// source or member, and its calls do nothing or return false or null.
    /// </summary>
    ExpressionCollectionProxy CreateExpressionCollection(int level)
    {
        ExpressionCollectionProxy collection = new ExpressionCollectionProxy(GetTypeResolver());
        if (collection.IsAvailable)
        {
            collection.SetDataSource(_model.BindingSettings.DataSource);
            collection.SetDataMember(_model.GetDataValue(level));
        }
        return collection;
    }

    /// <summary>
    /// Uses |= so every proxy is visited even after one reports a removal.
    /// </summary>
    bool Remove(string name)
    {
        bool result = false;
        foreach (ExpressionCollectionProxy exprCollection in _expressionCollections)
        {
            if (exprCollection != null)
                result |= exprCollection.Remove(name);
        }
        return result;
    }

    private string OpenEditorForm(C1TreeColumn column, int level)
    {
        string columnName = column == null ? "" : column.Name;

        if (EmptyExpressionName(columnName) || _model.SuppressEditorVisibility)
        {
            bool newExpression = false;
            Point mouseLocation = new Point(Cursor.Position.X, Cursor.Position.Y);
            ExpressionCollectionProxy exprCollection = GetEditorAt(level);
            if (exprCollection == null)
            {
                exprCollection = CreateExpressionCollection(level);
                newExpression = true;
            }
            string result = exprCollection.OpenExpressionEditor(columnName, mouseLocation);
            if (newExpression && result != null && !_model.SuppressEditorVisibility)
            {
                for (int i = _expressionCollections.Count; i < level; i++)
                    _expressionCollections.Add(null);
                _expressionCollections.Add(exprCollection);
            }
            return result;
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// True when the name is neither null nor empty; callers go ahead only in that case.
    /// </summary>
    bool EmptyExpressionName(string columnName)
    {
        return !String.IsNullOrEmpty(columnName);
    }
    #endregion

    #region IDisposable Support
    /// <summary>
    /// Disposes the dialog and each proxy, then sets the list to null, so NeedsInitialization is
    /// true and IsActive false afterward.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            _exprForm?.Dispose();
            if (_expressionCollections != null)
            {
                foreach (ExpressionCollectionProxy exprCollection in _expressionCollections)
                {
                    exprCollection?.Dispose();
                }
                _expressionCollections.Clear();
                _expressionCollections = null;
            }
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put your cleanup code in Dispose(bool disposing) above.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
