namespace evdania.Control.Core.Validatoren;

using FluentValidation;
using FluentValidation.Results;
using evdania.Control.Core.HE_Model;
using evdania.Control.Core.Model;

/// <summary>
/// Hilfsfunktionen für Validierungsergebnisse.
/// </summary>
public static class ValidateAll
{
    /// <summary>
    /// Merge the results of validation of a and then b to a new validation result.
    /// </summary>
    /// <param name="a">First validation</param>
    /// <param name="b">Second validation</param>
    public static ValidationResult Merge(ValidationResult a, ValidationResult b)
    {
        // Copies a's errors first so that the result lists them before b's, preserving the order
        // of the two validations.
        ValidationResult newResult = new (a.Errors);
        // Neither input is changed; only the new result receives b's errors.
        newResult.Errors.AddRange (b.Errors);
        return newResult;
    }

    /// <summary>
    /// Validates the whole control parameter set: general settings, log file and rule interpreter
    /// with all its children.
    /// </summary>
    public static ValidationResult Validate(Model.ControlParameter controlParameter)
    {
        return new ControlParameterValidator().Validate(controlParameter);
    }
}
