/*
 * Imports and exports the master-data collection of a sewer network between an XML document and an
 * ExtranSystem. On import, ImportLeitungsdaten reads the header, then connection points,
 * structures and pipes from the XML subtree, writes each to the system's database and finally
 * resolves node and connection references with CheckKanten. On export, ExportLeitungsdaten writes
 * the header and every stored connection point, structure and pipe, collecting names of what was
 * written and of what the pipes refer to; ExportMinimal then appends reduced records for
 * referenced objects not yet written, inventing "Fiktiv" shafts where a node is unknown. Import
 * methods share m_nodeStammdaten and export methods share m_writer, each set first by its public
 * entry point.
 */
using System.Collections.Generic;
using System.Xml;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
    /// <summary>
    /// Holds the header fields and the state of one import or export run; the static UpdateWithNull
    /// switch is shared by every instance.
    /// </summary>
    public class CStammdatenType : CXmlHelper
    {
        /// <summary>
        /// When true, import builds each object fresh instead of fetching the one of that name
        /// through GetObjekt, and the flag is also passed on to WriteDb.
        /// </summary>
        public static bool UpdateWithNull
        { get; set; }

        protected string m_strKennung;
        protected string m_strBeschreibung;

        public string Kennung
        {
            get { return m_strKennung; }
            set { m_strKennung = value; }
        }

        public string Beschreibung
        {
            get { return m_strBeschreibung; }
            set { m_strBeschreibung = value; }
        }

        /// <summary>
        /// Sets only the identifier; the description keeps whatever value it had.
        /// </summary>
        public void SetStandardValues()
        {
            m_strKennung = "STA01";
        }

        protected ExtranSystem evdaniaSystem;
        /// <summary>
        /// Subtree set by ImportLeitungsdaten and searched by the three Import methods, so those
        /// must not run before it is set.
        /// </summary>
        protected XmlNode m_nodeStammdaten;
        /// <summary>
        /// Target of all Export methods, assigned in ExportLeitungsdaten before any of them is
        /// called.
        /// </summary>
        protected XmlWriter m_writer;
        /// <summary>
        /// Counter for generated "Fiktiv" shaft names; it starts at 0 in the constructor and is
        /// only increased, so names stay distinct across several exports on the same instance, e.g.
        /// Fiktiv0, Fiktiv1, Fiktiv2.
        /// </summary>
        protected int m_iFiktivZaehler;

        public CStammdatenType(ExtranSystem evdaniaSystem)
        {
            this.evdaniaSystem = evdaniaSystem;
            m_iFiktivZaehler = 0;
        }

        /// <summary>
        /// Every object read and written by this instance; created on the first import and not
        /// cleared afterwards, so repeated imports append to it.
        /// </summary>
        protected List<IsyAbwassertechnischeAnlageDO> listeObjekte;
        public List<IsyAbwassertechnischeAnlageDO> ListeObjekte
        {
            get { return listeObjekte; }
        }

        public bool ImportLeitungsdaten(XmlNode nodeStammdaten)
        {
            bool bOk = true;
            try
            {
                if (listeObjekte == null)
                {
                    listeObjekte = new List<IsyAbwassertechnischeAnlageDO>();
                }
                m_nodeStammdaten = nodeStammdaten;
                // Header values are read into the backing fields by reference before any object is
                // imported.
                getChildNode(nodeStammdaten, "Kennung", ref m_strKennung);
                getChildNode(nodeStammdaten, "Beschreibung", ref m_strBeschreibung);
                // Nodes are imported before pipes and CheckKanten runs last, so when edge
                // references are resolved the connection points and structures from this document
                // are already in the system. Each later call is placed before && bOk so that it
                // runs even after an earlier step failed; bOk only records whether all of them
                // succeeded.
                bOk = ImportAnschlusspunkte();
                bOk = ImportBauwerke() && bOk;
                bOk = ImportLeitungen() && bOk;
                bOk = CheckKanten() && bOk;
            }
            catch (System.Exception except)
            {
                // An exception from any step ends the import with false; objects already written
                // by earlier steps are not undone here.
                CGlobal.LogFile.WriteLine(Properties.Resources.FehlerBeimImportVonLeitungsdaten + " " + except.Message, ErrorLevel.Fatal);
                bOk = false;
            }
            return bOk;
        }

        /// <summary>
        /// The matched element only marks the type, while its grandparent holds the name and the
        /// data that CStammKnotenType reads. Elements whose grandparent is missing or lacks a
        /// readable name are skipped without counting progress. The returned flag is the result of
        /// the last element handled, since each iteration assigns it.
        /// </summary>
        protected bool ImportAnschlusspunkte()
        {
            bool bOk = true;
            // The descendant axis matches Anschlusspunkt elements at any depth below the subtree,
            // not only direct children.
            XmlNodeList nodesAnschlusspunkte = m_nodeStammdaten.SelectNodes("descendant::Anschlusspunkt");
            if (nodesAnschlusspunkte == null)
            {
                CGlobal.LogFile.WriteLine("Keine Anschlusspunkte vorhanden.", ErrorLevel.Hinweis);
                return true;
            }
            foreach (XmlNode nodeAnschlusspunkt in nodesAnschlusspunkte)
            {
                string strObjektbezeichnung = "";
                if (GetObjektbezeichnungFromNode(nodeAnschlusspunkt, ref strObjektbezeichnung))
                {
                    // With UpdateWithNull a blank object is filled; otherwise the object of that
                    // name is fetched through GetObjekt.
                    IsyAnschlusspunktDO anschlusspunkt = UpdateWithNull ? new IsyAnschlusspunktDO() : GetObjekt<IsyAnschlusspunktDO>(strObjektbezeichnung);
                    bOk = new CStammKnotenType(anschlusspunkt).ReadIsyXml(nodeAnschlusspunkt.ParentNode.ParentNode);
                    // Only objects that were read successfully are written and kept in
                    // listeObjekte; the list entry is added even if WriteDb then reports failure.
                    if (bOk)
                    {
                        bOk = anschlusspunkt.WriteDb<IsyAnschlusspunktDO>(evdaniaSystem, UpdateWithNull);
                        listeObjekte.Add(anschlusspunkt);
                    }
                    // Progress advances for each named element, whether or not reading succeeded.
                    CGlobal.ProgressInc();
                }
            }
            return bOk;
        }

        /// <summary>
        /// Reads the Objektbezeichnung child of the node's grandparent, the element that also
        /// carries the object's data. Returns false when either ancestor is missing; otherwise the
        /// result is the success flag that getChildNodeValue sets, with an empty string as default
        /// name.
        /// </summary>
        private bool GetObjektbezeichnungFromNode(XmlNode node, ref string name)
        {
            bool bOk = true;
            if (node.ParentNode == null)
                return false;
            if (node.ParentNode.ParentNode == null)
                return false;
            name = getChildNodeValue(node.ParentNode.ParentNode, "Objektbezeichnung", "", ref bOk);
            return bOk;
        }

        /// <summary>
        /// Looks the object up by name; when that yields nothing, the overload with true as second
        /// argument is asked instead. A found object that reports geometry data but has none loaded
        /// gets a new IsyGeometriedaten filled from its own values via SetFromObjekt.
        /// </summary>
        private T GetObjekt<T>(string name) where T : IsyAbwassertechnischeAnlageDO
        {
            T objekt = evdaniaSystem.GetByName<T>(name);
            if (objekt == null)
            {
                objekt = evdaniaSystem.GetByName<T>(name, true);
            }
            else if (objekt.HasGeometriedaten && objekt.Geometriedaten == null)
            {
                objekt.Geometriedaten = new IsyGeometriedaten();
                objekt.Geometriedaten.SetFromObjekt(objekt);
            }
            return objekt;
        }

        /// <summary>
        /// Same flow as ImportAnschlusspunkte, for Bauwerk elements read with CBauwerkType.
        /// </summary>
        protected bool ImportBauwerke()
        {
            bool bOk = true;
            XmlNodeList nodesBauwerke = m_nodeStammdaten.SelectNodes("descendant::Bauwerk");
            if (nodesBauwerke == null)
            {
                CGlobal.LogFile.WriteLine(Properties.Resources.KeineBauwerkeVorhanden, ErrorLevel.Hinweis);
                return true;
            }
            foreach (XmlNode nodeBauwerk in nodesBauwerke)
            {
                string strObjektbezeichnung = "";
                if (GetObjektbezeichnungFromNode(nodeBauwerk, ref strObjektbezeichnung))
                {
                    IsyBauwerkDO bauwerk = UpdateWithNull ? new IsyBauwerkDO() : GetObjekt<IsyBauwerkDO>(strObjektbezeichnung);
                    bOk = new CBauwerkType(bauwerk).ReadIsyXml(nodeBauwerk.ParentNode.ParentNode);
                    if (bOk)
                    {
                        bOk = bauwerk.WriteDb<IsyBauwerkDO>(evdaniaSystem, UpdateWithNull);
                        listeObjekte.Add(bauwerk);
                    }
                    CGlobal.ProgressInc();
                }
            }
            return bOk;
        }

        /// <summary>
        /// Same flow for Leitung elements, with one extra step: a pipe that reports no geometry
        /// data after reading gets one built by CreateGeometrie before it is written.
        /// </summary>
        protected bool ImportLeitungen()
        {
            bool bOk = true;
            XmlNodeList nodesLeitungen = m_nodeStammdaten.SelectNodes("descendant::Leitung");
            if (nodesLeitungen == null)
            {
                CGlobal.LogFile.WriteLine(Properties.Resources.KeineLeitungenVorhanden, ErrorLevel.Hinweis);
                return true;
            }
            foreach (XmlNode nodeLeitung in nodesLeitungen)
            {
                string strObjektbezeichnung = "";
                if (GetObjektbezeichnungFromNode(nodeLeitung, ref strObjektbezeichnung))
                {
                    IsyLeitungDO leitung = UpdateWithNull ? new IsyLeitungDO() : GetObjekt<IsyLeitungDO>(strObjektbezeichnung);
                    CLeitungType itl = new CLeitungType(leitung);
                    bOk = itl.ReadIsyXml(nodeLeitung.ParentNode.ParentNode);
                    if (bOk)
                    {
                        // The geometry check follows ReadIsyXml, so it sees the state read from
                        // the XML.
                        if (!leitung.HasGeometriedaten)
                        {
                            itl.CreateGeometrie(evdaniaSystem);
                        }
                        bOk = leitung.WriteDb<IsyLeitungDO>(evdaniaSystem, UpdateWithNull);
                        listeObjekte.Add(leitung);
                    }
                    CGlobal.ProgressInc();
                }
            }
            return bOk;
        }

        /// <summary>
        /// The three lists keep fixed roles by position in the calls below: listKnotenMinimal
        /// receives every connection point, structure and pipe written, listExportiert receives
        /// connected edges referenced by pipes, and listHaltungMinimal receives nodes referenced by
        /// pipes. ExportMinimal gets them in the same order and writes only referenced objects not
        /// already written.
        /// </summary>
        public bool ExportLeitungsdaten(XmlWriter writer, DatenUmfang iUmfang)
        {
            bool bOk = true;
            List<AElement> listExportiert = new List<AElement>();
            List<AElement> listHaltungMinimal = new List<AElement>();
            List<AElement> listKnotenMinimal = new List<AElement>();
            m_writer = writer;
            // The progress maximum is the count of all plant objects; each exported connection
            // point, structure and pipe increments it once.
            CGlobal.Progress.Maximum = evdaniaSystem.GetCount<IsyAbwassertechnischeAnlageDO>();
            CGlobal.Progress.Minimum = 0;
            CGlobal.Progress.Value = 0;  // zur Versicherung
            writer.WriteStartElement("Stammdatenkollektiv");
            writeIsyXml(writer, "Kennung", m_strKennung);
            writeIsyXml(writer, "Beschreibung", m_strBeschreibung);
            bOk = ExportAnschlusspunkte(listKnotenMinimal);
            bOk = ExportBauwerke(listKnotenMinimal) && bOk;
            bOk = ExportLeitungen(listKnotenMinimal, listExportiert, listHaltungMinimal) && bOk;
            // bei Abhängigkeiten die minimalen Objekte exportiert wurden (Extrakt!)
            if (listHaltungMinimal.Count > 0 || listExportiert.Count > 0)
            {
                // The reduced pass runs only when pipes referenced a node or edge that was not
                // written; a pipe whose nodes were both written already adds nothing, while a pipe
                // with a missing inflow name adds a fictive shaft.
                bOk = ExportMinimal(listKnotenMinimal, listExportiert, listHaltungMinimal) && bOk;
            }
            // Closes Stammdatenkollektiv even when a step reported failure.
            writer.WriteEndElement();
            return bOk;
        }

        /// <summary>
        /// Writes each stored connection point; an empty store only logs a hint and the loop then
        /// does nothing. The list receives name and type of each one written, which later lets
        /// ExportLeitungen and ExportMinimal skip it.
        /// </summary>
        protected bool ExportAnschlusspunkte(List<AElement> listExportiert)
        {
            bool bOk = true;
            if (evdaniaSystem.GetCount<IsyAnschlusspunktDO>() == 0)
            {
                CGlobal.LogFile.WriteLine(Properties.Resources.KeineAnschlusspunkteVorhanden, ErrorLevel.Hinweis);
            }
            foreach (IsyAnschlusspunktDO anschlusspunkt in evdaniaSystem.GetEnum<IsyAnschlusspunktDO>())
            {
                bOk = new CStammKnotenType(anschlusspunkt).WriteIsyXml(m_writer);
                if (bOk)
                {
                    listExportiert.Add(new AElement(anschlusspunkt.Name, AbwAnlage_Typ.Anschlusspunkt));
                }
                CGlobal.ProgressInc();
            }
            return bOk;
        }

        /// <summary>
        /// Same as ExportAnschlusspunkte for structures, written with CBauwerkType.
        /// </summary>
        protected bool ExportBauwerke(List<AElement> listExportiert)
        {
            bool bOk = true;
            if (evdaniaSystem.GetCount<IsyBauwerkDO>() == 0)
            {
                CGlobal.LogFile.WriteLine(Properties.Resources.KeineBauwerkeVorhanden, ErrorLevel.Hinweis);
            }
            foreach (IsyBauwerkDO bauwerk in evdaniaSystem.GetEnum<IsyBauwerkDO>())
            {
                bOk = new CBauwerkType(bauwerk).WriteIsyXml(m_writer);
                if (bOk)
                {
                    listExportiert.Add(new AElement(bauwerk.Name, AbwAnlage_Typ.Bauwerk));
                }
                CGlobal.ProgressInc();
            }
            return bOk;
        }

        /// <summary>
        /// Writes every stored pipe and records what it depends on. A missing inflow or outflow
        /// name is replaced on the pipe itself by a new fictive shaft name that goes straight into
        /// the node list; e.g. with the counter at 3 and both names missing, the pipe gets Fiktiv3
        /// and Fiktiv4 and the counter ends at 5. After a failed write bOk stays false, so later
        /// pipes are no longer written, though progress still advances.
        /// </summary>
        protected bool ExportLeitungen(List<AElement> listExportiert, List<AElement> listKanteMinimal, List<AElement> listKnotenMinimal)
        {
            bool bOk = true;
            if (evdaniaSystem.GetCount<IsyLeitungDO>() == 0)
            {
                CGlobal.LogFile.WriteLine(Properties.Resources.KeineLeitungenVorhanden, ErrorLevel.Hinweis);
                // Returning here skips the loop; the empty case counts as success.
                return true;
            }
            foreach (IsyLeitungDO leitung in evdaniaSystem.GetEnum<IsyLeitungDO>())
            {
                CLeitungType itl = new CLeitungType(leitung);
                AElement Ele = null;
                AElement Ele2 = null;
                AElement Obj = null;
                // The inflow and outflow checks both test the node name, so a pipe whose node name
                // is set keeps it even when the reference is not resolved.
                if (leitung.KnotenZulauf == null)
                {
                    Ele = new AElement("Fiktiv" + m_iFiktivZaehler, AbwAnlage_Typ.Schacht);
                }
                if (Ele != null)
                {
                    m_iFiktivZaehler++;
                    leitung.KnotenZulauf = Ele.m_strName;
                    listKnotenMinimal.Add(Ele);
                }
                if (leitung.KnotenAblauf == null)
                {
                    Ele2 = new AElement("Fiktiv" + m_iFiktivZaehler, AbwAnlage_Typ.Schacht);
                }
                if (Ele2 != null)
                {
                    m_iFiktivZaehler++;
                    leitung.KnotenAblauf = Ele2.m_strName;
                    listKnotenMinimal.Add(Ele2);
                }
                // A connection object is kept only if its reference is set and its edge type is 0
                // or 1, converted through eKantenTyp; any other connection has its reference
                // cleared before writing, while the name stays.
                if (!string.IsNullOrWhiteSpace(leitung.AnschlObjekt))
                {
                    if (leitung.AnschlObjektRef != null && (leitung.AnschlKantenTyp == 0 || leitung.AnschlKantenTyp == 1))
                    {
                        Obj = new AElement(leitung.AnschlObjekt, (CStammKanteType.eKantenTyp)(int)leitung.AnschlKantenTyp.Value);
                    }
                    if (Obj == null)
                    {
                        leitung.AnschlObjektRef = null;
                    }
                }
                if (bOk)
                {
                    bOk = itl.WriteIsyXml(m_writer);
                }
                if (bOk)
                {
                    // Named nodes are recorded only after the pipe was written and only when
                    // neither list holds them yet; equality is by name and type through
                    // AElement.Equals, which List.Contains uses. The stored type byte is cast
                    // through eKnotenTyp, so the element type follows the node constructor's
                    // mapping.
                    listExportiert.Add(new AElement(leitung.Name, AbwAnlage_Typ.Leitung));
                    if (Ele == null)
                    {
                        Ele = new AElement(leitung.KnotenZulauf, (CStammKnotenType.eKnotenTyp)(int)leitung.KnotenZulaufTyp);
                        if (!listExportiert.Contains(Ele) && !listKnotenMinimal.Contains(Ele))
                        {
                            listKnotenMinimal.Add(Ele);
                        }
                    }
                    if (Ele2 == null)
                    {
                        Ele2 = new AElement(leitung.KnotenAblauf, (CStammKnotenType.eKnotenTyp)(int)leitung.KnotenAblaufTyp);
                        if (!listExportiert.Contains(Ele2) && !listKnotenMinimal.Contains(Ele2))
                        {
                            listKnotenMinimal.Add(Ele2);
                        }
                    }
                    // The connected edge goes into the edge list unless an element of the same
                    // name and type was already written or recorded.
                    if (Obj != null && !listExportiert.Contains(Obj) && !listKanteMinimal.Contains(Obj))
                    {
                        listKanteMinimal.Add(Obj);
                    }
                }
                CGlobal.ProgressInc();
            }
            return bOk;
        }

        /// <summary>
        /// Writes a reduced pipe record carrying only the name and its two nodes. bOk is first used
        /// inverted: true means the pipe was not found or its nodes could not be turned into
        /// elements, and then two new fictive shafts take their place. The record's nodes are added
        /// to listMinimal unless already exported or listed, so ExportMinimal writes them in its
        /// node pass.
        /// </summary>
        protected bool ExportMinimalLeitung(AElement ele, List<AElement> listExportiert, List<AElement> listMinimal)
        {
            AElement KnotenZulauf = null;
            AElement KnotenAblauf = null;
            bool bOk = false;
            var leitung = evdaniaSystem.GetByName<IsyLeitungDO>(ele.m_strName);
            bOk = leitung == null;
            if (!bOk)
            {
                try
                {
                    // The casts of the stored type bytes run inside try, so a failure here
                    // switches to fictive shafts instead of ending the export.
                    KnotenZulauf = new AElement(leitung.KnotenZulauf, (CStammKnotenType.eKnotenTyp)(int)leitung.KnotenZulaufTyp);
                    KnotenAblauf = new AElement(leitung.KnotenAblauf, (CStammKnotenType.eKnotenTyp)(int)leitung.KnotenAblaufTyp);
                }
                catch (System.Exception)
                {
                    // kann bei negativer ElementId nicht gefunden werden
                    bOk = true;
                }
            }
            // bei allen fiktiven Leitungen werden 2 Fiktivschächte angelegt:
            if (bOk)
            {
                // Two shafts are numbered consecutively from the counter, e.g. Fiktiv7 and
                // Fiktiv8, leaving it at 9.
                KnotenZulauf = new AElement("Fiktiv" + m_iFiktivZaehler, AbwAnlage_Typ.Schacht);
                m_iFiktivZaehler++;
                KnotenAblauf = new AElement("Fiktiv" + m_iFiktivZaehler, AbwAnlage_Typ.Schacht);
                m_iFiktivZaehler++;
            }
            // A new IsyLeitungDO is built rather than the stored one, so the record holds the name
            // and nodes set here and otherwise the values of a new object.
            var haltung = new IsyLeitungDO();
            haltung.Name = ele.m_strName;
            haltung.KnotenAblauf = KnotenAblauf.m_strName;
            // KnotenTyp converts the element type back to a node type byte; fictive shafts give
            // the Schacht value.
            haltung.KnotenAblaufTyp = KnotenAblauf.KnotenTyp();
            haltung.KnotenZulauf = KnotenZulauf.m_strName;
            haltung.KnotenZulaufTyp = KnotenZulauf.KnotenTyp();

            CLeitungType itl = new CLeitungType(haltung);
            // The nodes are added to the list only after a successful write.
            bOk = itl.WriteIsyXml(m_writer);
            if (bOk)
            {
                if (!listExportiert.Contains(KnotenAblauf) && !listMinimal.Contains(KnotenAblauf))
                {
                    listMinimal.Add(KnotenAblauf);
                }
                if (!listExportiert.Contains(KnotenZulauf) && !listMinimal.Contains(KnotenZulauf))
                {
                    listMinimal.Add(KnotenZulauf);
                }
            }
            return bOk;
        }

        /// <summary>
        /// Same reduced export for a sewer section read through CHaltungHystemExtran; ReadDb
        /// returning false makes bOk true and leads to fictive shafts. Nodes read from the database
        /// are both taken as shafts, whatever their stored type.
        /// </summary>
        protected bool ExportMinimalHaltung(AElement ele, List<AElement> listExportiert, List<AElement> listMinimal)
        {
            AElement KnotenZulauf = null;
            AElement KnotenAblauf = null;
            bool bOk = false;
            IsyStammKanteTypeDO haltungobj = new IsyHaltung();
            CHaltungHystemExtran haltung = new CHaltungHystemExtran(haltungobj);
            bOk = !haltung.ReadDb(evdaniaSystem, ele.m_strName);
            if (!bOk)
            {
                try
                {
                    KnotenZulauf = new AElement(haltungobj.KnotenZulauf, CStammKnotenType.eKnotenTyp.Schacht);
                    KnotenAblauf = new AElement(haltungobj.KnotenAblauf, CStammKnotenType.eKnotenTyp.Schacht);
                }
                catch (System.Exception)
                {
                    // kann bei negativer ElementId nicht gefunden werden
                    bOk = true;
                }
            }
            // bei allen fiktiven Haltungen werden 2 Fiktivschächte angelegt:
            if (bOk)
            {
                KnotenZulauf = new AElement("Fiktiv" + m_iFiktivZaehler, AbwAnlage_Typ.Schacht);
                m_iFiktivZaehler++;
                KnotenAblauf = new AElement("Fiktiv" + m_iFiktivZaehler, AbwAnlage_Typ.Schacht);
                m_iFiktivZaehler++;
            }
            // The read object is reused with its name and node fields overwritten before writing,
            // so fictive names replace read values in that case.
            haltungobj.Name = ele.m_strName;
            haltungobj.KnotenAblauf = KnotenAblauf.m_strName;
            haltungobj.KnotenAblaufTyp = KnotenAblauf.KnotenTyp();
            haltungobj.KnotenZulauf = KnotenZulauf.m_strName;
            haltungobj.KnotenZulaufTyp = KnotenZulauf.KnotenTyp();
            bOk = haltung.WriteIsyXml(m_writer);
            if (bOk)
            {
                if (!listExportiert.Contains(KnotenAblauf) && !listMinimal.Contains(KnotenAblauf))
                {
                    listMinimal.Add(KnotenAblauf);
                }
                if (!listExportiert.Contains(KnotenZulauf) && !listMinimal.Contains(KnotenZulauf))
                {
                    listMinimal.Add(KnotenZulauf);
                }
            }
            return bOk;
        }

        /// <summary>
        /// Writes referenced objects missing from the main export, edges first and nodes last,
        /// since writing an edge can add its nodes to listKnotenMinimal. The first loop removes
        /// each already written element from the edge list or, if absent there, from the node list;
        /// Remove uses the same name-and-type equality and drops one occurrence.
        /// </summary>
        protected bool ExportMinimal(List<AElement> listExportiert, List<AElement> listKanteMinimal, List<AElement> listKnotenMinimal)
        {
            bool bOk = true;
            foreach (AElement ele in listExportiert)
            {
                if (listKanteMinimal.Contains(ele))
                {
                    listKanteMinimal.Remove(ele);
                }
                else if (listKnotenMinimal.Contains(ele))
                {
                    listKnotenMinimal.Remove(ele);
                }
            }
            foreach (AElement ele in listKanteMinimal)
            {
                // Edge elements of other types are skipped; the returned flag follows the last
                // edge or shaft written.
                switch (ele.m_typ)
                {
                    case AbwAnlage_Typ.Haltung:
                        bOk = ExportMinimalHaltung(ele, listExportiert, listKnotenMinimal);
                        break;

                    case AbwAnlage_Typ.Leitung:
                        bOk = ExportMinimalLeitung(ele, listExportiert, listKnotenMinimal);
                        break;
                }
            }
            foreach (AElement ele in listKnotenMinimal)
            {
                switch (ele.m_typ)
                {
                    case AbwAnlage_Typ.Schacht:
                        // A shaft is taken from the database, else converted via HE2Isy, where -1
                        // means no shaft was produced; if both fail nothing is written for that
                        // element. Fictive names reach this branch too.
                        IsySchachtDO abwObj = IsyAbwassertechnischeAnlageDO.ReadDb<IsySchachtDO>(evdaniaSystem, ele.m_strName);
                        if (abwObj == null)
                        {
                            abwObj = new IsySchachtDO();
                            CSchachtHystemExtran schacht = new CSchachtHystemExtran(abwObj);
                            if (schacht.HE2Isy(evdaniaSystem, ele.m_strName) == -1)
                            {
                                abwObj = null;
                            }
                        }
                        if (abwObj != null)
                        {
                            CStammKnotenType stKnoten = new CStammKnotenType(abwObj);
                            // The element name is set on the object before writing, and names
                            // starting with "Fiktiv" get Status 2.
                            abwObj.Name = ele.m_strName;
                            if (abwObj.Name.StartsWith("Fiktiv"))
                            {
                                abwObj.Status = 2;
                            }
                            bOk = stKnoten.WriteIsyXml(m_writer);
                        }
                        break;

                    case AbwAnlage_Typ.Anschlusspunkt:
                        IsyAnschlusspunktDO abwObjAnp = IsyAbwassertechnischeAnlageDO.ReadDb<IsyAnschlusspunktDO>(evdaniaSystem, ele.m_strName);
                        // Connection points and structures are written only if stored; their write
                        // result does not change bOk.
                        if (abwObjAnp != null)
                        {
                            new CStammKnotenType(abwObjAnp).WriteIsyXml(m_writer);
                        }
                        break;

                    case AbwAnlage_Typ.Bauwerk:
                        IsyBauwerkDO abwObjBw = IsyAbwassertechnischeAnlageDO.ReadDb<IsyBauwerkDO>(evdaniaSystem, ele.m_strName);
                        if (abwObjBw != null)
                        {
                            new CBauwerkType(abwObjBw).WriteIsyXml(m_writer);
                        }
                        break;
                }
            }
            return bOk;
        }

        /// <summary>
        /// Name-and-type pair used to track written and referenced objects across the export lists.
        /// Equality compares the name with string equality and the type, and List&lt;T&gt;.Contains
        /// and Remove use this IEquatable implementation.
        /// </summary>
        public class AElement : System.IEquatable<AElement>
        {
            public string m_strName;
            public AbwAnlage_Typ m_typ;

            public AElement(string strName, AbwAnlage_Typ typ)
            {
                m_strName = strName;
                m_typ = typ;
            }

            /// <summary>
            /// Only Haltung and Leitung are mapped; any other edge type leaves m_typ at its default
            /// value.
            /// </summary>
            public AElement(string strName, CStammKanteType.eKantenTyp kanteTyp)
            {
                m_strName = strName;
                if (kanteTyp == CStammKanteType.eKantenTyp.Haltung)
                {
                    m_typ = AbwAnlage_Typ.Haltung;
                }
                else if (kanteTyp == CStammKanteType.eKantenTyp.Leitung)
                {
                    m_typ = AbwAnlage_Typ.Leitung;
                }
            }

            /// <summary>
            /// Maps the three node types; any other value leaves m_typ at its default value.
            /// </summary>
            public AElement(string strName, CStammKnotenType.eKnotenTyp knotenTyp)
            {
                m_strName = strName;
                switch (knotenTyp)
                {
                    case CStammKnotenType.eKnotenTyp.Schacht:
                        m_typ = AbwAnlage_Typ.Schacht;
                        break;

                    case CStammKnotenType.eKnotenTyp.Anschlusspunkt:
                        m_typ = AbwAnlage_Typ.Anschlusspunkt;
                        break;

                    case CStammKnotenType.eKnotenTyp.Bauwerk:
                        m_typ = AbwAnlage_Typ.Bauwerk;
                        break;
                }
            }

            /// <summary>
            /// Inverse of the node constructor: element types that are not nodes, such as Leitung
            /// or Haltung, give 255.
            /// </summary>
            public byte KnotenTyp()
            {
                switch (m_typ)
                {
                    case AbwAnlage_Typ.Schacht:
                        return (byte)CStammKnotenType.eKnotenTyp.Schacht;

                    case AbwAnlage_Typ.Anschlusspunkt:
                        return (byte)CStammKnotenType.eKnotenTyp.Anschlusspunkt;

                    case AbwAnlage_Typ.Bauwerk:
                        return (byte)CStammKnotenType.eKnotenTyp.Bauwerk;
                }
                return 255; // undef
            }

            public virtual bool Equals(AElement obj)
            {
                return m_strName == obj.m_strName && m_typ == obj.m_typ;
            }
        }

        /// <summary>
        /// Resolves references after import in two passes: every edge lacking either node reference
        /// goes through CheckKante, then every pipe with a connection object name goes through
        /// CheckAnschlussdaten. Each check is called before &amp;&amp; bOk so all entries are
        /// checked even after one fails.
        /// </summary>
        protected bool CheckKanten()
        {
            bool bOk = true;
            CGlobal.LogFile.WriteComment(Properties.Resources.CheckVerknuepfungenKnotenKante + "..");
            foreach (var ent in evdaniaSystem.GetList<IsyStammKanteTypeDO>())
            {
                if (ent.KnotenZulaufRef == null || ent.KnotenAblaufRef == null)
                    bOk = CheckKante(ent) && bOk;
            }
            CGlobal.LogFile.WriteComment(Properties.Resources.CheckVerknuepfungenAnschlussdatenHaltung + "..");
            foreach (var ent in evdaniaSystem.GetList<IsyLeitungDO>())
            {
                if (!string.IsNullOrWhiteSpace(ent.AnschlObjekt))
                {
                    bOk = CheckAnschlussdaten(ent) && bOk;
                }
            }
            return bOk;
        }

        /// <summary>
        /// Checks and completes the connection of a pipe to another edge according to
        /// AnschlKantenTyp. A missing type is logged and returns false at once.
        /// </summary>
        protected bool CheckAnschlussdaten(IsyLeitungDO leitung)
        {
            bool bOk = true;
            string meldung;
            if (!leitung.AnschlKantenTyp.HasValue)
            {
                meldung = string.Format(Properties.Resources.Anschlussdaten + " " + Properties.Resources.Leitung + " {0} " + Properties.Resources.Objektbezeichnung + " {1}, " + Properties.Resources.FehlenderKantentyp,
                    leitung.Name, leitung.AnschlObjekt);
                CGlobal.LogFile.WriteLine(meldung, ErrorLevel.Fehler);
                return false;
            }
            switch (leitung.AnschlKantenTyp.Value)
            {
                // For the Haltung type, a reference that is not exactly a RohrDO (GetType
                // comparison, so subclasses do not match) is replaced by the RohrDO found under
                // the connection name; if none exists an error is logged.
                case (byte)AnschlussknotenKantenType.Haltung:
                    if (!string.IsNullOrWhiteSpace(leitung.AnschlObjekt))
                    {
                        if (leitung.AnschlObjektRef == null || leitung.AnschlObjektRef.GetType() != typeof(RohrDO))
                        {
                            var haltung = evdaniaSystem.GetByName<RohrDO>(leitung.AnschlObjekt);
                            if (haltung != null)
                            {
                                leitung.AnschlObjektRef = haltung;
                            }
                            else
                            {
                                meldung = string.Format(Properties.Resources.Anschlussdaten + " Id{0} " + Properties.Resources.Objektbezeichnung + " {1}, " + Properties.Resources.HaltungNichtVorhanden,
                                    leitung.Id, leitung.AnschlObjekt);
                                CGlobal.LogFile.WriteLine(meldung, ErrorLevel.Fehler);
                                bOk = false;
                            }
                        }
                    }
                    break;

                // For the Leitung type, a reference that is not exactly an IsyAnschlusspunktDO is
                // replaced by the pipe of that name, looked up as IsyLeitungDO; the error message
                // names the checked pipe itself.
                case (byte)AnschlussknotenKantenType.Leitung:
                    if (!string.IsNullOrWhiteSpace(leitung.AnschlObjekt))
                    {
                        if (leitung.AnschlObjektRef == null || leitung.AnschlObjektRef.GetType() != typeof(IsyAnschlusspunktDO))
                        {
                            var la = evdaniaSystem.GetByName<IsyLeitungDO>(leitung.AnschlObjekt);
                            if (la != null)
                            {
                                leitung.AnschlObjektRef = la;
                            }
                            else
                            {
                                meldung = string.Format(Properties.Resources.Anschlussdaten + " Id{0} " + Properties.Resources.Objektbezeichnung + " {1}, " + Properties.Resources.LeitungNichtVorhanden,
                                    leitung.Id, leitung.Name);
                                CGlobal.LogFile.WriteLine(meldung, ErrorLevel.Fehler);
                                bOk = false;
                            }
                        }
                    }
                    break;

                // Any other type value is corrected only when the reference exists and its name
                // equals the connection name: an IsyLeitungDO sets the Leitung type, a RohrDO the
                // Haltung type, and the break leaves the switch with bOk true. Otherwise the
                // unknown value is logged.
                default:
                    // Konsistenz?
                    if (leitung.AnschlObjektRef != null && leitung.AnschlObjekt == leitung.AnschlObjektRef.Name)
                    {
                        if (leitung.AnschlObjektRef.GetType() == typeof(IsyLeitungDO))
                        {
                            leitung.AnschlKantenTyp = (byte)AnschlussknotenKantenType.Leitung;
                            break;
                        }
                        else if (leitung.AnschlObjektRef.GetType() == typeof(RohrDO))
                        {
                            leitung.AnschlKantenTyp = (byte)AnschlussknotenKantenType.Haltung;
                            break;
                        }
                    }
                    meldung = string.Format(Properties.Resources.Anschlussdaten + " Id{0} " + Properties.Resources.Objektbezeichnung + " {1}, " + Properties.Resources.UnbekannterKantentyp + " {2}.",
                        leitung.Id, leitung.Name, leitung.AnschlKantenTyp.Value);
                    CGlobal.LogFile.WriteLine(meldung, ErrorLevel.Fehler);
                    bOk = false;
                    break;
            }
            return bOk;
        }

        /// <summary>
        /// Both node names must be non-blank; the message lists each missing one, e.g. both blank
        /// gives "KnotenZulauf KnotenAblauf ", and the method returns false. With names present
        /// each node is searched by name and type through FindKnoten; a found node sets the
        /// reference, while one not found is only logged and the result stays true. Exceptions are
        /// logged with the edge's type and name and give false.
        /// </summary>
        protected bool CheckKante(IsyStammKanteTypeDO kante)
        {
            bool bOk = true;
            try
            {
                string str;
                string str2 = "";
                if (string.IsNullOrWhiteSpace(kante.KnotenZulauf))
                {
                    str2 = "KnotenZulauf ";
                }
                if (string.IsNullOrWhiteSpace(kante.KnotenAblauf))
                {
                    str2 += "KnotenAblauf ";
                }
                if (str2.Length > 0)
                {
                    str = string.Format(Properties.Resources.Kante + " " + Properties.Resources.Objektbezeichnung + " {0} Id {1:g} " + Properties.Resources.FehlendeDaten + " : {2}",
                        kante.Name, kante.Id, str2);
                    CGlobal.LogFile.WriteLine(str, ErrorLevel.Fehler);
                    return false;
                }
                // Both lookups run before either reference is set, so a failure of one does not
                // stop the other.
                IsyStammKnotenTypeDO knotenZulauf = FindKnoten(evdaniaSystem, kante.KnotenZulauf, kante.KnotenZulaufTyp);
                IsyStammKnotenTypeDO knotenAblauf = FindKnoten(evdaniaSystem, kante.KnotenAblauf, kante.KnotenAblaufTyp);
                if (knotenZulauf != null)
                {
                    kante.KnotenZulaufRef = knotenZulauf;
                }
                else
                {
                    str = string.Format(Properties.Resources.Kante + " " + Properties.Resources.Objektbezeichnung + " {0} Id {1:g} " + Properties.Resources.KnotenZulauf + " {2} " + Properties.Resources.KnotenTyp + " {3:g} " + Properties.Resources.NichtGefunden + ".",
                        kante.Name, kante.Id, kante.KnotenZulauf, kante.KnotenZulaufTyp);
                    CGlobal.LogFile.WriteLine(str, ErrorLevel.Fehler);
                }
                if (knotenAblauf != null)
                {
                    kante.KnotenAblaufRef = knotenAblauf;
                }
                else
                {
                    str = string.Format(Properties.Resources.Kante + " " + Properties.Resources.Objektbezeichnung + " {0} Id {1:g} " + Properties.Resources.KnotenAblauf + " {2} " + Properties.Resources.KnotenTyp + " {3:g} " + Properties.Resources.NichtGefunden + ".",
                        kante.Name, kante.Id, kante.KnotenAblauf, kante.KnotenAblaufTyp);
                    CGlobal.LogFile.WriteLine(str, ErrorLevel.Fehler);
                }
            }
            catch (System.Exception except)
            {
                CGlobal.LogFile.WriteLine(Properties.Resources.FehlerInCheckKante + " " + kante.Objektart + " " + kante.Name + " " + except.Message, ErrorLevel.Fehler);
                bOk = false;
            }
            return bOk;
        }

        /// <summary>
        /// Searches in three stages: an object of that name whose node type equals the requested
        /// one; then one of that name without a node type, accepted only if its class fits the
        /// requested type; then conversion through FindKnotenHE. An untyped object of the wrong
        /// class falls through to the third stage, but a requested type outside the three known
        /// values returns null once an untyped object was found. Exceptions from the conversion are
        /// logged and give null.
        /// </summary>
        public static IsyStammKnotenTypeDO FindKnoten(ExtranSystem evdaniaSystem, string strObjektbezeichnung, byte iKnotenTyp)
        {
            IsyStammKnotenTypeDO objRef = evdaniaSystem.GetByNameCondition<IsyStammKnotenTypeDO>(strObjektbezeichnung,
                ent => ent.KnotenTyp.HasValue && ent.KnotenTyp.Value == iKnotenTyp, false);
            if (objRef != null)
            {
                return objRef;
            }
            objRef = evdaniaSystem.GetByNameCondition<IsyStammKnotenTypeDO>(strObjektbezeichnung,
                ent => !ent.KnotenTyp.HasValue, false);
            if (objRef != null)
            {
                switch (iKnotenTyp)
                {
                    case (byte)AnschlussknotenKnotenType.Schacht:
                        if (objRef is IsySchachtDO)
                        {
                            return objRef;
                        }
                        break;

                    case (byte)AnschlussknotenKnotenType.Anschlusspunkt:
                        if (objRef is IsyAnschlusspunktDO)
                        {
                            return objRef;
                        }
                        break;

                    case (byte)AnschlussknotenKnotenType.Bauwerk:
                        if (objRef is IsyBauwerkDO)
                        {
                            return objRef;
                        }
                        break;

                    default:
                        return null;
                }
            }
            try
            {
                objRef = FindKnotenHE(evdaniaSystem, strObjektbezeichnung, iKnotenTyp);
            }
            catch (System.Exception ex)
            {
                CGlobal.LogFile.WriteLine("Fehler in FindKnoten. " + ex.Message, ErrorLevel.Fehler);
                objRef = null;
            }
            return objRef;
        }

        /// <summary>
        /// Converts a node by name through the Schacht or Bauwerk converter; HE2Isy returns the new
        /// object's id or -1. Other types, including Anschlusspunkt, leave the id at -1 and give
        /// null, as does an id whose object is not an IsyStammKnotenTypeDO.
        /// </summary>
        public static IsyStammKnotenTypeDO FindKnotenHE(ExtranSystem evdaniaSystem, string strName, byte iKnotenTyp)
        {
            IsyStammKnotenTypeDO objRef = null;
            int iNewId = -1;
            switch (iKnotenTyp)
            {
                case (byte)AnschlussknotenKnotenType.Schacht:
                    CSchachtHystemExtran schacht = new CSchachtHystemExtran(new IsySchachtDO());
                    iNewId = schacht.HE2Isy(evdaniaSystem, strName);
                    break;

                case (byte)AnschlussknotenKnotenType.Bauwerk:
                    CBauwerkHystemExtran bauwerk = new CBauwerkHystemExtran();
                    iNewId = bauwerk.HE2Isy(evdaniaSystem, strName);
                    break;
            }
            if (iNewId != -1)
            {
                objRef = evdaniaSystem.GetById(iNewId) as IsyStammKnotenTypeDO;
            }
            return objRef;
        }

        /// <summary>
        /// Same conversion keyed by an id instead of a name.
        /// </summary>
        public static IsyStammKnotenTypeDO FindKnotenHE(ExtranSystem evdaniaSystem, int iId, byte iKnotenTyp)
        {
            IsyStammKnotenTypeDO objRef = null;
            int iNewId = -1;
            switch (iKnotenTyp)
            {
                case (byte)AnschlussknotenKnotenType.Schacht:
                    CSchachtHystemExtran schacht = new CSchachtHystemExtran(new IsySchachtDO());
                    iNewId = schacht.HE2Isy(evdaniaSystem, iId);
                    break;

                case (byte)AnschlussknotenKnotenType.Bauwerk:
                    CBauwerkHystemExtran bauwerk = new CBauwerkHystemExtran();
                    iNewId = bauwerk.HE2Isy(evdaniaSystem, iId);
                    break;
            }
            if (iNewId != -1)
            {
                objRef = evdaniaSystem.GetById(iNewId) as IsyStammKnotenTypeDO;
            }
            return objRef;
        }
    }
}
