namespace evdania.Control.Core.Interfaces;

/// <summary>
///     Defines the interface for a control element.
/// </summary>
public interface ISteuerelement : IElement
{
    /// <summary>
    ///     Gets or sets a value indicating whether this instance is overridden.
    /// </summary>
    /// <value>
    ///     <c>true</c> if this instance is overridden; otherwise, <c>false</c>.
    /// </value>
    bool Uebersteuert { get; set; }

    /// <summary>
    ///     Gets or sets the setpoint value.
    /// </summary>
    /// <value>
    ///     The sollwert.
    /// </value>
    double Sollwert { get; set; }
}
