/*
 * Writes hydraulic calculation results as an XML file whose layout follows the norm variant chosen
 * in IsyNorm. Callers first pass in program info, master-data lists, dry-weather lists and
 * optional pump run times through the setter methods. Calling Bilanz or MaxDatenZebev then stores
 * the result set and runs Write at once, which builds the whole file in one pass. Write picks the
 * calculation method from the program name and writes the identification, admin and collective
 * headers. It then writes one HydraulikObjekt element per exported object: pipes, weirs, outlets,
 * pumps and shafts from the balance data in detailed mode, or only pipes from the maximum list in
 * simplified mode.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Extran.Database;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Evdania.Extran.Data;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Each call to Bilanz or MaxDatenZebev rewrites the target file from the state held in the
    /// fields, so every list that Write reads has to be set before that call.
    /// </summary>
    public class ErgebnisIsy06 : FormatBasis, IErgebnis
    {
        /// <summary>
        /// Object type codes written as HydObjektTyp; numbering starts at 1, so Haltung is 1, pumpe
        /// 4, wehr 5, schacht 7, gsauslass 9 and frauslass 10.
        /// </summary>
        private enum HydrObjectTyp
        {
            Haltung = 1,
            Leitung,
            Gerinne,
            pumpe,
            wehr,
            schieber,
            schacht,
            Speicherbauwerk,
            gsauslass,
            frauslass
        }

        /// <summary>
        /// The cast values are written directly, Vereinfacht as 1 and Hydrodynamisch as 2, while
        /// Undefined (0) blocks the export, so the member order must not change.
        /// </summary>
        private enum Berechnungsverfahren
        {
            Undefined,
            Vereinfacht,
            Hydrodynamisch
        }

        const string VERFAHRENSKNG = "VF001";
        /// <summary>
        /// Written as Kennung both in the Kollektiv header and in the Hydraulikdatenkollektiv,
        /// which ties the result collective to its header entry.
        /// </summary>
        const string KENNUNG = "HYD01";

        string m_strVersion = "";
        string m_strKommentar1 = "";
        /// <summary>
        /// Dry-weather edge data, looked up by name only for balance entries that carry no attached
        /// edge object.
        /// </summary>
        List<TrockenDatenKante> m_lstTDKanten;
        List<TrockenDatenKnoten> m_lstTDKnoten;
        /// <summary>
        /// Edge master data is matched by name for unattached balance entries; node master data is
        /// matched for every balance node in the shaft and outlet passes.
        /// </summary>
        List<StammdatenElement> m_lstStammElement;
        List<StammdatenKnoten> m_lstStammKnoten;
        /// <summary>
        /// Maxima of the simplified method, read instead of the balance data when that method is
        /// active.
        /// </summary>
        List<KanteMaxZebev> m_lstMaxZebev;
        /// <summary>
        /// Pump run times keyed by object name; may stay null, in which case no Pumpenlaufzeit is
        /// written.
        /// </summary>
        List<KeyValuePair<string, double>> m_lstPumpenLaufzeit;
        /// <summary>
        /// Written as Rechenlaufkennung; longer values are cut to 30 characters.
        /// </summary>
        public string Rechenlaufbezeichnung = "n. V.";

        EvdaniaProgInfo m_Proginfo;
        Bilanzdaten m_Bilanz;
        DateTime m_dtAnfang;
        DateTime m_dtEnde;
        /// <summary>
        /// Set in Write from the program name and read by every later step to decide which objects
        /// are exported.
        /// </summary>
        Berechnungsverfahren m_BerVerfahren = Berechnungsverfahren.Undefined;

        /// <summary>
        /// Decides the namespaces, the Version value and whether the Liegenschaft block is written.
        /// </summary>
        public IsyBauNorm IsyNorm;

        public string Version
        {
            get
            {
                return this.m_strVersion;
            }
            set
            {
                this.m_strVersion = value;
            }
        }

        public string Kommentar1
        {
            get
            {
                return m_strKommentar1;
            }
            set
            {
                m_strKommentar1 = value;
            }
        }

        /// <summary>
        /// Start and end of the simulation; their difference becomes the Simulationsdauer block.
        /// </summary>
        public DateTime SimAnfang
        {
            get
            {
                return m_dtAnfang;
            }
            set
            {
                m_dtAnfang = value;
            }
        }

        public DateTime SimEnde
        {
            get
            {
                return m_dtEnde;
            }
            set
            {
                m_dtEnde = value;
            }
        }

        public void Open()
        {
            
        }

        /// <summary>
        /// Must be called before Bilanz or MaxDatenZebev, because Write reads the program name from
        /// this object without a null check.
        /// </summary>
        public void Proginfo(EvdaniaProgInfo prog)
        {
            m_Proginfo = prog;            
        }

        /// <summary>
        /// Stores the balance data and starts the export at once. In detailed mode all master and
        /// dry-weather lists are read during this call. In simplified mode Write reads
        /// m_lstMaxZebev instead of the balance data.
        /// </summary>
        public void Bilanz(Bilanzdaten daten)
        {            
            m_Bilanz = daten;
            Write();
        }

        /// <summary>
        /// Builds the complete file. The Undefined check runs before the try block, so an
        /// unsupported program reaches the caller as an exception. A failure while writing is only
        /// logged, and the partly written file stays in place.
        /// </summary>
        private void Write()
        {
            // The method is chosen by exact string comparison of the program name; any other name
            // leaves the field as it was.
            if (m_Proginfo.Programm == "EXTRAN")
            {
                m_BerVerfahren = Berechnungsverfahren.Hydrodynamisch;
            }
            else if (m_Proginfo.Programm == "ZEBEV")
            {
                m_BerVerfahren = Berechnungsverfahren.Vereinfacht;
            }


            // The field starts as Undefined and is only assigned above, so this throws when no
            // recognized program name has been seen on this instance.
            if (m_BerVerfahren == Berechnungsverfahren.Undefined)
                throw new Exception("Export dieses Programms wird nicht unterstützt.");

            try
            {
                // The using block disposes the writer even after an exception, so the file is
                // released before the catch logs. Encoding.Default is the platform default
                // encoding.
                using (Isy06XmlWriter isyXmlWrite = new Isy06XmlWriter(Dateiname, Encoding.Default))
                {
                    isyXmlWrite.Formatting = Formatting.Indented;
                    XmlWriterSettings einstellungen = isyXmlWrite.Settings;
                    isyXmlWrite.WriteStartDocument();

                    isyXmlWrite.WriteStartElement("Identifikation");
                    // The two older norms get a single default namespace; every other norm
                    // declares the xsi and xs prefixes plus a different default namespace.
                    if (IsyNorm == IsyBauNorm.DIN1986 || IsyNorm == IsyBauNorm.DIN16961M00)
                    {
                        isyXmlWrite.WriteAttributeString("xmlns", "", null, "http://www.ofd-hannover.la/Identifikation");
                    }
                    else
                    {
                        isyXmlWrite.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                        isyXmlWrite.WriteAttributeString("xmlns", "xs", null, "http://www.w3.org/2001/XMLSchema");
                        isyXmlWrite.WriteAttributeString("xmlns", "", null, "http://www.bfr-abwasser.de");
                    }


                    // Each named norm gets its own Version string; any other IsyNorm value falls
                    // through to the last branch.
                    if (IsyNorm == IsyBauNorm.DIN1986)
                        isyXmlWrite.WriteValueWithTag("Version", "2006-10");
                    else if (IsyNorm == IsyBauNorm.DIN16961M00)
                        isyXmlWrite.WriteValueWithTag("Version", "2013-02");
                    else if (IsyNorm == IsyBauNorm.DIN16961Typ)
                        isyXmlWrite.WriteValueWithTag("Version", "2024-06");
                    else
                        isyXmlWrite.WriteValueWithTag("Version", "2017-07");
                    // The writer emits elements in call order, so admin data lands before the
                    // collectives inside Identifikation.
                    WriteAdminDaten(isyXmlWrite);
                    WriteDatenkollektive(isyXmlWrite);

                    // Closes Identifikation, the root element.
                    isyXmlWrite.WriteEndElement();

                    isyXmlWrite.WriteEndDocument();
                    isyXmlWrite.Flush();
                }
            }
            catch (Exception e)
            {
                // Only the message is logged: the exception type and stack trace are dropped, and
                // the caller sees no error.
                Logger.Log.Message(e.Message);
            }
        }



        /// <summary>
        /// For the two older norms this writes a Liegenschaft block with a fixed number and name;
        /// for every other norm Admindaten stays an empty element.
        /// </summary>
        private void WriteAdminDaten(Isy06XmlWriter xwt)
        {
            xwt.WriteStartElement("Admindaten");

            if (IsyNorm == IsyBauNorm.DIN1986 || IsyNorm == IsyBauNorm.DIN16961M00)
            {
                xwt.WriteStartElement("Liegenschaft");
                xwt.WriteValueWithTag("Liegenschaftsnummer", "1000");
                xwt.WriteValueWithTag("Liegenschaftsbezeichnung", "XXX");
                xwt.WriteEndElement();
            }
            xwt.WriteEndElement();
        }

        /// <summary>
        /// Writes the collective header and then the result collective, so the
        /// Hydraulikdatenkollektiv ends up inside Datenkollektive, after Kennungen.
        /// </summary>
        private void WriteDatenkollektive(Isy06XmlWriter xw)
        {
            xw.WriteStartElement("Datenkollektive");

            // Dieser Datenstatus gibt an, dass die Hydraulikdaten unverändert den ISYBAU entsprechend bereitgestellt werden.
            xw.WriteValueWithTag("Datenstatus", "1");

            // DateTime.Now is read separately here and for Bearbeitungsstand, so the two stamps
            // can differ by the time spent in between.
            xw.WriteValueWithTag("Erstellungsdatum", DateTime.Now);
            xw.WriteValueWithTag("Kommentar", "Berechnung");


            // Nesting is Kennungen, then Kollektiv, then Kollektiveigenschaft, then
            // Hydraulikdaten; the end calls below close them in reverse order.
            xw.WriteStartElement("Kennungen");

            xw.WriteStartElement("Kollektiv");
            xw.WriteValueWithTag("Kennung", KENNUNG);
            xw.WriteValueWithTag("Kollektivart", 3);


            xw.WriteStartElement("Kollektiveigenschaft");
            xw.WriteStartElement("Hydraulikdaten");

            // Of the Hydraulikdaten flags, only Berechnung is written as 1; all others are written
            // as 0.
            xw.WriteValueWithTag("Verfahren", 0);
            xw.WriteValueWithTag("Rechennetz", 0);
            xw.WriteValueWithTag("Gebiet", 0);
            xw.WriteValueWithTag("Flaechen", 0);
            xw.WriteValueWithTag("Belastung", 0);
            xw.WriteValueWithTag("Berechnung", 1);

            xw.WriteEndElement();

            xw.WriteEndElement();

            xw.WriteValueWithTag("Regelwerk", 4);
            xw.WriteValueWithTag("Bearbeitungsstand", DateTime.Now);
            xw.WriteValueWithTag("Kommentar", "");
            // Closes Kollektiv; the next end call closes Kennungen.
            xw.WriteEndElement();

            xw.WriteEndElement();

            // Called while Datenkollektive is still open; its own end call follows.
            WriteStamkollektiv(xw);
            xw.WriteEndElement();

        }

        /// <summary>
        /// Opens Hydraulikdatenkollektiv, Berechnungen and Berechnung, then writes BerechnungInfo.
        /// All HydraulikObjekt elements follow as siblings of BerechnungInfo inside Berechnung, and
        /// the three open elements are closed at the end.
        /// </summary>
        private void WriteStamkollektiv(Isy06XmlWriter xw)
        {
            xw.WriteStartElement("Hydraulikdatenkollektiv");
            xw.WriteValueWithTag("Kennung", KENNUNG);
            xw.WriteValueWithTag("Beschreibung", "Hydraulische Berechnungsergebnisse");

            xw.WriteStartElement("Berechnungen");
            xw.WriteStartElement("Berechnung");
            xw.WriteStartElement("BerechnungInfo");
            // Example: a 35-character label keeps its first 30 characters; shorter labels are
            // written unchanged.
            xw.WriteValueWithTag("Rechenlaufkennung", Rechenlaufbezeichnung.Length <= 30 ? Rechenlaufbezeichnung : Rechenlaufbezeichnung.Substring(0, 30));
            xw.WriteValueWithTag("ArtErgebnisse", "1");
            // Both codes come from the enum value: simplified gives 1 and 2, detailed gives 2 and
            // 3.
            xw.WriteValueWithTag("Berechnungsverfahrenallgemein", (int)m_BerVerfahren);
            xw.WriteValueWithTag("Berechnungsverfahren", (int)m_BerVerfahren + 1);

            xw.WriteStartElement("Simulationsdauer");
            // These are TimeSpan components, not totals. For example, 2 days 5 h 30 min 40 s gives
            // Tage 2, Stunden 5 and Minuten 30, and the seconds are dropped. Jahre is always 0, so
            // more than a year still goes into Tage. An end before the start gives negative parts.
            TimeSpan dauer = m_dtEnde - m_dtAnfang;
            xw.WriteValueWithTag("Jahre", 0);
            xw.WriteValueWithTag("Tage", dauer.Days);
            xw.WriteValueWithTag("Stunden", dauer.Hours);
            xw.WriteValueWithTag("Minuten", dauer.Minutes);
            xw.WriteEndElement();

            xw.WriteValueWithTag("Kommentar", m_strKommentar1);
            xw.WriteEndElement();

            // Objects are written while Berechnung is still open, after BerechnungInfo has been
            // closed.
            WriteBerechnHydObj(xw);

            xw.WriteEndElement();
            xw.WriteEndElement();
            xw.WriteEndElement();
        }

        private void WriteBerechnHydObj(Isy06XmlWriter xw)
        {
            WriteBerechnHydObjBerErg(xw);
        }

        /// <summary>
        /// Pipes are written for both methods. The other object kinds come only from the detailed
        /// balance data, in this order: weirs, bottom/side outlets, pumps, shafts, free outlets.
        /// </summary>
        private void WriteBerechnHydObjBerErg(Isy06XmlWriter xw)
        {
            WriteHaltungErgebnis(xw);

            if (m_BerVerfahren == Berechnungsverfahren.Hydrodynamisch)
            {
                WriteWehrErgebnisse(xw);
                WriteGSAuslassErgebnisse(xw);
                WritePumpeErgebnisse(xw);
                WriteSchachtErgebnis(xw);
                WriteAuslassErgebnisse(xw);
            }
        }

        /// <summary>
        /// In simplified mode this iterates m_lstMaxZebev, and a null list throws inside the try in
        /// Write, where the error is only logged. In detailed mode it walks all balance edges that
        /// are not special structures.
        /// </summary>
        private void WriteHaltungErgebnis(Isy06XmlWriter xw)
        {

            if (m_BerVerfahren == Berechnungsverfahren.Vereinfacht)
            {
                foreach (DataObjects.KanteMaxZebev mHalt in m_lstMaxZebev)
                {
                    xw.WriteStartElement("HydraulikObjekt");
                    // The name of the referenced edge wins; without a reference, the stored edge
                    // name string is used.
                    xw.WriteValueWithTag("Objektbezeichnung", mHalt.KanteRef != null ? mHalt.KanteRef.Name : mHalt.Kante);
                    xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.Haltung);

                    xw.WriteStartElement("Haltung");

                    // Full-pipe and dry-weather values are only written when the referenced edge
                    // is a RohrDO; otherwise only the maxima follow.
                    if (mHalt.KanteRef is RohrDO)
                    {
                        RohrDO haltung = mHalt.KanteRef as RohrDO;

                        xw.WriteValueWithTag("Vollfuellleistung", haltung.DurchflussVollfuellung, 6, 3);
                        xw.WriteValueWithTag("Vollfuellgeschw", haltung.GeschwindigkeitVollfuellung, 4, 2);
                        xw.WriteValueWithTag("Trockenwetterabfluss", haltung.KonstanterZuflussTezg, 4, 2, false);
                    }

                    xw.WriteValueWithTag("maxAbfluss", mHalt.QAbfluss, 6, 3, false);
                    xw.WriteValueWithTag("maxGeschw", mHalt.Geschwindigkeit, 4, 2, false);
                    // Auslastung is stored as a fraction, so 0.82 is written as 82.
                    xw.WriteValueWithTag("Auslastungsgrad", mHalt.Auslastung *100, 4, 1, 999.9, true);

                    xw.WriteEndElement();
                    xw.WriteEndElement();
                }

            }
            else
            {
                // Each balance edge is either backed by an attached edge object or, when kante is
                // null, matched by name against the master and dry-weather lists. Find returns the
                // first entry with an exactly equal, case-sensitive name, or null.
                foreach (MaxDatenKante haltMax in m_Bilanz.listeKanten.Values)
                {

                    if (!haltMax.istSonderbauwerk)
                    {

                        TrockenDatenKante kante = null;
                        StammdatenElement kanteStamm = null;

                        // sind wir ein Bridge-Object, so suchen wir die Stammdaten in der Liste der Stamm/TD-Daten
                        // falls wir eine Kante zugewiesen bekommen haben, so verwenden wir die Stamm/TD-Daten direkt aus dem OB
                        if (haltMax.kante == null)
                        {
                            kante = m_lstTDKanten.Find(x => x.bezeichnung.Equals(haltMax.bezeichnung));
                            kanteStamm = m_lstStammElement.Find(y => y.bezeichnung.Equals(haltMax.bezeichnung));
                        }

                        // An attached edge that is not a RohrDO reaches the else branch with both
                        // lookups still null, so nothing is written for it.
                        if (haltMax.kante != null && (haltMax.kante is RohrDO))
                        {
                            xw.WriteStartElement("HydraulikObjekt");
                            xw.WriteValueWithTag("Objektbezeichnung", haltMax.bezeichnung);
                            xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.Haltung);

                            xw.WriteStartElement("Haltung");

                            RohrDO kanteRohr = (RohrDO)haltMax.kante;

                            xw.WriteValueWithTag("Vollfuellleistung", kanteRohr.DurchflussVollfuellung, 6, 3);
                            xw.WriteValueWithTag("Vollfuellgeschw", kanteRohr.GeschwindigkeitVollfuellung, 4, 2);
                            if (kante != null)
                            {
                                xw.WriteValueWithTag("Trockenwetterabfluss", kante.durchfluss, 6, 3, false);
                                xw.WriteValueWithTag("Trockenwettergeschw", kante.geschwindigkeit, 4, 2, false);
                            }
                            xw.WriteValueWithTag("maxAbfluss", haltMax.durchfluss, 6, 3, false);
                            xw.WriteValueWithTag("maxGeschw", haltMax.geschwindigkeit, 4, 2, false);
                            xw.WriteValueWithTag("maxWasserstandOben", haltMax.wasserstandOben, 7, 3, false);
                            xw.WriteValueWithTag("maxWasserstandUnten", haltMax.wasserstandUnten, 7, 3, false);

                            if (!haltMax.istSonderbauwerk)
                            {
                                if (((RohrDO)haltMax.kante).DurchflussVollfuellung.Value > 0)
                                {
                                    // Utilisation in percent is maximum flow over full-pipe flow:
                                    // 0.15 over 0.20 gives 75. The absolute value keeps reverse
                                    // flow positive, and the zero check above avoids dividing by
                                    // zero; in that case the tag is left out.
                                    double auslastung = haltMax.durchfluss / ((RohrDO)haltMax.kante).DurchflussVollfuellung.Value * 100;
                                    xw.WriteValueWithTag("Auslastungsgrad", Math.Abs(auslastung), 4, 1, 999.9, true);
                                }
                            }

                            xw.WriteValueWithTag("Auslastungskennziffer", GetAuslKennziffer(haltMax, kanteStamm, m_lstStammKnoten), 1);


                            xw.WriteEndElement();
                            xw.WriteEndElement();
                        }
                        else
                        {
                            // Unattached edges are exported only when both master and dry-weather
                            // data were found; an entry missing from either list is skipped
                            // silently.
                            if (kanteStamm != null && kante != null)
                            {
                                xw.WriteStartElement("HydraulikObjekt");
                                xw.WriteValueWithTag("Objektbezeichnung", haltMax.bezeichnung);
                                xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.Haltung);

                                xw.WriteStartElement("Haltung");

                                // Here the full-pipe values come from the master data instead of
                                // from a RohrDO.
                                xw.WriteValueWithTag("Vollfuellleistung", kanteStamm.qVoll, 6, 3, false);
                                xw.WriteValueWithTag("Vollfuellgeschw", kanteStamm.vVoll, 4, 2, false);
                                xw.WriteValueWithTag("Trockenwetterabfluss", kante.durchfluss, 6, 3, false);
                                xw.WriteValueWithTag("Trockenwettergeschw", kante.geschwindigkeit, 4, 2, false);
                                xw.WriteValueWithTag("maxAbfluss", haltMax.durchfluss, 6, 3, false);
                                xw.WriteValueWithTag("maxGeschw", haltMax.geschwindigkeit, 4, 2, false);
                                xw.WriteValueWithTag("maxWasserstandOben", haltMax.wasserstandOben, 7, 3, false);
                                xw.WriteValueWithTag("maxWasserstandUnten", haltMax.wasserstandUnten, 7, 3, false);

                                if (!haltMax.istSonderbauwerk)
                                {
                                    if (kanteStamm.qVoll > 0)
                                    {
                                        double auslastung = haltMax.durchfluss / kanteStamm.qVoll * 100;
                                        xw.WriteValueWithTag("Auslastungsgrad", Math.Abs(auslastung), 4, 1, 999.9, true);
                                    }
                                }

                                xw.WriteValueWithTag("Auslastungskennziffer", GetAuslKennziffer(haltMax, kanteStamm, m_lstStammKnoten), 1);

                                xw.WriteEndElement();
                                xw.WriteEndElement();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the special-structure balance edges and writes only weirs. An attached edge must
        /// be a WehrDO; an unattached one must carry the weir type in its master data and also have
        /// dry-weather data.
        /// </summary>
        private void WriteWehrErgebnisse(Isy06XmlWriter xw)
        {
            foreach (MaxDatenKante haltMax in m_Bilanz.listeKanten.Values)
            {
                if (haltMax.istSonderbauwerk)
                {
                    TrockenDatenKante kante = null;
                    StammdatenElement kanteStamm = null;

                    // sind wir ein Bridge-Object, so suchen wir die Stammdaten in der Liste der Stamm/TD-Daten
                    // falls wir eine Kante zugewiesen bekommen haben, so verwenden wir die Stamm/TD-Daten direkt aus dem OB
                    if (haltMax.kante == null)
                    {
                        kante = m_lstTDKanten.Find(x => x.bezeichnung.Equals(haltMax.bezeichnung));
                        kanteStamm = m_lstStammElement.Find(y => y.bezeichnung.Equals(haltMax.bezeichnung));
                    }

                    if (haltMax.kante != null)
                    {
                        if (haltMax.kante is WehrDO)
                        {
                            xw.WriteStartElement("HydraulikObjekt");
                            xw.WriteValueWithTag("Objektbezeichnung", haltMax.bezeichnung);
                            xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.wehr);

                            xw.WriteStartElement("Wehr");

                            xw.WriteValueWithTag("maxUeberlauf", haltMax.geschwindigkeit, 6, 3, false);
                            xw.WriteValueWithTag("Ueberlaufvolumen", haltMax.ganglinienvolumen, 6, 1);

                            xw.WriteEndElement();
                            xw.WriteEndElement();
                        }

                    }
                    else
                    {
                        if (kanteStamm != null && kante != null && kanteStamm.Typ == (int)GeoObjektTyp.EVDANIA_WEHRTYP)
                        {
                            xw.WriteStartElement("HydraulikObjekt");
                            xw.WriteValueWithTag("Objektbezeichnung", haltMax.bezeichnung);
                            xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.wehr);

                            xw.WriteStartElement("Wehr");

                            xw.WriteValueWithTag("maxUeberlauf", haltMax.geschwindigkeit, 6, 3, false);
                            xw.WriteValueWithTag("Ueberlaufvolumen", haltMax.ganglinienvolumen, 6, 1);

                            xw.WriteEndElement();
                            xw.WriteEndElement();
                        }
                    }


                }
            }
        }

        /// <summary>
        /// Same selection scheme as for weirs, but for bottom/side outlets; unattached entries need
        /// only master data, not dry-weather data.
        /// </summary>
        private void WriteGSAuslassErgebnisse(Isy06XmlWriter xw)
        {
            foreach (MaxDatenKante haltMax in m_Bilanz.listeKanten.Values)
            {
                if (haltMax.istSonderbauwerk)
                {
                    StammdatenElement kanteStamm = null;

                    // sind wir ein Bridge-Object, so suchen wir die Stammdaten in der Liste der Stamm/TD-Daten
                    // falls wir eine Kante zugewiesen bekommen haben, so verwenden wir die Stamm/TD-Daten direkt aus dem OB
                    if (haltMax.kante == null)
                    {
                        kanteStamm = m_lstStammElement.Find(y => y.bezeichnung.Equals(haltMax.bezeichnung));
                    }

                    if (haltMax.kante != null)
                    {
                        if (haltMax.kante is GrundSeitenauslassDO)
                        {
                            xw.WriteStartElement("HydraulikObjekt");
                            xw.WriteValueWithTag("Objektbezeichnung", haltMax.bezeichnung);
                            xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.gsauslass);

                            xw.WriteStartElement("GrundSeitenAuslass");

                            xw.WriteValueWithTag("maxQAuslass", haltMax.durchfluss, 7, 3, false);
                            xw.WriteValueWithTag("VolumenAuslass", haltMax.ganglinienvolumen, 8, 2);

                            xw.WriteEndElement();
                            xw.WriteEndElement();
                        }
                    }
                    else
                    {
                        if (kanteStamm != null && kanteStamm.Typ == (int)GeoObjektTyp.EVDANIA_GRUNDSEITENAUSLASSTYP)
                        {
                            xw.WriteStartElement("HydraulikObjekt");
                            xw.WriteValueWithTag("Objektbezeichnung", haltMax.bezeichnung);
                            xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.gsauslass);

                            xw.WriteStartElement("GrundSeitenAuslass");

                            xw.WriteValueWithTag("maxQAuslass", haltMax.durchfluss, 7, 3, false);
                            xw.WriteValueWithTag("VolumenAuslass", haltMax.ganglinienvolumen, 8, 2);

                            xw.WriteEndElement();
                            xw.WriteEndElement();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Pumps are chosen like weirs: either an attached PumpeDO, or an unattached entry with
        /// master data, dry-weather data and the pump type.
        /// </summary>
        private void WritePumpeErgebnisse(Isy06XmlWriter xw)
        {
            foreach (MaxDatenKante haltMax in m_Bilanz.listeKanten.Values)
            {
                if (haltMax.istSonderbauwerk)
                {
                    TrockenDatenKante kante = null;
                    StammdatenElement kanteStamm = null;

                    // sind wir ein Bridge-Object, so suchen wir die Stammdaten in der Liste der Stamm/TD-Daten
                    // falls wir eine Kante zugewiesen bekommen haben, so verwenden wir die Stamm/TD-Daten direkt aus dem OB
                    if (haltMax.kante == null)
                    {
                        kante = m_lstTDKanten.Find(x => x.bezeichnung.Equals(haltMax.bezeichnung));
                        kanteStamm = m_lstStammElement.Find(y => y.bezeichnung.Equals(haltMax.bezeichnung));
                    }


                    if (haltMax.kante != null)
                    {
                        if (haltMax.kante is PumpeDO)
                        {
                            xw.WriteStartElement("HydraulikObjekt");
                            xw.WriteValueWithTag("Objektbezeichnung", haltMax.bezeichnung);
                            xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.pumpe);

                            xw.WriteStartElement("Pumpe");

                            if (kante != null)
                            {
                                xw.WriteValueWithTag("Qtrocken", kante.durchfluss, 6, 3, false);

                            }

                            xw.WriteValueWithTag("Qmax", haltMax.durchfluss, 6, 3, false);
                            xw.WriteValueWithTag("Pumpvolumen", haltMax.ganglinienvolumen, 5, 1);
                            if (m_lstPumpenLaufzeit != null)
                            {
                                try
                                {
                                    // List.Find on key/value pairs returns the default pair when
                                    // no name matches, so a pump without a run-time entry is
                                    // written as 0. The stored value is divided by 60, so 5400
                                    // becomes 90.
                                    KeyValuePair<string, double> lst = m_lstPumpenLaufzeit.Find(n => n.Key == haltMax.bezeichnung);
                                    xw.WriteValueWithTag("Pumpenlaufzeit", lst.Value / 60, 6, 2, false);
                                }
                                catch { }
                            }

                            xw.WriteEndElement();
                            xw.WriteEndElement();
                        }

                    }

                    else
                    {
                        if (kanteStamm != null && kante != null && kanteStamm.Typ == (int)GeoObjektTyp.EVDANIA_PUMPENTYP)
                        {
                            xw.WriteStartElement("HydraulikObjekt");
                            xw.WriteValueWithTag("Objektbezeichnung", haltMax.bezeichnung);
                            xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.pumpe);

                            xw.WriteStartElement("Pumpe");

                            // The condition above guarantees kante is non-null, so Qtrocken is
                            // always written in this branch.
                            xw.WriteValueWithTag("Qtrocken", kante.durchfluss, 6, 3, false);
                            xw.WriteValueWithTag("Qmax", haltMax.durchfluss, 6, 3, false);
                            xw.WriteValueWithTag("Pumpvolumen", haltMax.ganglinienvolumen, 5, 1);
                            if (m_lstPumpenLaufzeit != null)
                            {
                                try
                                {
                                    KeyValuePair<string, double> lst = m_lstPumpenLaufzeit.Find(n => n.Key == haltMax.bezeichnung);
                                    xw.WriteValueWithTag("Pumpenlaufzeit", lst.Value / 60, 6, 2, false);
                                }
                                catch { }
                            }

                            xw.WriteEndElement();
                            xw.WriteEndElement();
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Writes each balance node whose master data has the plain node type. Each node costs one
        /// linear search by exact name in m_lstStammKnoten, and nodes missing from that list are
        /// skipped.
        /// </summary>
        private void WriteSchachtErgebnis(Isy06XmlWriter xw)
        {


            if (m_BerVerfahren != Berechnungsverfahren.Vereinfacht)
            {
                foreach (MaxDatenKnoten knotMax in m_Bilanz.listeKnoten.Values)
                {
                    StammdatenKnoten knotenStamm = m_lstStammKnoten.Find(y => y.bezeichnung.Equals(knotMax.bezeichnung));

                    if (knotenStamm != null && knotenStamm.Typ == (int)GeoObjektTyp.EVDANIA_KNOTENTYP)
                    {
                        xw.WriteStartElement("HydraulikObjekt");
                        xw.WriteValueWithTag("Objektbezeichnung", knotMax.bezeichnung);
                        xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.schacht);

                        xw.WriteStartElement("Schacht");

                        xw.WriteValueWithTag("maxWasserstand", knotMax.wasserstand, 7, 3);
                        xw.WriteValueWithTag("Auslastungskennziffer", GetAuslKennziffer(knotMax, knotenStamm));
                        xw.WriteValueWithTag("Ueberstaumenge", knotMax.ueberstauvolumen, 8, 3);
                        xw.WriteValueWithTag("Ueberstaudauer", knotMax.ueberstaudauer, 8, 2);


                        xw.WriteEndElement();
                        xw.WriteEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// Free outlets are balance nodes whose master data carries the free-outlet type; for them
        /// the node's maximum flow and outflow volume are written.
        /// </summary>
        private void WriteAuslassErgebnisse(Isy06XmlWriter xw)
        {
            foreach (MaxDatenKnoten knotMax in m_Bilanz.listeKnoten.Values)
            {
                StammdatenKnoten knotenStamm = m_lstStammKnoten.Find(y => y.bezeichnung.Equals(knotMax.bezeichnung));

                if (knotenStamm != null && knotenStamm.Typ == (int)GeoObjektTyp.EVDANIA_FREIERAUSLASSTYP)
                {
                    xw.WriteStartElement("HydraulikObjekt");
                    xw.WriteValueWithTag("Objektbezeichnung", knotMax.bezeichnung);
                    xw.WriteValueWithTag("HydObjektTyp", (int)HydrObjectTyp.frauslass);

                    xw.WriteStartElement("FreierAuslass");

                    xw.WriteValueWithTag("maxQAuslass", knotMax.durchfluss, 7, 3);
                    xw.WriteValueWithTag("VolumenAuslass", knotMax.abflussvolumen, 8, 2);
                    xw.WriteEndElement();
                    xw.WriteEndElement();

                }


            }
        }

        public override void Close()
        {
            
        }

        /// <summary>
        /// Stores the simplified-method maxima and starts the export; Proginfo must name the
        /// simplified program, or Write reads the balance data instead of this list.
        /// </summary>
        public void MaxDatenZebev(List<KanteMaxZebev> mm)
        {
            this.m_lstMaxZebev = mm;
            Write();
        }

        /// <summary>
        /// Stores the list reference itself, so changes the caller makes to that list later are
        /// seen by the next Write.
        /// </summary>
        public void StammdatenElement(List<StammdatenElement> liste)
        {
            m_lstStammElement = liste;
        }

        public void StammdatenKnoten(List<StammdatenKnoten> liste)
        {
            m_lstStammKnoten = liste;
        }

        public void TrockenwetterKnoten(List<TrockenDatenKnoten> liste)
        {
            m_lstTDKnoten = liste;
        }

        public void TrockenwetterElement(List<TrockenDatenKante> liste)
        {
            m_lstTDKanten = liste;
        }

        /// <summary>
        /// Only read when pump objects are written; leaving it unset omits Pumpenlaufzeit.
        /// </summary>
        public void PumpenLaufzeit(List<KeyValuePair<string, double>> lst)
        {
            m_lstPumpenLaufzeit = lst;
        }

        /// <summary>
        /// Time-step values are not part of this export; this call and the two below have no
        /// effect.
        /// </summary>
        public void LaufendeDatenKante(DateTime zeitpunkt, List<LaufendeDatenKante> liste)
        {
        }

        public void LaufendeDatenKnoten(DateTime zeitpunkt, List<LaufendeDatenKnoten> liste)
        {
        }

        public void LaufendeDatenBauwerke(DateTime zeitpunkt, List<LaufendeDatenBauwerke> liste)
        {
        }
    }
}
