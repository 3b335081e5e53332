namespace C1.Util.Licensing
{
  using System;

  /// <summary>
  /// Marks a member with the name its About dialog uses.
  /// </summary>
  [AttributeUsage(AttributeTargets.All, Inherited = false) ]
  internal sealed class C1AboutNameAttribute : Attribute
  {
    private string _aboutName;

    /// <summary>Create a new instance of the C1AboutNameAttribute class.</summary>
    public C1AboutNameAttribute(string aboutName)
    {
      _aboutName = aboutName;
    }

    /// <summary>Gets the name of the "About" dialog for a control.</summary>
    public string AboutName
    {
      get { return _aboutName; }
    }
  }
}
