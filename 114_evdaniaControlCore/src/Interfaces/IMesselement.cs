namespace evdania.Control.Core.Interfaces;

/// <summary>
///     Defines the interface for a measurement element.
/// </summary>
public interface IMesselement : IElement
{
    /// <summary>
    ///     Gets the bezeichnung.
    /// </summary>
    /// <value>
    ///     The bezeichnung.
    /// </value>
    string Bezeichnung { get; }

    /// <summary>
    ///     Gets the zeitversatz.
    /// </summary>
    /// <value>
    ///     The zeitversatz.
    /// </value>
    string Zeitversatz { get; }

    /// <summary>
    ///     Gets a value indicating whether this instance is online.
    /// </summary>
    /// <value>
    ///     <c>true</c> if this instance is online; otherwise, <c>false</c>.
    /// </value>
    bool IsOnline { get; }
}
