/*
 * XAML markup extension that turns an enum type into an array of value and description pairs. The
 * type is validated in the constructor, with a nullable enum reduced to its underlying enum.
 * ProvideValue builds a new array on each call, in the order Enum.GetValues returns.
 */
using System;
using System.Linq;
using System.Windows.Markup;

namespace evdania.Gui.Wpf.Util
{
    public class EnumerationExtension : MarkupExtension
    {
        private Type _enumType;
        public Type EnumType
        {
            get { return _enumType; }
            private set
            {
                // Assigning the type that is already stored does nothing.
                if (_enumType == value) { return; }

                // Nullable<TEnum> passes validation via its underlying type, and the underlying
                // type is stored.
                var enumType = Nullable.GetUnderlyingType(value) ?? value;

                if (enumType.IsEnum == false)
                {
                    throw new ArgumentException("Type must be an Enum.");
                }

                _enumType = enumType;
            }
        }
        public EnumerationExtension(Type enumType)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }

            EnumType = enumType;
        }

        public override object? ProvideValue(IServiceProvider serviceProvider)
        {
            // Value holds the boxed enum value itself. Description is the member's plain name,
            // with no resource lookup.
            return Enum.GetValues(EnumType).Cast<object>().Select(enumValue => new EnumerationMember { Value = enumValue, Description = enumValue.ToString() }).ToArray();
        }

        public class EnumerationMember
        {
            public string? Description { get; set; }
            public object? Value { get; set; }
        }
    }
}
