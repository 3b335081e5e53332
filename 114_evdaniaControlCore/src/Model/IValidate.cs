namespace evdania.Control.Core.Model;

/// <summary>
///     Provides validation functionality.
/// </summary>
public interface IValidate
{
    /// <summary>
    ///     Validates this instance.
    /// </summary>
    void Validate();
}
