/*
 * Converts Thickness values to and from text, and to constructor descriptors for design-time
 * serialization. Text is a list of one, two or four integers split on the culture's list
 * separator. ConvertTo writes the shortest of those forms that still reproduces the value, so the
 * two directions round-trip. CreateInstance and GetProperties rebuild and expose a value through
 * the properties Left, Top, Right and Bottom, in the order fixed by _ctorParamNames.
 * GetPropertyValues reads those same properties by reflection for the descriptor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace C1.Util
{
    // 边距类型转换器。
    public class ThicknessConverter : System.ComponentModel.TypeConverter
    {
        /// <summary>
        /// 获取构造函数需要的参数。
        /// </summary>
        /// <param name="instance">当前对象。</param>
        /// <param name="names">需要构造的参数名。</param>
        /// <returns>参数值。</returns>
        internal static object[] GetPropertyValues(object instance, params string[] names)
        {
            // Reads each named public property by reflection, in the order given, so the array
            // lines up with constructor parameters listed in that order; the instance must not be
            // null because its type is read first.
            var type = instance.GetType();
            var values = new object[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                var prop = type.GetProperty(names[i]);
                // If any name has no matching property, the whole result is null rather than a
                // partial array.
                if (prop == null) return null;
                values[i] = prop.GetValue(instance, null);
            }
            return values;
        }
        
        /// <summary>
        /// 指示是否可以将实例从指定的源类型转换为 <see cref="Thickness"/>。
        /// </summary>
        /// <param name="context">当前对象。</param>
        /// <param name="sourceType">源类型。</param>
        /// <returns>如果可以转换则返回true，否则返回false。</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are added here; for any other source type the base converter answers.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// 指示当前值是否可以转换为指定的类型。
        /// </summary>
        /// <param name="context">当前对象。</param>
        /// <param name="destinationType">目标类型。</param>
        /// <returns>如果可以转换则返回true，否则返回false。</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // InstanceDescriptor is added so designers can serialize a value as a constructor
            // call; other targets follow the base converter.
            return destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) || base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// 将给定值转换为属性的类型。
        /// </summary>
        /// <param name="context">当前对象。</param>
        /// <param name="culture">区域性。</param>
        /// <param name="value">属性值。</param>
        /// <returns>转化后的类型。</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string valueString = value as string;
            if (valueString != null)
            {
                valueString = valueString.Trim();
            }
            // A non-string value, or text that is empty after trimming, goes to the base converter
            // instead of being parsed, so blank text does not become a zero thickness.
            if (valueString == null || valueString.Length == 0)
            {
                return base.ConvertFrom(context, culture, value);
            }

            // 通用化
            if (culture == null)
            {
                culture = System.Globalization.CultureInfo.InvariantCulture;
            }

            // Only the first character of the list separator splits the text; with the invariant
            // culture that is a comma. Each part then goes to the int converter, so a part that is
            // not an integer makes the call throw.
            string[] strArray = valueString.Split(culture.TextInfo.ListSeparator[0]);
            int[] stack = new int[strArray.Length];
            System.ComponentModel.TypeConverter intConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(int));
            for (int i = 0; i < stack.Length; i++) stack[i] = (int)intConverter.ConvertFromString(context, culture, strArray[i]);

            // One value sets all four sides. Two values are horizontal then vertical, so "3,5"
            // gives Left 3, Top 5, Right 3, Bottom 5. Four values are Left, Top, Right, Bottom.
            // Any other count, such as three, is rejected.
            switch (stack.Length)
            {
                case 1:
                    return new Thickness(stack[0]);
                case 2:
                    return new Thickness(stack[0], stack[1]);
                case 4:
                    return new Thickness(stack[0], stack[1], stack[2], stack[3]);
                default:
                    throw new ArgumentException("Cannot parse string value into Thickness.");
            }
        }

        /// <summary>
        /// 将给定值转换为指定的类型。
        /// </summary>
        /// <param name="context">当前对象。</param>
        /// <param name="culture">区域性。</param>
        /// <param name="value">属性值。</param>
        /// <param name="destinationType">目标类型。</param>
        /// <returns>转化后的类型。</returns>
        /// <exception cref="System.ArgumentNullException">如果目标类型为null。</exception>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // A null target is rejected before any other check.
            if (destinationType == null)
            {
                throw new ArgumentNullException("Missing destinationType.");
            }

            // This first descriptor attempt reads Left, Top, Right and Bottom by reflection from
            // whatever value was passed, before the value is known to be a Thickness. If the
            // constructor or a property is not found, it falls through to the checks below.
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                Type[] types = new Type[] { typeof(int), typeof(int), typeof(int), typeof(int) };
                System.Reflection.ConstructorInfo ctor = typeof(Thickness).GetConstructor(types);
                if (ctor != null)
                {
                    object[] values = GetPropertyValues(value, _ctorParamNames);
                    if (values != null)
                    {
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, values);
                    }
                }
            }

            if (value is Thickness)
            {
                Thickness thickness = (Thickness)value;

                if (destinationType == typeof(string))
                {
                    System.ComponentModel.TypeConverter intConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(int));

                    // 通用化
                    if (culture == null)
                    {
                        culture = System.Globalization.CultureInfo.InvariantCulture;
                    }

                    // Parts are joined by the full list separator plus a space, while ConvertFrom
                    // splits on only the separator's first character.
                    string text4 = culture.TextInfo.ListSeparator + " ";
                    string[] strArray;
                    // The shortest form is chosen. Equal sides give one number; matching
                    // left/right and top/bottom pairs give two; anything else gives all four in
                    // Left, Top, Right, Bottom order. For example, sides 1, 3, 1, 3 give "1, 3"
                    // under the invariant culture, and ConvertFrom reads that back to the same
                    // value.
                    if (thickness.Left == thickness.Right && thickness.Left == thickness.Top && thickness.Left == thickness.Bottom)
                    {
                        strArray = new string[1];
                        strArray[0] = intConverter.ConvertToString(context, culture, thickness.Left);
                    }
                    else if (thickness.Left == thickness.Right && thickness.Top == thickness.Bottom)
                    {
                        strArray = new string[2];
                        strArray[0] = intConverter.ConvertToString(context, culture, thickness.Left);
                        strArray[1] = intConverter.ConvertToString(context, culture, thickness.Top);
                    }
                    else
                    {
                        strArray = new string[4];
                        strArray[0] = intConverter.ConvertToString(context, culture, thickness.Left);
                        strArray[1] = intConverter.ConvertToString(context, culture, thickness.Top);
                        strArray[2] = intConverter.ConvertToString(context, culture, thickness.Right);
                        strArray[3] = intConverter.ConvertToString(context, culture, thickness.Bottom);
                    }
                    return string.Join(text4, strArray);
                }

                // Reached for a Thickness value when the descriptor attempt above did not return;
                // this attempt takes the four side values straight from the struct instead of by
                // reflection.
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    Type[] types2 = new Type[] { typeof(int), typeof(int), typeof(int), typeof(int) };
                    System.Reflection.ConstructorInfo ctor2 = typeof(Thickness).GetConstructor(types2);
                    if (ctor2 != null)
                    {
                        object[] args = new object[] { thickness.Left, thickness.Top, thickness.Right, thickness.Bottom };
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor2, args);
                    }
                }
            }
            // Targets not handled above, and values that are not a Thickness, go to the base
            // converter.
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// 返回是否可以使用新的值创建实例。
        /// </summary>
        /// <param name="context">当前对象。</param>
        /// <returns>如果可以则返回true，否则返回false。</returns>
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            // Lets a property grid rebuild the whole value through CreateInstance after one side
            // is edited.
            return true;
        }

        /// <summary>
        /// 创建一个具有指定的属性值的实例。
        /// </summary>
        /// <param name="context">当前对象。</param>
        /// <param name="propertyValues">属性名-属性值的集合。</param>
        /// <returns>创建的实例，如果创建不出来则返回null。</returns>
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // A missing dictionary gives null instead of a value.
            if (propertyValues == null)
            {
                return null;
            }
            object[] objArray = new object[_ctorParamNames.Length];
            for (int index = 0; index < objArray.Length; index++)
            {
                objArray[index] = propertyValues[_ctorParamNames[index]];
                // Every one of the four names must be present and hold a boxed int; any missing or
                // differently typed entry makes the result null.
                if (objArray[index] == null || !(objArray[index] is int))
                {
                    return null;
                }
            }
            // The values map to the four-argument constructor in Left, Top, Right, Bottom order.
            return new Thickness((int)objArray[0], (int)objArray[1], (int)objArray[2], (int)objArray[3]);
        }

        /// <summary>
        /// 返回是否支持此对象可能包含的属性的设置。
        /// </summary>
        /// <param name="context">当前对象。</param>
        /// <returns>如果支持则返回true，否则返回false。</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // Lets a property grid expand the value into its four sides.
            return true;
        }

        /// <summary>
        /// 从给定的属性列表返回此值类型可以具有的属性集。
        /// </summary>
        /// <param name="context">当前对象。</param>
        /// <param name="value">属性值。</param>
        /// <param name="attributes">元数据属性的数组。</param>
        /// <returns>属性集合。</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // Sorting by _ctorParamNames lists the sides as Left, Top, Right, Bottom rather than
            // alphabetically.
            return TypeDescriptor.GetProperties(typeof(Thickness), attributes).Sort(_ctorParamNames);
        }

        // 属性构造函数名。
        static string[] _ctorParamNames = new string[] { "Left", "Top", "Right", "Bottom" };
    }
}
