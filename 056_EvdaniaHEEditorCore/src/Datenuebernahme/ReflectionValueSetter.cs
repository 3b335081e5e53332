/*
 * Writes one imported value into the property that a mapping names on a given target object. Null
 * and DBNull are skipped, and values for enum properties are turned into enum members before the
 * shared conversion step. Nullable property types are unwrapped to their underlying type, so the
 * conversion targets int rather than int?, for example.
 */
using System;
using System.Reflection;

namespace Evdania.HE_Editor.Core.Datenuebernahme
{
	public static class ReflectionValueSetter
	{
		public static void SetValue( object targetObject, UebernahmeZuordnung zuordnung, object value)
		{
            PropertyInfo propInfo = zuordnung.ForPropertyInfo;

            // Null and DBNull leave the property at its current value instead of clearing it.
            if (value == null || value is DBNull)
            {
                return;
            }

            if( IsEnumType( propInfo.PropertyType))
            {
	            // For example, a value of 3 for a property of enum type E? becomes
	            // Enum.ToObject(E, 3). This also works when E declares no member with the value 3.
	            int intValue = Convert.ToInt32( value);

                Type type = propInfo.PropertyType;
                Type nullableType = Nullable.GetUnderlyingType( type);
                if (nullableType != null)
                {
                    type = nullableType;
                }

                SetProperty( targetObject, propInfo, Enum.ToObject( type, intValue));
		    }
            else
            {
                SetProperty(targetObject, propInfo, value);
            }
		}

	    private static void SetProperty(object targetObject, PropertyInfo propInfo, object value)
	    {
	        Type type = propInfo.PropertyType;

            Type nullableType = Nullable.GetUnderlyingType(type);
	        if( nullableType != null)
	        {
	            type = nullableType;
	        }
            
            propInfo.SetValue(targetObject, Convert.ChangeType(value, type));
        }

	    private static bool IsEnumType(Type type)
	    {
	        if (type.IsEnum)
	        {
	            return true;
	        }

	        Type nullableType = Nullable.GetUnderlyingType(type);
	        if (nullableType != null && nullableType.IsEnum)
	        {
	            return true;
	        }

	        return false;
	    }
	}
}
