/*
 * Decides whether any method on the current call stack belongs to an assembly matching a key list.
 * Keys come from a built-in list and from the strings passed to this attribute's constructor. Both
 * go into one static dictionary whose value is true for built-in entries.
 * IsCalledFromTrustedAssembly registers the built-in keys, then publishes the dictionary as
 * _trustedKeys only if this assembly declares at least one such attribute. It then tests each
 * stack frame's assembly name against every key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
internal sealed class TrustedAssemblyAttribute : Attribute
{
    /// <summary>
    /// Each entry is an assembly name and a public key token separated by ';', which MatchesKey
    /// looks for in that order.
    /// </summary>
    static readonly List<string> _knownAssemblies = new List<string>()
    {
        "FarPoint.Win.Spread;PublicKeyToken=327c3516b1b18457",
        "FarPoint.Win.Spread;PublicKeyToken=a5fa960294d899e7",
        "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=327c3516b1b18457",
        "GrapeCity.Spreadsheet.WinForms;PublicKeyToken=a5fa960294d899e7",
        "GrapeCity.Win.Spread;PublicKeyToken=327c3516b1b18457",
        "GrapeCity.Win.Spread;PublicKeyToken=a5fa960294d899e7",
        "FarPoint.SpreadDesigner;PublicKeyToken=327c3516b1b18457",
        "FarPoint.SpreadDesigner;PublicKeyToken=a5fa960294d899e7"
    };
    /// <summary>
    /// Stays null until LoadDeclaredKeys finds declared attributes; once set, both loaders return
    /// early on later calls.
    /// </summary>
    static IDictionary<string, bool> _trustedKeys = null;
    static readonly IDictionary<string, bool> _publicKeysRte = new Dictionary<string, bool>();

    public TrustedAssemblyAttribute(params string[] keys)
    {
        // Attributes are created after the built-in list is registered, so a declared key equal to
        // a built-in one overwrites its flag with false.
        foreach (string key in keys)
            _publicKeys[key] = false;
    }

    static IDictionary<string, bool> _publicKeys { get { return _publicKeysRte; } }

    internal static bool IsCalledFromTrustedAssembly()
    {
        RegisterKnownAssemblies();
        LoadDeclaredKeys();
        // With no declared attributes, _trustedKeys stays null and the check fails.
        if (_trustedKeys == null || _trustedKeys.Count == 0)
            return false;

        string thisAssemblyQualifiedName = Assembly.GetExecutingAssembly().FullName;
        if (string.IsNullOrEmpty(thisAssemblyQualifiedName))
            return false;

        // The token string keeps the 'PublicKeyToken=' prefix and everything after it.
        string thisAssemblyToken = GetPublicKeyToken(thisAssemblyQualifiedName);
        if (string.IsNullOrEmpty(thisAssemblyToken))
            return false;

        // Every frame is tested, including this method's own, and a single match is enough.
        StackFrame[] frames = new StackTrace().GetFrames();
        if (frames == null || frames.Length == 0)
            return false;

        return frames.Any(stackFrame => IsTrustedFrame(stackFrame, thisAssemblyQualifiedName, thisAssemblyToken));
    }

    static void RegisterKnownAssemblies()
    {
        if (_trustedKeys != null)
            return;
        foreach (string key in _knownAssemblies)
            _publicKeys[key] = true;
    }

    static void LoadDeclaredKeys()
    {
        if (_trustedKeys != null)
            return;

        TrustedAssemblyAttribute[] attributes = null;
        try
        {
            // Reading the attributes runs their constructors, which add declared keys to the
            // shared dictionary. Any exception leaves attributes null.
            attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(TrustedAssemblyAttribute), false) as TrustedAssemblyAttribute[];
        }
        catch
        {
        }

        if (attributes == null || attributes.Length == 0)
            return;
        if (_publicKeys.Count == 0)
            return;

        _trustedKeys = _publicKeys;
    }

    static bool IsTrustedFrame(StackFrame frame, string thisAssemblyQualifiedName, string thisAssemblyToken)
    {
        string stackFrameAssemblyQualifiedName = GetFrameAssemblyName(frame);
        if (string.IsNullOrEmpty(stackFrameAssemblyQualifiedName))
            return false;

        string stackFrameToken = GetPublicKeyToken(stackFrameAssemblyQualifiedName);
        if (string.IsNullOrEmpty(stackFrameToken))
            return false;

        // A frame counts as this assembly only when both its full name and its token equal this
        // assembly's.
        bool isThisAssembly = string.Equals(stackFrameAssemblyQualifiedName, thisAssemblyQualifiedName)
            && string.Equals(stackFrameToken, thisAssemblyToken);
        return _trustedKeys.Any(token => MatchesKey(token.Key, stackFrameAssemblyQualifiedName, isThisAssembly, token.Value));
    }

    static string GetFrameAssemblyName(StackFrame frame)
    {
        try
        {
            MethodBase method = frame.GetMethod();
            if (method == null)
                return null;
            Type type = method.ReflectedType;
            if (type == null)
                return null;
            Assembly assembly = type.Assembly;
            if (assembly == null)
                return null;
            return assembly.FullName;
        }
        catch
        {
        }
        return null;
    }

    static string GetPublicKeyToken(string assemblyName)
    {
        int index = assemblyName.LastIndexOf("PublicKeyToken=", StringComparison.OrdinalIgnoreCase);
        if (index == -1)
            return null;
        return assemblyName.Substring(index);
    }

    static bool MatchesKey(string key, string assemblyName, bool isThisAssembly, bool isBuiltIn)
    {
        // Frames from this assembly can match built-in keys only, never declared ones.
        if (isThisAssembly && !isBuiltIn)
            return false;

        string[] parts = key?.Split(';', StringSplitOptions.None);
        if (parts == null || parts.Length == 0)
            return false;

        int position = 0;
        foreach (string part in parts)
        {
            position = assemblyName.IndexOf(part, position, StringComparison.OrdinalIgnoreCase);
            if (position == -1)
                break;
            position += part.Length;
        }
        // position is -1 only when some part was not found.
        return position >= 0;
    }
}
