using System.ComponentModel.DataAnnotations;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util.ValidationRules;

/// <summary>The text must start with the given prefix (for example "https://").</summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class StartsWithAttribute(string prefix) : ValidationAttribute
{
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        return value is string text && text.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
            ? ValidationResult.Success
            : new ValidationResult(string.Format(Resources.StartsWithAttribute_IsValid_TextHasToStartWith, prefix));
    }
}
