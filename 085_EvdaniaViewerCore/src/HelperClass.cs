using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Evdania.Extran.Database;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Hilfen des Viewers: Werte vergleichen, Zeitschrittwerte aufsummieren, passende Ganglinien finden und
    /// Elementtypen bestimmen; die Pfadhilfen der Datenbankschicht (040) werden durchgereicht.
    /// </summary>
    internal static class HelperClass
    {
        /// <summary>
        /// Gleichheit zweier Werte eines Vergleichs: Aufzählungen nach Text, Zahlen innerhalb der Toleranz (ohne
        /// Toleranz im Zahlenformat der Spalte gleich), sonst nach Text. Leer (null/DBNull) ist nur leer gleich.
        /// </summary>
        internal static bool WertEqualsWertVergleich(object wert, object wertVergl, bool isEnum, string numberformat, double toleranz)
        {
            bool leer = wert == null || wert == DBNull.Value;
            bool leerVergl = wertVergl == null || wertVergl == DBNull.Value;
            if (leer || leerVergl)
            {
                return leer && leerVergl;
            }

            if (!isEnum && IsZahl(wert) && IsZahl(wertVergl))
            {
                double a = Convert.ToDouble(wert, CultureInfo.InvariantCulture);
                double b = Convert.ToDouble(wertVergl, CultureInfo.InvariantCulture);
                if (toleranz > 0)
                {
                    return Math.Abs(a - b) <= toleranz;
                }

                if (!string.IsNullOrEmpty(numberformat))
                {
                    return a.ToString(numberformat, CultureInfo.InvariantCulture) == b.ToString(numberformat, CultureInfo.InvariantCulture);
                }

                return a == b;
            }

            return string.Equals(Convert.ToString(wert, CultureInfo.InvariantCulture), Convert.ToString(wertVergl, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Summiert den Schritt von der vorigen Zeile zur aktuellen auf: der Wert der vorigen Zeile (bei mittelwert das
        /// Mittel aus vorigem und aktuellem Wert) mal der Zeitspanne, in Sekunden bei Werten je Sekunde, sonst in
        /// Minuten. Spalte 0 hält den Wert, Spalte 1 die Zeit.
        /// </summary>
        internal static double KumuliereZeitschrittwerte(bool istProSekunde, double summe, DataRow vorherigeZeile, double wertVorherigeZeile, DataRow zeile, bool mittelwert)
        {
            DateTime vorher = EvdaniaDateTimeConverter.ToDateTime(vorherigeZeile[1]);
            DateTime jetzt = EvdaniaDateTimeConverter.ToDateTime(zeile[1]);
            TimeSpan spanne = jetzt - vorher;
            double dauer = istProSekunde ? spanne.TotalSeconds : spanne.TotalMinutes;
            double wert = wertVorherigeZeile;
            if (mittelwert && zeile[0] != DBNull.Value)
            {
                wert = (wertVorherigeZeile + Convert.ToDouble(zeile[0], CultureInfo.InvariantCulture)) / 2.0;
            }

            return summe + wert * dauer;
        }

        /// <summary>
        /// Ob eine Ganglinie zum Elementtyp passt (ElementtypNummer fehlt oder -1: für alle) und ihre Klasse im
        /// Viewmodus sichtbar ist.
        /// </summary>
        internal static bool CheckDiagramPassend(XmlNode diagramm, int elementtypNummer, ViewModus modus)
        {
            XmlNode klasse = diagramm.SelectSingleNode("@InvisibleKlasse");
            if (klasse != null && modus != null && modus.IsInVisible(klasse.Value))
            {
                return false;
            }

            XmlNode typ = diagramm.SelectSingleNode("@ElementtypNummer");
            if (typ == null || elementtypNummer < 0)
            {
                return true;
            }

            int nummer;
            return !int.TryParse(typ.Value, out nummer) || nummer == -1 || nummer == elementtypNummer;
        }

        /// <summary>
        /// Der Elementtyp eines Knotens oder einer Kante nach dem Namen, über die Abfrage ElementtypSQL der
        /// Netzansicht (Knoten bzw. Kanten; @1 der Name); -1, wenn er sich nicht bestimmen lässt.
        /// </summary>
        internal static int TryGetElementtypNrForTable(string elementName, bool isKnoten, DatenbankManager datenbank)
        {
            XmlNode sql = datenbank?.CurrentMode?.Config?.SelectSingleNode(
                string.Format("/Viewdefinition/Netzansicht/{0}/ElementtypSQL", isKnoten ? "Knoten" : "Kanten"));
            if (sql == null || string.IsNullOrEmpty(elementName) || datenbank.DB == null)
            {
                return -1;
            }

            try
            {
                object nummer = datenbank.DB.ReadSingleValue(sql.InnerText.Replace("@1", elementName.Replace("'", "''")));
                return nummer == null || nummer == DBNull.Value ? -1 : Convert.ToInt32(nummer, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                return -1;
            }
        }

        /// <summary>
        /// Der Elementtyp zu einer Ganglinie einer Projekteinstellung: ihre ElementtypNummer; false ohne.
        /// </summary>
        internal static bool TryGetElementtypNummer(string name, string produkt, XmlNode ganglinie, out int elementtypNummer)
        {
            elementtypNummer = -1;
            XmlNode typ = ganglinie?.SelectSingleNode("@ElementtypNummer");
            return typ != null && int.TryParse(typ.Value, out elementtypNummer);
        }

        /// <summary>
        /// Die Programme, deren Ansichtsdefinition (Programm.view.config.xml) im Konfigurationsordner liegt.
        /// </summary>
        internal static List<string> GetProgramNames()
        {
            return new DirectoryInfo(DatenbankManager.PathConfigfiles).GetFiles("*.view.config.xml").Select(f => f.Name.Substring(0, f.Name.IndexOf('.'))).ToList();
        }

        internal static string GetRelativpfad(string basisVerzeichnis, string pfad)
        {
            return Evdania.Extran.Database.HelperClass.GetRelativpfad(basisVerzeichnis, pfad);
        }

        internal static string GetAbsolutenDateipfad(string basisVerzeichnis, string dateipfad)
        {
            return Evdania.Extran.Database.HelperClass.GetAbsolutenDateipfad(basisVerzeichnis, dateipfad);
        }

        private static bool IsZahl(object wert)
        {
            return wert is double || wert is float || wert is decimal || wert is int || wert is long || wert is short || wert is byte;
        }
    }
}
