/*
 * Returns the text of an enum value's Description attribute, falling back to the value's ToString
 * name.
 */
using System.ComponentModel;

namespace evdania.Control.Core.Tools
{
    public static class EnumExtensions
    {
        public static string GetDescription(this Enum enumValue)
        {
            // GetField finds no field for a combined flags value or an undefined number, so
            // (SomeEnum)42 returns "42".
            var field = enumValue.GetType().GetField(enumValue.ToString());

            if (field != null)
            {
                DescriptionAttribute[]? attributes =
                    (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    return attributes[0].Description;
                }
            }
            return enumValue.ToString();
        }
    }
}
