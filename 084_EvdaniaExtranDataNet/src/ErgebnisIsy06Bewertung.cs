using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;


namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Klasse für den ISYBau2006-Schnittstelle Bewertung
    /// </summary>
    public class ErgebnisIsy06Bewertung : FormatBasis, IErgebnis
    {
        /// <summary>
        /// Target values for the Zielgroesse entries, in overflow frequency per year. Entry i is
        /// written as ZG00(i+1). GetZielgroesseIndex compares against these rounded to three
        /// decimals, so for example 0.333 matches a frequency of 0.3333 and yields "ZG003".
        /// Reordering or inserting values changes which identifier every manhole and pipe refers
        /// to.
        /// </summary>
        private double[] m_arrayZielgroessen = { 1.0, 0.5, 0.333, 0.2, 0.1, 0.05, 0.033, 0.02 };

        #region Felder / Eigenschaften
        /// <summary>
        /// Ausgabe zwischen den Versionen ISYBau 2006 und 2013 unterscheiden 
        /// </summary>
        public IsyBauNorm IsyNorm { get; set; }

        /// <summary>
        /// Knoten für Übertragung der laufenden Daten von Kanal an den Knoten als Kurzbericht
        /// von Ist wegen der Halbierung der Höhe
        /// [Knoten, Klasse]
        /// </summary>
        private List<KeyValuePair<string, int>> m_listKnotenUebertrag;
        /// <summary>
        /// Halw. für Übertragung des Verfahrens 
        /// </summary>
        private List<KeyValuePair<string, int>> m_listHaltungUebertrag;
        /// <summary>
        /// Knoten für Übertragung der laufenden Daten von Kanal an den Knoten als Kurzbericht
        /// von Ist wegen der Halbierung der Höhe
        /// [Knoten, Klasse]
        /// </summary>
        public List<KeyValuePair<string, int>> KnotenUebertrag
        {
            get { return m_listKnotenUebertrag; }
            set { m_listKnotenUebertrag = value; }
        }

        /// <summary>
        /// Übertragung des Verfahrens (Gauss/Colebrook/Darcy/Manning-Strickler 
        /// </summary>
        public List<KeyValuePair<string, int>> HaltungUebertrag
        {
            get { return m_listHaltungUebertrag; }
            set { m_listHaltungUebertrag = value; }
        }

        /// <summary>
        /// Langzeitparameter
        /// </summary>
        public LangzeitParametersatzDO LzParam
        {
            get { return m_lzParameter; }
            set { m_lzParameter = value; }
        }
        private LangzeitParametersatzDO m_lzParameter;

        /// <summary>
        /// Ergebnisart setzen
        /// </summary>
        public EDlgArtAuswertung ArtAuswertung
        {
            get { return m_Auswertung; }
            set { m_Auswertung = value; }
        }
        private EDlgArtAuswertung m_Auswertung;

        /// <summary>
        /// Liste Elemente
        /// </summary>
        public List<LangzeitKante> ListLzKanten
        {
            get { return m_listLzKanten; }
            set { m_listLzKanten = value; }
        }
        private List<LangzeitKante> m_listLzKanten;

        /// <summary>
        /// Liste mit toleranten Ereignisse. Ohne Schachtdaten.
        /// </summary>
        public List<LangzeitKanteEreignis> ListLzKanteEreignis
        {
            get { return m_lstLzKanteEreignis; }
            set { m_lstLzKanteEreignis = value; }
        }
        public List<LangzeitKanteEreignis> m_lstLzKanteEreignis;

	    /// <summary>
		/// Liste Elemente
		/// </summary>
		public List<LangzeitKnoten> ListLzKnoten
		{
			get
			{
				return m_listLzKnoten;
			}
			set
			{
				m_listLzKnoten = value;
			}
		}
		private List<LangzeitKnoten> m_listLzKnoten;
		#endregion
        #region Konstante
        /// <summary>
        /// Verfahrenskennung
        /// Die Verfahrenskennung des mit der Schnittstelle übergebenen Hydraulikdatenkollektivs 
        /// muss einheitlich sein.
        /// </summary>
        private const string VERFAHRENSKNG = "VF001";

        /// <summary>
        /// Kennung für Ganglinienliste
        /// Datengeber
        /// </summary>
        private const string KENNUNG = "HYD01";
        #endregion
        #region CTOR
        #endregion
        #region Methoden

        /// <summary>
        /// Datei öffnen
        /// </summary>
        public void Open()
        {}

		/// <summary>
		/// Stationäre Ausgabe 
		/// </summary>
		/// <param name="daten">Aktuelle Bilanzdaten</param>
		public void Bilanz(Bilanzdaten daten)
		{
			try
			{
                using (Isy06XmlWriter xw = new Isy06XmlWriter(Dateiname, Encoding.Default))
                {
                    xw.Formatting = System.Xml.Formatting.Indented;
                    XmlWriterSettings xmlSettings = xw.Settings;
                    xw.WriteStartDocument();
                    xw.WriteStartElement("Identifikation");

                    // Versions before 2017 declare only the default Identifikation namespace. From
                    // 2017 on, the xsi and xs prefixes and a different default namespace are
                    // declared instead. This relies on the IsyBauNorm values being ordered by
                    // year.
                    if (this.IsyNorm < IsyBauNorm.Isybau2017)
					{
						xw.WriteAttributeString("xmlns", "", null, "http://www.ofd-hannover.la/Identifikation");
					}
					else
					{
                        xw.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                        xw.WriteAttributeString("xmlns", "xs", null, "http://www.w3.org/2001/XMLSchema");
                        xw.WriteAttributeString("xmlns", "", null, "http://www.bfr-abwasser.de");
                    }

                    // Any norm value not listed here throws. The exception is caught below and
                    // only logged, so no complete file is written.
                    if (this.IsyNorm == IsyBauNorm.Isybau2006)
                        xw.WriteValueWithTag("Version", "2006-10");
                    else if (this.IsyNorm == IsyBauNorm.Isybau2013)
                        xw.WriteValueWithTag("Version", "2013-02");
                    else if (this.IsyNorm == IsyBauNorm.Isybau2017)
                        xw.WriteValueWithTag("Version", "2017-07");
                    else if (this.IsyNorm == IsyBauNorm.Isybau2024)
                        xw.WriteValueWithTag("Version", "2024-06");
                    else
                        throw new NotImplementedException("Unknown ISYBAU version");

					// The element order is fixed: Admindaten first, then Datenkollektive, and both
					// go inside Identifikation.
					WriteAdminDaten(xw);
					WriteDatenkollektive(xw);
					xw.WriteEndElement();		//--- Identifikation
					xw.WriteEndDocument();
					xw.Flush();
				}	//using
			}	// try
			catch (Exception e)
			{
				// Every failure is logged and swallowed, so the caller gets no exception. The file
				// may then be left partly written.
				Evdania.IO.Logger.Log.Message(e.Message);
			}
		} // Bilanz

        /// <summary>
        /// Stammkollektiv schreiben.
        /// Enthält die Ergebnisse der hydraulischen Berechnung.  Und die Beschreibung der Ergebnisse.
        /// </summary>
        /// <param name="xw"></param>
        private void WriteStamkollektiv(Isy06XmlWriter xw)
        {
            xw.WriteStartElement("Hydraulikdatenkollektiv");
            //- Kennung
            xw.WriteValueWithTag("Kennung", KENNUNG);
            //- Beschreibung
            xw.WriteValueWithTag("Beschreibung", "Hydraulische Berechnungsergebnisse");
            #region Verfahrensvorgaben
            xw.WriteStartElement("Verfahrensvorgaben");
            xw.WriteStartElement("Verfahren");
            //- Verfahrenskennung
            xw.WriteValueWithTag("Verfahrenskennung", VERFAHRENSKNG);
            //- Verfahrensbezeichnung
            xw.WriteValueWithTag("Verfahrensbezeichnung", (int)GetVerfahrensbeschreibung(m_lzParameter.Art, m_Auswertung));
            //- Zielgroessen
            xw.WriteStartElement("Zielgroessen");
            // One Zielgroesse element is written per target value, and all of them share the same
            // object type and kind. That kind depends only on the long-term method and the
            // evaluation type, not on the value.
            for (int i = 0; i < m_arrayZielgroessen.Length; i++)
            {
                xw.WriteStartElement("Zielgroesse");
                //- Zielgroessenkennung
                xw.WriteValueWithTag("Zielgroessenkennung", string.Format("ZG{0:000}", i + 1));
                switch (m_lzParameter.Art)
                {
                    case ELangzeitArt.Zeitbeiwertverfahren:
                    case ELangzeitArt.HEEinzelereignis:
                        xw.WriteValueWithTag("HydObjektTyp", 7);
                        // With the event-based methods, 5 is written for flooding and 4 for
                        // surcharge. The continuous simulation always writes 3 further down.
                        xw.WriteValueWithTag("ArtZielgroesse", (m_Auswertung == EDlgArtAuswertung.Ueberflutung)?5:4);
                        break;
                    case ELangzeitArt.HESerie:
                        xw.WriteValueWithTag("HydObjektTyp", 1);
                        xw.WriteValueWithTag("ArtZielgroesse", 3);
                        break;
                }

                //- Einheit der Zielgroesse Hestimmt dür die höhe Überlaufhäufigkeit (/a)
                xw.WriteValueWithTag("EinheitZielgroesse", 4);
                //- Wert der Zielgroesse
                xw.WriteValueWithTag("WertZielgroesse", m_arrayZielgroessen[i], 9, 3, false);
                xw.WriteEndElement();   // Zielgroesse
            }
            xw.WriteEndElement();   // Zielgroesse
            xw.WriteEndElement();   //--- Verfahren
            xw.WriteEndElement();   //--- Verfahrensvorgaben
            #endregion

            #region Berechnungen
            xw.WriteStartElement("Berechnungen");
            xw.WriteStartElement("Berechnung");
            #region //------ Berechnungsinformationen
            xw.WriteStartElement("BerechnungInfo");

            //- Rechenlaufkennung
            if (this.IsyNorm >= IsyBauNorm.Isybau2024 && m_lzParameter != null
                && !string.IsNullOrEmpty(m_lzParameter.ErgebnisAusgabedatei))
            {
                var rlKennung = Path.GetFileNameWithoutExtension(m_lzParameter.ErgebnisAusgabedatei);
                xw.WriteValueWithTag("Rechenlaufkennung", rlKennung.Length > 30 ? rlKennung.Substring(0, 30) : rlKennung);
            }
            else // For previous versions and must be a unique name for each Rechenlauf. Else the eval tool wont accept new input
                xw.WriteValueWithTag("Rechenlaufkennung", "Rechenlauf 0");

            //- Art der Ergebnisse
            xw.WriteValueWithTag("ArtErgebnisse", "2");
            //- Verfahren
            xw.WriteValueWithTag("Berechnungsverfahrenallgemein", m_lzParameter.Art == ELangzeitArt.HESerie ? 1 : 2);			
            //-- Verfahren
            xw.WriteValueWithTag("Berechnungsverfahren", ElangzeitArt2Berechnungsverfahren(m_lzParameter.Art));
            //- Kommentar
            xw.WriteValueWithTag("Kommentar", m_lzParameter.Kommentar);
            xw.WriteEndElement();   // Rechenlaufinformationen
            #endregion

            #region //------ Berechnungsergebnisse HydraulikObjekt

            WriteBerechnHydObjKlassifz(xw);
            xw.WriteEndElement();   // Berechnung
            xw.WriteEndElement();   // Berechnungen
            // This closes the Hydraulikdatenkollektiv element opened at the start of this method.
            xw.WriteEndElement();   // Datenkollektiv
            #endregion
        }
        #region Hilfsmethoden

        /// <summary>
        /// Bericht über den Zustand der Berechnung.
        /// ElementTyp sollten ausersschlisslich zur ZG004 sein.
        /// </summary>
        /// <param name="xw">Streamwriter</param>
        private void WriteBerechnHydObjKlassifz(Isy06XmlWriter xw)
        {
            // The event-based methods list manholes with their own frequencies first, followed by
            // the carried-over pipe classes. The continuous simulation does the reverse: pipes
            // with results, then the carried-over manhole classes. Both carry-over lists must be
            // set before writing, because null throws here.
            if (m_lzParameter.Art != ELangzeitArt.HESerie)
            {
                // Zeitbeiwerverfahren
                foreach (LangzeitKnoten knoten in m_listLzKnoten)
                {
                    xw.WriteStartElement("HydraulikObjekt");
                    //- Objektbezeichnung
                    xw.WriteValueWithTag("Objektbezeichnung", knoten.Knoten);
                    //- HydObjektTyp(hier nur Knoten)
                    xw.WriteValueWithTag("HydObjektTyp", 7);
                    //- Zielgroessenkennung (ZG01, ZG02, ...)
                    xw.WriteValueWithTag("Zielgroessenkennung", GetZielgroessenkennung(m_Auswertung, knoten));
                    xw.WriteStartElement("Schacht");
                    //- Schachtklasse automatisch (Entspricht dem Bauwerkszustand?)
                    if (m_Auswertung == EDlgArtAuswertung.Ueberstau)
                    {
                        // The frequency gets 3 decimals in a field width of 6 and the volume 3
                        // decimals in a width of 8. The automatic and manual class are written
                        // with the same value.
                        xw.WriteValueWithTag("Ueberstauhaeufigkeit", knoten.HaeufigkeitUeberstau, 6, 3, false);
                        xw.WriteValueWithTag("Ueberstaumenge", knoten.MaxUeberstauVolumen, 8, 3, false);
                        xw.WriteValueWithTag("SchachtklasseAuto", knoten.ZustandsklasseUeberstau);
                        //- Schachtklasse manuell (Fachlich festgelegt
                        xw.WriteValueWithTag("SchachtklasseManuell", knoten.ZustandsklasseUeberstau);
                    }
                    else
                    {
                        xw.WriteValueWithTag("Ueberflutungshaeufigkeit", knoten.HaeufigkeitUeberflutung, 6, 3, false);
                        xw.WriteValueWithTag("Ueberflutungsmenge", knoten.MaxUeberflutungVolumen, 8, 3, false);
                        xw.WriteValueWithTag("SchachtklasseAuto", knoten.ZustandsklasseUeberflutung);
                        //- Schachtklasse manuell (Fachlich festgelegt
                        xw.WriteValueWithTag("SchachtklasseManuell", knoten.ZustandsklasseUeberflutung);
                    }

                    xw.WriteEndElement();
                    xw.WriteEndElement();
                }
                // Carried-over pipes get only a class, with no target identifier and no frequency.
                foreach (KeyValuePair<string, int> k in m_listHaltungUebertrag)
                {
                    xw.WriteStartElement("HydraulikObjekt");
                    xw.WriteValueWithTag("Objektbezeichnung", k.Key);
                    xw.WriteValueWithTag("HydObjektTyp", 1);
                    xw.WriteStartElement("Haltung");
                    xw.WriteValueWithTag("HaltungsklasseAuto", k.Value);
                    xw.WriteValueWithTag("HaltungsklasseManuell", k.Value);
                    xw.WriteEndElement();
                    xw.WriteEndElement();
                }
            }
            else
            {
                //*****************************
                //Kontinuierliche Simulation
                //*****************************
                foreach (LangzeitKante kante in m_listLzKanten)
                {
                    RohrDO r;
                    xw.WriteStartElement("HydraulikObjekt");
                    xw.WriteValueWithTag("Objektbezeichnung", kante.Kante);
                    xw.WriteValueWithTag("HydObjektTyp", 1);
                    xw.WriteValueWithTag("Zielgroessenkennung", GetZielgroessenkennung(m_Auswertung, kante));
                    xw.WriteStartElement("Haltung");
                    // Full-flow values are written only for pipes that exist in the system by this
                    // name. If a pipe is not found, those tags are left out, but the element is
                    // still written.
                    r = extranSystem.GetByName<Evdania.Extran.Data.DataObjects.RohrDO>(kante.Kante, false);
                    if (r != null)
                    {
                        // Geschw. und Zerlaistungsfaktor müssen hier has double geschrieben weden.
                        xw.WriteValueWithTag("Vollfuellleistung", r.DurchflussVollfuellung, 6, 3);//3
                        xw.WriteValueWithTag("Vollfuellgeschw", r.GeschwindigkeitVollfuellung, 4, 2);//3
                    }

                    // Ermühlung Werte maximale Durchfluss 'HaltungLangitExt_maxDurchfluss' 
                    // und maximale Wasserstand oben 'HaltungLangzeitExt_maxWasserstandOben'
                    // aus der Berechnung.
                    var maxQ6122 = m_lstLzKanteEreignis.Find(z => z.Kante == kante.Kante);
                    if (maxQ6122 != null)
                    {
                        xw.WriteValueWithTag("maxAbfluss", maxQ6122.Qmax, 6, 3, false);
                        xw.WriteValueWithTag("maxWasserstandOben", maxQ6122.HmaxOben, 7, 3, false);
                    }
                    if (m_Auswertung == EDlgArtAuswertung.Ueberstau) 
                    {

                        xw.WriteValueWithTag("HaltungsklasseAuto", kante.ZustandsklasseUeberstau, 1);
                        xw.WriteValueWithTag("HaltungsklasseManuell", kante.ZustandsklasseUeberstau, 1);

                    }
                    else
                    {
                        xw.WriteValueWithTag("HaltungsklasseAuto", kante.ZustandsklasseUeberflutung, 1);
                        xw.WriteValueWithTag("HaltungsklasseManuell", kante.ZustandsklasseUeberflutung, 1);

                    }

                    xw.WriteEndElement();
                    xw.WriteEndElement();
                }

                foreach (KeyValuePair<string, int> k in m_listKnotenUebertrag)
                {
                    xw.WriteStartElement("HydraulikObjekt");

                    //- Objektbezeichnung
                    xw.WriteValueWithTag("Objektbezeichnung", k.Key);
                    //- HydObjektTyp(hier nur Knoten)
                    xw.WriteValueWithTag("HydObjektTyp", 7);
                    xw.WriteStartElement("Schacht");
                    //- Schachtklasse automatisch (Entspricht dem Bauwerkszustand?)
                    xw.WriteValueWithTag("SchachtklasseAuto", k.Value);
                    //- Schachtklasse manuell (Fachlich festgelegt
                    xw.WriteValueWithTag("SchachtklasseManuell", k.Value);
                    xw.WriteEndElement();   // Schacht
                    xw.WriteEndElement();   //HydraulikObjekt
                }

            }
        }

        /// <summary>
        /// Ermittelt die Zielgroessenkennung für die Häufigkeit des übergebenen Elements
        /// </summary>
        /// <param name="art">Art der Auswertung</param>
        /// <param name="ent">Langzeitknoten oder Langzeitkante</param>
        /// <returns>Zielgroessenkennung oder leerer String, falls nicht gefunden</returns>
        private string GetZielgroessenkennung(EDlgArtAuswertung art , DatabaseEntity ent)
        {
            // If no frequency is available, the result is an empty identifier. That happens when
            // the pipe is missing from the system or the object is neither a manhole nor a pipe.
            double? zhaeuf = null;
            if (ent is LangzeitKnoten)
            {
                LangzeitKnoten lz = ent as LangzeitKnoten;
                zhaeuf = (art == EDlgArtAuswertung.Ueberstau) ? lz.HaeufigkeitUeberstau : lz.HaeufigkeitUeberflutung;
            }
            else if(ent is LangzeitKante) {
                // For pipes the frequency comes from the rain intensity frequency stored on the
                // pipe, not from the long-term edge itself.
                RohrDO r = extranSystem.GetByName<Evdania.Extran.Data.DataObjects.RohrDO>((ent as LangzeitKante).Kante, false);
                if (r != null)
                    zhaeuf = r.HaltungLangzeitExt_RegenspendeHaeufigkeit;
            }
            if (zhaeuf == null)
                return string.Empty;
            int idx = GetZielgroesseIndex((double)zhaeuf);
            // The index here is already one-based. A frequency of 0.2 finds array position 3,
            // returns 4 and gives "ZG004". If nothing matches, -1 comes back and the identifier is
            // empty.
            return (idx < 0) ? string.Empty : string.Format("ZG{0:000}", idx);
        }

        /// <summary>
        /// Zielgroesse-Indes finden
        /// Lzbewertungsergebnis (HaltungsklasseAuto enthält die Häuffikeit (dientz weise 
        /// der Lzbewertungswert). Deshalb könnte hier über Array der Zielgrösse 
        /// abgefragt weden).
        /// </summary>
        /// <param name="dWert"></param>
        /// <returns></returns>
        private int GetZielgroesseIndex(double dWert)
        {
            // ---- Zielgroesse
            for (int i = 0; i < m_arrayZielgroessen.Length; i++)
            {
                // Both sides are rounded to three decimals before an exact comparison, so values
                // that differ only in the fourth decimal count as equal.
                if (Math.Round(m_arrayZielgroessen[i], 3) == Math.Round(dWert, 3))
                    return i+1;
            }
            return -1;
        }

        /// <summary>
        /// LangzeitArt in Verfahren umwandeln
        /// </summary>
        /// <param name="art">ELangzeitArt (Blockregen, Starkregen, kontinuierliche Niederschlaesse)</param>
        /// <returns>Number in des Verfahren (Siehe ISYBAU-Dokumentation)</returns>
        private int ElangzeitArt2Berechnungsverfahren(ELangzeitArt art)
        {
            // Every method other than the two event-based ones, including the continuous
            // simulation, maps to 2.
            switch (art)
            {
                case ELangzeitArt.Zeitbeiwertverfahren:
                    return (4);         // 'Test'
                case ELangzeitArt.HEEinzelereignis:
                    return (3);        // 'Test'
                default:
                    return (2);       // 'Berechnungsverfahren'
            }
        }

        #endregion
        #region Datenkollektive

        /// <summary>
        /// -Wrapper Datenkollektive
        /// </summary>
        /// <param name="xw">XmlWriter</param>
        private void WriteDatenkollektive(Isy06XmlWriter xw)
        {
            xw.WriteStartElement("Datenkollektive");

            //--- Datenstatus
            xw.WriteValueWithTag("Datenstatus", "1");
            //- Erstellungsdatum
            xw.WriteValueWithTag("Erstellungsdatum", DateTime.Now);
            //- Kommentar
            xw.WriteValueWithTag("Kommentar", "Berechnung");

            xw.WriteStartElement("Kennungen");
            // ---- Datengeber (stets HYD01)
            xw.WriteStartElement("Kollektiv");
            xw.WriteValueWithTag("Kennung", KENNUNG);
            xw.WriteValueWithTag("Kollektivart", 3);

            xw.WriteStartElement("Kollektiveigenschaft");
            xw.WriteStartElement("Hydraulikdaten");
            xw.WriteValueWithTag("Verfahren", 1);
            xw.WriteValueWithTag("Rechennetz", 0);
            xw.WriteValueWithTag("Gebiet", 0);
            xw.WriteValueWithTag("Flaechen", 0);
            xw.WriteValueWithTag("Belastung", 0);
            xw.WriteValueWithTag("Berechnung", 1);
            xw.WriteEndElement();
            xw.WriteEndElement();

            // Here the Kommentar is written empty, unlike the fixed text in the Datenkollektive
            // header.
            xw.WriteValueWithTag("Regelwerk", 4);
            xw.WriteValueWithTag("Bearbeitungsstand", DateTime.Now);
            xw.WriteValueWithTag("Kommentar", "");

            xw.WriteEndElement();   // Datengeber

            xw.WriteEndElement();   // Kennungen
            #endregion
            // The master collective has to follow Kennungen, because it refers back to the same
            // KENNUNG.
            WriteStamkollektiv(xw);
            xw.WriteEndElement();   // Datenkollektive
        }
        #endregion

        #region Admindaten
        /// <summary>
        /// Wrapper der AdminDaten
        /// </summary>
        /// <param name="xwt">XmlWriter</param>
        private void WriteAdminDaten(Isy06XmlWriter xwt)
        {
            xwt.WriteStartElement("Admindaten");
            //* Abfrage, da es ab 2017 nicht mehr gibt
            if (this.IsyNorm < IsyBauNorm.Isybau2017)
            {
                xwt.WriteStartElement("Liegenschaft");
                //--- Liegenschaftsnummer 
                xwt.WriteValueWithTag("Liegenschaftsnummer", "1000");
                //--- Liegenschaftsbezeichnung
                xwt.WriteValueWithTag("Liegenschaftsbezeichnung", "<keine Daten>");
                xwt.WriteEndElement();      // Liegenschaft
            }
            xwt.WriteEndElement();      // Admindaten
        }

        #endregion

        #region  Nicht für Hydraulik-Datei (Gang-Datei)
        /// <summary>
        /// Liste der Elemente
        /// (Nicht für Hydraulik-Datei (Gang-Datei))
        /// </summary>
        /// <param name="liste">StammdatenElement</param>
        public void StammdatenElement(List<StammdatenElement> liste)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stammdaten der Knoten
        /// (Nicht für Hydraulik-Datei (Gang-Datei))
        /// </summary>
        /// <param name="liste">StammdatenKnoten</param>
        public void StammdatenKnoten(List<StammdatenKnoten> liste)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Ausgabe der zeitvarianten Kantendaten
        /// (Nicht für Hydraulik-Datei (Gang-Datei))
        /// </summary>
        /// <param name="zeitpunkt">Aktueller Betrachtungsszeitpunkt</param>
        /// <param name="liste">Liste LaufendeDatenKante</param>
        public void LaufendeDatenKante(DateTime zeitpunkt, List<LaufendeDatenKante> liste)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        ///  Ausgabe der zeitvarianten Knotendaten
        ///  (Nicht für Hydraulik-Datei (Gang-Datei))
        /// </summary>
        /// <param name="zeitpunkt">Aktueller Betrachtungsszeitpunkt</param>
        /// <param name="liste">Liste LaufendeDatenKnoten</param>
        public void LaufendeDatenKnoten(DateTime zeitpunkt, List<LaufendeDatenKnoten> liste)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Ausgabe der Trockenwetterzuflüsse auf Kantenebene (im Extran Datenmodell Knotendaten)
        /// (Nicht für Hydraulik-Datei (Gang-Datei))
        /// </summary>
        /// <param name="liste">Liste von Kanten</param>
        public void TrockenwetterElement(List<TrockenDatenKante> liste)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Ausgabe der Trockenwetterzuflüsse auf Knotenebene (im Extran Datenmodell Kantendaten)
        /// (Nicht für Hydraulik-Datei (Gang-Datei))
        /// </summary>
        /// <param name="liste">Liste von Kanten</param>
        public void TrockenwetterKnoten(List<TrockenDatenKnoten> liste)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Laufende Daten von Bauwerken (Extran 8 Methode wird nicht für Hydraulikdatei gebraucht)
        /// </summary>
        /// <param name="zeitpunkt"></param>
        /// <param name="liste"></param>
        public void LaufendeDatenBauwerke(DateTime zeitpunkt, List<LaufendeDatenBauwerke> liste)
        {
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>
        /// VerfahrensBeschreibung für Isybau
        /// </summary>
        /// <param name="art"></param>
        /// <returns></returns>
        EVerfahrensbeschreibung GetVerfahrensbeschreibung(ELangzeitArt art, EDlgArtAuswertung ziel)
        {
            // Time coefficient method gives the time coefficient variant for flooding or
            // surcharge. The block rain method gives the continuous variants. Every other method,
            // including the continuous simulation, gives the plain time coefficient description.
            return (art == ELangzeitArt.Zeitbeiwertverfahren) ? ((ziel == EDlgArtAuswertung.Ueberflutung) ? EVerfahrensbeschreibung.Zeitbeiwertverfahren_Ueberflutung : EVerfahrensbeschreibung.Zeitbeiwertverfahren_Ueberstau) :
                                   ((art == ELangzeitArt.HEEinzelereignis) ? ((ziel == EDlgArtAuswertung.Ueberflutung) ? EVerfahrensbeschreibung.Kontinuierliche_Ueberflutung : EVerfahrensbeschreibung.Kontinuierliche_Ueberstau) :
                                                                          EVerfahrensbeschreibung.Zeitbeiwertverfahren);

        }

        #endregion
    }

    /// <summary>
    /// Name and two class values. No code shown here reads or writes this class.
    /// </summary>
    public class LzBewertung
    {
        public string Name;
        public double KlasseUeberstau;
        public double KlasseEuberflutung;
    }
}
