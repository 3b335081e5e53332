/*
 * Writes a fixed-width result file in the EY layout, with records identified by a two-letter code
 * and a record number: a file header, an EA record with program and version, one ES record per
 * shaft and two EH records per element that is not a special structure. Only Open and Bilanz write
 * anything; the master-data and dry-weather element lists are merely stored when passed in and
 * looked up by label during Bilanz. They therefore have to be supplied before Bilanz, because the
 * lookups call Find on the stored lists. The running-output methods do nothing.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.IO;

namespace Evdania.Extran.Data.Net
{
    public class ErgebnisEY : FormatBasis, IErgebnis
    {
        private FortranWriter datei = null;

        private string m_strVersion = "";
        private string m_strKommentar1 = "";
        private string m_strKommentar2 = "";
        private string m_strNetzkennung = "";
        private string m_strAnwendername = "";
        /// <summary>
        /// Selects the ZEB or EXT program code and the last two fields of the EA record.
        /// </summary>
        private bool m_bIsZebev = false;
        /// <summary>
        /// When set, its LastModified fills the date field of the EA record; otherwise the current
        /// time is used.
        /// </summary>
        private EvdaniaProgInfo m_proginfo = null;
        private List<TrockenDatenKante> m_lstTDK = null;
        private List<StammdatenElement> m_lstStammElement = null;
        private List<StammdatenKnoten> m_lstStammKnoten = null;

        public string Version // EXTRAN-Version
        {
            get => m_strVersion;
            set => m_strVersion = value;
        }
        public string Kommentar1 // Kommentar 1
        {
            get => m_strKommentar1;
            set => m_strKommentar1 = value;
        }
        public string Kommentar2 // Kommentar 2
        {
            get => m_strKommentar2;
            set => m_strKommentar2 = value;
        }
        public string Netzkennung // Netzkennung
        {
            get => m_strNetzkennung;
            set => m_strNetzkennung = value;
        }
        public string Anwendername // Anwendername
        {
            get => m_strAnwendername;
            set => m_strAnwendername = value;
        }
        public bool IsZebev
        {
            get => m_bIsZebev;
            set => m_bIsZebev = value;
        }
        public EvdaniaProgInfo Proginfo
        {
            get => m_proginfo;
            set => m_proginfo = value;
        }

        #region IErgebnis Members

        public void Open()
        {
            Ausgabedatei = true;
            UseDirectoryHint();

            // Both comments are normalized to empty strings; Kommentar1 is cut with Substring
            // below, which throws on null.
            if (m_strKommentar1 == null)
            {
                m_strKommentar1 = "";
            }

            if (m_strKommentar2 == null)
            {
                m_strKommentar2 = "";
            }

            // The writer's A, I, F and X calls lay out text, integer, fixed-point and blank fields
            // of the given width, in the manner of Fortran edit descriptors.
            datei = new FortranWriter(Dateiname, true);
            // First header line: format tag, blank fields and today's date in the current
            // culture's short date pattern.
            datei.A(6, "EY0196");
            datei.X(1);
            datei.A(10, "");
            datei.A(10, "");
            datei.X(10);
            datei.A(15, "");
            datei.A(10, "");
            datei.A(10, string.Format("{0:d}", DateTime.Now));
            datei.NextLine();
            // The second header line carries only the EY tag; its remaining fields are blank.
            datei.A(2, "EY");
            datei.A(10, "");
            datei.A(10, "");
            datei.A(15, "");
            datei.A(15, "");
            datei.A(10, "");
            datei.A(5, "");
            datei.A(13, "");
            datei.NextLine();

            datei.A(2, "EA");
            datei.I(2, 1);
            if (m_proginfo != null)
            {
                datei.A(10, m_proginfo.LastModified.ToString());
            }
            else
            {
                datei.A(10, DateTime.Now.ToString());
            }

            string version;
            if (m_bIsZebev)
            {
                version = "ZEB ";
            }
            else
            {
                version = "EXT ";
            }

            // The version field is a four-character prefix plus at most six characters of the
            // version, e.g. EXT plus 6.3.12 fills exactly ten characters; longer versions are cut.
            datei.A(10, version + m_strVersion.Substring(0, Math.Min(6, m_strVersion.Length)));
            datei.X(1);
            datei.A(30, "");
            // The comment is cut to the field width of 20 characters.
            datei.A(20, m_strKommentar1.Substring(0, Math.Min(20, m_strKommentar1.Length)));
            datei.X(1);
            // ZEB output ends with 2 and 1; other output ends with a blank and 2.
            datei.A(1, m_bIsZebev ? "2" : "");
            datei.I(1, m_bIsZebev ? 1 : 2);
            datei.NextLine();
        }

        public void Bilanz(Bilanzdaten daten)
        {
            // One ES record per shaft: label, maximum level with three decimals or eight blanks, a
            // space, and a one-digit state code.
            if (daten.listeKnoten.Count > 0)
            {
                foreach (MaxDatenKnoten knoten in daten.listeKnoten.Values)
                {
                    datei.A(2, "ES");
                    datei.I(2, 1);
                    datei.A(10, knoten.bezeichnung);
                    if (knoten.wasserstand.HasValue)
                    {
                        datei.F(8, 3, knoten.wasserstand.Value);
                    }
                    else
                    {
                        datei.X(8);
                    }

                    datei.X(1);
                    // Shaft master data is matched by exact label; without a match or without a
                    // level, the code field stays blank.
                    StammdatenKnoten stammKnoten = m_lstStammKnoten.Find(
                        delegate(StammdatenKnoten y)
                        {
                            return y.bezeichnung.Equals(knoten.bezeichnung);
                        });
                    if (stammKnoten != null && knoten.wasserstand.HasValue)
                    {
                        // A level below the crown (or below the invert if no crown height is
                        // given) gives 1, below ground gives 2, otherwise 3. With crown 101.2 and
                        // ground 103.0, levels 100.8, 102.0 and 103.0 give 1, 2 and 3.
                        if (knoten.wasserstand.Value < (stammKnoten.scheitelhoehe ?? stammKnoten.sohlhoehe))
                        {
                            datei.I(1, 1);
                        }
                        else if (knoten.wasserstand.Value < stammKnoten.gelaendehoehe)
                        {
                            datei.I(1, 2);
                        }
                        else // Flutungsfall
                        {
                            datei.I(1, 3);
                        }
                    }
                    else
                    {
                        datei.X(1);
                    }

                    datei.NextLine();
                }
            }

            if (daten.listeKanten.Count > 0)
            {
                foreach (MaxDatenKante daten_kante in daten.listeKanten.Values)
                {
                    // Special structures get no EH records.
                    if (!daten_kante.istSonderbauwerk)
                    {
                        WriteHaltungRec1(daten_kante);
                        WriteHaltungRec2(daten_kante);
                    }
                }
            }
        }

        /// <summary>
        /// First EH record: roughness, full-flow and dry-weather flow and velocity, dry-weather
        /// levels at both ends, then maximum flow and velocity. Values come from the element's data
        /// object when present, otherwise from master data found by label; if neither exists, the
        /// fields are blank.
        /// </summary>
        protected void WriteHaltungRec1(MaxDatenKante kanteMax)
        {
            datei.A(2, "EH");
            datei.I(2, 1);
            datei.A(10, kanteMax.bezeichnung);

            StammdatenElement elem = null;
            if (kanteMax.kante == null)
            {
                TrockenDatenKante tdk = m_lstTDK.Find(
                    delegate(TrockenDatenKante x)
                {
                    return x.bezeichnung.Equals(kanteMax.bezeichnung);
                });
                elem = m_lstStammElement.Find(
                    delegate(StammdatenElement y)
                {
                    return y.bezeichnung.Equals(kanteMax.bezeichnung);
                });
            }

            // Non-pipe objects get 32 blanks, the combined width 8+7+5+7+5 of the five fields.
            if (kanteMax.kante != null)
            {
                if (kanteMax.kante is RohrDO)
                {
                    RohrDO kante = kanteMax.kante as RohrDO;
                    datei.F(8, 4, kante.Rauigkeitsbeiwert);
                    // Missing full-flow values are written as 0.
                    datei.F(7, 3, kante.DurchflussVollfuellung ?? 0.0);
                    datei.F(5, 2, kante.GeschwindigkeitVollfuellung ?? 0.0);
                    datei.F(7, 3, kante.DurchflussTrocken);
                    datei.F(5, 2, kante.GeschwindigkeitTrocken);
                }
                else
                {
                    datei.X(32);
                }
            }
            else if (elem != null)
            {
                datei.F(8, 4, elem.rauigkeitsbeiwert);
                datei.F(7, 3, elem.qVoll);
                datei.F(5, 2, elem.vVoll);
                datei.F(7, 3, elem.qTrocken);
                datei.F(5, 2, elem.vTrocken);
            }
            else
            {
                datei.X(32);
            }

            // Dry-weather levels of the upper and lower shaft, each 8 wide and followed by a
            // space; without any source, the 18 characters are blank.
            if (kanteMax.kante != null)
            {
                if (kanteMax.kante.SchachtObenRef != null)
                {
                    datei.F(8, 3, kanteMax.kante.SchachtObenRef.WasserstandTrocken ?? 0.0);
                }
                else
                {
                    datei.X(8);
                }

                datei.X(1);
                if (kanteMax.kante.SchachtUntenRef != null)
                {
                    datei.F(8, 3, kanteMax.kante.SchachtUntenRef.WasserstandTrocken ?? 0.0);
                }
                else
                {
                    datei.X(8);
                }

                datei.X(1);
            }
            else if (elem != null)
            {
                // Shafts are matched to the element's upper and lower shaft labels by string
                // equality.
                StammdatenKnoten knoten = m_lstStammKnoten.Find(
                    delegate(StammdatenKnoten z)
                {
                    return z.bezeichnung == elem.schachtOben;
                });
                if (knoten != null)
                {
                    datei.F(8, 3, knoten.hTrocken);
                }
                else
                {
                    datei.X(8);
                }

                datei.X(1);
                knoten = m_lstStammKnoten.Find(
                    delegate(StammdatenKnoten z)
                {
                    return z.bezeichnung == elem.schachtUnten;
                });
                if (knoten != null)
                {
                    datei.F(8, 3, knoten.hTrocken);
                }
                else
                {
                    datei.X(8);
                }

                datei.X(1);
            }
            else
            {
                datei.X(18);
            }

            // Maximum flow and velocity are written on every path.
            datei.F(7, 3, kanteMax.durchfluss);
            datei.X(1);
            datei.F(5, 2, kanteMax.geschwindigkeit);

            datei.NextLine();
        }

        /// <summary>
        /// Second EH record: maximum levels at both ends, utilisation in percent, and a
        /// one-character flow-type code.
        /// </summary>
        protected void WriteHaltungRec2(MaxDatenKante kanteMax)
        {
            datei.A(2, "EH");
            datei.I(2, 2);
            datei.A(10, kanteMax.bezeichnung);

            datei.F(8, 3, kanteMax.wasserstandOben);
            datei.F(8, 3, kanteMax.wasserstandUnten);

            StammdatenElement elem = null;
            if (kanteMax.kante == null)
            {
                elem = m_lstStammElement.Find(
                    delegate(StammdatenElement y)
                {
                    return y.bezeichnung.Equals(kanteMax.bezeichnung);
                });
            }

            if (!kanteMax.istSonderbauwerk)
            {
                if (kanteMax.kante != null)
                {
                    RohrDO kante = kanteMax.kante as RohrDO;
                    if (kante != null && kante.DurchflussVollfuellung.HasValue)
                    {
                        double auslastung = 0;
                        if (kante.DurchflussVollfuellung.Value > 0)
                        {
                            // Utilisation is |max flow / full flow| × 100: 0.45 over 0.3 gives
                            // 150.0; a full flow of 0 leaves it at 0.
                            auslastung = Math.Abs(kanteMax.durchfluss / kante.DurchflussVollfuellung.Value * 100);
                        }

                        // Capped at 999.9, the largest value that fits five characters with one
                        // decimal, so 1333.3 becomes 999.9.
                        datei.F(5, 1, auslastung > 999.9 ? 999.9 : auslastung);
                    }
                    else
                    {
                        datei.X(5);
                    }
                }
                else
                {
                    // On the master-data path, a missing element or a full flow of 0 or less
                    // leaves the field blank instead of writing 0.
                    if (elem != null && elem.qVoll > 0)
                    {
                        double auslastung = Math.Abs(kanteMax.durchfluss / elem.qVoll * 100);
                        datei.F(5, 1, auslastung > 999.9 ? 999.9 : auslastung);
                    }
                    else
                    {
                        datei.X(5);
                    }
                }
            }
            else
            {
                // Auslastung ist für SW nicht definiert
                datei.X(5);
            }

            // Kennziffer (Strömungsart)
            try
            {
                // A null result yields an empty string for the one-character field.
                int? kennziffer = GetAuslKennziffer(kanteMax, elem, m_lstStammKnoten);
                datei.A(1, kennziffer != null ? kennziffer.Value.ToString() : "");
            }
            catch
            {
                // Passiert z.B. falls Bauwerke angeharkt sind. Dann könnten z.B. Kenngrößenkennungen im Ergebnis sein, die im Stammdatenblatt noch gar
                // nicht vorhanden sind, so dass ihnen hier dann auch keine Kennung zugeordnet wird. Sowas wird dann übersprungen.
                // Kann zwar vorher geprüft werden, allerdings nur unter größerem Aufwand, das hier ist der einfachste Weg.
            }

            datei.NextLine();
        }

        public override void Close()
        {
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
        }

        /// <summary>
        /// Only kept for the lookups in Bilanz; nothing is written here.
        /// </summary>
        public void StammdatenElement(List<StammdatenElement> liste)
        {
            m_lstStammElement = liste;
        }

        public void StammdatenKnoten(List<StammdatenKnoten> liste)
        {
            m_lstStammKnoten = liste;
        }

        public void TrockenwetterElement(List<TrockenDatenKante> liste)
        {
            m_lstTDK = liste;
        }

        /// <summary>
        /// Dry-weather shaft data are not written in this format.
        /// </summary>
        public void TrockenwetterKnoten(List<TrockenDatenKnoten> liste)
        {
        }

        /// <summary>
        /// No time series are written in this format.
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

        #endregion
    }
}
