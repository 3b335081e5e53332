/*
 * Adapts any object to the BoundListAdapter interface by finding public methods on its runtime
 * type with reflection and invoking them by name. GetDataSource asks a given object for its data
 * source through a parameterless GetDataSource method and wraps the result. It returns the adapter
 * only when all four target methods were found, and null otherwise. Each interface member then
 * passes its arguments to the matching cached MethodInfo on the wrapped instance.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

internal class BoundControlAdapter : BoundListAdapter
{
    private object _instance;
    private MethodInfo _setBoundControlMethodInfo;
    private MethodInfo _getVirtualSegmentSizeMethodInfo;
    private MethodInfo _setVisibleRowCountMethodInfo;
    private MethodInfo _boundControlScrolledMethodInfo;

    public static BoundControlAdapter GetDataSource(object obj)
    {
        // The empty Type array limits the lookup to a public overload with no parameters, so an
        // object without one yields null instead of an adapter.
        MethodInfo our_method_info1 = obj.GetType().GetMethod("GetDataSource", new Type[] { });
        if (our_method_info1 == null) return null;

        object o = our_method_info1.Invoke(obj, null);
        if (o == null) return null;

        BoundControlAdapter vvapi = new BoundControlAdapter(o);

        // Check validity of the data source
        if ((vvapi._boundControlScrolledMethodInfo == null) || (vvapi._getVirtualSegmentSizeMethodInfo == null) || (vvapi._setBoundControlMethodInfo == null) || (vvapi._setVisibleRowCountMethodInfo == null)) return null;

        return vvapi;
    }

    private BoundControlAdapter(object instance)
    {
        this._instance = instance;
        // This lookup goes by name alone, so a method with any parameter list matches, unlike the
        // other three lookups, which need an exact signature. If several public overloads share
        // the name, Type.GetMethod(string) throws AmbiguousMatchException.
        this._setBoundControlMethodInfo = _instance.GetType().GetMethod("SetBoundControl");
        this._getVirtualSegmentSizeMethodInfo = _instance.GetType().GetMethod("GetVirtualSegmentSize", new Type[] { });
        this._setVisibleRowCountMethodInfo = _instance.GetType().GetMethod("SetVisibleRowCount", new Type[] { typeof(int), typeof(string) });
        _boundControlScrolledMethodInfo = this._instance.GetType().GetMethod("BoundControlScrolled", new Type[] { });
    }

    void BoundListAdapter.SetBoundControl(object ctrl, string valueBinding)
    {
        if (this._setBoundControlMethodInfo == null) return;
        object[] arr = new object[] { ctrl, valueBinding };
        this._setBoundControlMethodInfo.Invoke(this._instance, arr);
    }
    int BoundListAdapter.GetVirtualSegmentSize()
    {
        if (this._getVirtualSegmentSizeMethodInfo == null) return 0;
        // The boxed return value is unboxed by the cast, so the target method must return an int.
        // The result is 0 when the method was not found.
        return (int)this._getVirtualSegmentSizeMethodInfo.Invoke(this._instance, null);
    }
    void BoundListAdapter.SetVisibleRowCount(int totalRecordCount, string valueBinding)
    {
        if (this._setVisibleRowCountMethodInfo == null) return;
        object[] arr = new object[] { totalRecordCount, valueBinding };
        this._setVisibleRowCountMethodInfo.Invoke(this._instance, arr);
    }
    void BoundListAdapter.BoundControlScrolled()
    {
        if (_boundControlScrolledMethodInfo == null) return;
        _boundControlScrolledMethodInfo.Invoke(this._instance, null);
    }
}
