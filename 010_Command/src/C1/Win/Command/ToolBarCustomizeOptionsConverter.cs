/*
 * Supplies the designer converter for toolbar customize-option flags by giving FlagsConverter the
 * flags enum type and a table that describes each flag.
 */
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using C1.Win.Command.Localization;

namespace C1.Win.Command
{
    internal class ToolBarCustomizeOptionsConverter : FlagsConverter
    {
        /// <summary>
        /// The base converter receives the enum type and s_flagsCustomize; the table is static, so
        /// every instance shares it.
        /// </summary>
        public ToolBarCustomizeOptionsConverter() : base(typeof(CustomizeOptionsFlags), s_flagsCustomize) { }

        /// <summary>
        /// Each row holds a flag value, a render layer, a boolean, a localized caption, and a sort
        /// order or null. Only the AllowNone and AllowAll rows have true and a sort order.
        /// </summary>
        internal static readonly object[,] s_flagsCustomize =
        {
            {CustomizeOptionsFlags.AllowNone,                  RenderLayer.Primary, true,  Strings.CustOptionsFlagsNone,           SortOrder.Secondary},
            {CustomizeOptionsFlags.AllowDelete,                RenderLayer.Primary, false, Strings.CustOptionsFlagsDelete,         null},
            {CustomizeOptionsFlags.AllowAddItem,               RenderLayer.Primary, false, Strings.CustOptionsFlagsAddItem,        null},
            {CustomizeOptionsFlags.AllowRemoveItem,            RenderLayer.Primary, false, Strings.CustOptionsFlagsRemoveItem,     null},
            {CustomizeOptionsFlags.AllowToggleCustomizeButton, RenderLayer.Primary, false, Strings.CustOptionsFlagsCustomize,      null},
            {CustomizeOptionsFlags.HideCustomizeOption,        RenderLayer.Primary, false, Strings.CustOptionsHideCustomizeOption, null},
            {CustomizeOptionsFlags.AllowAll,                   RenderLayer.Primary, true,  Strings.CustOptionsFlagsAll,            SortOrder.Primary}
        };
    }
}
