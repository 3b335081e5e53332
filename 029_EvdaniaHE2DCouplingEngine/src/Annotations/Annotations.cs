using System;

namespace Evdania.HE2D.CouplingEngine.Annotations
{
    /// <summary>
    /// Indicates that the value of the marked element could be <c>null</c> sometimes,
    /// so checking for <c>null</c> is required before its usage.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Event | AttributeTargets.Field |
        AttributeTargets.GenericParameter | AttributeTargets.Interface | AttributeTargets.Method |
        AttributeTargets.Parameter | AttributeTargets.Property)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the value of the marked element could never be <c>null</c>.
    /// </summary>
    /// <example><code>
    /// [NotNull] public object Foo() {
    ///   return null; // Warning: Possible 'null' assignment
    /// }
    /// </code></example>
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Event | AttributeTargets.Field |
        AttributeTargets.GenericParameter | AttributeTargets.Interface | AttributeTargets.Method |
        AttributeTargets.Parameter | AttributeTargets.Property)]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the function argument should be string literal and match one
    /// of the parameters of the caller function. For example, ReSharper annotates
    /// the parameter of <see cref="System.ArgumentNullException"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the integral value falls into the specified interval.
    /// </summary>
    [AttributeUsage(AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Method | 
      AttributeTargets.Parameter | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ValueRangeAttribute : Attribute
    {
        /// <summary>
        /// Gets the boundary of value.
        /// </summary>
        public object From { get; }

        /// <summary>
        /// Gets the boundary of value.
        /// </summary>
        public object To { get; }

        public ValueRangeAttribute(long from, long to)
        {
            From = from;
            To = to;
        }

        /// <summary>
        /// The ulong overload covers bounds above long.MaxValue.
        /// </summary>
        public ValueRangeAttribute(ulong from, ulong to)
        {
            From = from;
            To = to;
        }

        public ValueRangeAttribute(long value)
        {
            // A single value makes From and To equal, so the range holds exactly one value.
            From = To = value;
        }

        public ValueRangeAttribute(ulong value)
        {
            From = To = value;
        }
    }

    /// <summary>
    /// Indicates that the integral value never falls below zero.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Method |
        AttributeTargets.Parameter | AttributeTargets.Property)]
    public sealed class NonNegativeValueAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the method raises a property changed notification,
    /// optionally naming the parameter that holds the property name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class NotifyPropertyChangedInvocatorAttribute : Attribute
    {
        public NotifyPropertyChangedInvocatorAttribute()
        {
        }

        public NotifyPropertyChangedInvocatorAttribute([NotNull] string parameterName)
        {
            ParameterName = parameterName;
        }

        [CanBeNull]
        public string ParameterName { get; }
    }

    /// <summary>
    /// Indicates that the collection or enumerable holds only not-<c>null</c> items.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Method |
        AttributeTargets.Parameter | AttributeTargets.Property)]
    public sealed class ItemNotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the collection or enumerable may hold <c>null</c> items.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Delegate | AttributeTargets.Field | AttributeTargets.Method |
        AttributeTargets.Parameter | AttributeTargets.Property)]
    public sealed class ItemCanBeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates whether the marked element requires localization.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// Without an argument, localization is marked as required.
        /// </summary>
        public LocalizationRequiredAttribute() : this(true)
        {
        }

        public LocalizationRequiredAttribute(bool required)
        {
            Required = required;
        }

        public bool Required { get; }
    }

    /// <summary>
    /// Indicates that values of the marked type should not be compared with equality operators.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct)]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute
    {
    }
}
