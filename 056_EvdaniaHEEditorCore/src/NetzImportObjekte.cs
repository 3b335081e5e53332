using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Möglichst kompakte Datenstruktur für alle zu importierenden Netzobjekte
    /// </summary>
    public class NetzImportObjekte
    {
        ENetzImport _eNetzImport;
        bool _mitGeometrie;

        /// <summary>
        /// Hier wird noch die Anzahl der zu importierenden Objekte abgespeichert. Wenn im ENetzImportObjekte
        /// neue Objekte zu importieren sind, muss das aus dieser Anzahl ersichtlich werden.
        /// </summary>
        public int NoOfObjekte { get { return _noOfObjekte; } }
        /// <summary>
        /// The count is fixed when the object is created and covers every enum member, including
        /// Alles and AllesOhneGruppen; currently that is 33.
        /// </summary>
        int _noOfObjekte = Enum.GetValues(typeof(ENetzImportObjekte)).Length;

        /// <summary>
        /// NetzImport Objekte. Mit ENetzImport abgefragt to import from, mit mitGeometry, ob Objekte mit Geometrie
        /// importiert werden sollen
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="mitGeometrie"></param>
        public NetzImportObjekte(ENetzImport typ, bool mitGeometrie)
        {
            _eNetzImport = typ;
            _mitGeometrie = mitGeometrie;

        }
        /// <summary>
        /// Für jedes ausgewählte Objekt eine Liste mit Klassennnamen
        /// </summary>
        /// <param name="auswahl">List mit Objekten aus ENetzImportObjekte</param>
        /// <returns></returns>
        public List<string> GetKlassen(List<ENetzImportObjekte> auswahl)
        {
            List<string> klassen = new List<string>();

            // Only import sources declared before He6Netzdatei are handled: the He8 and He7
            // databases. He6 files, ISYBAU, GIPS and SWMM return an empty list, so any new enum
            // member placed before He6Netzdatei joins the supported range.
            if ((uint)_eNetzImport < (uint)ENetzImport.He6Netzdatei)
            {
                // The lists are concatenated without removing duplicates, in the order of the
                // selection.
                auswahl.ForEach((ent) =>
                {
                    klassen.AddRange(GetKlassen(ent));
                });
            }
            else
            {
                // bisher nicht unterstützt
            }
            return klassen;
        }

        /// <summary>
        /// Alle Ergebnisklassen zu einem Netzobjekt
        /// </summary>
        /// <param name="eNetzImport"></param>
        /// <returns></returns>
        public List<string> GetKlassenErgebnis(ENetzImportObjekte eNetzImport)
        {
            // Only Gruppen has result classes; every other category returns an empty list.
            List<string> klassenErgebnis = new List<string>();
            switch (eNetzImport)
            {
                case ENetzImportObjekte.Gruppen:
                    klassenErgebnis.Add("GruppeDO");
                    klassenErgebnis.Add("GruppenzuordnungDO");
                    break;
                default:
                    break;
            }
            return klassenErgebnis;
        }

        /// <summary>
        /// Für ein Objekt aus ENetzImportObjekte wird eine Liste mit Klassennamen zurückgegeben.
        /// </summary>
        /// <param name="eNetzImport"></param>
        /// <returns></returns>
        public List<string> GetKlassen(ENetzImportObjekte eNetzImport)
        {
            // Only the named categories are matched; Alles, AllesOhneGruppen and any unlisted
            // value return an empty list and are not expanded into the other categories.
            List<string> klassen = new List<string>();

            switch (eNetzImport)
            {

                case ENetzImportObjekte.Elemente:
                    klassen.Add("RohrDO");
                    klassen.Add("SchachtDO");
                    klassen.Add("WehrDO");
                    klassen.Add("PumpeDO");
                    klassen.Add("PumpeTabelleDO");
                    klassen.Add("SpeicherschachtDO");
                    klassen.Add("VersickerungselementDO");
                    klassen.Add("AuslassDO");
                    klassen.Add("DrosselDO");
                    klassen.Add("AbzweigDO");
                    klassen.Add("GrundSeitenauslassDO");
                    klassen.Add("QReglerDO");
                    klassen.Add("HReglerDO");
                    klassen.Add("SchieberDO");
                    klassen.Add("BauwerkDO");
                    klassen.Add("BauwerkKanteDO");
                    klassen.Add("BauwerkKnotenDO");
                    break;
                case ENetzImportObjekte.Bodenklassen:
                    klassen.Add("BodenklasseDO");
                    break;
                case ENetzImportObjekte.Darstellungsprofile:
                    klassen.Add("DarstellungsprofilDO");
                    break;
                case ENetzImportObjekte.Einfaerbungen:
                    klassen.Add("Einfaerbung2DO");
                    klassen.Add("EinfaerbeBedingung2DO");
                    break;
                case ENetzImportObjekte.Einzelflaechen:
                    klassen.Add("FlaecheDO");
                    break;
                case ENetzImportObjekte.Einzugsflaechen:
                    klassen.Add("GipsEinzugsflaecheDO");
                    break;
                case ENetzImportObjekte.Regenreihen:
                    klassen.Add("RegenreiheDO");
                    break;
                case ENetzImportObjekte.Regenschreiber:
                    klassen.Add("RegenschreiberDO");
                    break;
                case ENetzImportObjekte.Regenwasserbehandlungen:
                    klassen.Add("RegenwasserbehandlungDO");
                    break;
                case ENetzImportObjekte.Messdaten:
                    klassen.Add("MessdatenDO");
                    break;
                case ENetzImportObjekte.Regenraster:
                    klassen.Add("RegenrasterDO");
                    break;
                case ENetzImportObjekte.Sonderprofile:
                    klassen.Add("SonderprofilDO");
                    klassen.Add("OffenesSonderprofilDO");
                    break;
                case ENetzImportObjekte.Strassen:
                    klassen.Add("StrasseDO");
                    break;
                case ENetzImportObjekte.Siedlungstypen:
                    klassen.Add("TeileinzugsgebietDO");
                    break;
                case ENetzImportObjekte.Abflussparameter:
                    klassen.Add("AbflussParameterDO");
                    break;
                case ENetzImportObjekte.Verdunstungen:
                    klassen.Add("VerdunstungDO");
                    break;
                case ENetzImportObjekte.Zeitmuster:
                    klassen.Add("ZeitmusterDO");
                    break;
                case ENetzImportObjekte.Einzeleinleiter:
                    klassen.Add("EinzeleinleiterDO");
                    break;
                case ENetzImportObjekte.Aussengebiete:
                    klassen.Add("AussengebietDO");
                    break;
                case ENetzImportObjekte.Stoffgroessen:
                    klassen.Add("StoffgroesseDO");
                    klassen.Add("StoffgroesseParameterDO");
                    klassen.Add("StoffSiedlungstypDO");
                    klassen.Add("StoffEinzeleinleiterDO");
                    break;
                case ENetzImportObjekte.Regeln:
                    klassen.Add("RegelDO");
                    break;
                // Unlike GetKlassenErgebnis, the model import also copies the meta group classes.
                case ENetzImportObjekte.Gruppen:
                    klassen.Add("GruppeDO");
                    klassen.Add("GruppenzuordnungDO");
                    klassen.Add("MetagruppeDO");
                    klassen.Add("MetagruppenzuordnungDO");
                    break;
                case ENetzImportObjekte.ExtranParameter:
                    klassen.Add("ExtranParametersatzDO");
                    // These two entries have no DO suffix, unlike the other class names.
                    klassen.Add("Diagrammausgabe");
                    klassen.Add("LaufendeAusgabe");
                    break;
                case ENetzImportObjekte.HystemParameter:
                    klassen.Add("HystemParametersatzDO");
                    klassen.Add("HysParParametersatzDO");
                    klassen.Add("RegenschreiberZuordnungDO");
                    break;
                case ENetzImportObjekte.ZebevParameter:
                    klassen.Add("ZebevParametersatzDO");
                    break;
                case ENetzImportObjekte.LangzeitParameter:
                    klassen.Add("LangzeitParametersatzDO");
                    klassen.Add("LangzeitEreignisseDO");
                    klassen.Add("LangzeitWkzpElementDO");
                    break;
                case ENetzImportObjekte.OtterKoenigeParameter:
                    klassen.Add("OtterKoenigerParametersatzDO");
                    klassen.Add("OtterKoenigerEreignisDO");
                    break;
                case ENetzImportObjekte.Extran2DParameter:
                    klassen.Add("Extran2DParametersatzDO");
                    break;
                case ENetzImportObjekte.Profillisten:
                    klassen.Add("ProfilListeDO");
                    break;
                case ENetzImportObjekte.KostraDatensaetze:
                    klassen.Add("KostraDO");
                    break;
            }
            return klassen;
        }



    }

    /// <summary>
    /// This is the type of the systems to import from.
    /// </summary>
    public enum ENetzImport
    {
        /// <summary>
        /// He 8.0 Modellkonzept IDBM Datenbank.
        /// </summary>
        He8IdbmModellDb,
        /// <summary>
        /// He 8.0 Ergebniskonzept IDBR Datenbank.
        /// </summary>
        He8IdbrErgebnisDb,
        /// <summary>
        /// He 7.0 Modellkonzept Datenbank (IDBF Modell).
        /// </summary>
        He7IdbfModellDb,
        /// <summary>
        /// He 7.0 Ergebniskonzept Datenbank (IDBF Ergebnis).
        /// </summary>
        He7IdbfErgebnisDb,
        /// <summary>
        /// He 6.0 NET datafile.
        /// </summary>
        He6Netzdatei,
        /// <summary>
        /// He 6.0 EXT parameterfile.
        /// </summary>
        He6Extpar,
        /// <summary>
        /// ISYBAU-1996-K XML format.
        /// </summary>
        Isybau1996K,
        /// <summary>
        /// ISYBAU-2006 XML-Format.
        /// </summary>
        Isybau2006Xml,
        /// <summary>
        /// ISYBAU-2013 XML-Format.
        /// </summary>
        Isybau2013Xml,
        /// <summary>
        /// He 6.0 file.
        /// </summary>
        He6Mdb,
        /// <summary>
        /// He 4.0's GIPS data base
        /// </summary>
        GipsMdb,
        /// <summary>
        /// Importvariante SWMM-Eingabedateien
        /// </summary>
        Swmm,
        /// <summary>
        /// ISYBAU-2017 XML-Format.
        /// </summary>
        Isybau2017Xml,
        /// <summary>
        /// ISYBAU-2024 XML-Format.
        /// </summary>
        Isybau2024Xml,
        /// <summary>
        /// DWA-M 150 XML-Format.
        /// </summary>
        DwaM150,
        // Names 118/119's code uses from older schemes
        AusAutoCadZeichnung
    };

    /// <summary>
    /// Welche Objekte zu importieren sind.
    /// </summary>
    public enum ENetzImportObjekte
    {
        /// <summary>
        /// Alle Objekte.
        /// </summary>
        Alles,
        /// <summary>
        /// The member order of this enum sets NoOfObjekte; adding a member also requires a case in
        /// GetKlassen, otherwise that category imports nothing.
        /// </summary>
        AllesOhneGruppen,
        Elemente,
        Einzelflaechen,
        Einzugsflaechen,
        Regenreihen,
        Regenschreiber,
        Regenraster,
        Regenwasserbehandlungen,
        Messdaten,
        Sonderprofile,
        Strassen,
        Siedlungstypen,
        Abflussparameter,
        Bodenklassen,
        Verdunstungen,
        Zeitmuster,
        Einzeleinleiter,
        Aussengebiete,
        /// <summary>
        /// Stoffgrößen und Zuordnung Stoffgröße zu Pegel und Einleiter (Zubringer im Projektdatensatz)
        /// </summary>
        Stoffgroessen,
        Regeln,
        Gruppen,
        ExtranParameter,
        HystemParameter,
        ZebevParameter,
        LangzeitParameter,
        OtterKoenigeParameter,
        Extran2DParameter,
        Profillisten,
        KostraDatensaetze,
        Einfaerbungen,
        Darstellungsprofile
    }
}
