/*
 * Description and category attribute subclasses that tie every lookup to the DesignStrings
 * resource type. Each constructor passes its key and default text to the base attribute along with
 * that type.
 */
namespace C1.Win.SplitContainer.Localization
{
	using System;
	using C1.Win.Localization;

	[AttributeUsage(AttributeTargets.All)]
	class C1DescriptionAttribute : C1.Win.Localization.C1DescriptionAttribute
	{
		public C1DescriptionAttribute(string key, string description)
			: base(typeof(DesignStrings), key, description)
		{
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	class C1CategoryAttribute : C1.Win.Localization.C1CategoryAttribute
	{
		public C1CategoryAttribute(string categoryName)
			: base(typeof(DesignStrings), categoryName)
		{
		}

		public C1CategoryAttribute(string key, string categoryName)
			: base(typeof(DesignStrings), key, categoryName)
		{
		}
	}
}
