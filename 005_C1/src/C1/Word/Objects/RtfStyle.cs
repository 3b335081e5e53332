/*
 * Serves as the abstract base for stylesheet entries and holds the name, title, culture and
 * numeric IDs that the derived styles read from and write to RTF. StyleId starts at -1, which the
 * style readers and RtfStyleCollection.ValidateItem treat as not yet assigned.
 */
using C1.Util;
using System.Globalization;

namespace C1.Word.Objects
{
  public abstract class RtfStyle
    : RtfObject
  {
    private System.Globalization.CultureInfo culture;

    private RtfStyle basedOn;

    private string title;

    private string name;

    private int styleIndex;

    private int nextStyleId;

    private int styleId;

    internal RtfStyle()
    {
      this.Initialize();
    }

    internal RtfStyle( RtfObject owner )
      : base( owner )
    {
      this.Initialize();
    }

    private void Initialize()
    {
      this.culture = System.Globalization.CultureInfo.CurrentUICulture;
      this.styleId = -1;
    }

    public string Name
    {
      get
      {
        if ( this.name == null )
          return string.Empty;
        return this.name;
      }
      set
      {
        this.name = value;
      }
    }

    public string Title
    {
      get
      {
        // Title falls back to Name, which in turn falls back to the empty string.
        if ( this.title == null )
          return this.Name;
        return this.title;
      }
      set
      {
        this.title = value;
      }
    }

    /// <summary>
    /// Reads and writes the same name field as Name and returns an empty string in place of null.
    /// </summary>
    public string IsDefault
    {
      get
      {
        if ( this.name == null )
          return "";
        return this.name;
      }
      set
      {
        this.name = value;
      }
    }

    public System.Globalization.CultureInfo Culture
    {
      get
      {
        // Only a null passed to the setter reaches this branch, because Initialize always sets a
        // culture.
        if ( this.culture == null )
          return this.Document.CurrentCulture;
        return this.culture;
      }
      set
      {
        this.culture = value;
      }
    }

    internal int StyleId
    {
      get
      {
        return this.styleId;
      }
      set
      {
        this.styleId = value;
      }
    }

    internal int StyleIndex
    {
      get
      {
        return this.styleIndex;
      }
      set
      {
        this.styleIndex = value;
      }
    }

    internal int NextStyleId
    {
      get
      {
        return this.nextStyleId;
      }
      set
      {
        this.nextStyleId = value;
      }
    }

    internal RtfStyle BasedOn
    {
      get
      {
        return this.basedOn;
      }
      set
      {
        this.basedOn = value;
      }
    }

    internal abstract string Keyword { get; }

    /// <summary>
    /// Styles add nothing to the document's text value.
    /// </summary>
    public override string GetTextValue()
    {
      return string.Empty;
    }

    /// <summary>
    /// Restores only the culture and StyleId; name, title, NextStyleId, StyleIndex and BasedOn keep
    /// their values.
    /// </summary>
    internal override void ResetState()
    {
      base.ResetState();
      this.Initialize();
    }
  }
}
