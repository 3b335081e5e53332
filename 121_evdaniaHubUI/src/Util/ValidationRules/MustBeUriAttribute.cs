using System.ComponentModel.DataAnnotations;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util.ValidationRules;

/// <summary>The text must be an absolute URI.</summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class MustBeUriAttribute : ValidationAttribute
{
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        return value is string text && Uri.TryCreate(text, UriKind.Absolute, out _)
            ? ValidationResult.Success
            : new ValidationResult(Resources.MustBeUriAttribute_ValidationFailed);
    }
}
