using System;
using System.Collections.Generic;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// A value of an enum with the text shown for it in a selection list.
    /// </summary>
    public class ValueDisplayName
    {
        public ValueDisplayName(object value, string displayName)
        {
            Value = value;
            DisplayName = displayName;
        }

        public object Value { get; }

        public string DisplayName { get; }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// The values of an enum type in declaration order, each shown by its name.
    /// </summary>
    public class EnumList : List<ValueDisplayName>
    {
        public EnumList(Type enumType)
        {
            foreach (object value in Enum.GetValues(enumType))
                Add(new ValueDisplayName(value, Enum.GetName(enumType, value)));
        }
    }
}
