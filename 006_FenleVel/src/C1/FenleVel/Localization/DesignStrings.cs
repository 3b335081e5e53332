using System;
using System.Reflection;
using System.Resources;
using System.Globalization;

namespace C1.FenleVel.Localization
{
	#region C1DescriptionAttribute
	/// <summary>
	/// Indicates the description of a public property, method or event.
	/// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class C1DescriptionAttribute : C1.Win.Localization.C1DescriptionAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="C1DescriptionAttribute"/> class.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <param name="description">A text description.</param>
        public C1DescriptionAttribute(string key, string description)
            : base(typeof(DesignStrings), key, description)
        {
        }
    }
	#endregion

	#region C1CategoryAttribute
	/// <summary>
	/// Indicates the category in which the property, method or event is displayed in at design time.
	/// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal sealed class C1CategoryAttribute : C1.Win.Localization.C1CategoryAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="C1CategoryAttribute"/> class.
        /// </summary>
        /// <param name="categoryName">The name of the category.</param>
        public C1CategoryAttribute(string categoryName)
            : base(typeof(DesignStrings), categoryName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1CategoryAttribute"/> class.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <param name="categoryName">The name of the category.</param>
        public C1CategoryAttribute(string key, string categoryName)
            : base(typeof(DesignStrings), key, categoryName)
        {
        }
    }
	#endregion
    
    #region DesignStrings
    /// <summary>
	/// Provides access to localized strings.
	/// </summary>
	public static class DesignStrings
	{
		/// <summary>
		/// A null value means no custom manager has been assigned, and lookup then falls back as
		/// described on the property.
		/// </summary>
		private static ResourceManager _rm = null;
		/// <summary>
		/// This stays null until UICulture is first read.
		/// </summary>
		private static CultureInfo _ci = null;

		/// <summary>
		/// Gets or sets ResourceManager that is the lookup for translated strings. If ResourceManager is not set
		/// the control looks for language dlls in current application directory and loads them.
		/// </summary>
		public static ResourceManager ResourceManager
		{
			get { return _rm; }
			// Null is accepted and restores the default lookup.
			set { _rm = value; }
		}

		/// <summary>
		/// Gets culture that is used to translate static strings.
		/// </summary>
		public static CultureInfo UICulture
		{
			get
			{
				// The culture is captured lazily on first read and never refreshed. A later change
				// to CultureInfo.CurrentUICulture on this or any other thread does not affect it,
				// and it has no setter.
				if(_ci == null)
				{
					_ci = CultureInfo.CurrentUICulture;
				}
				return _ci;
			}
		}

        /// <summary>
        /// Provides access to resource strings in CPR design support.
        /// </summary>
        public static class C1PrintDocument
        {
            /// <summary>
            /// The caption is presented at the list of viewers.
            /// </summary>
            /// <returns>A string with key <c>C1PrintDocument.ViewersForDocumentCaption</c> default value "Viewers for this document"</returns>
            public static string ViewersForDocumentCaption
            {
                get
                {
                    // The resource key is derived from the calling getter through reflection, so
                    // renaming this property or its enclosing class changes the key that is looked
                    // up. The text given here is returned when no translation is found. Passing a
                    // null culture leaves the culture choice to StringsManager.
                    return C1.Win.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Viewers for this document", (CultureInfo)null);
                }
            }

            /// <summary>
            /// The note text is displayed at the bottom of list of viewers.
            /// </summary>
            /// <returns>A string with key <c>C1PrintDocument.MoreViewersExist</c> default value "Note: more viewers are available..."</returns>
            public static string MoreViewersExist
            {
                get
                {
                    // Like the caption above, the key comes from the getter's method info, so the
                    // property name must stay in step with the resource key.
                    return C1.Win.Localization.StringsManager.GetString(MethodBase.GetCurrentMethod(), "Note: more viewers are available...", (CultureInfo)null);
                }
            }
        }

    }
    #endregion
}
