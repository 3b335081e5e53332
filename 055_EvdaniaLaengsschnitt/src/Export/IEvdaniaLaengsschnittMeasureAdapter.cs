/*
 * Returns the WPF Size of text content drawn in a System.Drawing Font.
 */
namespace Evdania.Laengsschnitt.Export
{
  using System.Drawing;
  using System.Windows;

  public interface IEvdaniaLaengsschnittMeasureAdapter
  {
    System.Windows.Size MeasureText(string content, Font font);
  }
}
