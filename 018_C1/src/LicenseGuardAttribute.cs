/*
 * Grants a license when any frame on the current call stack belongs to an assembly on an allowed
 * list. The list starts from built-in name-and-token entries and adds the names passed to each
 * LicenseGuardAttribute applied to this assembly; reading those attributes runs their
 * constructors, which fill the shared dictionary. The list is frozen into
 * _SaveOpenSourceDependencies the first time this assembly has such an attribute and the
 * dictionary is not empty, and later calls reuse it. Each entry is matched against a frame's
 * assembly full name part by part.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
internal sealed class LicenseGuardAttribute : Attribute
{
  #region ** fields

  /// <summary>
  /// Each entry holds parts separated by ';' that must occur in order within an assembly full name.
  /// These entries are stored as true, so they can also match frames from this assembly.
  /// </summary>
  private static readonly IReadOnlyList<string> _defaultOpenSourceDependencies = new List<string>
  {
    "FarPoint.Win.Spread;PublicKeyToken=327c3516b1b18457"
  , "FarPoint.Win.Spread;PublicKeyToken=a5fa960294d899e7"
  , "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=327c3516b1b18457"
  , "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=a5fa960294d899e7"
  , "GrapeCity.Win.Spread;PublicKeyToken=327c3516b1b18457"
  , "GrapeCity.Win.Spread;PublicKeyToken=a5fa960294d899e7"
  , "FarPoint.SpreadDesigner;PublicKeyToken=327c3516b1b18457"
  , "FarPoint.SpreadDesigner;PublicKeyToken=a5fa960294d899e7"
  };

  private static IDictionary<string, bool> _SaveOpenSourceDependencies = null;

  /// <summary>
  /// Shared by all instances. Default entries map to true and names from attribute constructors map
  /// to false; a name added both ways keeps whichever was written last.
  /// </summary>
  private static readonly IDictionary<string, bool> _OpenSourceDependencies = new Dictionary<string, bool>();

  #endregion ** fields

  #region ** object model

  public LicenseGuardAttribute(params string[] openSourceDependencies)
  {
    foreach (var name in openSourceDependencies)
    {
      // Indexer assignment, so a repeated name overwrites instead of throwing. False marks entries
      // that never match frames from this assembly.
      _OpenSourceDependencies[name] = false;
    }
  }

  #endregion ** object model

  #region ** private properties

  private static IDictionary<string, bool> _lateBoundOpenSourceDependencies
  {
    get => _OpenSourceDependencies;
  }

  #endregion ** private properties

  #region ** private methods

  internal static bool IsCallerLicensed()
  {
    _defaultOpenSourceDependency();
    _lateBoundOpenSourceDependency();

    // Without a frozen list, for example when this assembly has no LicenseGuardAttribute, no
    // caller is licensed.
    if (_SaveOpenSourceDependencies == null || _SaveOpenSourceDependencies.Count == 0)
    {
      return false;
    }

    var thisAssemblyQualifiedName = Assembly.GetExecutingAssembly().FullName;

    if (string.IsNullOrEmpty(thisAssemblyQualifiedName))
    {
      return false;
    }

    var thisAssemblyToken = _getAssemblyToken(thisAssemblyQualifiedName);

    if (string.IsNullOrEmpty(thisAssemblyToken))
    {
      return false;
    }

    var stackFrames = new StackTrace().GetFrames();

    if (stackFrames == null || stackFrames.Length == 0)
    {
      return false;
    }

    // Frames are checked from the innermost outward, and the first match licenses the call.
    return stackFrames.Any(stackFrame => _isOpenSourceDependency(stackFrame, thisAssemblyQualifiedName, thisAssemblyToken));
  }

  private static void _defaultOpenSourceDependency()
  {
    if (_SaveOpenSourceDependencies != null)
    {
      return;
    }
    foreach (var dependency in _defaultOpenSourceDependencies)
    {
      _lateBoundOpenSourceDependencies[dependency] = true;
    }
  }

  private static void _lateBoundOpenSourceDependency()
  {
    if (_SaveOpenSourceDependencies != null)
    {
      return;
    }
    LicenseGuardAttribute[] attributes = null;
    try
    {
      // GetCustomAttributes constructs each attribute, so their constructor arguments are added to
      // the dictionary here, after the defaults.
      attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(LicenseGuardAttribute), false) as LicenseGuardAttribute[];
    }
    catch
    {
    }
    if (attributes == null || attributes.Length == 0)
    {
      return;
    }
    if (_lateBoundOpenSourceDependencies.Count == 0)
    {
      return;
    }
    // Freezes the shared dictionary; both loader methods return early from now on.
    _SaveOpenSourceDependencies = _lateBoundOpenSourceDependencies;
  }

  private static bool _isOpenSourceDependency(
    StackFrame stackFrame,
    string thisAssemblyQualifiedName,
    string thisAssemblyToken)
  {
    var stackFrameAssemblyQualifiedName = _getStackFrameAssemblyFullName(stackFrame);

    if (string.IsNullOrEmpty(stackFrameAssemblyQualifiedName))
    {
      return false;
    }

    var stackFrameAssemblyToken = _getAssemblyToken(stackFrameAssemblyQualifiedName);

    if (string.IsNullOrEmpty(stackFrameAssemblyToken))
    {
      return false;
    }

    // if the call came from the current assembly
    // we only want to know if the current assembly can access
    var isThisAssembly = string.Equals(stackFrameAssemblyQualifiedName, thisAssemblyQualifiedName)
      && string.Equals(stackFrameAssemblyToken, thisAssemblyToken);

    // Any entry may match. isThisAssembly and the entry's flag together decide whether this
    // assembly's own frames can count.
    return _SaveOpenSourceDependencies.Any(token => _isValidToken(token.Key, stackFrameAssemblyQualifiedName, isThisAssembly, token.Value));
  }

  private static string _getStackFrameAssemblyFullName(
    StackFrame stackFrame)
  {
    try
    {
      var methodBase = stackFrame.GetMethod();

      if (methodBase is null)
      {
        return null;
      }

      // May be null, and any reflection failure also yields null, so such a frame is skipped.
      var type = methodBase.ReflectedType;

      if (type is null)
      {
        return null;
      }

      var assembly = type.Assembly;

      if (assembly is null)
      {
        return null;
      }

      return assembly.FullName;
    }
    catch
    {
    }
    return null;
  }

  private static string _getAssemblyToken(string assemblyQualifiedName)
  {
    var index = assemblyQualifiedName.LastIndexOf("PublicKeyToken=", StringComparison.OrdinalIgnoreCase);

    if (index == -1)
    {
      return null;
    }

    return assemblyQualifiedName.Substring(index);

  }

  private static bool _isValidToken(string token, string stackFrameAssemblyFullName, bool isThisAssembly, bool isRequest)
  {
    // Entries added by attribute constructors never match frames from this assembly.
    if (isThisAssembly && !isRequest)
    {
      return false;
    }

    var subTokenArr = token?.Split(';');

    if (subTokenArr == null || subTokenArr.Length == 0)
    {
      return false;
    }

    var subTokenStartingIndex = 0;

    foreach (var subToken in subTokenArr)
    {
      subTokenStartingIndex = stackFrameAssemblyFullName.IndexOf(subToken, subTokenStartingIndex, StringComparison.OrdinalIgnoreCase);

      if (subTokenStartingIndex == -1)
      {
        break;
      }

      subTokenStartingIndex += subToken.Length;
    }

    // Only a miss leaves -1, so a true result means every part was found in order.
    return subTokenStartingIndex >= 0;
  }
  #endregion ** private methods
}
