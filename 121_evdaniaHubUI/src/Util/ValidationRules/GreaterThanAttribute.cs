using System.ComponentModel.DataAnnotations;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util.ValidationRules;

/// <summary>The number must be greater than the given limit.</summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class GreaterThanAttribute(int limit) : ValidationAttribute
{
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        return value is int number && number > limit
            ? ValidationResult.Success
            : new ValidationResult(string.Format(Resources.GreaterThanAttribute_IsValid_GreaterThanValRuleFailure, limit));
    }
}
