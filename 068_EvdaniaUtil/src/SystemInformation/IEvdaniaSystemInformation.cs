using Evdania.Util.Core.Enums;

namespace Evdania.Util.SystemInformation
{
    /// <summary>
    /// Ein Teilbericht des Systeminformations-Reports; <see cref="ReportBuilder"/> findet alle Implementierungen per Reflection.
    /// </summary>
    public interface IEvdaniaSystemInformation
    {
        E_ReportTyp ReportType { get; }

        string ReportTitle { get; }

        E_Produkt[] ProdukteDieDieseInformationBrauchen { get; }

        string GetReport();
    }
}
