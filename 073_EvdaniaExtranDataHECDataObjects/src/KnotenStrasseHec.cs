/*
 * Abstract node layer that adds a street name to KnotenHec; KnotenMitAussengebietHec, and through
 * it SpeicherbauwerkHec, inherit it.
 */
using System.ComponentModel;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Beschreibt den HEC- Knoten mit zugeordneter Strasse
    /// </summary>
    public abstract class KnotenStrasseHec : KnotenHec
    {
        #region Felder
        protected string m_Strasse;
        #endregion

        #region Eigenschaften
        [Description("")]
        public string Strasse
        {
            get { return m_Strasse; }
            set
            {
                // Stored as given, including null or empty.
                m_Strasse = value;
            }
        }
        #endregion
    }
}
