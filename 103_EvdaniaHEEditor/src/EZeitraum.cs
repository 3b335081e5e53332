using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;
using Evdania.IO;
using ExtranInterface.Basis;
using Evdania.Business.Framework.Resources;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.Database;


namespace Evdania.HE_Editor
{
    /// <summary>
    /// Einheit des abgelegten Datums (Tage, Wochen, Monate, Jahre)
    /// </summary>
    internal enum EZeitraum
    {
        /// <summary>
        /// Datumsfelder werden in Tagen beschrieben
        /// </summary>
        Tag,
        /// <summary>
        /// Datumsfelder werden in Wochen beschrieben
        /// </summary>
        Woche,
        /// <summary>
        /// Datumsfelder werden in Monaten beschrieben
        /// </summary>
        Monat,
        /// <summary>
        /// Datumsfelder werden in Jahren beschrieben
        /// </summary>
        Jahr
    }
}
