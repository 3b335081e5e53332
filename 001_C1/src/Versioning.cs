/*
 * Decides whether the current call stack contains a method from an assembly listed as a wrapping
 * component. LicenseCheckAttribute instances on the executing assembly add their strings to a
 * shared static dictionary with value false, and a built-in list adds entries with value true.
 * IsCallerTrusted builds WrappedComponentsDic once, reads this assembly's name and token, then
 * walks the stack and returns true if any frame's assembly full name contains an entry's
 * ';'-separated parts in order. WinFormsOnlyAttribute is conditional on WINFORMS and stores
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

[Conditional("WINFORMS")]
class WinFormsOnlyAttribute : Attribute
{
	public WinFormsOnlyAttribute(string componentId, string productKey)
	{
	}
}

[AttributeUsage(AttributeTargets.Assembly, Inherited = false, AllowMultiple = true)]
internal sealed class LicenseCheckAttribute : Attribute
{
	public LicenseCheckAttribute(params string[] values)
	{
		foreach (string key in values)
		{
			// Constructing the attribute, for example through GetCustomAttributes, is what
			// registers its keys in the shared dictionary.
			NativeInfo[key] = false;
		}
	}

	private static IDictionary<string, bool> NativeInfo => WrappedComponentNames;

	internal static bool IsCallerTrusted()
	{
		// Order matters: defaults are marked true first, then attribute construction marks its
		// keys false, overriding any duplicate default key.
		PrepareDefaultInfo();
		PrepareReflectionInfo();
		// Without attributes on the assembly the dictionary stays null, so both prepare steps
		// repeat on every call and the result is false.
		if (WrappedComponentsDic is null || WrappedComponentsDic.Count == 0)
		{
			return false;
		}

		var thisAssemblyQualifiedName = Assembly.GetExecutingAssembly().FullName;
		if (string.IsNullOrEmpty(thisAssemblyQualifiedName))
		{
			return false;
		}

		var thisAssemblyToken = GetAssemblyQualifiedNamePublicKeyToken(thisAssemblyQualifiedName);
		if (string.IsNullOrEmpty(thisAssemblyToken))
		{
			return false;
		}

		var stackTrace = new StackTrace();
		var stackFrames = stackTrace.GetFrames();
		if (stackFrames is null || stackFrames.Length == 0)
		{
			return false;
		}

		// One matching frame is enough.
		return stackFrames.Any(stackFrame => IsRuntimeLicense(stackFrame, thisAssemblyQualifiedName, thisAssemblyToken));
	}

	private static void PrepareDefaultInfo()
	{
		if (!(WrappedComponentsDic is null))
		{
			return;
		}

		foreach (var key in m_normalWrappedComponentsNames)
		{
			NativeInfo[key] = true;
		}
	}

	private static void PrepareReflectionInfo()
	{
		if (!(WrappedComponentsDic is null))
		{
			return;
		}

		LicenseCheckAttribute[] RuntimeLicenses = null;
		try
		{
			RuntimeLicenses = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(LicenseCheckAttribute), false) as LicenseCheckAttribute[];
		}
		catch
		{
			// just avoid the crash.
		}

		if (RuntimeLicenses is null || RuntimeLicenses.Length == 0)
		{
			return;
		}

		if (NativeInfo.Count == 0)
		{
			return;
		}

		// This is the same dictionary instance, so later attribute construction still changes it.
		WrappedComponentsDic = NativeInfo;
	}

	private static bool IsRuntimeLicense(StackFrame stackFrame, string thisAssemblyQualifiedName, string thisAssemblyToken)
	{
		var stackFrameAssemblyQualifiedName = GetStackFrameAssemblyQualifiedName(stackFrame);
		if (string.IsNullOrEmpty(stackFrameAssemblyQualifiedName))
		{
			return false;
		}

		var stackFrameAssemblyToken = GetAssemblyQualifiedNamePublicKeyToken(stackFrameAssemblyQualifiedName);
		if (string.IsNullOrEmpty(stackFrameAssemblyToken))
		{
			return false;
		}

		// Frames from this very assembly can match only entries whose value is true.
		var IsThisAssembly = string.Equals(stackFrameAssemblyQualifiedName, thisAssemblyQualifiedName) &&
												 string.Equals(stackFrameAssemblyToken, thisAssemblyToken);
		return WrappedComponentsDic.Any(token => IsRTLAssembly(token.Key,
																								 stackFrameAssemblyQualifiedName,
																								 IsThisAssembly,
																								 token.Value));
	}

	private static string GetStackFrameAssemblyQualifiedName(StackFrame stackFrame)
	{
		try
		{
			var method = stackFrame.GetMethod();
			if (method is null)
			{
				return null;
			}
			var reflectedType = method.ReflectedType;
			if (reflectedType is null)
			{
				return null;
			}
			var assembly = reflectedType.Assembly;
			if (assembly is null)
			{
				return null;
			}
			return assembly.FullName;
		}
		catch (Exception)
		{
		}

		return null;
	}

	private static string GetAssemblyQualifiedNamePublicKeyToken(string assemblyQualifiedName)
	{
		var startIndex = assemblyQualifiedName.LastIndexOf("PublicKeyToken=", StringComparison.OrdinalIgnoreCase);
		// Keeps everything from "PublicKeyToken=" to the end; "Lib, Version=1.0, PublicKeyToken=t"
		// gives "PublicKeyToken=t".
		return startIndex == -1 ? null : assemblyQualifiedName.Substring(startIndex);
	}

	private static bool IsRTLAssembly(string tokenString, string stackFrameAssemblyQualifiedName, bool isThisAssembly, bool isRTL)
	{
		if (isThisAssembly && !isRTL)
		{
			return false;
		}

		// Each ';' part must appear in order, each search starting after the previous match;
		// "Lib;PublicKeyToken=t" matches "Lib, Version=1.0, PublicKeyToken=t".
		var tokens = tokenString?.Split(new[] { ';' });
		if (tokens is null || tokens.Length == 0)
		{
			return false;
		}

		var index = 0;
		foreach (var token in tokens)
		{
			index = stackFrameAssemblyQualifiedName.IndexOf(token, index, StringComparison.OrdinalIgnoreCase);
			if (index == -1)
			{
				break;
			}

			index += token.Length;
		}

		// index becomes -1 only after a failed search, so any failure makes the entry not match.
		return index >= 0;
	}

	/// <summary>
	/// Default entries, each a name and token joined by ';', registered with value true.
	/// </summary>
	private static readonly List<string> m_normalWrappedComponentsNames = new List<string>() {
		@"FarPoint.Win.Spread;PublicKeyToken=327c3516b1b18457",
		@"FarPoint.Win.Spread;PublicKeyToken=a5fa960294d899e7",
		@"GrapeCity.Spreadsheet.WinForms;PublicKeyToken=327c3516b1b18457",
		@"GrapeCity.Spreadsheet.WinForms;PublicKeyToken=a5fa960294d899e7",
		@"GrapeCity.Win.Spread;PublicKeyToken=327c3516b1b18457",
		@"GrapeCity.Win.Spread;PublicKeyToken=a5fa960294d899e7",
		@"FarPoint.SpreadDesigner;PublicKeyToken=327c3516b1b18457",
		@"FarPoint.SpreadDesigner;PublicKeyToken=a5fa960294d899e7"
	};

	#region Reflection Usage

	private static IDictionary<string, bool> WrappedComponentsDic = null;
	private static readonly IDictionary<string, bool> WrappedComponentNames = new Dictionary<string, bool>();

	#endregion
}
