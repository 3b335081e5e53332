using System.Data;
using System.Linq;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Exportiert die Maxima eines EXTRAN- oder ZEBEV-Laufs in die E&amp;Y-Datei (<see cref="ErgebnisEY"/>, feste Spalten).
    /// </summary>
    public class ExportErgebnisEY : ExportErgebnisBasis
    {
        public ExportErgebnisEY(DirectDatabase datenbank, string dateiname)
            : base(datenbank, dateiname)
        {
        }

        public override void Exportieren()
        {
            var datei = new ErgebnisEY();
            datei.Dateiname = m_strDateiname;

            // Trägt die Datenbank beide Programme, gilt EXTRAN.
            datei.IsZebev = !GetProgInfos().Any(p => p.Programm.ToUpper() == "EXTRAN");
            EvdaniaProgInfo info = GetProgInfo(datei.IsZebev ? "ZEBEV" : "EXTRAN", out DataRow parameter);
            datei.Proginfo = info;
            if (info != null)
            {
                datei.Version = info.Version3 ?? "";
            }
            if (parameter != null)
            {
                datei.Kommentar1 = parameter["KOMMENTAR1"].ToString();
                datei.Kommentar2 = parameter["KOMMENTAR2"].ToString();
                datei.Anwendername = parameter["ANWENDERNAME"].ToString();
            }

            datei.Open();
            // Stammdaten und Trockenwetterwerte vor der Bilanz, die sie nachschlägt.
            datei.StammdatenKnoten(GetStammKnoten());
            datei.StammdatenElement(GetStammdatenElement());
            datei.TrockenwetterElement(GetTrockendatenkante());
            datei.Bilanz(GetBilanzDaten(null));
            datei.Close();
        }
    }
}
