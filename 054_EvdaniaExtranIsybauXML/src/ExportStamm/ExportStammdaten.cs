/*
 * Writes the network held in an EvdaniaSystem to an IsybauXML file whose namespaces, version
 * string and optional elements follow the chosen IsyBauNorm. WriteFile opens the writer and emits
 * the Identifikation root, the Version, the admin data and then Datenkollektive, which calls
 * WriteKollektive before closing its own element. WriteKollektive creates one writer per object
 * type, all sharing the same XML writer and norm, and runs them in two passes: a structural pass
 * under STA01 using WriteSD and a hydraulic pass under HYD01 using WriteHD, followed by areas,
 * catchment loads and dischargers. The progress fields m_lCurrent and m_lMax are shared across
 * these phases and are reset whenever RaiseInitExportEvent starts a new phase. Every element is
 * opened and closed by hand, so Start and End calls must stay paired in nesting order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using Evdania.Basestructures.DataAccess;
using Evdania.Basestructures.Enums;
using Evdania.Basestructures.Geometries;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.Net.Interfaces;
using Evdania.Extran.Ee.IsybauxmlBasis;
using Evdania.Gis.Base;
using Evdania.IO;
using Evdania.Extran.IsybauXML.Properties;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
    /// <summary>
    /// This class handles the export of the database to IsybauXML.
    /// </summary>
    public class ExportStammdaten : ExportBasis
    {
        /// <summary>
        /// Running progress counter, raised after each exported object; it starts at zero and is
        /// reset to 0 when the hydraulic phase and the area phase begin.
        /// </summary>
        private long m_lCurrent;
        /// <summary>
        /// Progress range: the EvdaniaObjektDO count for the first two phases, replaced before the
        /// area phase by the sum of area and filtered pipe counts.
        /// </summary>
        private long m_lMax;
        /// <summary>
        /// Passed on only to the Haltung, HQRegler and Drossel writers.
        /// </summary>
        private bool m_bKeepProfilIds;

        /// <summary>
        /// Decides the root namespaces, the Version text, the optional June2024 flags, Liegenschaft
        /// output and which Drossel data is written.
        /// </summary>
        private IsyBauNorm m_norm;

        public ExportStammdaten(string datei, EvdaniaSystem system, bool bKeepProfilIds, IsyBauNorm norm) 
            : base(datei, system)
        {
            m_bKeepProfilIds = bKeepProfilIds;

            // The progress range for both data phases is the total number of EvdaniaObjektDO
            // objects in the system.
            m_lMax = ExtranSystem.GetList<EvdaniaObjektDO>().Count;

            m_norm = norm;
        }
        
        /// <summary>
        /// This method writes the IsybauXML
        /// </summary>
        protected override void WriteFile()
        {
            // The first phase's range is announced before the file is opened.
            RaiseInitExportEvent(m_lMax);

            // The using block disposes the writer even if an exception is thrown while writing;
            // the text encoding follows Encoding.Default of the running runtime.
            using (Isy06XmlWriter xw = new(Dateiname, Encoding.Default))
            {
                xw.Formatting = Formatting.Indented;
                xw.WriteStartDocument();
                xw.WriteStartElement("Identifikation");
                // The April2017 and June2024 norms get the xsi, xs and default namespaces on the
                // root, while every other norm gets only a single default namespace.
                if (m_norm == IsyBauNorm.April2017 || m_norm == IsyBauNorm.June2024)
                {
                    // xsi namespace apparently needs to be listed first
                    xw.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");

                    xw.WriteAttributeString("xmlns", "xs", null, "http://www.w3.org/2001/XMLSchema");
                    xw.WriteAttributeString("xmlns", "", null, "http://www.bfr-abwasser.de");                    
                }
                else
                {
                    xw.WriteAttributeString("xmlns", "", null, "http://www.ofd-hannover.la/Identifikation");                    
                }
                
                // Holds the version text for the Version element; for a norm value without a case
                // below it stays empty and an empty Version is written.
                string ns = String.Empty;
                switch (m_norm)
                {
                    case IsyBauNorm.October2006:
                        ns = "2006-10";
                        break;
                    case IsyBauNorm.May2013:
                        ns = "2013-02";
                        break;
                    case IsyBauNorm.April2017:
                        ns = "2017-07";
                        break;
                    case IsyBauNorm.June2024:
                        ns = "2024-06";
                        break;
                }
                // Version must come before Admindaten and Datenkollektive, because the elements
                // are written in document order.
                xw.WriteValueWithTag("Version", ns);
                WriteAdminDaten(xw);
                WriteDatenkollektive(xw);
                xw.WriteEndElement();
                xw.WriteEndDocument();
                xw.Flush();
            }
        }

        /// <summary>
        /// Writes the Datenkollektive header that declares the two collectives STA01 and HYD01,
        /// then calls WriteKollektive inside the still open element. The Kennung values here must
        /// match the ones written in WriteKollektive, because the hydraulic collective refers back
        /// to STA01.
        /// </summary>
        private void WriteDatenkollektive(Isy06XmlWriter xw)
        {
            xw.WriteStartElement("Datenkollektive");
            xw.WriteValueWithTag("Datenstatus", "1");
            // Erstellungsdatum and both Bearbeitungsstand values each read DateTime.Now
            // separately, so they can differ by the time taken between the calls.
            xw.WriteValueWithTag("Erstellungsdatum", DateTime.Now);
            xw.WriteValueWithTag("Kommentar", "Berechnung");
            xw.WriteStartElement("Kennungen");
            xw.WriteStartElement("Kollektiv");
            xw.WriteValueWithTag("Kennung", "STA01");
            xw.WriteValueWithTag("Kollektivart", 1);
            xw.WriteStartElement("Kollektiveigenschaft");
            xw.WriteStartElement("Stammdaten");
            xw.WriteValueWithTag("Stammdatentyp", 2);
            xw.WriteValueWithTag("Bautechnik", 1);
            xw.WriteValueWithTag("Geometrie", 1);
            xw.WriteValueWithTag("Sanierung", 0);
            xw.WriteValueWithTag("Umfeld", 0);
            // Only the June2024 norm adds the Einleitung and GeoPunktObjekt flags, both set to 0.
            if (m_norm == IsyBauNorm.June2024)
            {
                xw.WriteValueWithTag("Einleitung", 0);
                xw.WriteValueWithTag("GeoPunktObjekt", 0);
            }
            // Closes Stammdaten, then Kollektiveigenschaft, before the remaining Kollektiv fields.
            xw.WriteEndElement();
            xw.WriteEndElement();
            xw.WriteValueWithTag("Regelwerk", "4");
            xw.WriteValueWithTag("Bearbeitungsstand", DateTime.Now);
            xw.WriteEndElement();
            xw.WriteStartElement("Kollektiv");
            xw.WriteValueWithTag("Kennung", "HYD01");
            xw.WriteValueWithTag("Kollektivart", 3);
            xw.WriteStartElement("Kollektiveigenschaft");
            xw.WriteStartElement("Hydraulikdaten");
            xw.WriteValueWithTag("Verfahren", 1);
            xw.WriteValueWithTag("Rechennetz", 1);
            xw.WriteValueWithTag("Gebiet", 1);
            xw.WriteValueWithTag("Flaechen", 1);
            xw.WriteValueWithTag("Belastung", 1);
            xw.WriteValueWithTag("Berechnung", 0);
            xw.WriteEndElement();
            xw.WriteEndElement();
            xw.WriteValueWithTag("Regelwerk", 4);
            xw.WriteValueWithTag("Bearbeitungsstand", DateTime.Now);
            xw.WriteEndElement();
            // Closes Kennungen; the Datenkollektive element opened at the top of the method stays
            // open for WriteKollektive.
            xw.WriteEndElement();
            WriteKollektive(xw);
            xw.WriteEndElement();
        }

        private void WriteKollektive(Isy06XmlWriter xw)
        {
            // These writer instances are created once and reused by both passes, so the structural
            // and hydraulic data of one object type are written by the same instance.
            WriterSchacht writerSchacht = new(ExtranSystem, xw, m_norm);
            WriterHaltung writerHaltung = new(ExtranSystem, xw, m_bKeepProfilIds, m_norm);
            WriterPumpe writerPumpe = new(ExtranSystem, xw, m_norm);
            WriterGSAuslass writerGSAuslass = new(ExtranSystem, xw, m_norm);
            WriterWehr writerWehr = new(ExtranSystem, xw, m_norm);
            WriterHQRegler writerHQRegler = new WriterHQRegler(ExtranSystem, xw, m_bKeepProfilIds, m_norm);
            WriterDrossel writerDrossel = new WriterDrossel(ExtranSystem, xw, m_bKeepProfilIds, m_norm);
            WriterSchieber writerSchieber = new WriterSchieber(ExtranSystem, xw, m_norm);

            #region Bautechnische Stammdaten

            // The Kennung STA01 must match the Kollektiv declared in Datenkollektive and the
            // Stammdatenkennung of the hydraulic part.
            xw.WriteStartElement("Stammdatenkollektiv");
            xw.WriteValueWithTag("Kennung", "STA01");
            xw.WriteValueWithTag("Beschreibung", "Bautechnische Stammdaten");

            foreach (GrundSeitenauslassDO gsAuslass in ExtranSystem.GetList<GrundSeitenauslassDO>())
            {
                writerGSAuslass.WriteSD(gsAuslass);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Bautechnische Stammdaten");
            }

            foreach (WehrDO wehr in ExtranSystem.GetList<WehrDO>())
            {
                writerWehr.WriteSD(wehr);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Bautechnische Stammdaten");
            }

            foreach (SchieberDO schieber in ExtranSystem.GetList<SchieberDO>())
            {
                writerSchieber.WriteSD(schieber);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Bautechnische Stammdaten");
            }

            foreach (PumpeDO pumpe in ExtranSystem.GetList<PumpeDO>())
            {
                writerPumpe.WriteSD(pumpe);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Bautechnische Stammdaten");
            }

            foreach (DrosselDO drossel in ExtranSystem.GetList<DrosselDO>())
            {
                // Full structural data for a Drossel is written only for May2013; for every other
                // norm the writer only produces a warning, but the progress counter advances in
                // both cases.
                if (m_norm == IsyBauNorm.May2013)
                {                    
                    writerDrossel.WriteSD(drossel);
                }
                else
                {
                    writerDrossel.GenerateWarning(drossel);
                }
                RaiseExportEvent(m_lCurrent++, m_lMax, "Bautechnische Stammdaten");
            }

            // This pass iterates KnotenDO, while the hydraulic pass iterates SchachtDO.
            foreach (KnotenDO knoten in ExtranSystem.GetList<KnotenDO>())
            {
                writerSchacht.WriteSD(knoten);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Bautechnische Stammdaten");
            }
            // HReglerDO and QReglerDO are filtered out of the pipe list because writerHQRegler
            // writes them in the following loops; without the filter a regulator would be written
            // twice.
            foreach (RohrDO rohr in ExtranSystem.GetList<RohrDO>(r =>
                (!(r is HReglerDO)) && (!(r is QReglerDO))))
            {
                writerHaltung.WriteSD(rohr);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Bautechnische Stammdaten");
            }
            foreach (HReglerDO hRegler in ExtranSystem.GetList<HReglerDO>())
            {
                writerHQRegler.WriteSD(hRegler);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Bautechnische Stammdaten");
            }
            foreach (QReglerDO qRegler in ExtranSystem.GetList<QReglerDO>())
            {
                writerHQRegler.WriteSD(qRegler);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Bautechnische Stammdaten");
            }

            xw.WriteEndElement(); //</Stammdatenkollektiv>

            #endregion

            #region Hydraulische Stammdaten

            // The hydraulic phase restarts progress at zero with the same range as the structural
            // phase.
            RaiseInitExportEvent(m_lMax);
            m_lCurrent = 0;

            WriterSpeicherschacht writerSpeicher = new(ExtranSystem, xw, m_norm);
            WriterAuslass writerAuslass = new(ExtranSystem, xw, m_norm);
            WriterVersickerungselement writerVersickerung = new(ExtranSystem, xw, m_norm);

            // Hydraulikdatenkollektiv stays open until the end of the method; Rechennetz and
            // HydraulikObjekte are closed right after the object loops.
            xw.WriteStartElement("Hydraulikdatenkollektiv");
            xw.WriteValueWithTag("Kennung", "HYD01");
            xw.WriteValueWithTag("Beschreibung", "Hydraulische Stammdaten");
            xw.WriteStartElement("Rechennetz");
            // Links this network to the structural collective STA01.
            xw.WriteValueWithTag("Stammdatenkennung", "STA01");
            xw.WriteStartElement("HydraulikObjekte");
            foreach (GrundSeitenauslassDO gsAuslass in ExtranSystem.GetList<GrundSeitenauslassDO>())
            {
                writerGSAuslass.WriteHD(gsAuslass);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            foreach (WehrDO wehr in ExtranSystem.GetList<WehrDO>())
            {
                writerWehr.WriteHD(wehr);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            foreach (SchieberDO schieber in ExtranSystem.GetList<SchieberDO>())
            {
                writerSchieber.WriteHD(schieber);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            foreach (PumpeDO pumpe in ExtranSystem.GetList<PumpeDO>())
            {
                writerPumpe.WriteHD(pumpe);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            // Drossel hydraulic data is skipped only for October2006, so norms other than May2013
            // get hydraulic Drossel data without the structural part.
            if (m_norm != IsyBauNorm.October2006)
            {
                foreach (DrosselDO drossel in ExtranSystem.GetList<DrosselDO>())
                {
                    writerDrossel.WriteHD(drossel);
                    RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
                }
            }
            foreach (SchachtDO schacht in ExtranSystem.GetList<SchachtDO>())
            {
                writerSchacht.WriteHD(schacht);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            foreach (RohrDO rohr in ExtranSystem.GetList<RohrDO>(r =>
                (!(r is HReglerDO)) && (!(r is QReglerDO))))
            {
                writerHaltung.WriteHD(rohr);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            foreach (SpeicherschachtDO speicherschacht in ExtranSystem.GetList<SpeicherschachtDO>())
            {
                writerSpeicher.WriteHD(speicherschacht);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            foreach (AuslassDO auslass in ExtranSystem.GetList<AuslassDO>())
            {
                writerAuslass.WriteHD(auslass);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            foreach (VersickerungselementDO versickerungselement in ExtranSystem.GetList<VersickerungselementDO>())
            {
                writerVersickerung.WriteHD(versickerungselement);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            foreach (HReglerDO hRegler in ExtranSystem.GetList<HReglerDO>())
            {
                writerHQRegler.WriteHD(hRegler);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            foreach (QReglerDO qRegler in ExtranSystem.GetList<QReglerDO>())
            {
                writerHQRegler.WriteHD(qRegler);
                RaiseExportEvent(m_lCurrent++, m_lMax, "Hydraulische Stammdaten");
            }
            // Closes HydraulikObjekte, then Rechennetz.
            xw.WriteEndElement();
            xw.WriteEndElement();

            // The area phase range counts areas plus regulator-free pipes, because progress is
            // raised once per pipe-area reference in the Flaechen loop and once per pipe in the
            // Einleiter loop. Example: 10 areas each referenced by one pipe and 20 pipes give a
            // range of 30; the counter reaches 10 after Flaechen and 30 after the dischargers.
            m_lMax = ExtranSystem.GetList<FlaecheDO>().Count + 
                ExtranSystem.GetList<RohrDO>(r =>
                (!(r is HReglerDO)) && (!(r is QReglerDO))).Count;
            RaiseInitExportEvent(m_lMax);
            m_lCurrent = 0;

            // writerTezg is handed to writerFlaechen, so both use the same catchment writer
            // instance.
            WriterTezg writerTezg = new(xw);
            WriterFlaechen writerFlaechen = new(writerTezg, ExtranSystem, m_norm, xw);
            // This list feeds both the Gebiete block and the Trockenwetterabflussspenden block.
            List<TeileinzugsgebietDO> siedlungstypenList = ExtranSystem.GetList<TeileinzugsgebietDO>();
            // Gebiete is written only when at least one catchment exists, and writing these
            // catchments raises no progress events.
            if (siedlungstypenList.Count > 0)
            {
                xw.WriteStartElement("Gebiete");
                foreach (TeileinzugsgebietDO teiList in siedlungstypenList)
                {
                    writerTezg.WriteGebiet(teiList);
                }
                xw.WriteEndElement();
                // More than 4095 catchments only adds a warning to the validator; the export
                // itself continues unchanged.
                if (siedlungstypenList.Count > 4095)
                {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, "",
                        Resources.Siedlungstyp,
                        string.Format(Resources.ExportSieldungstypen, siedlungstypenList.Count), 
                        "EXPORT");
                }
            }

            // Flaechen is omitted entirely when the system has no areas.
            if (ExtranSystem.GetList<FlaecheDO>().Count > 0)
            {
                xw.WriteStartElement("Flaechen");
                // Die normale Flächenzuordnung
                foreach (var rohrDO in ExtranSystem.GetList<RohrDO>(r =>
                    (!(r is HReglerDO)) && (!(r is QReglerDO))))
                {
                    // Areas are reached through each pipe's ListRefs, so an area referenced by two
                    // pipes is written once for each pipe.
                    foreach (IBusinessEntity fl in rohrDO.ListRefs.Where(f => f is FlaecheDO))
                    {
                        FlaecheDO flaecheDoRef = (FlaecheDO)fl;

                        writerFlaechen.Write(flaecheDoRef, rohrDO);
                        RaiseExportEvent(m_lCurrent++, m_lMax, "Flaechen");
                    }
                }

                // Für Einzelflächen mit berechneter Fließzeit aus der Datenbank 
                // ist im Stammdatenkollektiv ein besonderes Blockattribut "RohrkanalGeschaetzt" 
                // mit Wert "nein" und da für die "hydraulische" Zuordnung der Einzelfliesz-
                // zeit mindestens ein Kanal unterhalb des Bezugsknotens (hier der Einzelfläche)
                // mit genau der verwendeten Fliesszeit notwendig ist, muss hier ein fiktiver 
                // Kanal mit der berechneten Fließzeit kreiert werden
                foreach (FlaecheDO flaecheDO in ExtranSystem
                    .GetList<FlaecheDO>(r => r.Einzelflaeche != null))
                {
                    // For an Einzelflaeche the pipe comes from GetFinalRohr rather than from a
                    // ListRefs lookup; this loop raises no progress events.
                    RohrDO rDO = flaecheDO.GetFinalRohr();
                    writerFlaechen.Write(flaecheDO, rDO);
                }
                xw.WriteEndElement();
            }

            // Systembelastungen and its Trockenwetterabflussspenden child are always written, even
            // as empty elements when there are no catchments.
            xw.WriteStartElement("Systembelastungen");
            xw.WriteStartElement("Trockenwetterabflussspenden");
            foreach (TeileinzugsgebietDO teiList in siedlungstypenList)
            {
                writerTezg.WriteSpende(teiList);
            }
            xw.WriteEndElement();

            // Uses the same filter as the earlier loops, so regulators get no Einzeleinleiter
            // entry.
            List<RohrDO> referencePontListRoh = ExtranSystem.GetList<RohrDO>(
                    r => (!(r is HReglerDO)) && (!(r is QReglerDO)));

            // When pipes exist, a single collective E001 is written with one Einzeleinleiter entry
            // per pipe; with no pipes the Einleiterkollektive element is left out.
            if (referencePontListRoh.Count > 0)
            {
                xw.WriteStartElement("Einleiterkollektive");

                xw.WriteStartElement("Einleiterkollektiv");
                xw.WriteValueWithTag("Einleiterkollektivkennung", "E001");
                xw.WriteStartElement("ListeEinzeleinleiter");
                foreach (RohrDO rohrDO in referencePontListRoh)
                {
                    writerHaltung.WriteEinzeleinleiter(rohrDO);
                    RaiseExportEvent(m_lCurrent++, m_lMax, "Einleiterkollektive");
                }
                xw.WriteEndElement();
                xw.WriteEndElement();
                xw.WriteEndElement();
            }

            xw.WriteEndElement();//</Systembelastungen>
            xw.WriteEndElement();//</Hydraulikdatenkollektiv>

            #endregion
        }

        /// <summary>
        /// Always writes an Admindaten element; for April2017, June2024 and any other norm not
        /// named in the check below it stays empty.
        /// </summary>
        private void WriteAdminDaten(Isy06XmlWriter xwt)
        {
            xwt.WriteStartElement("Admindaten");
            // In den Normen 2017 und 2024 ist die Liegenschaft kein Pflichtfeld,
            // und sie wird auch nicht ausgewertet. Deshalb wird sie im neuen Export
            // weggelassen, um Verwirrungen zu vermeiden.
            if (m_norm == IsyBauNorm.October2006 || m_norm == IsyBauNorm.May2013)
            {
                // Liegenschaftsnummer entspricht dem Pflichtfeld in Admindaten.Liegenschaft.LiegenschaftsNummer.
                // Liegenschaftsbezeichnung  entspricht dem Pflichtfeld in Admindaten.Liegenschaft.LiegenschaftsBez.
                xwt.WriteStartElement("Liegenschaft");
                // Fixed placeholder values are written for these required fields; nothing is read
                // from the system.
                xwt.WriteValueWithTag("Liegenschaftsnummer", "1000");
                xwt.WriteValueWithTag("Liegenschaftsbezeichnung", "XXX");
                xwt.WriteEndElement();
            }

            xwt.WriteEndElement();
        }
    }
}
