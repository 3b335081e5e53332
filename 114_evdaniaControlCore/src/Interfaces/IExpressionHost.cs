namespace evdania.Control.Core.Interfaces;

using evdania.Control.Core.Model;

using System.Collections.Generic;

/// <summary>
///     Defines the interface for an expression host.
/// </summary>
public interface IExpressionHost
{
    /// <summary>
    ///     Evaluates the specified script.
    /// </summary>
    /// <param name="script">The script.</param>
    /// <returns>
    ///     The result.
    /// </returns>
    object Evaluate(string script);

    /// <summary>
    ///     Evaluates the specified formel.
    /// </summary>
    /// <param name="formel">The formel.</param>
    void Evaluate(BerechnetesElementFormel formel);

    /// <summary>
    ///     Gets the variable with the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>
    ///     The variable.
    /// </returns>
    object Variable(string name);

    /// <summary>
    ///     Gets the variables.
    /// </summary>
    /// <returns>
    ///     A list of key-value pairs containing the variable names and values.
    /// </returns>
    List<KeyValuePair<string, string>> GetVariables();

    /// <summary>
    ///     Gets the output.
    /// </summary>
    /// <returns>
    ///     The output.
    /// </returns>
    string GetOutput();
}
