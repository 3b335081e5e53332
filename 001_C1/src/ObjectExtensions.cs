/*
 * Reads and writes public properties by name through reflection. A missing property or any
 * exception becomes a silent no-op, or a default(T) result for reads.
 */
using System.Reflection;

/// <summary>
/// Defines some <see cref="object"/> extension utility methods.
/// </summary>
internal static class ObjectExtensions
{
  public static void SetProperty(this object obj, string name, object value)
  {
    try
    {
      PropertyInfo pInfo = obj.GetType().GetProperty(name);
      if(pInfo != null)
        pInfo.SetValue(obj, value);
    }
    catch{}
  }
  public static void SetTypedProperty<T>(this object obj, string name, T value)
  {
    try
    {
      PropertyInfo pInfo = obj.GetType().GetProperty(name, typeof(T));
      if (pInfo != null)
        pInfo.SetValue(obj, value);
    }
    catch { }
  }
  /// <summary>
  /// Only a property whose type matches T is found; otherwise, or on any failure, default(T) is
  /// returned.
  /// </summary>
  public static T GetTypedProperty<T>(this object obj, string name)
  {
    try
    {
      PropertyInfo pInfo = obj.GetType().GetProperty(name, typeof(T));
      if (pInfo != null)
      {
        return (T)pInfo.GetValue(obj);
      }
    }
    catch { }
    return default(T);
  }
}
