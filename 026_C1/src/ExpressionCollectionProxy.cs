/*
 * Wraps an expression-collection object created by type name through a TypeResolver and reaches
 * all of its members by reflection. The constructor looks the members up once, and each wrapper
 * invokes the matching one on the stored instance. When the instance could not be created,
 * IsAvailable is false and every wrapper does nothing or returns false or null. Data source, data
 * member and item context go through SetPropertyIfChanged, whose true result tells callers that a
 * new value was written.
 */
using System;
using System.Drawing;
using C1.Win.TreeView.Localization;

class ExpressionCollectionProxy : ExpressionEditorBase, IDisposable
{
    /// <summary>
    /// Null when creation failed or after Dispose; this alone decides IsAvailable.
    /// </summary>
    private object expressionsManager;

    #region Delegates
    private System.Reflection.MethodInfo Method_Update;
    private System.Reflection.MethodInfo Method_Remove;
    private System.Reflection.MethodInfo Method_Clear;
    private System.Reflection.MethodInfo Method_Rename;
    private System.Reflection.MethodInfo Method_Evaluate;
    private System.Reflection.MethodInfo Method_ThemeChanged;
    private System.Reflection.MethodInfo Method_OpenEditorForm;
    private System.Reflection.MethodInfo Method_OpenCustomExpressionEditorForm;
    private System.Reflection.PropertyInfo Property_DataSource;
    private System.Reflection.PropertyInfo Property_DataMember;
    private System.Reflection.PropertyInfo Property_ItemContext;
    #endregion

    /// <summary>
    /// A null resolver, like a failed CreateInstance, leaves the proxy unavailable with no members
    /// looked up.
    /// </summary>
    public ExpressionCollectionProxy(TypeResolver resolver)
    {
        expressionsManager = resolver?.CreateInstance("C1.Win.ExpressionEditor.ExpressionEditorCollection", null);
        if (IsAvailable)
            SetUpDelegates();
    }

    public bool IsAvailable
    {
        get
        {
            return expressionsManager != null;
        }
    }

    public bool SetDataSource(object value)
    {
        return SetPropertyIfChanged(Property_DataSource, value);
    }

    public bool SetDataMember(string value)
    {
        return SetPropertyIfChanged(Property_DataMember, value);
    }

    public bool SetItemContext(object value)
    {
        return SetPropertyIfChanged(Property_ItemContext, value);
    }

    public void Update(string columnName, string expression)
    {
        if (IsAvailable)
            Method_Update.Invoke(expressionsManager, new object[] { columnName, expression });
    }

    /// <summary>
    /// Returns false without invoking when unavailable; otherwise the invoked member's result is
    /// cast to bool.
    /// </summary>
    public bool Remove(string columnName)
    {
        return IsAvailable && (bool)Method_Remove.Invoke(expressionsManager, new object[] { columnName });
    }

    public void Clear()
    {
        if (IsAvailable)
            Method_Clear.Invoke(expressionsManager, null);
    }

    public bool Rename(string oldName, string newName)
    {
        return IsAvailable && (bool)Method_Rename.Invoke(expressionsManager, new object[] { oldName, newName });
    }

    public object Evaluate(string columnName)
    {
        return IsAvailable ? Method_Evaluate.Invoke(expressionsManager, new object[] { columnName }) : null;
    }

    public void ThemeChanged(object theme)
    {
        if (IsAvailable)
            Method_ThemeChanged.Invoke(expressionsManager, new object[] { theme });
    }

    /// <summary>
    /// The title comes from the localized format and the column name; the editor's result string is
    /// returned as is, and null when unavailable.
    /// </summary>
    public string OpenExpressionEditor(string columnName, Point location)
    {
        if (IsAvailable)
        {
            string title = String.Format(Strings.EditExpression, columnName);
            return (string)Method_OpenEditorForm.Invoke(expressionsManager, new object[] { columnName, title, false, location });
        }
        return null;
    }

    public string OpenCustomExpressionEditor(string columnName, string expression, Point location)
    {
        if (IsAvailable)
        {
            string title = String.Format(Strings.EditExpression, columnName);
            // Unlike OpenExpressionEditor, the first argument is the expression text, not the
            // column name.
            return (string)Method_OpenCustomExpressionEditorForm.Invoke(expressionsManager, new object[] { expression, title, false, location });
        }
        return null;
    }

    /// <summary>
    /// Exposes the raw wrapped instance, null when unavailable.
    /// </summary>
    internal object Collection
    {
        get
        {
            return expressionsManager;
        }
    }

    #region Methods

    #region SetUpDelegates
    private void SetUpDelegates()
    {
        Type t = expressionsManager.GetType();
        Method_Update = t.GetMethod("Update");
        Method_Remove = t.GetMethod("Remove");
        Method_Clear = t.GetMethod("Clear");
        Method_Rename = t.GetMethod("Rename");
        // The string parameter list selects one Evaluate overload, since a name-only GetMethod
        // throws when a name has several overloads.
        Method_Evaluate = t.GetMethod("Evaluate", new Type[] { typeof(string) });
        Method_ThemeChanged = t.GetMethod("ThemeChanged");
        Method_OpenEditorForm = t.GetMethod("OpenExpressionEditorForm");
        //this it not virtual method in the expression library - this is why we set BindingFlags here
        Method_OpenCustomExpressionEditorForm = t.GetMethod("OpenCustomExpressionEditorForm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
        Property_DataSource = t.GetProperty("DataSource");
        Property_DataMember = t.GetProperty("DataMember");
        Property_ItemContext = t.GetProperty("ItemContext");
    }
    #endregion

    #region SetPropertyIfChanged
    /// <summary>
    /// Sets a new value for the specified property and returns a value indicating whether the change was successful.
    /// </summary>
    /// <param name="propertyInfo">The property to set.</param>
    /// <param name="value">The new value of the property.</param>
    /// <returns>True if the change in the property value was successful; otherwise false.</returns>
    protected bool SetPropertyIfChanged(System.Reflection.PropertyInfo propertyInfo, object value)
    {
        // Members that SetUpDelegates did not find are null here, so the call does nothing and
        // returns false. The check compares references, so a value is written only when it is not
        // the same object as the current one.
        if (propertyInfo != null)
        {
            object o = propertyInfo.GetValue(expressionsManager, null);
            if (o != value)
            {
                propertyInfo.SetValue(expressionsManager, value, null);
                return true;
            }
        }

        return false;
    }
    #endregion

    #endregion

    /// <summary>
    /// Clears the wrapped collection first and then drops it, so IsAvailable is false afterward and
    /// later calls do nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Clear();
            expressionsManager = null;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
