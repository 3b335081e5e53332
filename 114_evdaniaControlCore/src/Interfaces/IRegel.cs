namespace evdania.Control.Core.Interfaces;

/// <summary>
///     Represents a rule in the control system.
/// </summary>
public interface IRegel
{
    /// <summary>
    ///     Gets the name of the rule.
    /// </summary>
    /// <value>
    ///     The name of the rule.
    /// </value>
    string Name {
        // Read-only through this interface, so callers cannot rename a rule here.
        get;
    }
    /// <summary>
    ///     Gets the name of the rule package.
    /// </summary>
    /// <value>
    ///     The name of the rule package.
    /// </value>
    string Regelpaket {
        // Also read-only; a rule's package assignment cannot be changed through this interface.
        get;
    }
}
