/*
 * Lists four type-serialization modes, from None through Custom.
 */
using System.Xml;

namespace C1.Win.TrueDBGrid.Util.Xml.Serialization
{
    public enum TypeSerialization{None, FullName,AssemblyQualifiedName, Custom}
}
