using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Basis der Ergebnisexporte: liest aus der Ergebnisdatenbank und schreibt die Exportdatei.
    /// </summary>
    public abstract class ExportErgebnisBasis
    {
        /// <summary>
        /// Die Ergebnisdatenbank, aus der gelesen wird.
        /// </summary>
        protected DirectDatabase m_db;

        /// <summary>
        /// Name der Exportdatei.
        /// </summary>
        protected string m_strDateiname;

        protected ExportErgebnisBasis(DirectDatabase datenbank, string dateiname)
        {
            m_db = datenbank;
            m_strDateiname = dateiname;
        }

        /// <summary>
        /// Führt den Export aus.
        /// </summary>
        public abstract void Exportieren();
    }
}
