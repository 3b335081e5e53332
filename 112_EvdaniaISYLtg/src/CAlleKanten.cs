using System;
using System.Data;
using System.Data.OleDb;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
    /// <summary>
    /// Datensatz der Tabelle AlleKanten. (Access-Query in HE-Db)
    /// </summary>
    /// <remarks>
    /// Der Select fasst die Tabellen
    /// - Haltungen bzw.
    /// - ISY_Kante
    /// zusammen.
    /// Hiermit wird eine Datenbankabfrage verwendet zum Importieren in HE.
    /// </remarks>
    public class CAlleKanten : CHelper
    {
        /// <summary>
        /// In the combined query, sewer rows (Haltung) carry Id -1. SetFields turns that into null,
        /// so only ISY edges have an Id.
        /// </summary>
        private int? m_iId = null;
        private string m_strName = null;
        private byte? m_iKantentyp = null;

        /// <summary>
        /// Eindeutige ID des Objektes
        /// </summary>
        public int? Id
        {
            get { return m_iId; }
        }

        /// <summary>
        /// Typ der Kante
        /// </summary>
        public byte? Kantentyp
        {
            get { return m_iKantentyp; }
        }

        /// <summary>
        /// Name der Kante
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// Returns false and logs the error if a column is missing or its value cannot be cast.
        /// Fields set before the failure keep their new values.
        /// </summary>
        public bool SetFields(DataRow rowAlleKanten)
        {
            bool ok = true;

            try
            {
                m_iId = (int?)getValueFromDb(rowAlleKanten["Id"]);
                if (m_iId == -1)
                    m_iId = null;
                m_strName = (string)getValueFromDb(rowAlleKanten["Name"]);
                int? iTyp = (int?)getValueFromDb(rowAlleKanten["Kantentyp"]);

                m_iKantentyp = null;
                // Edge types outside 0..255 cannot fit in a byte and become null instead of
                // overflowing; for example, 300 gives null.
                if (iTyp != null &&
                    iTyp.Value >= 0 &&
                    iTyp <= 255)
                    m_iKantentyp = (byte)iTyp.Value;
            }
            catch (Exception ex)
            {
                CGlobal.LogFile.WriteLine("Fehler beim Setzen des Datensatz von Tabelle AlleKanten. " + ex.Message, ErrorLevel.Fehler);
                ok = false;
            }
            return ok;
        }

        public bool getSelectCommand(OleDbCommand command)
        {
            // Sewers always get edge type 0, matching "Haltung" in the object catalogue. UNION
            // also removes duplicate rows, and the whole result is sorted by name.
            string strCmd = "select -1 as Id, Name, 0 as Kantentyp from HALTUNG " +
                                "UNION " +
                                "select Id, Objektbezeichnung as Name, Kantentyp from ISY_Kante " +
                                "order by Name";
            command.CommandText = strCmd;
            return true;
        }
    }
}
