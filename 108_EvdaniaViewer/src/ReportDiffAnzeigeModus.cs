using System;
using Evdania.Viewer.Core;

namespace Evdania.Viewer
{
  /// <summary>
  /// Container für den Report-Diff-Anzeigemodus über DropDown im Report-Diff-Formular
  /// </summary>
  public class ReportDiffAnzeigeModus
  {
    /// <summary>
    /// Report-Diff-Anzeigemodus als Enum
    /// </summary>
    private EReportDiffAnzeigeModus enumModus;

    /// <summary>
    /// Report-Anzeigemodus als System
    /// </summary>
    public EReportDiffAnzeigeModus EnumReportDiffAnzeigeModus
    {
      get { return enumModus; }
    }

    /// <summary>
    /// Der lokalisierte Text, der angezeigt werden soll
    /// </summary>
    private String lokalisierterText;

    /// <summary>
    /// Konstruktor, der die Lokalisierung vornimmt
    /// </summary>
    /// <param name="e">der Report-Diff-Anzeigemodus</param>
    public ReportDiffAnzeigeModus(EReportDiffAnzeigeModus e)
    {
      // The enum value is kept alongside the text so callers can compare modes without parsing the
      // localized string shown in the dropdown.
      this.enumModus = e;
      // The text is resolved once here; a later change of UI culture does not update an existing
      // instance.
      this.lokalisierterText = ReportDiffAnzeigeModus.GetLokalisiertenEnum(e);
    }

    /// <summary>
    /// Liest den lokalisierten Text aus einem übergebenen Modus
    /// </summary>
    /// <param name="e">den Report-Diff-Anzeigemodus als Enum</param>
    /// <returns>der für die GUI verwendete Text</returns>
    private static String GetLokalisiertenEnum(EReportDiffAnzeigeModus e)
    {
      String lokalisierterText = "";
      switch (e)
      {
        // Anzeigemodus Alles
        case EReportDiffAnzeigeModus.Alles:
          lokalisierterText = Core.Properties.Resources.EReportDiffAnzeigeModus_Alles;
          break;
        // Anzeigemodus "Anzeigen der Abweichungen (lange Ausgabenamen)"
        case EReportDiffAnzeigeModus.NurAbweichungenLang:
          lokalisierterText = Core.Properties.Resources.EReportDiffAnzeigeModus_NurAbweichungenLang;
          break;
        // Anzeigemodus "Anzeigen der Abweichungen (kurze Ausgabenamen)"
        case EReportDiffAnzeigeModus.NurAbweichungenKurz:
          lokalisierterText = Core.Properties.Resources.EReportDiffAnzeigeModus_NurAbweichungenKurz;
          break;
        default:
          // Modes without a resource entry fall back to the enum member name, so a new enum value
          // still shows readable text instead of an empty item.
          lokalisierterText = Enum.GetName(typeof(EReportDiffAnzeigeModus), e);
          break;
      }
      return lokalisierterText;
    }

    /// <summary>
    /// Stringrepräsentation, die anzeigt wird
    /// </summary>
    /// <returns>der String</returns>
    public override String ToString()
    {
      // The combo box displays items through ToString, so this is the visible label.
      return lokalisierterText;
    }

  } // Klasse ReportDiffAnzeigeModus

} // Namespace
