/*
 * Design-time description and category attributes for the tree view. Each one hands its arguments
 * to the shared C1.Win.Localization base attribute together with typeof(DesignStrings), so the
 * base works against that string class.
 */
namespace C1.Win.TreeView.Localization {
    using System;


    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    internal class C1DescriptionAttribute : global::C1.Win.Localization.C1DescriptionAttribute {
        public C1DescriptionAttribute(string key, string description) : base(typeof(DesignStrings), key, description) {
        }
    }

    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    internal class C1CategoryAttribute : global::C1.Win.Localization.C1CategoryAttribute {
        /// <summary>
        /// This overload takes only a category name and no separate key.
        /// </summary>
        public C1CategoryAttribute(string categoryName) : base(typeof(DesignStrings), categoryName) {
        }

        public C1CategoryAttribute(string key, string categoryName) : base(typeof(DesignStrings), key, categoryName) {
        }
    }
}
