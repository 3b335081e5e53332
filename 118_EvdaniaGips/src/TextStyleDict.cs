/*
 * Copies a text style record's name, obliquing angle and object id into plain objects and keeps
 * them in a dictionary keyed by style name.
 */
using System.Collections.Generic;

namespace Evdania.Gips
{
  public class GipsTextStyle
  {
    public GipsTextStyle()
    {

    }

    public GipsTextStyle(Teigha.DatabaseServices.TextStyleTableRecord rec)
    {
      SetFromTextStlye(rec);
    }

    public string Name { get; set; }

    public double Oblique { get; set; }

    public Teigha.DatabaseServices.ObjectId ObjectId { get; set; }

    public void SetFromTextStlye(Teigha.DatabaseServices.TextStyleTableRecord rec)
    {
      Name = rec.Name;
      Oblique = rec.ObliquingAngle;
      ObjectId = rec.ObjectId;
    }
  }

  public class TextStyleDict : Dictionary<string, GipsTextStyle>
  {
    public void Add(Teigha.DatabaseServices.TextStyleTableRecord rec)
    {
      GipsTextStyle style = new GipsTextStyle(rec);
      // Removing an existing key first lets a repeated style name replace the earlier entry, since
      // Dictionary.Add throws on duplicate keys.
      if (this.ContainsKey(rec.Name))
      {
        this.Remove(rec.Name);
      }
      this.Add(rec.Name, style);
    }
  }
}
