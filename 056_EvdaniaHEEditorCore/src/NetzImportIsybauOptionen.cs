/*
 * Holds import settings as plain mutable auto-properties with no logic, defaults or validation, so
 * each bool starts false and both strings start null until a caller sets them; any effect these
 * values have depends on the code that reads them through INetzImportIsybauOptionen.
 */
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.IsybauXML;
using Evdania.Extran.Data.Net;

namespace Evdania.HE_Editor.Core
{
    public class NetzImportIsybauOptionen : INetzImportIsybauOptionen
    {
        /// <summary>
        /// Null until assigned; nothing here ties it to HydraulikdatenKollektiv or rejects an empty
        /// string.
        /// </summary>
        public string StammdatenKollektiv { get; set; }
        public string HydraulikdatenKollektiv { get; set; }
        /// <summary>
        /// This and every flag below defaults to false, so a new instance has each option switched
        /// off.
        /// </summary>
        public bool ProfilNrBeibehalten { get; set; }
        public bool HoGImportEinzelflflaechen { get; set; }
        public bool HoGImportSammelflaechen { get; set; }
        public bool HmGImportEinzeflflaechenInAg { get; set; }
        public bool HmGImportSammelflaechenInAg { get; set; }
        public bool HauptFlImportEinzel { get; set; }
        public bool HauptFlImportSammel { get; set; }
        public bool ApAlsSchachtWennAnHaltung { get; set; }
        public bool AbflussparameterErzeugen { get; set; }
        public bool RealeProfilgeometrien { get; set; }
    }
}
