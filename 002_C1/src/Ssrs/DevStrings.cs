/*
 * Supplies message texts for RPL reading problems and design-time descriptions. DevStrings and
 * Strings expose the same nine message properties. Each property hands StringsManager.GetString
 * the method info of its own getter plus an English format string with placeholders.
 * C1DescriptionAttribute binds descriptions to DesignStrings by type. DesignStrings and Strings
 * each keep a static, settable ResourceManager that stays null until something assigns it.
 */
using System;
using C1.Util.Localization;

namespace C1.Ssrs
{
	/// <summary>
	/// Inside each getter, GetCurrentMethod returns that accessor, for example
	/// get_RplReaderUnsupportedRPLVersion, so every property identifies itself without a hard-coded
	/// key string; renaming a property changes what is passed.
	/// </summary>
	static class DevStrings
	{
		public static string RplReaderUnsupportedRPLVersion
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Unsupported RPL version {0}."); }
		}
		public static string RplReaderInvalidRplRecord
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Invalid {0} record."); }
		}
		public static string RplReaderInvalidRplSize
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Invalid RplSize: [{0}]."); }
		}
		public static string RplReaderInvalidChildRecord
		{
			// {0:X2} prints an integer record code as two uppercase hex digits, so a code of 10
			// appears as [0x0A].
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Unsupported child record [0x{0:X2}]."); }
		}
		public static string RplReaderUnexpectedRecord
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Unexpected record [0x{0:X2}], one of following records expected: [{1}]."); }
		}
		public static string RplReaderInvalidStreamPrefix
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "RPL stream should start with \"{0}\" prefix."); }
		}
		public static string RplReaderReportRecNotFound
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Report record not found."); }
		}
		public static string RplReaderReportPropertiesRecNotFound
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "ReportProperties record not found."); }
		}
		public static string RplReaderValueNotExists
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "RPL record [{0}] has no value with code [0x{1:X2}]."); }
		}
	}

	// =====================================================================

	[AttributeUsage(AttributeTargets.All)]
	class C1DescriptionAttribute : C1.Util.Localization.C1DescriptionAttribute
	{
		/// <summary>
		/// Passes typeof(DesignStrings) to the base attribute together with the key and
		/// description, so every attribute of this type is tied to DesignStrings rather than
		/// Strings.
		/// </summary>
		public C1DescriptionAttribute(string key, string description) :
			base(typeof(DesignStrings), key, description)
		{
		}
	}

	// =====================================================================

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	static class DesignStrings
	{
		#region Static Properties

		/// <summary>
		/// Shared by all callers for the whole process; remains null until assigned through
		/// ResourceManager.
		/// </summary>
		static System.Resources.ResourceManager _rm;
		static System.Globalization.CultureInfo _ci;

		public static System.Resources.ResourceManager ResourceManager
		{
			get { return _rm; }
			set { _rm = value; }
		}

		public static System.Globalization.CultureInfo UICulture
		{
			get
			{
				// Caches CurrentUICulture on the first read, and there is no setter, so a culture
				// change made after that read is never reflected here. Strings.UICulture, by
				// contrast, reads the current culture on every call.
				if (_ci == null)
					_ci = System.Globalization.CultureInfo.CurrentUICulture;
				return _ci;
			}
		}

		#endregion
	}

	// =====================================================================

	static class Strings
	{
		#region Static Fields

		static System.Resources.ResourceManager s_ResourceManager;

		#endregion
		#region Static Properties

		public static System.Resources.ResourceManager ResourceManager
		{
			get { return s_ResourceManager; }
			set { s_ResourceManager = value; }
		}

		public static System.Globalization.CultureInfo UICulture
		{
			get { return System.Globalization.CultureInfo.CurrentUICulture; }
		}

		#endregion
		#region Static Methods

		/// <summary>
		/// Repeats the DevStrings properties with identical names and texts; because each getter
		/// passes its own accessor, the MethodInfo here belongs to Strings, not DevStrings, even
		/// though the names match.
		/// </summary>
		public static string RplReaderUnsupportedRPLVersion
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Unsupported RPL version {0}."); }
		}

		public static string RplReaderInvalidRplRecord
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Invalid {0} record."); }
		}

		public static string RplReaderInvalidRplSize
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Invalid RplSize: [{0}]."); }
		}

		public static string RplReaderInvalidChildRecord
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Unsupported child record [0x{0:X2}]."); }
		}

		public static string RplReaderUnexpectedRecord
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Unexpected record [0x{0:X2}], one of following records expected: [{1}]."); }
		}

		public static string RplReaderInvalidStreamPrefix
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "RPL stream should start with \"{0}\" prefix."); }
		}

		public static string RplReaderReportRecNotFound
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "Report record not found."); }
		}

		public static string RplReaderReportPropertiesRecNotFound
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "ReportProperties record not found."); }
		}

		/// <summary>
		/// Takes two arguments: the record in {0} and a code in {1} shown as two hex digits, so a
		/// code of 255 becomes [0xFF].
		/// </summary>
		public static string RplReaderValueNotExists
		{
			get { return StringsManager.GetString(System.Reflection.MethodInfo.GetCurrentMethod(), "RPL record [{0}] has no value with code [0x{1:X2}]."); }
		}

		#endregion
	}
}
