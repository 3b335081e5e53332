/*
 * Reads pipe-like edges of KantenTyp Haltung, Gerinne and Rinne from a master data collective of
 * an ISYBAU XML document into RohrDO objects. When a hydraulic key is set, it then overlays values
 * from the hydraulic data collective. Read finds the collective and calls ImportRohr for each
 * edge; ImportRohr fills manholes, root data, polyline, length, profile and material, and records
 * the pipe in rohrListe. Flaechenberechnung and ReadSystembelastungen are separate public steps:
 * the first works only on pipes collected by an earlier Read, and the second looks pipes up by
 * name and adds dry-weather and rain inflows as single dischargers.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Calculation;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjects.ExtranTypes.Constants;
using Evdania.Extran.Data.DataObjects.Topology;
using Evdania.Extran.Data.DataObjects.Validation;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Simulation;
using Evdania.Gis.Base;
using Evdania.IO;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Evdania.Extran.IsybauXML
{
    internal class ReaderHaltung : ReaderKante
    {
        /// <summary>
        /// When set, ImportProfil uses ProfilID as the profile number itself instead of mapping
        /// Profilart.
        /// </summary>
        private bool m_bKeepProfilNr;
        /// <summary>
        /// When set, the minimum real width and height from ProfilmassReal replace the nominal
        /// profile size of closed profiles.
        /// </summary>
        private bool m_bRealeProfilgeometrien;

        public ReaderHaltung(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, string strStammdaten, string strHydraulikdaten, bool bKeepProfilNr, bool realeProfilgeometrien)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
            m_bKeepProfilNr = bKeepProfilNr;
            m_bRealeProfilgeometrien = realeProfilgeometrien;
        }

        /// <summary>
        /// Holds every pipe returned by the lookup in ImportRohr. Being a HashSet, a pipe whose
        /// name appears twice is kept once. It stays empty until Read has run.
        /// </summary>
        private HashSet<RohrDO> rohrListe = new HashSet<RohrDO>();

        /// <summary>
        /// Call after Read. Recomputes the total area of each collected pipe, and copies it into
        /// Einzugsgebiet only where a sub-catchment is linked; other pipes keep their
        /// Einzugsgebiet.
        /// </summary>
        public void Flaechenberechnung()
        {
            foreach (var rohr in rohrListe)
            {
                rohr.BerechneGesamtflaeche();
                if (rohr.TeileinzugsgebietRef != null)
                {
                    rohr.Einzugsgebiet = rohr.Gesamtflaeche;
                }
            }
        }

        public override void Read()
        {
            // Alle Kanten
            XmlNode nodStammdaten = m_doc.SelectSingleNode("/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='" + m_strStammdaten + "']", m_nsMan);
            // The Kennung is inserted into the XPath as given. If no collective matches, no edge
            // is imported and no Leitung warning is raised.
            if (nodStammdaten == null) return;

            // Haltung edges come first, then Gerinne, then Rinne. The query selects the Kante
            // child, so its parent AbwassertechnischeAnlage is what gets passed on.
            foreach (XmlNode nodHaltung in nodStammdaten.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart=" + Enums.ToStr(Objektart.Kante)
                + "]/def:Kante[def:KantenTyp=" + Enums.ToStr(KantenTyp.Haltung) + "]", m_nsMan))
            {
                ImportRohr(nodHaltung.ParentNode);
            }
            foreach (XmlNode nodHaltung in nodStammdaten.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart=" + Enums.ToStr(Objektart.Kante)
                + "]/def:Kante[def:KantenTyp=" + Enums.ToStr(KantenTyp.Gerinne) + "]", m_nsMan))
            {
                ImportRohr(nodHaltung.ParentNode);
            }
            foreach (XmlNode nodHaltung in nodStammdaten.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart=" + Enums.ToStr(Objektart.Kante)
                + "]/def:Kante[def:KantenTyp=" + Enums.ToStr(KantenTyp.Rinne) + "]", m_nsMan))
            {
                ImportRohr(nodHaltung.ParentNode);
            }
            // Leitung edges are only counted: one warning covers any number of them, and none is
            // imported.
            if (nodStammdaten.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart=" + Enums.ToStr(Objektart.Kante)
                + "]/def:Kante[def:KantenTyp=" + Enums.ToStr(KantenTyp.Leitung) + "]", m_nsMan).Count > 0)
            {
                m_system.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Warning, "", "", Resources.LeitungenVorhanden, "Import");
            }
        }

        private void ImportRohr(XmlNode nodATA)
        {
            XmlNode nod;

            nod = nodATA.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
            // An installation without Objektbezeichnung is skipped entirely, because the name is
            // the key for every later lookup.
            if (nod == null) return;
            string name = nod.InnerText;
            // This lookup passes true, unlike the lookups in the hydraulic and load steps of this
            // class, which pass false and check for null.
            RohrDO rohr = m_system.GetByName<RohrDO>(name, true);
            rohrListe.Add(rohr);

            // The order matters. The Kante children read below can overwrite values set in these
            // steps. ImportHydraulikdaten runs last, so its Berechnungslaenge replaces the
            // master-data length, and it can read the Sonderprofilbezeichnung that ImportProfil
            // stored.
            ReadSchaechte(nodATA, rohr);
            ImportATAnlageRoot(nodATA, rohr);
            ImportGeometrie(nodATA, rohr);
            ImportHaltungUndLaenge(nodATA, rohr);
            ImportATAnlageUmweltparameter(nodATA, rohr);

            // A missing street leaves any existing StrasseRef untouched.
            StrasseDO strasse = GetStrasseFromATAnlageLage(nodATA);
            if (strasse != null)
                rohr.StrasseRef = strasse;

            // Children are matched by element name and unknown elements are ignored. A material
            // text that Enum.Parse rejects (the comparison ignores case) becomes Unbekannt.
            foreach (XmlNode child in nodATA.SelectSingleNode("./def:Kante", m_nsMan).ChildNodes)
            {
                switch (child.Name)
                {
                    case "SohlhoeheZulauf":
                        rohr.SohlhoeheOben = double.Parse(child.InnerText, m_ni);
                        break;
                    case "SohlhoeheAblauf":
                        rohr.SohlhoeheUnten = double.Parse(child.InnerText, m_ni);
                        break;
                    case "Material":
                        try
                        {
                            rohr.Materialart = (EMaterialart)Enum.Parse(typeof(EMaterialart), child.InnerText, true);
                        }
                        catch
                        {
                            rohr.Materialart = EMaterialart.Unbekannt;
                        }
                        break;
                    case "Profil":
                        ImportProfil(child, rohr, nodATA);
                        break;
                }
            }

            if (m_strHydraulikdaten != string.Empty)
                ImportHydraulikdaten(rohr);
        }

        private void ImportHydraulikdaten(RohrDO rohr)
        {
            // A Haltung hydraulic object is tried first. A Gerinne object with the same name is
            // looked up only when no Haltung object exists.
            XmlNode nodHydro = GetHydraulikObject(rohr.Name, HydrObjectTyp.Haltung);
            if (nodHydro != null)
            {
                XmlNode nod;

                // DMPLaenge
                XmlNode nodHaltung = nodHydro.SelectSingleNode("./def:Haltung", m_nsMan);
                if (nodHaltung != null)
                {
                    nod = nodHaltung.SelectSingleNode("./def:Berechnungslaenge", m_nsMan);
                    if (nod != null)
                        rohr.Laenge = double.Parse(nod.InnerText, m_ni);
                    // The approach decides which coefficient is read: Prandtl takes Kb, and any
                    // other value takes Kst. The Prandtl flag is set even when the chosen
                    // coefficient is absent, in which case the old Rauigkeitsbeiwert stays.
                    nod = nodHaltung.SelectSingleNode("./def:Rauigkeitsansatz", m_nsMan);
                    if (nod != null)
                    {
                        Rauigkeitsansatz ansatz = (Rauigkeitsansatz)int.Parse(nod.InnerText);
                        if (ansatz == Rauigkeitsansatz.Prandtl)
                        {
                            XmlNode nodKb = nodHaltung.SelectSingleNode("./def:RauigkeitsbeiwertKb", m_nsMan);
                            if (nodKb != null)
                            {
                                rohr.Rauigkeitsbeiwert = double.Parse(nodKb.InnerText, m_ni);
                            }
                        }
                        else
                        {
                            XmlNode nodKst = nodHaltung.SelectSingleNode("./def:RauigkeitsbeiwertKst", m_nsMan);
                            if (nodKst != null)
                            {
                                rohr.Rauigkeitsbeiwert = double.Parse(nodKst.InnerText, m_ni);
                            }
                        }
                        rohr.Rauigkeitsansatz = (ansatz == Rauigkeitsansatz.Prandtl);
                    }
                    XmlNode nodKanalart = nodHaltung.SelectSingleNode("./def:KanalartA110", m_nsMan);
                    int kanalart;
                    // Only Transportkanal and the throttle/pressure-line kind set
                    // Transporthaltung. Other or unparsable kinds leave it as it was; it is never
                    // reset to false here.
                    if (nodKanalart != null
                        && int.TryParse(nodKanalart.InnerText, out kanalart))
                    {
                        KanalartA110Isy kanalart2 = (KanalartA110Isy)kanalart;
                        if (kanalart2 == KanalartA110Isy.Transportkanal ||
                                    kanalart2 == KanalartA110Isy.DrosselRelingstreckenDruckrohrleitung)
                        {
                            rohr.Transporthaltung = true;
                        }
                    }
                }
            }
            else
            {
                nodHydro = GetHydraulikObject(rohr.Name, HydrObjectTyp.Gerinne);
                if (nodHydro != null)
                {
                    XmlNode nodGerinne = nodHydro.SelectSingleNode("./def:Gerinne", m_nsMan);
                    if (nodGerinne != null)
                    {
                        // The open special profile is found by the name that ImportProfil stored.
                        // Rauigkeitsbeiwert1 goes to the channel, and Rauigkeitsbeiwert2 goes to
                        // both banks. Any parse failure ends this block silently, so a bad first
                        // value also skips the second.
                        rohr.Profiltyp = EProfiltyp.Sonderprofil_neu;
                        if (!string.IsNullOrEmpty(rohr.Sonderprofilbezeichnung))
                        {
                            OffenesSonderprofilDO sonderProfil = m_system.GetByName<OffenesSonderprofilDO>(rohr.Sonderprofilbezeichnung, false);
                            if (sonderProfil != null)
                            {
                                try
                                {
                                    XmlNode nodRauigkeitsbeiwert1 = nodGerinne.SelectSingleNode("./def:Rauigkeitsbeiwert1", m_nsMan);
                                    if (nodRauigkeitsbeiwert1 != null)
                                    {
                                        sonderProfil.NKanal = double.Parse(nodRauigkeitsbeiwert1.InnerText, m_ni);
                                    }
                                    XmlNode nodRauigkeitsbeiwert2 = nodGerinne.SelectSingleNode("./def:Rauigkeitsbeiwert2", m_nsMan);
                                    if (nodRauigkeitsbeiwert2 != null)
                                    {
                                        sonderProfil.NRechts = sonderProfil.NLinks = double.Parse(nodRauigkeitsbeiwert2.InnerText, m_ni);
                                    }
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
        }

        private void ImportProfil(XmlNode nodProfil, RohrDO rohr, XmlNode nodATA)
        {
            // Open channels (Gerinne, Rinne) are handled first and return early. Neither the
            // ProfilID mapping nor the real geometry is applied to them.
            XmlNode nodid = nodProfil.SelectSingleNode("./def:ProfilID", m_nsMan);
            XmlNode nodpa = nodProfil.SelectSingleNode("./def:Profilart", m_nsMan);

            XmlNode nod = nodATA.SelectSingleNode("./def:Kante/def:KantenTyp", m_nsMan);
            if (nod != null)
            {
                KantenTyp typKante = (KantenTyp)int.Parse(nod.InnerText);
                if (typKante == KantenTyp.Gerinne || typKante == KantenTyp.Rinne)
                {
                    rohr.Profiltyp = EProfiltyp.Sonderprofil_neu;
                    if (nodid != null)
                    {
                        rohr.Sonderprofilbezeichnung = nodid.InnerText; // offenes Sonderprofil
                    }
                    XmlNode nodex = nodProfil.SelectSingleNode("./def:Profilhoehe", m_nsMan);
                    if (nodex != null)
                    {
                        // Height goes to Geometrie1MM and width to Geometrie2MM, both parsed as
                        // integers.
                        rohr.Geometrie1MM = int.Parse(nodex.InnerText);
                    }
                    nodex = nodProfil.SelectSingleNode("./def:Profilbreite", m_nsMan);
                    if (nodex != null)
                    {
                        rohr.Geometrie2MM = int.Parse(nodex.InnerText);
                    }
                    return;
                }
            }
            // With m_bKeepProfilNr the number is used directly. Numbers below 67, and 900 or 901,
            // are cast to EProfiltyp: for example, 5 gives (EProfiltyp)5. Any other number of 67
            // or more becomes a Sonderprofil named by the text, so 70 gives the name "70".
            if (nodid != null)
            {
                if (m_bKeepProfilNr)
                {
                    int profilNr = int.Parse(nodid.InnerText);
                    if (profilNr >= 67 && profilNr != 900 && profilNr != 901)
                    {
                        rohr.Sonderprofilbezeichnung = nodid.InnerText;
                        rohr.Profiltyp = EProfiltyp.Sonderprofil;
                    }
                    else
                    {
                        rohr.Profiltyp = (EProfiltyp)profilNr;
                    }
                }
                else
                {
                    // Otherwise Profilart decides. A missing or non-integer Profilart counts as
                    // andereProfilart, which stores ProfilID only as a special profile name and
                    // leaves Profiltyp as it was.
                    IsyProfilArt profilart = IsyProfilArt.andereProfilart;
                    int iProfilart;
                    if (nodpa != null
                        && int.TryParse(nodpa.InnerText, out iProfilart))
                    {
                        profilart = (IsyProfilArt)iProfilart;
                    }
                    if (profilart == IsyProfilArt.andereProfilart)
                    {
                        rohr.Sonderprofilbezeichnung = nodid.InnerText;
                    }
                    else
                    {
                        rohr.Profiltyp = Enums.GetProfilTypHe(profilart);
                    }
                }
            }
            else
            {
                // Without a ProfilID, only a parseable Profilart sets the type; otherwise the type
                // is unchanged.
                int iProfilart;
                if (nodpa != null
                    && int.TryParse(nodpa.InnerText, out iProfilart))
                {
                    rohr.Profiltyp = Enums.GetProfilTypHe((IsyProfilArt)iProfilart);
                }
            }
            // Nominal height and width are read for every closed profile, and the real minimum
            // sizes below may replace them.
            XmlNode nodw = nodProfil.SelectSingleNode("./def:Profilhoehe", m_nsMan);
            if (nodw != null)
            {
                rohr.Geometrie1MM = int.Parse(nodw.InnerText);
            }
            nodw = nodProfil.SelectSingleNode("./def:Profilbreite", m_nsMan);
            if (nodw != null)
            {
                rohr.Geometrie2MM = int.Parse(nodw.InnerText);
            }

            //CR 4907 Einlesen realen Profiltyp
            if (m_bRealeProfilgeometrien)
            {
                int? breite;
                int? hoehe;
                RealeProfilgeometrien(nodProfil, out breite, out hoehe);
                // Only the dimensions actually found override the nominal ones; a missing real
                // width keeps the nominal width.
                if (breite.HasValue)
                {
                    rohr.Geometrie2MM = breite.Value;
                }
                if (hoehe.HasValue)
                {
                    rohr.Geometrie1MM = hoehe.Value;
                }
            }
        }

        private void RealeProfilgeometrien(XmlNode nodProfil, out int? breite, out int? hoehe)
        {
            breite = null;
            hoehe = null;

            // Any exception is swallowed, so a value parsed before the failure is still returned.
            // For example, a readable width with an unparsable height returns the width only.
            try
            {
                if (m_bRealeProfilgeometrien)
                {
                    XmlNode nodProfilMass = nodProfil.SelectSingleNode("./def:ProfilmassReal", m_nsMan);
                    if (nodProfilMass != null)
                    {
                        XmlNode nodeProfilbreiteReal = nodProfilMass.SelectSingleNode("./def:ProfilbreiteRealMin", m_nsMan);
                        if (nodeProfilbreiteReal != null)
                        {
                            breite = int.Parse(nodeProfilbreiteReal.InnerText);
                        }
                        XmlNode nodeProfilhoeheReal = nodProfilMass.SelectSingleNode("./def:ProfilhoeheRealMin", m_nsMan);
                        if (nodeProfilhoeheReal != null)
                        {
                            hoehe = int.Parse(nodeProfilhoeheReal.InnerText);
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        private void ImportHaltungUndLaenge(XmlNode nodATA, RohrDO rohr)
        {
            XmlNode nodHaltung = nodATA.SelectSingleNode("./def:Kante/def:Haltung", m_nsMan);
            XmlNode nodLaenge = nodATA.SelectSingleNode("./def:Kante/def:Laenge", m_nsMan);

            // Kante/Laenge takes precedence and DMPLaenge under Haltung is the fallback. With
            // neither present, the length stays unchanged.
            if (nodLaenge != null)
            {
                rohr.Laenge = double.Parse(nodLaenge.InnerText, m_ni);
            }
            else if (nodHaltung != null)
            {
                XmlNode nod = nodHaltung.SelectSingleNode("./def:DMPLaenge", m_nsMan);
                if (nod != null)
                    rohr.Laenge = double.Parse(nod.InnerText, m_ni);
            }
        }
        private void ImportGeometrie(XmlNode nodATA, RohrDO rohr)
        {
            // With fewer than two polygon edges, the pipe geometry is left unchanged.
            XmlNodeList xmlKanten = nodATA.SelectNodes("./def:Geometrie/def:Geometriedaten/def:Polygone/def:Polygon/def:Kante", m_nsMan);
            if (xmlKanten == null || xmlKanten.Count < 2)
                return;

            List<Coordinate> pts = new List<Coordinate>();
            XmlNode xmlKante, xmlStart, xmlEnde;

            // Each edge contributes its start point, and the last edge also contributes its end.
            // Three chained edges A–B, B–C, C–D therefore give A, B, C, D. Points with missing
            // coordinates are dropped, and the final end is added only if that edge has a Start.
            for (int i = 0; i < xmlKanten.Count; i++)
            {
                xmlKante = xmlKanten[i];
                if (xmlKante.Name != "Kante")
                {
                    continue;
                }
                xmlStart = xmlKante["Start"];
                if (xmlStart != null)
                {
                    Coordinate pt = GetCoordinate(xmlStart);
                    if (pt != null)
                    {
                        pts.Add(pt);
                    }

                    if (i == xmlKanten.Count - 1) //Letztes Element in Liste
                    {
                        xmlEnde = xmlKante["Ende"];
                        if (xmlEnde != null)
                        {
                            Coordinate ptEnde = GetCoordinate(xmlEnde);
                            if (ptEnde != null)
                            {
                                pts.Add(ptEnde);
                            }
                        }
                    }
                }
            }

            rohr.Geometry = GeometryUtils.CreateLineString(pts.ToArray());
        }

        private Coordinate GetCoordinate(XmlNode node)
        {
            // Rechtswert becomes X and Hochwert becomes Y. Both are parsed with the invariant
            // culture, so a decimal point is expected.
            XmlNode xmlRechtswert = node["Rechtswert"];
            XmlNode xmlHochwert = node["Hochwert"];
            if (xmlRechtswert == null || xmlRechtswert.InnerText == null
                || xmlHochwert == null || xmlHochwert.InnerText == null)
            {
                return null;
            }

            return new Coordinate
            {
                X = Convert.ToDouble(xmlRechtswert.InnerText, CultureInfo.InvariantCulture),
                Y = Convert.ToDouble(xmlHochwert.InnerText, CultureInfo.InvariantCulture)
            };
        }

        public void ReadSystembelastungen()
        {
            // Loads come from the first Einzeleinleiter list of the hydraulic collective. Each
            // entry for an existing pipe yields up to two single dischargers.
            XmlNode nodHydraulikdaten = m_doc.SelectSingleNode("/def:Identifikation/def:Datenkollektive/def:Hydraulikdatenkollektiv[def:Kennung='" + m_strHydraulikdaten + "']", m_nsMan);
            if (nodHydraulikdaten == null) return;

            XmlNode nodEinzeleinleiter = nodHydraulikdaten.SelectSingleNode("./def:Systembelastungen/def:Einleiterkollektive/def:Einleiterkollektiv/def:ListeEinzeleinleiter", m_nsMan);
            if (nodEinzeleinleiter == null) return;

            foreach (XmlNode nodHO in nodEinzeleinleiter.ChildNodes)
            {
                // Only entries whose HydObjektTyp is Haltung are used, and pipes not found by name
                // are skipped.
                if (int.Parse(nodHO.SelectSingleNode("./def:HydraulikObjekt/def:HydObjektTyp", m_nsMan).InnerText) == (int)HydrObjectTyp.Haltung)
                {
                    string name = nodHO.SelectSingleNode("./def:HydraulikObjekt/def:Objektbezeichnung", m_nsMan).InnerText;
                    RohrDO rohr = m_system.GetByName<RohrDO>(name, false);
                    if (rohr != null)
                    {
                        double swZufluss = 0;
                        double rwZufluss = 0;

                        XmlNode nodRegenwasserZufluss = nodHO.SelectSingleNode("./def:RegenwasserZufluss", m_nsMan);
                        XmlNode nodSchachtOben = nodHO.SelectSingleNode("./def:ZuflussObererSchacht", m_nsMan);

                        // Variable Werte für SW-Zufluss
                        XmlNode nodFwZufluss = nodHO.SelectSingleNode("./def:Trockenwetter/def:TrwEinzelwerte/def:FremdwasserZufluss", m_nsMan);
                        XmlNode nodFwZufluss24 = nodHO.SelectSingleNode("./def:Trockenwetter/def:TrwEinzelwerte/def:Qrt24FremdwasserZufluss", m_nsMan);
                        XmlNode nodSwZufluss = nodHO.SelectSingleNode("./def:Trockenwetter/def:TrwEinzelwerte/def:Schmutzwasser/def:SwPauschal/def:SchmutzwasserZufluss", m_nsMan);
                        // Pauschale Werte für SW-Zufluss
                        XmlNode nodTrwPauschal = nodHO.SelectSingleNode("./def:Trockenwetter/def:TrwPauschal/def:TrockenwetterZufluss", m_nsMan);
                        // Dry-weather inflow is both infiltration values plus one foul-water
                        // value: TrwPauschal if present, otherwise SwPauschal, otherwise the sum
                        // of the single values. For example, Fremdwasser 0.5, Qrt24 0.2, and only
                        // Haeuslich 1.0 and Gewerblich 0.3 give 0.5 + 0.2 + 1.3 = 2.0.
                        if (nodFwZufluss != null) // variabel
                            swZufluss += double.Parse(nodFwZufluss.InnerText, m_ni);
                        if (nodFwZufluss24 != null) // variabel
                            swZufluss += double.Parse(nodFwZufluss24.InnerText, m_ni);
                        if (nodTrwPauschal != null) // pauschal
                            swZufluss += double.Parse(nodTrwPauschal.InnerText, m_ni);
                        else if (nodSwZufluss != null) // pauschal
                            swZufluss += double.Parse(nodSwZufluss.InnerText, m_ni);
                        else
                            swZufluss += GetSwEinzelwerte(nodHO);

                        if (nodRegenwasserZufluss != null)
                            rwZufluss += double.Parse(nodRegenwasserZufluss.InnerText, m_ni);
                        bool zuflussObererSchacht = false;
                        if (nodSchachtOben != null)
                        {
                            // bool.TryParse accepts only "true" or "false" text in any letter
                            // case; anything else leaves the flag false.
                            bool.TryParse(nodSchachtOben.InnerText, out zuflussObererSchacht);
                        }
                        // A discharger is created only for a positive sum. The suffixes
                        // _SW_Zufluss and _RW_Zufluss keep the two dischargers of one pipe apart,
                        // and both receive the same upper-manhole flag.
                        if (swZufluss > 0)
                        {
                            var einzelEinleiter = m_system.GetByName<EinzeleinleiterDO>($"{rohr.Name}_SW_Zufluss", true);
                            einzelEinleiter.RohrRef = rohr;
                            einzelEinleiter.Herkunft = EHerkunft.Hauptstrom;
                            einzelEinleiter.Abwasserart = EAbwasserArt.haeuslich;
                            einzelEinleiter.Faktor = 1;
                            einzelEinleiter.ZuflussDirekt = swZufluss;
                            einzelEinleiter.ZuflussObererSchacht = zuflussObererSchacht;
                            einzelEinleiter.BerechneKoordinaten();
                        }
                        if (rwZufluss > 0)
                        {
                            var einzelEinleiter = m_system.GetByName<EinzeleinleiterDO>($"{rohr.Name}_RW_Zufluss", true);
                            einzelEinleiter.RohrRef = rohr;
                            einzelEinleiter.Herkunft = EHerkunft.Hauptstrom;
                            einzelEinleiter.Abwasserart = EAbwasserArt.Regenwasser;
                            einzelEinleiter.Faktor = 1;
                            einzelEinleiter.ZuflussDirekt = rwZufluss;
                            einzelEinleiter.ZuflussObererSchacht = zuflussObererSchacht;
                            einzelEinleiter.BerechneKoordinaten();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums the domestic, commercial and industrial foul-water values. Missing values count as
        /// zero, so an entry with none of them returns 0.
        /// </summary>
        private double GetSwEinzelwerte(XmlNode nod)
        {
            // Variable Werte
            double schmutzwasser = 0;
            XmlNode nodHaeuslicherZufluss = nod.SelectSingleNode("./def:Trockenwetter/def:TrwEinzelwerte/def:Schmutzwasser/def:SwEinzelwerte/def:HaeuslicherZufluss", m_nsMan);
            XmlNode nodGewerblicherZufluss = nod.SelectSingleNode("./def:Trockenwetter/def:TrwEinzelwerte/def:Schmutzwasser/def:SwEinzelwerte/def:GewerblicherZufluss", m_nsMan);
            XmlNode nodIndustriellerZufluss = nod.SelectSingleNode("./def:Trockenwetter/def:TrwEinzelwerte/def:Schmutzwasser/def:SwEinzelwerte/def:IndustriellerZufluss", m_nsMan);
            if (nodHaeuslicherZufluss != null)
                schmutzwasser += double.Parse(nodHaeuslicherZufluss.InnerText, m_ni);
            if (nodGewerblicherZufluss != null)
                schmutzwasser += double.Parse(nodGewerblicherZufluss.InnerText, m_ni);
            if (nodIndustriellerZufluss != null)
                schmutzwasser += double.Parse(nodIndustriellerZufluss.InnerText, m_ni);

            return schmutzwasser;
        }
    }
}
