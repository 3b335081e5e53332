/*
 * Imports storage structures from an ISYBAU XML document. Read first takes master data nodes of
 * type Bauwerk whose Bauwerkstyp is Becken or Pumpwerk. Each becomes a SpeicherschachtDO when a
 * hydraulic Speicherbauwerk of the same name exists or no hydraulic collection is set; otherwise
 * it becomes a fictitious SchachtDO. Names handled in that pass go into m_StillImported, and the
 * later pass over hydraulic Speicherbauwerk objects skips them. Both paths feed
 * ImportSpeicherHydraulikdaten, which turns the volume curve into a table of levels and volume per
 * unit height.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Business.Framework;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Klasse zum Einlesen von Speicherschächten
    /// </summary>
    internal class ReaderSpeicher : ReaderKnoten
    {

        /// <summary>
        /// Namenliste der schon eingelesenen Bauwerke
        /// </summary>
        private List<string> m_StillImported;

        #region Öffentliche Schnittstelle

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ReaderSpeicher"/>-Klasse
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="nsMan"></param>
        /// <param name="system"></param>
        /// <param name="strStammdaten"></param>
        /// <param name="strHydraulikdaten"></param>
        public ReaderSpeicher(XmlDocument doc, XmlNamespaceManager nsMan,
           EvdaniaSystem system, string strStammdaten, string strHydraulikdaten)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
            m_StillImported = new List<string>();
        }

        /// <summary>
        /// Einlesen der Speicherbauwerke aus den ATA's im Stamm- und Hydraulikdatenkollektiv
        /// </summary>
        public override void Read()
        {
            XmlNode STARootnode = m_doc.SelectSingleNode("/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='"
               + m_strStammdaten + "']", m_nsMan);

            // Without a matching master data collection, the hydraulic pass is skipped as well.
            if (STARootnode == null) return;

            //Nur Becken und Pumpwerke werden als Speicherbauwerk eingelesen
            foreach (XmlNode nodATA in STARootnode.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart="
              + Enums.ToStr(Objektart.Knoten) + "]/def:Knoten[def:KnotenTyp="
              + Enums.ToStr(KnotenTyp.Bauwerk) + "]", m_nsMan))
            {
                XmlNode nodBauwerkTyp = nodATA.SelectSingleNode("./def:Bauwerk/def:Bauwerkstyp", m_nsMan);
                if (nodBauwerkTyp != null)
                {
                    // The text must be an integer or Int32.Parse throws; any integer is cast, and
                    // only Becken and Pumpwerk pass the filter below.
                    Bauwerkstyp bwtyp = (Bauwerkstyp)Int32.Parse(nodBauwerkTyp.InnerText);
                    if (bwtyp == Bauwerkstyp.Becken ||
                      bwtyp == Bauwerkstyp.Pumpwerk)
                        ImportSpeicherBauwerk(nodATA.ParentNode, bwtyp);
                }
            }
            #region HydraulikDaten

            // Only the empty string ends the import here; a null identifier does not equal
            // String.Empty and continues.
            if (m_strHydraulikdaten == String.Empty) return;

            foreach (XmlNode nodHO in GetHydraulikObjecte(HydrObjectTyp.Speicherbauwerk))
            {
                ImportSpeicher(nodHO);
            }
            #endregion
        }

        /// <summary>
        /// Importiert die Werte aus der Volumenkennlinie in ein zuvor angelegtes Speicherbauwerk. Falls das Speicherbauwerk nicht vorher angelegt wurde, wird es angelegt.
        /// </summary>
        /// <param name="nodHO"></param>
        private void ImportSpeicher(XmlNode nodHO)
        {
            XmlNode nodName = nodHO.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
            // Hydraulic objects without an Objektbezeichnung are skipped.
            if (nodName == null) return;

            // Wenn schon aus Stamm importiert: nicht mehr mit den Hydrdaten aus dem vorhandenen Bauwerk gefuellt
            if (m_StillImported.Where(n => n == nodName.InnerText).ToList().Count > 0) return;

            // Three cases follow: with no node of that name a storage object is fetched by name,
            // an existing storage object is reused, and any other node is converted to
            // SpeicherschachtDO.
            KnotenDO cKnoten =
              m_system.GetByName<KnotenDO>(nodName.InnerText, false);
            SpeicherschachtDO cPS = null;
            if (cKnoten == null)
            {
                cPS = m_system.GetByName<SpeicherschachtDO>(nodName.InnerText, true);
            }
            else if (cKnoten is SpeicherschachtDO)
            {
                // Knoten existiert schon als Speicher
                cPS = (SpeicherschachtDO)cKnoten;
            }
            else
            {
                // soll zu Speicher werden:
                cPS = cKnoten.Convert<SpeicherschachtDO>();
            }

            ImportSpeicherHydraulikdaten(cPS, nodHO);
        }

        /// <summary>
        /// Importiert Speicherbauwerk aus dem Stammdatenkollektiv einlesen
        /// </summary>
        /// <param name="nodATA"></param>
        /// <param name="bwtyp"></param>
        private void ImportSpeicherBauwerk(XmlNode nodATA, Bauwerkstyp bwtyp)
        {
            XmlNode nodName = nodATA.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
            if (nodName == null) return;

            // für den Fall, dass das bauwerk im hydraulikdatenkollektiv auftaucht,
            // aber hier mit anderem Namen ausgewiesen ist
            m_StillImported.Add(nodName.InnerText);

            // The name is recorded before any branch, so even a structure that ends up as a plain
            // manhole keeps the hydraulic pass from handling that name again.
            KnotenDO cKnoten =
              m_system.GetByName<KnotenDO>(nodName.InnerText, false);

            XmlNode nodHO = GetHydraulikObject(nodName.InnerText, HydrObjectTyp.Speicherbauwerk);
            SpeicherschachtDO cPS = null;
            // With a hydraulic collection set, a structure becomes a storage object only if a
            // hydraulic object of the same name exists; without a collection, every Becken or
            // Pumpwerk does, just without volume data.
            if (nodHO != null ||
              m_strHydraulikdaten==String.Empty)
            {
                if (cKnoten == null)
                {
                    cPS = m_system.GetByName<SpeicherschachtDO>(nodName.InnerText, true);
                }
                else if (cKnoten is SpeicherschachtDO)
                {
                    // Knoten existiert schon als Speicher
                    cPS = (SpeicherschachtDO)cKnoten;
                }
                else
                {
                    // soll zu Speicher werden:
                    cPS = cKnoten.Convert<SpeicherschachtDO>();
                }
                // cKnoten now refers to the storage object, so the base data, geometry and
                // environment imports below fill it rather than the node from before the
                // conversion.
                cKnoten = cPS;
            }
            else
            {
                // kein zugehöriges HO vorhanden = als Schacht anlegen

                if (cKnoten == null)
                {
                    // An existing node of another kind is kept as it is and only marked; it is not
                    // converted to a manhole.
                    cKnoten = m_system.GetByName<SchachtDO>(nodName.InnerText, true);
                }

                cKnoten.Planungsstatus = Evdania.Extran.Simulation.EPlanungsstatus.GEAENDERT;
                cKnoten.Kommentar = String.Format(Properties.Resources.FiktiveSchachtAusIsy2006Import, Enums.ToStr(bwtyp));
                m_system.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Information, "", "",
                    String.Format(Properties.Resources.BauwerkImportAsSchachtFiktiv, cKnoten.Name, Enums.ToStr(bwtyp)));
            }

            ImportATAnlageRoot(nodATA, cKnoten);

            ImportKnotenGeometrie(nodATA, cKnoten);

            ImportATAnlageUmweltparameter(nodATA, cKnoten);

            // cPS is null on the manhole branch and nodHO is null without a hydraulic object, so
            // volume data is read only for storage objects that have both.
            if (nodHO != null && cPS != null)
                ImportSpeicherHydraulikdaten(cPS, nodHO);

        }

        /// <summary>
        /// Importiert die Volumenkennlinie und den Anfangswasserstand aus einem Speicherbauwerk.
        /// </summary>
        /// <param name="speicher"></param>
        /// <param name="nodHO"></param>
        private void ImportSpeicherHydraulikdaten(SpeicherschachtDO speicher, XmlNode nodHO)
        {
            XmlNode nodSpeicher = nodHO.SelectSingleNode("./def:Speicherbauwerk", m_nsMan);
            // A missing Speicherbauwerk or Volumenkennlinie element leaves the storage object's
            // type and table unchanged.
            if (nodSpeicher == null) return;

            XmlNode nodVollkennlinie = nodSpeicher.SelectSingleNode("./def:Volumenkennlinie", m_nsMan);
            if (nodVollkennlinie == null) return;

            speicher.Typ = ESpeicherschacht.Tabellarisch;

            XmlNodeList nodWVDWList = nodVollkennlinie.SelectNodes("./def:Werte", m_nsMan);

            // The arrays are sized to all Werte entries; an entry lacking Wasserstand or Volumen
            // keeps zeros at its index because idx still advances, so later points stay at their
            // positions.
            double[] volume = new double[nodWVDWList.Count];
            double[] level = new double[nodWVDWList.Count];
            int idx = 0;
            double dMaxWS = Double.MinValue;
            foreach (XmlNode nodWVDW in nodWVDWList)
            {
                XmlNode nodWasserspiegel = nodWVDW.SelectSingleNode("./def:Wasserstand", m_nsMan);
                XmlNode nodVolumen = nodWVDW.SelectSingleNode("./def:Volumen", m_nsMan);


                if (nodWasserspiegel != null && nodVolumen != null)
                {
                    volume[idx] = Double.Parse(nodVolumen.InnerText, m_ni);
                    // Levels are stored relative to the invert; with a Sohlhoehe of 100.0, a
                    // Wasserstand of 100.5 becomes 0.5.
                    level[idx] = Double.Parse(nodWasserspiegel.InnerText, m_ni) - speicher.Sohlhoehe;
                    // dMaxWS tracks the highest relative level; for example, 2.5 above an invert
                    // of 100.0 makes HoeheVollfuellung 102.5.
                    dMaxWS = Math.Max(level[idx], dMaxWS);
                }
                idx++;
            }

            // Clearing an existing table makes a repeated import replace the rows instead of
            // appending to them.
            if (speicher.Tabelle == null)
                speicher.Tabelle = new Basestructures.FullyObservableCollection<Basestructures.EvdaniaKeyValuePair<double, double>>();
            else
                speicher.Tabelle.Clear();

            //Vollfüllungshöhe aus dem maximalen Wasserstand der Kennlinie
            speicher.HoeheVollfuellung = dMaxWS + speicher.Sohlhoehe;

            // Each row pairs a relative level with the volume per unit height of the segment below
            // it; fewer than two points add no rows.
            for (int i = 1; i < nodWVDWList.Count; i++)
            {
                if (i == 1)
                {
                    // If the first point lies above the invert, its volume is spread evenly from
                    // the invert up to it, giving two rows with volume[0]/level[0], one at level 0
                    // and one at the first level.
                    if (level[i - 1] > 0)
                    {
                        double dVal = volume[i - 1] / level[i - 1]; //Volumen bei waagrechter Tangente in den Kurvenverlauf einfügen, OBERSTER 1. Punkt
                        speicher.Tabelle.Add(new Basestructures.EvdaniaKeyValuePair<double, double>(0, Math.Round(dVal, 3)));
                        speicher.Tabelle.Add(new Basestructures.EvdaniaKeyValuePair<double, double>(Math.Round(level[i - 1], 3), Math.Round(dVal, 3)));
                    }
                    else
                    {
                        // Otherwise the slope of the first segment is also used at level 0, unless
                        // the first two levels are equal.
                        double dl = level[i] - level[i - 1];
                        if (dl != 0)
                        {
                            double dVal = (volume[i] - volume[i - 1]) / dl; //echte TG 
                            speicher.Tabelle.Add(new Basestructures.EvdaniaKeyValuePair<double, double>(0, Math.Round(dVal, 3)));
                        }
                    }
                }
                // Worked example: the points (0.5, 10), (1.5, 40) and (2.5, 90) give the rows (0,
                // 20), (0.5, 20), (1.5, 30) and (2.5, 50), all rounded to three decimals.
                double dl2 = level[i] - level[i - 1];
                // Equal consecutive levels add no row, which avoids a division by zero.
                if (dl2 != 0)
                {
                    double dVal = (volume[i] - volume[i - 1]) / dl2; //Anstieg der echten TG
                    speicher.Tabelle.Add(new Basestructures.EvdaniaKeyValuePair<double, double>(Math.Round(level[i], 3), Math.Round(dVal, 3)));
                }
            }

            //Anfangswasserstand
            XmlNode nodAnf = nodSpeicher.SelectSingleNode("./def:Anfangsvolumen", m_nsMan);
            if (nodAnf != null)
            {
                // The initial volume is parsed with m_ni and passed to CalcAnfangswasserstand
                // together with the storage object whose table was just built.
                double dAnfVol = Double.Parse(nodAnf.InnerText, m_ni);
                CalcAnfangswasserstand(speicher, dAnfVol);
            }
        }
        #endregion

    }
}
