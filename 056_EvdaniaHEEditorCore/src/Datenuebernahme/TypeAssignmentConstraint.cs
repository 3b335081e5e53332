/*
 * Decides whether a source value type may be mapped onto a target type. Reference assignments
 * accept only strings, while enum assignments and string targets accept anything. Integer and bool
 * targets accept integer sources, floating-point targets accept integer and floating-point
 * sources, and DateTime targets accept only DateTime.
 */
using System;

namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    public class TypeAssignmentConstraint
    {
	    public Type Type { get;}

	    public bool RefAssignment { get; set; }
	    public bool EnumAssignment { get; set; }

        public TypeAssignmentConstraint(Type type, bool refAssignment, bool enumAssignment)
        {
            Type = type;
            RefAssignment = refAssignment;
            EnumAssignment = enumAssignment;
        }

        /// <summary>
        /// fromType is compared exactly, so a nullable source such as int?, or an unlisted source
        /// such as decimal, is rejected.
        /// </summary>
        public bool IsAssignableFrom(Type fromType)
        {
	        if (RefAssignment)
			{
				if (fromType == typeof(string))
				{
					return true;
				}

				return false;
			}

	        if (EnumAssignment)
	        {
		        return true;
	        }

            // Reached only when both flags are false; a string target then accepts every source
            // type.
            if (Type == typeof( string))
			{
                return true;
			}

            // short and Int16, and int and Int32, name the same types, so some of these checks
            // repeat.
            if( Type == typeof(bool) || Type == typeof(bool?) ||
                Type == typeof(short) || Type == typeof(short?) ||
                Type == typeof(byte) || Type == typeof(byte?) ||
                Type == typeof(int) || Type == typeof(int?) ||
                Type == typeof(Int16) || Type == typeof(Int16?) ||
                Type == typeof(Int32) || Type == typeof(Int32?) ||
                Type == typeof(Int64) ||  Type == typeof(Int64?))
			{
				// bool sources fit only bool targets, while every integer width is accepted for
				// all of these targets. For example, Type byte with fromType Int64 returns true.
				if( fromType == typeof(byte) ||
                    (fromType == typeof(bool) && (Type == typeof(bool) || Type == typeof(bool?))) ||
                    fromType == typeof(short) ||
                    fromType == typeof(int) ||
                    fromType == typeof(Int16) ||
                    fromType == typeof(Int32) ||
                    fromType == typeof(Int64))
				{
					return true;
				}

			    return false;
            }

            if (Type == typeof(float) || Type == typeof(float?) ||
                Type == typeof(double) || Type == typeof(double?))
            {
                if (fromType == typeof(byte) ||
                    fromType == typeof(short) ||
                    fromType == typeof(int) ||
                    fromType == typeof(Int16) ||
                    fromType == typeof(Int32) ||
                    fromType == typeof(Int64) ||
                    fromType == typeof(float) ||
                    fromType == typeof(double)
                    )
                {
                    return true;
                }
                return false;
            }

            if ( Type == typeof( DateTime) || Type == typeof( DateTime?))
			{
                if( fromType == typeof( DateTime))
				{
					return true;
				}
				return false;
			}

			return false;
		}

        /// <summary>
        /// Same result as calling the constructor with the same three arguments.
        /// </summary>
        public static TypeAssignmentConstraint AssignmentToTypeConstraint(Type toType, bool refAssignment, bool enumAssignment)
        {
            return new TypeAssignmentConstraint(toType, refAssignment, enumAssignment);
        }
	}
}
