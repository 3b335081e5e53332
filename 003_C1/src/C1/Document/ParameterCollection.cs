namespace C1.Document
{
  /// <summary>
  /// Represents a collection of <see cref="Parameter"/> objects.
  /// </summary>
  public class ParameterCollection : NamedCollection<Parameter>
  {
    /// <summary>
    /// Determines whether this collection contains at least one non-hidden parameter.
    /// </summary>
    /// <returns>True if this collection contains at least one non-hidden parameter; false otherwise.</returns>
    public bool ContainsVisibleParameters()
    {
      foreach (Parameter p in this)
        if (!p.Hidden)
          return true;
      return false;
    }
  }
}
