using System;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using System.Collections.Generic;
using System.IO;

using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.Extran.IsybauXML;
using Evdania.Extran.IsybauXML.ExportStamm;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Stellt Methoden für den Export des Netzmodells in verschiedenen möglichen Formaten zur Verfügung
    /// </summary>
    public class ExtranExportManager : ExtranManager
    {
        /// <summary>
        /// Enumeration zur Übergabe der unterstützten Regenformate beim Aufruf von "GetRegenformate"
        /// </summary>
        public enum ERegenDateiFormat
        {
            /// <summary>
            /// IHW-Regenformat
            /// </summary>
            UVF = 0,
            /// <summary>
            /// MUSS-DWD-Format. Die Variablenreihenfolge wird durch den Schreiber definiert
            /// </summary>
            MD = 1,
            /// <summary>
            /// Regenformat 'DWD05M' nach KOSTRA-DWD Veröffentlichung 2020
            /// </summary>
            DWD05M = 2
        }

        #region Methoden

        #region GetRegenformate

        #region Methodenformat

        /// <summary>
        /// Gibt ein string-Array zurück, welches die in der Anwendung unterstützten Regenformate benennt
        /// </summary>
        public static string[] GetRegenformate()
        {
            // Enum.GetValues returns the members in the order of their underlying values, so index
            // 0 is UVF, 1 is MD and 2 is DWD05M; the loop below relies on that order.
            Array enumWerte = Enum.GetValues(typeof(ERegenDateiFormat));
            // When HE7intern() is false the last enum member is left out, so the list holds 2
            // names (UVF, MD) instead of 3; a new format appended after DWD05M would be the one
            // hidden instead, and DWD05M would then show.
            Int32 anzeigeWerte = HelperClassBase.HE7intern() ? enumWerte.Length : enumWerte.Length - 1;
            String[] rueckgabe = new String[anzeigeWerte];
            for (Int32 i = 0; i < anzeigeWerte; i++)
            {
                // The enum names themselves are returned, so renaming a member changes the text
                // the caller receives.
                rueckgabe[i] = enumWerte.GetValue(i).ToString();
            }
            return rueckgabe;
        }

        #endregion Methodenformat

        #endregion GetRegenformate

        #region Export LZHB

        #region Methodenformat

        /// <summary>
        /// Exportiert eine LZHB-Datei mit dem angegebenen Namen
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void LZHBDatei(String dateiname)
        {
            // Every export method calls Init() before it creates its exporter with extranSystem.
            Init();
            ExportLZHB format = new ExportLZHB(dateiname, extranSystem);
            format.Write();
            // This exporter is finished with Close rather than Dispose; an exception in Write
            // skips the Close call.
            format.Close();
        }

        #endregion Methodenformat

        #endregion Export LZHB

        #region Export Ergebnisse in EVDANIA-GIS-Viewer

        #region Schachtkoordinaten

        #region Methodenformat

        /// <summary>
        /// Exportiert die Schachtkoordinaten in eine Datei des EVDANIA-GIS-Viewers
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void EvdaniaGISSchachtkoordinaten(String dateiname)
        {
            Init();
            // The four GIS methods differ only in ArtExport, which decides which data the same
            // exporter writes.
            ExportEvdaniaGIS format =
                new ExportEvdaniaGIS(dateiname, extranSystem) { ArtExport = ExportEvdaniaGIS.EArtExport.Schachtkooordinaten };
            format.Write();
            format.Close();
        }

        #endregion Methodenformat

        #endregion Schachtkoordinaten

        #region Überstaubereich

        #region Methodenformat

        /// <summary>
        /// Exportiert die Überstauhäufigkeit in eine Datei des Evdania-GIS-Viewers
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void EvdaniaGISUberstauhaeufigkeit(String dateiname)
        {
            Init();
            ExportEvdaniaGIS format =
                new ExportEvdaniaGIS(dateiname, extranSystem) { ArtExport = ExportEvdaniaGIS.EArtExport.Ueberstauhaeufigkeit };
            format.Write();
            format.Close();
        }

        #endregion Methodenformat

        #endregion Überstaubereich

        #region Bewertungen

        #region Methodenformat

        /// <summary>
        /// Exportiert die Bewertungen in eine Datei des Evdania-GIS-Viewers
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void EvdaniaGISBewertungen(String dateiname)
        {
            Init();
            ExportEvdaniaGIS format =
                new ExportEvdaniaGIS(dateiname, extranSystem) { ArtExport = ExportEvdaniaGIS.EArtExport.Bewertung };
            format.Write();
            format.Close();
        }

        #endregion Methodenformat

        #endregion Bewertungen

        #region Hydr. Haltungsklassen

        #region Methodenformat

        /// <summary>
        /// Exportiert die hydraulischen Haltungsklassen in eine Datei des Evdania-GIS-Viewers
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void EvdaniaGISHydrHaltungsklassen(String dateiname)
        {
            Init();
            ExportEvdaniaGIS format =
                new ExportEvdaniaGIS(dateiname, extranSystem) { ArtExport = ExportEvdaniaGIS.EArtExport.HydrHaltungsklasse };
            format.Write();
            format.Close();
        }

        #endregion Methodenformat

        #endregion Hydr. Haltungsklassen

        #endregion Export Ergebnisse in EVDANIA-GIS-Viewer

        #region Export SWMM-Datei

        #region Methodenformat

        /// <summary>
        /// Exportiert eine Datei für das SWMM-Programm
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void SWMMDatei(String dateiname)
        {
            // Passing null for both parameter sets makes the exporter use the parameter sets that
            // are currently active.
            SWMMDatei(dateiname, null, null);
        }

        #endregion Methodenformat

        #endregion Export SWMM-Datei

        #region Regendateien

        #region MD-Format

        /// <summary>
        /// Schreibt eine neue Regendatei
        /// </summary>
        /// <param name="strDatei">Name und Ort der Datei</param>
        /// <param name="schreiber">Regenschreiberobjekt</param>
        /// <param name="reihe">Objekt der Regenreihe</param>
        /// <param name="dtBegin">Anfang des zu schreibenden Bereichs</param>
        /// <param name="dtEnde">Ende des zu schreibenden Bereices</param>
        public void RegendateiMD(String strDatei, RegenschreiberDO schreiber, RegenreiheDO reihe, DateTime dtBegin, DateTime dtEnde)
        {
            // MD export always writes a single file here, with no per-year files and no cumulative
            // series.
            Regendatei(strDatei, schreiber, reihe, dtBegin, dtEnde, ERegenDateiFormat.MD, false, false);
        }

        #endregion MD-Format

        #region Methodendeklaration

        /// <summary>
        /// Schreibt eine neue Regendatei
        /// </summary>
        /// <param name="strDatei">Name und Ort der Datei</param>
        /// <param name="schreiber">Regenschreiberobjekt</param>
        /// <param name="reihe">Objekt der Regenreihe</param>
        /// <param name="dtBegin">Anfang des zu schreibenden Bereichs</param>
        /// <param name="dtEnde">Ende des zu schreibenden Bereices</param>
        /// <param name="typ">Format der zu schreibenden Datei (MD-DWD, UVF)</param>
        /// <param name="exportAlsSummenganglinie">Schreibt die Regenreihe als Summe und generiert die Datei im UVF-Format</param>
        /// <param name="exportJahresdateien">Schreibt die Datei im ersichtlichen Jahresformat</param>
        public void Regendatei(String strDatei, RegenschreiberDO schreiber, RegenreiheDO reihe, DateTime dtBegin, DateTime dtEnde, ERegenDateiFormat typ, Boolean exportAlsSummenganglinie, Boolean exportJahresdateien)
        {
            Init();
            if (typ == ERegenDateiFormat.MD)
            {
                // Only the MD branch writes a projected clone of the recorder; the UVF branch
                // passes the original schreiber object unchanged.
                var cloneSchreiber = schreiber.GetProjectedCloneIfRequ();
                // With per-year files the method returns right after ExportManyYears, so the
                // single-file writer below never runs for this case.
                if (exportJahresdateien)
                {
                    var result = ExportRegenMD.ExportManyYears(cloneSchreiber, reihe, dtBegin, dtEnde, strDatei, extranSystem, false, true);
                    // A non-empty result string from ExportManyYears is shown to the user as an
                    // info message; an empty or null result shows nothing.
                    if (!String.IsNullOrEmpty(result))
                        EvdaniaSystem.MessageReceiver.ShowInfoMessage(result);
                    return;
                }
                // The using block disposes the writer even when Write throws, so the file handle
                // is released on failure.
                using (ExportRegenMD format = new ExportRegenMD(cloneSchreiber, reihe, dtBegin, dtEnde, strDatei, extranSystem))
                {
                    format.Write();
                }
            }
            else if (typ == ERegenDateiFormat.UVF)
            {
                // exportAlsSummenganglinie is passed only to the UVF writer; exportJahresdateien
                // is read only in the MD branch.
                using (ExportRegenUVF format = new ExportRegenUVF(schreiber, reihe, dtBegin, dtEnde, strDatei, extranSystem, exportAlsSummenganglinie))
                {
                    format.Write();
                }
            }
        }

        /// <summary>
        /// Exportiert eine Datei für das SWMM-Programm
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        /// <param name="extranParameter">Extran-Parameterdatensatz, wenn null, so wird der aktuell aktive Datensatz verwendet</param>
        /// <param name="hystemParameter">Hystem-Parameterdatensatz, wenn null, so wird der aktuell aktive Datensatz verwendet</param>
        public void SWMMDatei(String dateiname, ExtranParametersatzDO extranParameter, HystemParametersatzDO hystemParameter)
        {
            Init();
            ExportSWMMDatei format = new ExportSWMMDatei(dateiname, extranSystem)
            {
                ExtranParameter = extranParameter,
                HystemParameter = hystemParameter
            };
            format.Write();
            // Dispose is a plain call after Write, so it is skipped when Write throws.
            format.Dispose();
        }

        #endregion Methodendeklaration

        #endregion Regendateien

        #region Netzdatei

        #region Methodenformat

        /// <summary>
        /// Exportiert eine Netzdatei des EVDANIA-Formats
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void Netzdatei(String dateiname)
        {
            Init();
            ExportExtranNetzdatei format = new ExportExtranNetzdatei(dateiname, extranSystem);
            format.Write();
            format.Dispose();
        }

        #endregion Methodenformat

        #region Isybau96k

        #region Methodenformat

        /// <summary>
        /// Exportiert eine Netzdatei im ISYBau-96-Format
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void Isybau96kDatei(String dateiname)
        {
            Init();
            ExportIsybau96K format = new ExportIsybau96K(dateiname, extranSystem);
            // Unlike the other exporters, this one is neither closed nor disposed after Write.
            format.Write();
        }

        #endregion Methodenformat

        #endregion Isybau96k

        #region Extran-Mdb

        #region Methodendeklaration

        /// <summary>
        /// Exportiert die Netzdaten in eine Access-Datenbank
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void NetzMdb(String dateiname)
        {
            Init();
            var format = new ExportExtranMdb(dateiname, extranSystem);
            format.Write();
            format.Dispose();
        }

        #endregion Methodendeklaration

        #endregion Extran-Mdb

        #region Idbf

        #region Methodendeklaration

        /// <summary>
        /// Exportiert die Daten der Netzgruppe in eine Idbf-Datei
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        /// <param name="gruppe">Name der zu Exportierende Netzgruppe</param>
        /// <param name="klassenliste">Liste der zu exportierenden Element-Klassen</param>
        /// <param name="ElementTypen">Definiert über die IDs der Knoten und Haltungen den zu exportierenden Elementtyp</param>
        public void NetzGruppeIdbf(String dateiname, String gruppe, List<string> klassenliste, List<string> ElementTypen)
        {
            Init();
            ExportNetzIdbfGruppe format = new ExportNetzIdbfGruppe(dateiname, gruppe, klassenliste, ElementTypen, extranSystem);
            // The model database name is passed to the exporter as its directory hint.
            format.DirectoryHinweis = extranSystem.ModelDatabaseName;
            format.Write();
            format.Dispose();
        }

        /// <summary>
        /// Exportiert die Daten der angegebenen Variante in eine Idbf-Datei
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        /// <param name="nameVariante">Name der Datenbank, die in eine Datei geschrieben werden soll</param>
        /// <param name="klassenliste">Liste der zu exportierenden Element-Klassen</param>
        /// <param name="ElementTypen">Definiert über die IDs der Knoten und Haltungen den zu exportierenden Elementtyp</param>
        public void NetzVariante(String dateiname, String nameVariante, List<string> klassenliste, List<string> ElementTypen)
        {
            // The variant is looked up by name before Init(); an unknown name makes the method
            // return without calling Init() and without writing a file.
            MetagruppeVarianteDO datenbank = extranSystem.GetByName<MetagruppeVarianteDO>(nameVariante);
            if (datenbank != null)
            {
                Init();
                // The double cast through object converts the ExtranSystem property to the
                // ExtranSystem type the Variante constructor takes.
                Variante manVar = new Variante((ExtranSystem)(object)ExtranSystem, false);
                // The system is switched to the found variant before the exporter is created, so
                // the export reads the data of that variant.
                manVar.ChangeSystem(datenbank);
                ExportNetzIdbfGruppe format =
                    new ExportNetzIdbfGruppe(dateiname, "", klassenliste, ElementTypen, extranSystem);
                format.DirectoryHinweis = extranSystem.ModelDatabaseName;
                format.Write();
                format.Dispose();
            }
        }

        #endregion Methodendeklaration

        #endregion Idbf

        #region Sonderprofile

        #region Methodenformat

        /// <summary>
        /// Exportiert eine Sonderprofil-Datei
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void Sonderprofildatei(String dateiname)
        {
            Init();
            ExportSonderprofile format = new ExportSonderprofile(dateiname, extranSystem);
            format.Write();
            format.Dispose();
        }

        #endregion Methodenformat

        #endregion Sonderprofile

        #region Extern

        #region Welle

        #region Methodenformat

        /// <summary>
        /// Liest die WellenDaten vom Datenbankserver
        /// und exportiert sie in eine Wellendatei
        /// </summary>
        /// <param name="datenbank">Datenbank, in welche die Wellendaten gesichert wurden</param>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void Wellendatei(DirectDatabase datenbank, String dateiname)
        {
            Init();
            ImportWelleDB imports = new ImportWelleDB(datenbank, extranSystem);
            // The import is opened before the start information is built, because WelleAnfang,
            // WelleEnde, Knotenliste and Stoffliste are read from the opened import.
            imports.Open(true, -1, true);

            // Unlike WelleIdbf, the file name and directory hint are set on the result object
            // before Open.
            ErgebnisWelle exports = new ErgebnisWelle();
            exports.Dateiname = dateiname;
            exports.DirectoryHinweis = datenbank.DatabaseName;
            // UseDirectoryHint is called after DirectoryHinweis is set to the database name, so
            // the hint it uses is that name.
            exports.UseDirectoryHint();
            exports.Kommentar1 = "";
            exports.Kommentar2 = "";

            StartinformationHystem startInf = new StartinformationHystem();
            startInf.ZeitpunktAnfang = imports.WelleAnfang;
            startInf.ZeitpunktEnde = imports.WelleEnde;
            startInf.SchachtListe = imports.Knotenliste;
            startInf.StoffListe = imports.Stoffliste;
            // The same node list object is handed to the result writer, so values the import
            // writes into these nodes are what each Zeitschritt call writes.
            startInf.Hystem = true;

            exports.Open(startInf);
            // The first time step is written before the loop, so a series whose import is already
            // at its end still yields one written step.
            exports.Zeitschritt(imports.AktuellerZeitpunkt);
            while (!imports.Ende)
            {
                foreach (KnotenDO knot in imports.Knotenliste)
                {
                    // The surface inflow of every node is cleared before each step is read, so a
                    // node the next step leaves unset is written as 0 and no value carries over
                    // from the previous step.
                    knot.Oberflaechenzufluss = 0;
                }

                // DateTime.MinValue is passed as the time argument to LeseNaechstenZeitschritt.
                imports.LeseNaechstenZeitschritt(DateTime.MinValue);

                // Ende is checked again after reading, so the read that reaches the end of the
                // series writes no extra step.
                if (imports.Ende == false)
                {
                    exports.Zeitschritt(imports.AktuellerZeitpunkt);
                }
            }
            // Close is reached only when the loop ends without an exception; an exception leaves
            // both the import and the result file open.
            imports.Close();
            exports.Close();
        }

        #endregion Methodenformat

        #region Idbf

        #region Methodenformat

        /// <summary>
        /// Liest die WellenDaten vom Datenbankserver
        /// und exportiert sie in eine Wellendatei im IDBF-Format
        /// </summary>
        /// <param name="datenbank">Datenbank, in welche die Wellendaten gesichert wurden</param>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void WelleIdbf(DirectDatabase datenbank, String dateiname)
        {
            Init();
            ImportWelleDB imports = new ImportWelleDB(datenbank, extranSystem);
            // Opened with the same arguments as in Wellendatei, so both methods read the stored
            // series the same way.
            imports.Open(true, -1, true);

            ReportDBWelle exports = new ReportDBWelle();
            StartinformationHystem startInf = new StartinformationHystem();
            startInf.ZeitpunktAnfang = imports.WelleAnfang;
            startInf.ZeitpunktEnde = imports.WelleEnde;
            startInf.SchachtListe = imports.Knotenliste;
            startInf.StoffListe = imports.Stoffliste;
            startInf.Hystem = true;

            // This writer gets the file name through Open rather than through properties set
            // beforehand.
            exports.Open(startInf, dateiname);
            // As in Wellendatei, the first time step is written before the loop and later steps
            // only while the import has not ended.
            exports.Zeitschritt(imports.AktuellerZeitpunkt);
            while (!imports.Ende)
            {
                foreach (KnotenDO knot in imports.Knotenliste)
                {
                    // Surface inflow is reset to 0 before each read so values from the previous
                    // step are not written again.
                    knot.Oberflaechenzufluss = 0;
                }

                imports.LeseNaechstenZeitschritt(DateTime.MinValue);

                if (imports.Ende == false)
                {
                    exports.Zeitschritt(imports.AktuellerZeitpunkt);
                }
            }
            imports.Close();
            exports.Close();
        }

        #endregion Methodenformat

        #endregion Idbf

        #endregion Welle

        #region SonderprofileMdb

        #region Methodenformat

        /// <summary>
        /// Exportiert eine Sonderprofil-Datei für den internen Gebrauch
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void SonderprofilMdb(String dateiname)
        {
            Init();
            ExportSonderprofileMdb format = new ExportSonderprofileMdb(dateiname, extranSystem);
            format.Write();
            format.Dispose();
        }

        #endregion Methodenformat

        #endregion SonderprofileMdb

        #region RisursimCityFile

        #region Methodenformat

        /// <summary>
        /// Exportiert das Modell in eine RisursimCityFile
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void RisursimCityFile(String dateiname)
        {
            Init();
            // Whatever extension the caller gives is replaced with .xml, and a name without one
            // gets .xml added; the file is written under the changed name.
            dateiname = Path.ChangeExtension(dateiname, ".xml");
            ExportRisursimCityFile format = new ExportRisursimCityFile(dateiname, extranSystem);
            format.Write();
            format.Dispose();
        }

        #endregion Methodenformat

        #endregion RisursimCityFile

        #region ISYBau2006

        #region Methodenformat

        /// <summary>
        /// Exportiert eine ISYBau-2006-Datei
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        /// <param name="bKeepProfilIds">
        /// Sollen vorhandene Profil-Ids aus der Datenbank verwendet werden, oder sollen neue
        /// Ids generiert werden?
        /// </param>
        public void Isybau2006Netz(String dateiname, Boolean bKeepProfilIds)
        {
            Init();
            // The ISYBau methods differ only in the IsyBauNorm value passed; bKeepProfilIds
            // decides whether profile ids stored in the database are written or new ids are
            // generated.
            ExportStammdaten format = new ExportStammdaten(dateiname, extranSystem, bKeepProfilIds, IsyBauNorm.Isy2006);
            format.Write();
            format.Dispose();
        }

        #endregion Methodenformat

        #endregion ISYBau2006

        #region ISYBau2013

        #region Methodenformat

        /// <summary>
        /// Exportiert eine ISYBau-2013-Datei
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        /// <param name="bKeepProfilIds">
        /// Sollen vorhandene Profil-Ids aus der Datenbank verwendet werden, oder sollen neue
        /// Ids generiert werden?
        /// </param>
        public void Isybau2013Netz(String dateiname, Boolean bKeepProfilIds)
        {
            Init();
            ExportStammdaten format = new ExportStammdaten(dateiname, extranSystem, bKeepProfilIds, IsyBauNorm.Isy2013);
            format.Write();
            format.Dispose();
        }

        #endregion Methodenformat

        #endregion ISYBau2013

        #region ISYBau2017

        #region Methodenformat

        /// <summary>
        /// Exportiert eine ISYBau-2017-Datei
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        /// <param name="bKeepProfilIds">
        /// Sollen vorhandene Profil-Ids aus der Datenbank verwendet werden, oder sollen neue
        /// Ids generiert werden?
        /// </param>
        public void Isybau2017Netz(String dateiname, Boolean bKeepProfilIds)
        {
            Init();
            ExportStammdaten format = new ExportStammdaten(dateiname, extranSystem, bKeepProfilIds, IsyBauNorm.Isy2017);
            format.Write();
            format.Dispose();
        }

        #endregion Methodenformat

        #endregion ISYBau2017

        #region ISYBau2024

        #region Methodenformat

        /// <summary>
        /// Exportiert eine ISYBau-2024-Datei
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        /// <param name="bKeepProfilIds">
        /// Sollen vorhandene Profil-Ids aus der Datenbank verwendet werden, oder sollen neue
        /// Ids generiert werden?
        /// </param>
        public void Isybau2024Netz(String dateiname, Boolean bKeepProfilIds)
        {
            Init();
            ExportStammdaten format = new ExportStammdaten(dateiname, extranSystem, bKeepProfilIds, IsyBauNorm.Isy2024);
            format.Write();
            format.Dispose();
        }

        #endregion Methodenformat

        #endregion ISYBau2024
        #region Freistellungen

        #region Methodenformat

        /// <summary>
        /// Exportiert eine Freistellungen-Datei
        /// </summary>
        /// <param name="dateiname">vollständiger Pfad und Dateiname der zu schreibenden Datei</param>
        public void Freistellungen(String dateiname)
        {
            Init();
            ExportGipsFreistellungen format = new ExportGipsFreistellungen(dateiname, extranSystem);
            // This exporter is run through WriteFile, not Write like the other exporters here.
            format.WriteFile();
            format.Dispose();
        }

        #endregion Methodenformat

        #endregion

        #endregion Extern

        #endregion Netzdatei

        #endregion Methoden
    }
}
