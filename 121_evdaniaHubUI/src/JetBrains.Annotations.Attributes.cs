namespace evdania.Hub.UI
{
    using System;

    /// <summary>
    ///     Indicates that the value of the marked element can never be null (the attribute that the
    ///     CLI's restart command marks its parameters with, beside the annotation enums).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property |
                    AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Event)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}
