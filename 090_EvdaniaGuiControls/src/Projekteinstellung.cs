using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Projekteinstellungsdatei (Längsschnitte, Ganglinien- und Berichtsfenster je Produkt), als XML gespeichert.
    /// Die aus dem Schema erzeugten Klassen fehlen; geschrieben mit den Mitgliedern, die die Aufrufer nutzen
    /// (108 hält ältere Fassungen in eigenem Namensraum).
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Projekteinstellung
    {
        public string Dateiname { get; set; }

        public string Projektbezeichnung { get; set; }

        public string Kommentar { get; set; }

        [XmlElement("ProduktbezogeneEinstellungen")]
        public List<ProjekteinstellungProduktbezogeneEinstellungen> ProduktbezogeneEinstellungen { get; set; } = new List<ProjekteinstellungProduktbezogeneEinstellungen>();

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(true)]
        public bool IgnoreKoordinate0 { get; set; } = true;

        /// <summary>
        /// Prüft, ob der Dateiname angegeben ist und die Endung trägt.
        /// </summary>
        public static bool ValidateDateiname(string dateiname, string endung)
        {
            return !string.IsNullOrWhiteSpace(dateiname) && dateiname.IndexOfAny(Path.GetInvalidPathChars()) < 0
                && string.Equals(Path.GetExtension(dateiname), endung, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Speichert die Projekteinstellung unter dem Pfad; ist er ungültig, fragt der Dialog danach.
        /// Liefert den Dateinamen, leer bei Abbruch oder Fehler.
        /// </summary>
        public static string SaveProjekteinstellungsdatei(Projekteinstellung projekteinstellung, string endung, string pfad, SaveFileDialog saveFileDialog)
        {
            if (!ValidateDateiname(pfad, endung))
            {
                saveFileDialog.DefaultExt = endung;
                saveFileDialog.Filter = "*" + endung + "|*" + endung;
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return string.Empty;
                pfad = saveFileDialog.FileName;
            }
            if (!projekteinstellung.SaveToFile(pfad, out Exception exception))
            {
                Evdania.IO.Logger.Log.Message(exception);
                MessageBox.Show(exception.Message, Path.GetFileName(pfad), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return string.Empty;
            }
            return pfad;
        }

        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                    new XmlSerializer(typeof(Projekteinstellung)).Serialize(sw, this);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out Projekteinstellung obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                using (StreamReader sr = new StreamReader(fileName))
                    obj = (Projekteinstellung)new XmlSerializer(typeof(Projekteinstellung)).Deserialize(sr);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    /// <summary>
    /// Einstellungen eines Produkts in der Projekteinstellung.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class ProjekteinstellungProduktbezogeneEinstellungen
    {
        [XmlElement("LaengsschnittFenster")]
        public List<TypLaengsschnitt> LaengsschnittFenster { get; set; } = new List<TypLaengsschnitt>();

        [XmlElement("GanglinienFenster")]
        public List<TypDiagramm> GanglinienFenster { get; set; } = new List<TypDiagramm>();

        [XmlElement("TabellenFenster")]
        public List<TypTabellenFenster> TabellenFenster { get; set; } = new List<TypTabellenFenster>();

        public ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen Berichtseinstellungen { get; set; } = new ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen();

        [XmlAttribute]
        public string Produkt { get; set; }

        /// <summary>
        /// Der Name des gespeicherten Längsschnitts mit demselben Pfad (Kanten und Knoten), sonst null.
        /// </summary>
        public string TryGetLsNameFromLsPfad(List<string> kanten, List<string> knoten)
        {
            TypLaengsschnitt ls = LaengsschnittFenster.FirstOrDefault(l => l.Kantenliste.SequenceEqual(kanten) && l.Knotenliste.SequenceEqual(knoten));
            return ls?.Name;
        }
    }

    /// <summary>
    /// Ein Tabellenfenster des Viewers: Tabelle (Name), Fenstertitel und Art (Tabelle, Ansicht, MasterDetail).
    /// </summary>
    public class TypTabellenFenster : TypFenster
    {
        [XmlAttribute]
        public string Tabellentitel { get; set; }

        [XmlAttribute]
        public string Art { get; set; }

        public override string ToString()
        {
            return Tabellentitel;
        }
    }

    /// <summary>
    /// Ein Längsschnitt: sein Pfad als Liste der Knoten und Kanten.
    /// </summary>
    public class TypLaengsschnitt : TypFenster
    {
        [XmlElement("Knotenliste")]
        public List<string> Knotenliste { get; set; } = new List<string>();

        [XmlElement("Kantenliste")]
        public List<string> Kantenliste { get; set; } = new List<string>();

        public override string ToString()
        {
            return Name;
        }
    }
}
