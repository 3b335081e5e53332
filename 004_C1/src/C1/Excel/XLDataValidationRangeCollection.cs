/*
 * Holds the ranges that one XLDataValidation applies to, bound to that validation at construction,
 * along with a ToughRecalc flag. ToString writes the ranges as one space-separated string.
 */
namespace C1.Excel
{
  using System.Collections.ObjectModel;
  using System.Text;

  public class XLDataValidationRangeCollection : Collection<XLRange>
  {
    private XLDataValidation dataValidation;
    private bool toughRecalc;

    internal XLDataValidationRangeCollection(XLDataValidation dataValidation) {
      DataValidation = dataValidation;
    }

    public XLDataValidation DataValidation
    {
      get => this.dataValidation;
      private set => this.dataValidation = value;
    }

    public bool ToughRecalc
    {
      get => this.toughRecalc;
      set => this.toughRecalc = value;
    }

    /// <summary>
    /// Each range is written through its own ToString. An empty collection gives an empty string.
    /// </summary>
    public override string ToString()
    {
      StringBuilder stringBuilder = new StringBuilder();
      foreach (XLRange xlRange in this)
      {
        if (stringBuilder.Length > 0)
          stringBuilder.Append(' ');
        stringBuilder.Append((object) xlRange);
      }
      return stringBuilder.ToString();
    }
  }
}
