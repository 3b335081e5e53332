using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Text;

namespace Evdania.Gips
{
    /// <summary>
    /// Datenklasse für Haltungsflächen
    /// </summary>
    public class GipsLaengsschnittGraphInfo_Rohr
    {
        /// <summary>
        /// Rohrsohle der Haltung im Oberstrom
        /// </summary>
        public double RohrsohleOben { get; private set; }
        /// <summary>
        /// Rohrsohle der Haltung im Unterstrom mit Einzug und Platzierung
        /// im Längsschitt
        /// </summary>
        public double RohrsohleUnten { get; private set; }
        /// <summary>
        /// Rohrscheitel der Haltung im Oberstrom
        /// </summary>
        public double RohrscheitelOben { get; private set; }
        /// <summary>
        /// Rohrscheitel der Haltung im Unterstrom mit Einzug und Platzierung
        /// im Längsschitt
        /// </summary>
        public double RohrscheitelUnten { get; private set; }
        /// <summary>
        /// GOK der Haltung im Oberstrom
        /// </summary>
        public double GOKOben { get; private set; }
        /// <summary>
        /// GOK der Haltung im Unterstrom mit Einzug und Platzierung
        /// im Längsschitt
        /// </summary>
        public double GOKUnten { get; private set; }
        /// <summary>
        /// X-Koordinate Start im Längsschnitt
        /// </summary>
        public double XStart { get; private set; }
        /// <summary>
        /// X-Koordinate Ende im Längsschnitt
        /// </summary>
        public double XEnd { get; private set; }
        /// <summary>
        /// Länge im Längsschnitt von Rechts nach Links entlang der Leitung
        /// </summary>
        public double LaengeImLS { get; private set; }
        /// <summary>
        /// Einzug im Längsschnitt
        /// </summary>
        public Vector3d Indention { get; private set; }
        /// <summary>
        /// Name, der im Längsschnitt an der x-Position vor dem Start erscheinen soll
        /// </summary>
        public String XStartName { get; set; }
        /// <summary>
        /// Name, der im Längsschnitt an der x-Position vor dem Ende erscheinen soll
        /// </summary>
        public String XEndName { get; set; }

        public GipsLaengsschnittGraphInfo_Rohr(double rohrsohleOben, double rohrsohleUnten,
            double rohrscheitelOben, double rohrscheitelUnten, double xStart, double xEnd,
            Vector3d indent, double laengeImLS, double gokOben, double gokUnten, string xStartName, string xEndName)
        {
            RohrsohleOben = rohrsohleOben;
            RohrsohleUnten = rohrsohleUnten;
            RohrscheitelOben = rohrscheitelOben;
            RohrscheitelUnten = rohrscheitelUnten;
            XStart = xStart;
            XEnd = xEnd;
            Indention = indent;
            LaengeImLS = laengeImLS;
            GOKOben = gokOben;
            GOKUnten = gokUnten;
            XStartName = xStartName;
            XEndName = xEndName;
        }

        /// <summary>
        /// Multi-line dump of all values except GOKOben and GOKUnten, useful for logging.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine("GipsLaengsschnittGraphInfo_Rohr:");
            result.AppendLine($"{nameof(XStart)}:{XStart}");
            result.AppendLine($"{nameof(XEnd)}:{XEnd}");
            result.AppendLine($"{nameof(RohrsohleOben)}:{RohrsohleOben}");
            result.AppendLine($"{nameof(RohrsohleUnten)}:{RohrsohleUnten}");
            result.AppendLine($"{nameof(RohrscheitelOben)}:{RohrscheitelOben}");
            result.AppendLine($"{nameof(RohrscheitelUnten)}:{RohrscheitelUnten}");
            result.AppendLine($"{nameof(Indention)}:X:{Indention.X} Y:{Indention.Y} Z:{Indention.Z}");
            result.AppendLine($"{nameof(LaengeImLS)}:{LaengeImLS}");
            result.AppendLine($"{nameof(XStartName)}:{XStartName}");
            result.AppendLine($"{nameof(XEndName)}:{XEndName}");
            return result.ToString();
        }
    }
}
