using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Evdania.Viewer
{
    // The parts of the viewer's settings file Einstellungen.config.xml (class Einstellungen): window positions,
    // table columns, the project folder, dialogs that can be switched off and the diagram fonts.

    /// <summary>
    /// Firmendaten des Berichtskopfs.
    /// </summary>
    public class EinstellungenFirmendaten
    {
        public string Name { get; set; }
        public string Strasse { get; set; }
        public string Ort { get; set; }
        public string Logo { get; set; }
    }

    /// <summary>
    /// Größe und Spalten eines Tabellenfensters, über den Titel gefunden.
    /// </summary>
    public class EinstellungenTabellenfenster
    {
        public EinstellungenTabellenfenster()
        {
            Tabellenspalte = new List<EinstellungenTabellenfensterTabellenspalte>();
        }

        [XmlAttribute]
        public string Title { get; set; }
        [XmlAttribute]
        public int Height { get; set; }
        [XmlAttribute]
        public int Width { get; set; }
        [XmlAttribute]
        public int X { get; set; }
        [XmlAttribute]
        public int Y { get; set; }

        [XmlElement("Tabellenspalte")]
        public List<EinstellungenTabellenfensterTabellenspalte> Tabellenspalte { get; set; }
    }

    /// <summary>
    /// Breite, Ebene und Position einer Tabellenspalte.
    /// </summary>
    public class EinstellungenTabellenfensterTabellenspalte
    {
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public int Level { get; set; }
        [XmlAttribute]
        public int Spaltenbreite { get; set; }
        [XmlAttribute]
        public int Spaltenindex { get; set; }

        /// <summary>
        /// Sortiert die Spalten nach ihrer gespeicherten Position.
        /// </summary>
        public static int CompareSpaltenindex(EinstellungenTabellenfensterTabellenspalte x, EinstellungenTabellenfensterTabellenspalte y)
        {
            return x.Spaltenindex.CompareTo(y.Spaltenindex);
        }
    }

    /// <summary>
    /// Position eines Fensters, über den Titel gefunden.
    /// </summary>
    public class EinstellungenFenster
    {
        [XmlAttribute]
        public string Title { get; set; }
        [XmlAttribute]
        public int X { get; set; }
        [XmlAttribute]
        public int Y { get; set; }
    }

    /// <summary>
    /// Größe, Lage und Menüs des Hauptfensters.
    /// </summary>
    public class EinstellungenFrmViewerMain
    {
        public EinstellungenFrmViewerMain()
        {
            ShowMenueAktion = true;
        }

        public int Height { get; set; }
        public int Width { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int WindowState { get; set; }
        [DefaultValue(true)]
        public bool ShowMenueAktion { get; set; }

        // The layout of the main form's docked panels, which its Load reads and its closing writes (108/110).
        public bool AutohideTree { get; set; }
        public bool TreeOnRightSide { get; set; }
        public int SplitterDistance1 { get; set; }
        public int SplitterDistance2 { get; set; }
        public int DiagramDockHeight { get; set; }
        public bool MultipleDockingDialogs { get; set; }
    }

    /// <summary>
    /// Das zuletzt gewählte Projektverzeichnis.
    /// </summary>
    public class EinstellungenProjektverzeichnis
    {
        public string Pfad { get; set; }
    }

    /// <summary>
    /// Ein Dialog, den der Benutzer abschalten kann ("Nicht mehr fragen").
    /// </summary>
    public class EinstellungenAbschaltbarerDialog
    {
        public EinstellungenAbschaltbarerDialog()
        {
            Anzeigen = true;
        }

        [XmlAttribute]
        public string Title { get; set; }
        [XmlAttribute]
        public bool Anzeigen { get; set; }
    }

    /// <summary>
    /// Schrift, Linienstärke und Bildgröße der Diagramme.
    /// </summary>
    public class EinstellungenDiagramme
    {
        public EinstellungenDiagramme()
        {
            FontName = "Arial";
            FontSize = 8.25f;
            LineThickness = 1;
            WidthCopyClipboard = 800;
            HeightCopyClipboard = 600;
        }

        public string FontName { get; set; }
        public int FontStyle { get; set; }
        public float FontSize { get; set; }
        public int LineThickness { get; set; }
        public bool UserDefinedClipboardSize { get; set; }
        public int WidthCopyClipboard { get; set; }
        public int HeightCopyClipboard { get; set; }
    }
}
