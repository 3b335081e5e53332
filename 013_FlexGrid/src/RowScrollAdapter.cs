/*
 * Adapts any object to IRowScroller by finding three public methods on its runtime type with
 * reflection and invoking them on that instance. TryCreate builds the adapter and returns null
 * unless all three methods resolve: GetFirstVisibleRow and GetVisibleRowCount with no parameters,
 * and ScrollToRow taking two ints. Callers can therefore probe any object for scrolling support.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

internal class RowScrollAdapter : IRowScroller
{
    private object _instance;
    private MethodInfo _getFirstVisibleRowMethodInfo;
    private MethodInfo _getVisibleRowCountMethodInfo;
    private MethodInfo _scrollToRowMethodInfo;

    public static RowScrollAdapter TryCreate(object instance)
    {
        RowScrollAdapter our_Object = new RowScrollAdapter(instance);

        // Check validity of Object
        if ((our_Object._getFirstVisibleRowMethodInfo == null) || (our_Object._getVisibleRowCountMethodInfo == null) || (our_Object._scrollToRowMethodInfo == null)) { return null; }

        return our_Object;
    }

    private RowScrollAdapter(object instance)
    {
        this._instance = instance;
        // These lookups need the exact parameter lists. A ScrollToRow with other parameter types
        // leaves its field null, and TryCreate then rejects the instance.
        this._getFirstVisibleRowMethodInfo = _instance.GetType().GetMethod("GetFirstVisibleRow", new Type[] { });
        this._getVisibleRowCountMethodInfo = _instance.GetType().GetMethod("GetVisibleRowCount", new Type[] { });
        this._scrollToRowMethodInfo = _instance.GetType().GetMethod("ScrollToRow", new Type[] { typeof(int), typeof(int) });
    }

    int IRowScroller.GetFirstVisibleRow()
    {
        // The result is -1 when there is no method to give the first row, while the count falls
        // back to 0. Both results are unboxed, so the target methods must return int.
        if (this._getFirstVisibleRowMethodInfo == null) return -1;
        return (int)this._getFirstVisibleRowMethodInfo.Invoke(this._instance, null);
    }
    int IRowScroller.GetVisibleRowCount()
    {
        if (this._getVisibleRowCountMethodInfo == null) return 0;
        return (int)this._getVisibleRowCountMethodInfo.Invoke(this._instance, null);
    }
    void IRowScroller.ScrollToRow(int rowIndex, int displayRowIndex)
    {
        if (this._scrollToRowMethodInfo == null) return;
        // The arguments are boxed into an array in the order rowIndex, displayRowIndex, matching
        // the (int, int) signature looked up in the constructor.
        object[] arr = new object[] { rowIndex, displayRowIndex };
        this._scrollToRowMethodInfo.Invoke(this._instance, arr);
    }
}
