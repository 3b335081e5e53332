// Missing from the first commit: the editor's settings, which the table dialogs are handed and the
// editor manager holds (the file EditorEinstellungen.config.xml, read and written with the XmlSerializer;
// a choice whose ...Specified flag is off was not given and counts as its default). Only the members
// their users read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Gui.Forms
{
    public class EditorEinstellungen
    {
        /// <summary>The name of the settings file in a settings folder.</summary>
        public const string Dateiname = "EditorEinstellungen.config.xml";

        /// <summary>The folder of the configuration files shipped with the program (its own folder).</summary>
        public static string PathConfigfiles { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        public EditorEinstellungenEingaben Eingaben { get; set; } = new EditorEinstellungenEingaben();

        /// <summary>The user's name, entered as author of the notes made in the map.</summary>
        public string Anwendername { get; set; }

        /// <summary>The main window's place, size and docked panels.</summary>
        public EditorEinstellungenFrmMain FrmMain { get; set; } = new EditorEinstellungenFrmMain();

        /// <summary>The counts per 100 m of pipe that the pipe dialog takes for its loss coefficients.</summary>
        public EditorEinstellungenHaltungVerlust HaltungVerlust { get; set; } = new EditorEinstellungenHaltungVerlust();

        /// <summary>The table windows' settings.</summary>
        public EditorEinstellungenTabellenfenster Tabellenfenster { get; set; } = new EditorEinstellungenTabellenfenster();

        /// <summary>
        /// Reads the settings from a file; false (and the exception) when it cannot be read. The settings are
        /// null then.
        /// </summary>
        public static bool LoadFromFile(string fileName, out EditorEinstellungen einstellungen, out Exception exception)
        {
            einstellungen = null;
            exception = null;
            try
            {
                using (var reader = new StreamReader(fileName))
                    einstellungen = (EditorEinstellungen)new XmlSerializer(typeof(EditorEinstellungen)).Deserialize(reader);
                return einstellungen != null;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>
        /// Writes the settings to a file; false (and the exception) when it cannot be written.
        /// </summary>
        public bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                using (var writer = new StreamWriter(fileName))
                    new XmlSerializer(typeof(EditorEinstellungen)).Serialize(writer, this);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        /// <summary>The dialogs the user can switch off ("Nicht mehr anzeigen"), by title (GIPS's welcome window).</summary>
        [XmlElement("AbschaltbarerDialog")]
        public List<EditorEinstellungenAbschaltbarerDialog> AbschaltbarerDialog { get; set; } = new List<EditorEinstellungenAbschaltbarerDialog>();

        /// <summary>The editor's main window shows the table tree (menu View -> tree view).</summary>
        public bool ShowBaumansicht { get; set; } = true;

        /// <summary>The editor's main window shows the action menu (the editor's general settings page sets it).</summary>
        public bool ShowMenueAktion { get; set; }

        /// <summary>The net view shows the context menu of the objects (the editor's input settings page sets it).</summary>
        public static bool ShowMenueFuerObjekte { get; set; } = true;

        /// <summary>Writes the settings to the settings file in a folder.</summary>
        public void Save(string folder)
        {
            Directory.CreateDirectory(folder);
            using (var writer = new StreamWriter(Path.Combine(folder, Dateiname)))
                new XmlSerializer(typeof(EditorEinstellungen)).Serialize(writer, this);
        }
    }

    /// <summary>A dialog the user can switch off; shown unless switched off.</summary>
    public class EditorEinstellungenAbschaltbarerDialog
    {
        [XmlAttribute]
        public string Title { get; set; }

        [XmlAttribute]
        public bool Anzeigen { get; set; } = true;
    }

    /// <summary>The user's choices of the editor settings.</summary>
    public class EditorEinstellungenEingaben
    {
        /// <summary>The table dialogs show the columns of the extensions of their objects.</summary>
        public bool ErweiterungenEinblenden { get; set; }
        [XmlIgnore]
        public bool ErweiterungenEinblendenSpecified { get; set; }

        /// <summary>The runoff parameter dialogs show the expert values.</summary>
        public bool HystemExpertenModusAbflussparameter { get; set; }
        [XmlIgnore]
        public bool HystemExpertenModusAbflussparameterSpecified { get; set; }

        /// <summary>The EXTRAN parameter dialogs show the expert values.</summary>
        public bool ExtranExpertenModus { get; set; }
        [XmlIgnore]
        public bool ExtranExpertenModusSpecified { get; set; }

        /// <summary>The main window shows the menu of HE 7.</summary>
        public bool HE7Menue { get; set; }
        [XmlIgnore]
        public bool HE7MenueSpecified { get; set; }

        /// <summary>Snowmelt is offered in the runoff parameters.</summary>
        public bool schneeschmelzeEnabled { get; set; }
        [XmlIgnore]
        public bool schneeschmelzeEnabledSpecified { get; set; }
    }

    /// <summary>The main window's place and size and its docked panels.</summary>
    public class EditorEinstellungenFrmMain
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int WindowState { get; set; }
        public bool AutohideTree { get; set; }
        public int DockingTabRightWidth { get; set; }
        public int DiagramDockHeight { get; set; }
    }

    /// <summary>House connections and street inlets per 100 m of pipe (the individual concept of the pipe losses).</summary>
    public class EditorEinstellungenHaltungVerlust
    {
        public int AnzahlHausAnschluesse { get; set; }
        public int AnzahlStrassenAnschluesse { get; set; }
    }

    /// <summary>The table windows' settings (their layouts are kept by the table dialogs themselves).</summary>
    public class EditorEinstellungenTabellenfenster
    {
    }
}
