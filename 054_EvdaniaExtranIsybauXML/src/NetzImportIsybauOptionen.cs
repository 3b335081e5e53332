/*
 * Plain settable option set implementing INetzImportIsybauOptionen for an ISYBAU network import,
 * made of boolean switches plus two string properties for the Hydraulikdaten and Stammdaten
 * collectives. It holds no logic or validation of its own.
 */
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Global;
using Evdania.Global.Constants;
using Evdania.Hydraulik.IO.DataModel.Building.AccessibilityShafts;
using Evdania.Hydraulik.IO.DataModel.Lookups.ConstructionDesigns;
using Evdania.Hydraulik.IO.DataModel.Network.Floodplains;
using Evdania.Hydraulik.IO.DataModel.Network.VirtualRunoff.Catchments;
using Evdania.Hydraulik.IO.DataModel.Network.VirtualRunoff.Drainages;
using Evdania.Hydraulik.IO.DataModel.Network.VirtualRunoff.Floodings;
using Evdania.Hydraulik.IO.DataModel.Network.VirtualRunoff.Nodes;

namespace Evdania.Extran.IsybauXML
{
    public class NetzImportIsybauOptionen : INetzImportIsybauOptionen
    {
        public bool ApAlsSchachtWennAnHaltung { get; set; }
        /// <summary>
        /// Soll für Tabellenimport eine Abflussparamtertabelle erzeugt werden, oder soll prinzipbedingt die Datei Funktionstabellen.xml verwendet werden ?
        /// </summary>
		public bool AbflussparameterErzeugen { get; set; }
        public bool RealeProfilgeometrien { get; set; }

        /// <summary>
        /// The six area-import flags are independent properties; nothing in this class prevents any
        /// combination, e.g. setting both the Einzel and the Sammel variant.
        /// </summary>
        public bool HauptFlImportEinzel { get; set; }
		public bool HauptFlImportSammel { get; set; }
		public bool HmGImportEinzeflflaechenInAg { get; set; }
		public bool HmGImportSammelflaechenInAg { get; set; }
		public bool HoGImportEinzelflflaechen { get; set; }
		public bool HoGImportSammelflaechen { get; set; }

        public string HydraulikdatenKollektiv { get; set; }
        public bool ProfilNrBeibehalten { get; set; }
        public string StammdatenKollektiv { get; set; }

        /// <summary>
        /// Sets nothing, so a new instance has every flag false and every string null until the
        /// caller assigns them.
        /// </summary>
        public NetzImportIsybauOptionen()
        {
        }
    }
}
