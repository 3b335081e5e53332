using System;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace C1.Win.Ribbon.Localization
{
	using System;

	[System.AttributeUsage(System.AttributeTargets.All), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class C1DescriptionAttribute : C1.Win.Localization.C1DescriptionAttribute
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="C1.Win.Ribbon.Localization.C1DescriptionAttribute"/> class with
        /// the specified key in the default string file and the specified description.
        /// </summary>
        /// <param name="key">Localization key associated to the description.</param>
        /// <param name="description">Property or event description.</param>
		public C1DescriptionAttribute(string key, string description) : base(typeof(DesignStrings), key, description) { }
	}

	[System.AttributeUsage(System.AttributeTargets.All), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class C1CategoryAttribute : C1.Win.Localization.C1CategoryAttribute
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="C1.Win.Ribbon.Localization.C1CategoryAttribute"/> class with
        /// the specified category name in the default string file.
        /// </summary>
        /// <param name="categoryName">Category name. This parameter will be used if the string lookup fails including localized string if it is not available.</param>
		public C1CategoryAttribute(string categoryName) : base(typeof(DesignStrings), categoryName) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1.Win.Ribbon.Localization.C1CategoryAttribute"/> class with
        /// the specified key in the specified string file and the specified category name.
        /// </summary>
        /// <param name="key">Localization key associated to the category.</param>
        /// <param name="categoryName">Category name. This parameter will be used if the string lookup fails or the localized string is not available.</param>
		public C1CategoryAttribute(string key, string categoryName) : base(typeof(DesignStrings), key, categoryName) { }
	}
}

#pragma warning restore 1591
