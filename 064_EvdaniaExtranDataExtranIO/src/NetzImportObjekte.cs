/*
 * Maps categories of importable network objects to the names of the data-object classes that
 * belong to them, returning each mapping as a new list of strings. The import kind given to the
 * constructor decides whether the list-based lookup yields anything: for ImportST, ImportPost and
 * Import it concatenates the per-category lists in the caller's order, and for any other kind it
 * returns an empty list. AlleKlassen sends every category through that same path, while
 * GetKlassenVariante and GetKlassenErgebnis use fixed selections and ignore the import kind. No
 * method changes the object's state after construction, so the calls can come in any order.
 */
using System;
using System.Collections.Generic;

namespace Evdania.Extran.Data.ExtranIO
{
    public class NetzImportObjekte
    {
        /// <summary>
        /// Counted from the enum itself, so it includes every declared category, even one that the
        /// switch in GetKlassen(ENetzImportObjekte) does not match and that therefore maps to no
        /// class names.
        /// </summary>
        private readonly int _noOfObjekte = Enum.GetValues(typeof(ENetzImportObjekte)).Length;
        /// <summary>
        /// Read only by GetKlassen(List), where it decides whether the whole lookup runs at all.
        /// </summary>
        private ENetzImport _eNetzImport;
        public int NoOfObjekte
        {
            get { return _noOfObjekte; }
        }

        /// <summary>
        /// The import kind stays fixed for the object's lifetime because nothing reassigns it after
        /// construction.
        /// </summary>
        public NetzImportObjekte(ENetzImport typ)
        {
            _eNetzImport = typ;
        }

        /// <summary>
        /// Concatenates GetKlassen(ENetzImportObjekte) for each selected category in list order and
        /// removes no duplicates, so selecting Bauwerke twice yields its four names twice. An empty
        /// selection gives an empty list. The selection is touched only in the three import cases,
        /// so a null selection throws there but returns an empty list for any other import kind.
        /// </summary>
        public List<string> GetKlassen(List<ENetzImportObjekte> auswahl)
        {
            var klassen = new List<string>();

            // Import kinds not listed fall through the switch and leave the list empty.
            switch (_eNetzImport)
            {
                case ENetzImport.ImportST:
                case ENetzImport.ImportPost:
                case ENetzImport.Import:
                    // The single-category overload always returns a list and never null, so
                    // AddRange always gets something to append, even if that list is empty.
                    auswahl.ForEach(ent => klassen.AddRange(GetKlassen(ent)));
                    break;
            }
            return klassen;
        }

        /// <summary>
        /// Returns only the group and group-assignment names for Gruppen, two of the five names
        /// GetKlassen gives for that category. It returns an empty list for every other category.
        /// </summary>
        public List<string> GetKlassenErgebnis(ENetzImportObjekte eNetzImport)
        {
            var klassenTyp = new List<string>();
            switch (eNetzImport)
            {
                case ENetzImportObjekte.Gruppen:
                    klassenTyp.Add("GruppeDO");
                    klassenTyp.Add("GruppenzuordnungDO");
                    break;
                default:
                    break;
            }
            return klassenTyp;
        }

        /// <summary>
        /// Every call builds a new list, so callers may change the result without affecting later
        /// lookups. Categories not matched below, including values outside the enum, give an empty
        /// list and do not throw.
        /// </summary>
        public List<string> GetKlassen(ENetzImportObjekte eNetzImport)
        {
            var klassenTyp = new List<string>();
            switch (eNetzImport)
            {
                // The largest category has fifteen class names, and callers of the list-based
                // lookup see them in the order they are added here.
                case ENetzImportObjekte.Elemente:
                    klassenTyp.Add("RohrDO");
                    klassenTyp.Add("SchachtDO");
                    klassenTyp.Add("WehrDO");
                    klassenTyp.Add("PumpeDO");
                    klassenTyp.Add("PumpeTabelleDO");
                    klassenTyp.Add("SpeicherschachtDO");
                    klassenTyp.Add("VersickerungselementDO");
                    klassenTyp.Add("AuslassDO");
                    klassenTyp.Add("DrosselDO");
                    klassenTyp.Add("AbzweigDO");
                    klassenTyp.Add("GrundSeitenauslassDO");
                    klassenTyp.Add("QReglerDO");
                    klassenTyp.Add("HReglerDO");
                    klassenTyp.Add("SchieberDO");
                    klassenTyp.Add("AbwasserbehandlungDO");
                    break;
                case ENetzImportObjekte.Einzelflaechen:
                    klassenTyp.Add("FlaecheDO");
                    break;
                case ENetzImportObjekte.Modellierungsflaechen:
                    klassenTyp.Add("GipsEinzugsflaecheDO");
                    break;
                case ENetzImportObjekte.Flurstuecke:
                    klassenTyp.Add("FlurstueckDO");
                    break;
                case ENetzImportObjekte.Pauschalflaechen:
                    klassenTyp.Add("PauschalflaecheDO");
                    klassenTyp.Add("PauschalSubFlaecheDO");
                    break;
                case ENetzImportObjekte.Bauwerke:
                    klassenTyp.Add("BauwerkDO");
                    klassenTyp.Add("BauwerkKanteDO");
                    klassenTyp.Add("BauwerkKnotenDO");
                    klassenTyp.Add("BauwerkVorgaengerNachfolgerDO");
                    break;
                case ENetzImportObjekte.Regenreihen:
                    klassenTyp.Add("RegenreiheDO");
                    break;
                case ENetzImportObjekte.Messdaten:
                    klassenTyp.Add("MessdatenDO");
                    break;
                case ENetzImportObjekte.Regenschreiber:
                    klassenTyp.Add("RegenschreiberDO");
                    break;
                case ENetzImportObjekte.Regenwasserbehandlungen:
                    klassenTyp.Add("RegenwasserbehandlungDO");
                    break;
                case ENetzImportObjekte.Regenraster:
                    klassenTyp.Add("RegenrasterDO");
                    break;
                case ENetzImportObjekte.Sonderprofile:
                    klassenTyp.Add("SonderprofilDO");
                    klassenTyp.Add("OffenesSonderprofilDO");
                    break;
                case ENetzImportObjekte.Strassen:
                    klassenTyp.Add("StrasseDO");
                    break;
                case ENetzImportObjekte.Siedlungstypen:
                    klassenTyp.Add("TeileinzugsgebietDO");
                    break;
                case ENetzImportObjekte.Abflussparameter:
                    klassenTyp.Add("AbflussParameterDO");
                    break;
                case ENetzImportObjekte.Bodenklassen:
                    klassenTyp.Add("BodenklasseDO");
                    break;
                case ENetzImportObjekte.Verdunstungen:
                    klassenTyp.Add("VerdunstungDO");
                    break;
                case ENetzImportObjekte.Zeitmuster:
                    klassenTyp.Add("ZeitmusterDO");
                    break;
                case ENetzImportObjekte.Einzeleinleiter:
                    klassenTyp.Add("EinzeleinleiterDO");
                    break;
                case ENetzImportObjekte.Aussengebiete:
                    klassenTyp.Add("AussengebietDO");
                    break;
                case ENetzImportObjekte.Stoffgroessen:
                    klassenTyp.Add("StoffgroesseDO");
                    klassenTyp.Add("StoffgroesseParameterDO");
                    klassenTyp.Add("StoffSiedlungstypDO");
                    klassenTyp.Add("StoffEinzeleinleiterDO");
                    break;
                case ENetzImportObjekte.Regeln:
                    klassenTyp.Add("RegelDO");
                    break;
                // Here Gruppen also includes the three meta-group classes that GetKlassenErgebnis
                // leaves out.
                case ENetzImportObjekte.Gruppen:
                    klassenTyp.Add("GruppeDO");
                    klassenTyp.Add("GruppenzuordnungDO");
                    klassenTyp.Add("MetagruppeDO");
                    klassenTyp.Add("MetagruppeVarianteDO");
                    klassenTyp.Add("MetagruppenzuordnungDO");
                    break;
                case ENetzImportObjekte.ExtranParameter:
                    klassenTyp.Add("ExtranParametersatzDO");
                    klassenTyp.Add("Diagrammausgabe");
                    klassenTyp.Add("LaufendeAusgabe");
                    break;
                case ENetzImportObjekte.HystemParameter:
                    klassenTyp.Add("HystemParametersatzDO");
                    klassenTyp.Add("HysParParametersatzDO");
                    klassenTyp.Add("RegenschreiberZuordnungDO");
                    break;
                case ENetzImportObjekte.ZebevParameter:
                    klassenTyp.Add("ZebevParametersatzDO");
                    break;
                case ENetzImportObjekte.LangzeitParameter:
                    klassenTyp.Add("LangzeitParametersatzDO");
                    klassenTyp.Add("LangzeitEreignisseDO");
                    klassenTyp.Add("LangzeitWkzpElementDO");
                    klassenTyp.Add("ZusEntlastungsfrachtDO");
                    break;
                case ENetzImportObjekte.OtterKoenigeParameter:
                    klassenTyp.Add("OtterKoenigerParametersatzDO");
                    klassenTyp.Add("OtterKoenigerEreignisDO");
                    break;
                case ENetzImportObjekte.Extran2DParameter:
                    klassenTyp.Add("Extran2DParametersatzDO");
                    break;
                case ENetzImportObjekte.Profillisten:
                    klassenTyp.Add("ProfilListeDO");
                    break;
                case ENetzImportObjekte.KostraDatensaetze:
                    klassenTyp.Add("KostraDO");
                    break;
                case ENetzImportObjekte.Einfaerbungen:
                    klassenTyp.Add("Einfaerbung2DO");
                    klassenTyp.Add("EinfaerbeBedingung2DO");
                    break;
                case ENetzImportObjekte.Darstellungsprofile:
                    klassenTyp.Add("DarstellungsprofilDO");
                    break;
                case ENetzImportObjekte.Notiz:
                    klassenTyp.Add("NotizDO");
                    break;
                case ENetzImportObjekte.Risikoklassen:
                    klassenTyp.Add("RisikoklasseDO");
                    break;
                default:
                    break;
            }
            return klassenTyp;
        }

        /// <summary>
        /// Collects the enum values in the order Enum.GetValues returns them, which is sorted by
        /// underlying value, and passes them through GetKlassen(List). For an import kind other
        /// than the three handled there, the result is therefore empty.
        /// </summary>
        public List<string> AlleKlassen()
        {
            var neue_klassen = new List<ENetzImportObjekte>();
            foreach (ENetzImportObjekte element in Enum.GetValues(typeof(ENetzImportObjekte)))
            {
                neue_klassen.Add(element);
            }
            return GetKlassen(neue_klassen);
        }


        /// <summary>
        /// Builds a fixed selection of seventeen categories, giving 36 class names in the order
        /// written, whatever the constructor's import kind. Categories such as Flurstuecke,
        /// Bauwerke, Regenreihen, Regenschreiber, Gruppen and the parameter sets are not part of
        /// it.
        /// </summary>
        public List<string> GetKlassenVariante()
        {
            var klassenVariante = new List<string>();

            // Elemente comes first, so its fifteen names lead the returned list.
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Elemente));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Einzelflaechen));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Modellierungsflaechen));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Pauschalflaechen));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Regenwasserbehandlungen));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Messdaten));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Sonderprofile));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Strassen));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Siedlungstypen));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Abflussparameter));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Bodenklassen));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Verdunstungen));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Zeitmuster));

            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Einzeleinleiter));
            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Aussengebiete));

            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Stoffgroessen));

            klassenVariante.AddRange(GetKlassen(ENetzImportObjekte.Regeln));
            return klassenVariante;
        }
    }
}
