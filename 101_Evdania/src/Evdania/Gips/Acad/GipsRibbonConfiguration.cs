/*
 * Holds GIPS ribbon configuration. GipsRibbonTooltip keeps a commands object and a startup path
 * and has private helpers that detect prefixed command names and pull an id out of trailing
 * parentheses. Gips7ExtendedFeatureSet exposes a fixed list of menu paths whose levels are joined
 * by LevelSeperator.
 */
using Evdania.Gips.Acad.Properties;
using Evdania.HE_Editor.Core;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace Evdania.Gips.Acad
{
    internal class GipsRibbonTooltip
    {
        GipsRibbonCommands commands;
        string startUpPath = "";
        public GipsRibbonTooltip(GipsRibbonCommands cmds, string startUpPath)
        {
            commands = cmds;
            this.startUpPath = startUpPath;
        }

        public void AppendToolTip()
        {
        }

        /// <summary>
        /// The test is case-insensitive because both sides are lowered, e.g. "GIPS_Open" and
        /// "Evdania_x" both return true.
        /// </summary>
        private bool StartsWithPrefix(string content)
        {
            return content.ToLower().StartsWith("gips_") || content.ToLower().StartsWith("evdania_");
        }

        /// <summary>
        /// Returns the trimmed text between the last '(' and the last ')' when the trimmed input
        /// ends with ')', e.g. "Netz (GIPS_12 )" gives "GIPS_12"; otherwise it returns an empty
        /// string. With no '(' the start index is -1, so "abc)" gives "abc".
        /// </summary>
        private string GetGipsId(string contend)
        {
            string gipsid = "";
            contend = contend.Trim();

            if (contend.EndsWith(")"))
            {
                int pos;
                int posEnd;

                pos = contend.LastIndexOf("(");
                posEnd = contend.LastIndexOf(")");
                gipsid = contend.Substring(pos + 1, (posEnd - pos) - 1);
                gipsid = gipsid.Trim();
            }

            return gipsid;
        }
    }

    /// <summary>
    /// Kapselt die standardmäßig verfügbaren Befehle
    /// Kann auch erweitert werden
    /// </summary>
    public class Gips7ExtendedFeatureSet
    {
        /// <summary>
        /// This field is mutable, but the list below is built from it once at type initialization,
        /// so changing it later does not change the stored entries.
        /// </summary>
        public static char LevelSeperator = '$';

        /// <summary>
        /// Each entry is a menu path whose levels are separated by LevelSeperator, e.g. "Projekt",
        /// "Export" and an item name.
        /// </summary>
        private static readonly List<string> _extendedFeatureSet = new List<string>()
        {
            "Flächenobjekte",
            "Assistenten",
            "Höhenmodell",
            "Netzansicht" + LevelSeperator + "LZ-Ergebnisse" + LevelSeperator + "Überstau-Themenplan...",
            "Netzansicht" + LevelSeperator + "LZ-Ergebnisse" + LevelSeperator + "Einstau-Themenplan...",
            "Netzansicht" + LevelSeperator + "Hydraul. Zustandsklassifizierung" + LevelSeperator + "Generieren...",
            "Netzansicht" + LevelSeperator + "Sich durchdringende Haltungen suchen...",
            "Sonstiges" + LevelSeperator + "--",
            "Sonstiges" + LevelSeperator + "Onlinedienste",
            "Sonstiges" + LevelSeperator + "ISYBAU Anschlusspunkt",
            "Sonstiges" + LevelSeperator + "ISYBAU Bauwerk",
            "Sonstiges" + LevelSeperator + "ISYBAU Leitung",
            "Projekt" + LevelSeperator + "Import" + LevelSeperator + "ISYBAU XML Leitungsdaten...",
            "Projekt" + LevelSeperator + "Export" + LevelSeperator + "--",
            "Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2006 Leitungsdaten...",
            "Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2006 Netzdaten...",
            "Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2013 Leitungsdaten...",
            "Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2013 Netzdaten...",
            "Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2017 Netzdaten...",
            "Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU '96 K...",
        };

        /// <summary>
        /// Standardmäßig für Gips Connector verfügbare Commands
        /// * Flächenobjekte = eingebettete Gips Scenariomanager Funktionen
        /// * ISYBAU-Anschlusspunkt = den Command opendaten Sepata gibt es nur im Connector
        /// * ISYBAU-Import = Linkomm XML-Import
        /// * ISYBAU 96 = ISYBAU 96 Export mit grafischem Dialog
        /// </summary>
        /// <returns>Liste mit Namen der verfügbaren Gips Commands</returns>
        public static List<string> GetExtendedFeatureSet()
        {
            // Returns the shared list instance itself, so entries a caller adds or removes are
            // seen by every later caller.
            return _extendedFeatureSet;
        }
    }
}
