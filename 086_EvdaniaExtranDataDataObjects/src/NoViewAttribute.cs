using System;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Kennzeichnet eine Eigenschaft, die in keiner Ansicht angezeigt wird.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NoViewAttribute : Attribute
    {
    }
}
