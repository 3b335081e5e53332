using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.TreeView;

/// <summary>
/// Provides a base class for class that works internally with the <see cref="C1TreeView"/> control.
/// </summary>
internal class ControlSerializerBase
{
    private C1TreeView _treeView;

    /// <summary>
    /// Initializes a new instance of <see cref="ControlSerializerBase"/> class.
    /// </summary>
    /// <param name="t">The tree view control to work with.</param>
    public ControlSerializerBase(C1TreeView t)
    {
        _treeView = t;
    }

    protected C1TreeView TreeView
    {
        get { return _treeView; }
    }

    #region Helper methods
    /// <summary>
    /// Checks if the property type is derived from the specified type, or the specified type.
    /// </summary>
    /// <param name="p">Property info.</param>
    /// <param name="t">Desired type.</param>
    /// <returns>True if the property type is the specified type or derived from it.</returns>
    protected bool IsPropertyOfType(PropertyInfo p, Type t)
    {
        Type pt = p.PropertyType;
        // IsSubclassOf is false when the types are equal, so the equality test is needed to accept
        // the exact type.
        return pt.IsSubclassOf(t) || pt == t;
    }

    protected class UniqueList<T> : List<T>
    {
        /// <summary>
        /// Null is never added, and a value already present is skipped, so each object keeps one
        /// index; the writer stores these indexes and the reader resolves them by position.
        /// </summary>
        public int AddUnique(T p)
        {
            if (p != null && !this.Contains(p)) // NOTE: null values are not allowed!!!
            {
                base.Add(p);
                // Returns the new count, one more than the added item's index; -1 means the item
                // was null or already present.
                return this.Count;
            }
            return -1;
        }
    }
    #endregion Helper methods
}
