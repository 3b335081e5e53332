using System.Data;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Exportiert die Maxima und die Bilanz eines Laufs in die SER-Datei (<see cref="ErgebnisSer"/>); eine bestehende
    /// Datei wird fortgeschrieben, so sammelt sie die Läufe einer Serie.
    /// </summary>
    public class ExportErgebnisSer : ExportErgebnisBasis
    {
        private string m_strProgramm;

        /// <param name="programm">Das Programm des Laufs (EXTRAN oder ZEBEV).</param>
        public ExportErgebnisSer(DirectDatabase datenbank, string dateiname, string programm)
            : base(datenbank, dateiname)
        {
            m_strProgramm = programm;
        }

        public override void Exportieren()
        {
            var datei = new ErgebnisSer();
            datei.Dateiname = m_strDateiname;
            datei.Programm = m_strProgramm;

            EvdaniaProgInfo info = GetProgInfo(m_strProgramm, out DataRow parameter);
            if (info != null)
            {
                datei.Version = info.Version3 ?? "";
            }
            if (parameter != null)
            {
                datei.Kommentar1 = parameter["KOMMENTAR1"].ToString();
                datei.Kommentar2 = parameter["KOMMENTAR2"].ToString();
            }

            datei.Open();
            // Die Stammdaten zuerst: die Bilanz sucht darin Schächte und Vollfüllwerte der Haltungen.
            datei.StammdatenElement(GetStammdatenElement());
            datei.Bilanz(GetBilanzDaten(null));
            datei.Close();
        }
    }
}
