/*
 * Base class for readers that turn ISYBAU XML AbwassertechnischeAnlage elements into data objects.
 * It copies point geometry and heights onto nodes, and street data and top-level attributes onto
 * objects. It also runs XPath queries into one master data collection (Stammdatenkollektiv) and
 * one hydraulics collection (Hydraulikdatenkollektiv). Every query runs against m_doc, with the
 * def prefix resolved through m_nsMan, and is scoped by m_strStammdaten and m_strHydraulikdaten. A
 * missing height is reported as a warning through m_system.Validator and does not stop the import.
 * The class declares no fields of its own; derived readers call these helpers.
 */
using System;
using System.Xml;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.IsybauXML {
  internal abstract class ReaderAbwTechnAnlage : ReaderIsybauXml
  {
    /// <summary>
    /// Everything goes to ReaderIsybauXml; the two strings are the Kennung values that the XPath
    /// queries below use to pick one Stammdatenkollektiv and one Hydraulikdatenkollektiv.
    /// </summary>
    public ReaderAbwTechnAnlage(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, string strStammdaten, string strHydraulikdaten)
      : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
    {
    }

    /// <summary>
    /// Numbers are parsed with m_ni, so malformed text throws FormatException. If there are no
    /// Punkt elements, the method returns before any warning can be raised.
    /// </summary>
    protected void ImportKnotenGeometrie(XmlNode nodATA, KnotenDO knoten)
    {
      XmlNodeList lstNodPunkt = nodATA.SelectNodes(@"./def:Geometrie/def:Geometriedaten/def:Knoten/def:Punkt",
          m_nsMan);
      if (lstNodPunkt.Count == 0)
        return;

      // These flags record which kinds of height appeared; after both loops they drive the shaft
      // fallbacks and the warnings.
      bool hasSohlhoehe = false;
      bool hasDeckelhoehe = false;
      bool hasGelaendehoehe = false;
      foreach (XmlNode nodPunkt in lstNodPunkt)
      {
        XmlNode nodAttribut = nodPunkt.SelectSingleNode(@"./def:PunktattributAbwasser", m_nsMan);

        // In this pass, coordinates come from the last point visited. A Punkthoehe counts only
        // when its point has a PunktattributAbwasser, and if several points carry the same kind of
        // height, the last one wins.
        foreach (XmlNode node in nodPunkt.ChildNodes)
          switch (node.Name)
          {
            case "Rechtswert": knoten.XKoordinate = Double.Parse(node.InnerText, m_ni); break;
            case "Hochwert": knoten.YKoordinate = Double.Parse(node.InnerText, m_ni); break;
            case "Punkthoehe":
              if (nodAttribut != null)
                switch (nodAttribut.InnerText)
                {
                  case "GOK":
                    hasGelaendehoehe = true;
                    knoten.Gelaendehoehe = Double.Parse(node.InnerText, m_ni);
                    break;

                  // DMP and SBD are cover heights; a node that is not a SchachtDO stores the value
                  // as Gelaendehoehe instead.
                  case "DMP":
                  case "SBD":
                    hasDeckelhoehe = true;
                    double dlh = Double.Parse(node.InnerText, m_ni);
                    if (knoten is SchachtDO)
                      (knoten as SchachtDO).Deckelhoehe = dlh;
                    else
                      knoten.Gelaendehoehe = dlh;
                    break;

                  case "SMP":
                  case "KOP":
                  case "FLP":
                  case "HP":
                    hasSohlhoehe = true;
                    knoten.Sohlhoehe = Double.Parse(node.InnerText, m_ni);
                    break;
                }
              break;
          }
      }

      // The second pass overrides the coordinates with those of an SMP or KOP point. Example: a
      // GOK point at (100, 200) and an SMP point at (101, 202) give (101, 202) in either order.
      foreach (XmlNode nodPunkt in lstNodPunkt)
      {
        XmlNode nodAttribut = nodPunkt.SelectSingleNode(@"./def:PunktattributAbwasser", m_nsMan);

        foreach (XmlNode node in nodPunkt.ChildNodes)
        {
          if (nodAttribut != null)
            if (nodAttribut.InnerText == "SMP" || nodAttribut.InnerText == "KOP")
              switch (node.Name)
              {
                case "Rechtswert":
                  knoten.XKoordinate = Double.Parse(node.InnerText, m_ni);
                  break;
                case "Hochwert":
                  knoten.YKoordinate = Double.Parse(node.InnerText, m_ni);
                  break;
              }
        }
      }

      // For a shaft, each of the cover height and the ground height fills in for the other when
      // only one was given. Setting hasDeckelhoehe then suppresses the missing-cover warning.
      if (knoten is SchachtDO)
      {
        if (hasDeckelhoehe && !hasGelaendehoehe)
          knoten.Gelaendehoehe = (knoten as SchachtDO).Deckelhoehe;
        if (!hasDeckelhoehe && hasGelaendehoehe)
        {
          (knoten as SchachtDO).Deckelhoehe = knoten.Gelaendehoehe;
          hasDeckelhoehe = true;
        }
      }

      // AuslassDO nodes never get the cover warning; both warnings are filed under the property
      // key Sohlhoehe.
      if (!hasDeckelhoehe && !(knoten is AuslassDO))
        m_system.Validator.AddErrorMessage(ValidationType.Warning,
          knoten, "Sohlhoehe", String.Format(Properties.Resources.KeineDeckelHoehe,
            knoten.Name), "Import");

      if (!hasSohlhoehe)
        m_system.Validator.AddErrorMessage(ValidationType.Warning,
          knoten, "Sohlhoehe", String.Format(Properties.Resources.KeineSohlHoehe,
            knoten.Name), "Import");
    }

    /// <summary>
    /// lädt den Straßennamen und -kürzel aus der ATA-Lage
    /// </summary>
    /// <param name="nodATA">Xml-Knoten</param>
    /// <returns>Straße (null, wenn kein Straßenname angegeben ist)</returns>
    protected StrasseDO GetStrasseFromATAnlageLage(XmlNode nodATA)
    {
      XmlNode nodStrName = nodATA.SelectSingleNode(@"./def:Lage/def:Strassenname", m_nsMan);
      StrasseDO strasse = null;
      if (nodStrName != null)
      {
        strasse = m_system.GetByName<StrasseDO>(nodStrName.InnerText, true);

        XmlNode nodStrSchluessel = nodATA.SelectSingleNode(@"./def:Lage/def:Strassenschluessel", m_nsMan);
        // The key is cut to its first six characters, so 1234567 becomes 123456, while keys of up
        // to six characters are kept whole.
        if (nodStrSchluessel != null && !string.IsNullOrEmpty(nodStrSchluessel.InnerText))
        {
          if (nodStrSchluessel.InnerText.Length < 7)
            strasse.Kuerzel = nodStrSchluessel.InnerText;
          else
            strasse.Kuerzel = nodStrSchluessel.InnerText.Substring(0, 6);
        }
      }

      return strasse;
    }

    /// <summary>
    /// Maps a structure type to the element name with the same spelling; any type not listed
    /// returns an empty string.
    /// </summary>
    protected string NodeNameByType(Bauwerkstyp typ)
    {
      string name = string.Empty;
      switch (typ)
      {
        case Bauwerkstyp.Pumpwerk:
          name = "Pumpwerk";
          break;
        case Bauwerkstyp.Becken:
          name = "Becken";
          break;
        case Bauwerkstyp.Behandlungsanlage:
          name = "Behandlungsanlage";
          break;
        case Bauwerkstyp.Klaeranlage:
          name = "Klaeranlage";
          break;
        case Bauwerkstyp.Auslaufbauwerk:
          name = "Auslaufbauwerk";
          break;
        case Bauwerkstyp.Pumpe:
          name = "Pumpe";
          break;
        case Bauwerkstyp.Wehr_Ueberlauf:
          name = "Wehr_Ueberlauf";
          break;
        case Bauwerkstyp.Drossel:
          name = "Drossel";
          break;
        case Bauwerkstyp.Schieber:
          name = "Schieber";
          break;
        case Bauwerkstyp.Rechen:
          name = "Rechen";
          break;
        case Bauwerkstyp.Sieb:
          name = "Sieb";
          break;
        case Bauwerkstyp.Versickerungsanlage:
          name = "Versickerungsanlage";
          break;
        case Bauwerkstyp.Zisterne:
          name = "Zisterne";
          break;
      }
      return name;
    }

    protected void ImportATAnlageUmweltparameter(XmlNode nodATA, EvdaniaObjektDO obj)
    {
      XmlNode nodUmweltparameter = nodATA.SelectSingleNode(@"./def:Umweltparameter", m_nsMan);
      if (nodUmweltparameter != null)
      {
        foreach (XmlNode node in nodUmweltparameter.ChildNodes)
        {
          switch (node.Name)
          {
            case "Abwasserart":
              break;
            case "Wasserschutzzone":
              break;
            case "Bodenart":
              break;
          }
        }
      }
    }

    /// <summary>
    /// Copies the direct child elements of an installation onto obj by element name. Unknown
    /// elements are ignored, and a null node does nothing.
    /// </summary>
    protected void ImportATAnlageRoot(XmlNode nodATA, EvdaniaObjektDO obj)
    {
      if (nodATA != null)
      {
        foreach (XmlNode node in nodATA.ChildNodes)
        {
          switch (node.Name)
          {
            // Only two-letter codes are used. For a pipe, the first letter sets Abflussart (K
            // gives Schmutz, D gives Regen, G gives Mischwasser) and the second sets Kanalart,
            // with W treated like R. For example, DM gives Regen and Mischwasser, and codes
            // outside the table leave the pipe unchanged.
            case "Entwaesserungsart":
              if (obj is RohrDO)
              {
                RohrDO rohr = (RohrDO)obj;
                if (node.InnerText.Length == 2)
                  switch (node.InnerText)
                  {
                      case "KR": rohr.Abflussart = EAbflussart.Schmutz; rohr.Kanalart = EKanalart.Regenwasser; break;
                      case "KS": rohr.Abflussart = EAbflussart.Schmutz; rohr.Kanalart = EKanalart.Schmutzwasser; break;
                      case "KM": rohr.Abflussart = EAbflussart.Schmutz; rohr.Kanalart = EKanalart.Mischwasser; break;
                      case "KW": rohr.Abflussart = EAbflussart.Schmutz; rohr.Kanalart = EKanalart.Regenwasser; break;
                      case "DR": rohr.Abflussart = EAbflussart.Regen; rohr.Kanalart = EKanalart.Regenwasser; break;
                      case "DS": rohr.Abflussart = EAbflussart.Regen; rohr.Kanalart = EKanalart.Schmutzwasser; break;
                      case "DM": rohr.Abflussart = EAbflussart.Regen; rohr.Kanalart = EKanalart.Mischwasser; break;
                      case "GR": rohr.Abflussart = EAbflussart.Mischwasser; rohr.Kanalart = EKanalart.Regenwasser; break;
                      case "GS": rohr.Abflussart = EAbflussart.Mischwasser; rohr.Kanalart = EKanalart.Schmutzwasser; break;
                      case "GM": rohr.Abflussart = EAbflussart.Mischwasser; rohr.Kanalart = EKanalart.Mischwasser; break;
                      case "GW": rohr.Abflussart = EAbflussart.Mischwasser; rohr.Kanalart = EKanalart.Regenwasser; break;
                  }
              }
              // For a shaft only the second letter counts; W is stored as Regenwasser and also
              // raises an import warning.
              if (obj is SchachtDO)
              {
                SchachtDO schacht = (SchachtDO)obj;
                if (node.InnerText.Length == 2)
                  switch (node.InnerText[1])
                  {
                    case 'M': schacht.Kanalart = EKanalart.Mischwasser; break;
                    case 'S': schacht.Kanalart = EKanalart.Schmutzwasser; break;
                    case 'R': schacht.Kanalart = EKanalart.Regenwasser; break;
                    case 'W':
                      schacht.Kanalart = EKanalart.Regenwasser;
                      schacht.EvdaniaSystem.Validator.AddErrorMessage(ValidationType.Warning,
                          schacht, "Kanalart", Properties.Resources.KanalartFliessgewaesser,
                          "Import");
                      break;
                  }
              }
              break;
            // A numeric status is cast to Status and converted by Enums.GetHeStatus. Non-numeric
            // text, or an obj that is not an ElementDO, leaves the status unchanged.
            case "Status":
              int status;
              if (Int32.TryParse(node.InnerText, out status))
              {
                if (obj is ElementDO)
                {
                  (obj as ElementDO).Planungsstatus = Enums.GetHeStatus((Status)status);
                }
              }
              break;
            // An empty comment does not overwrite one that is already set.
            case "Kommentar":
              if (!string.IsNullOrEmpty(node.InnerText))
                obj.Kommentar = node.InnerText;
              break;
            // Only the exact text true, after trimming, sets Behandlung; any other value,
            // including True, sets it to false.
            case "BehandlungNiederschlagswasser":
              KnotenDO knoten = obj as KnotenDO;
              if (knoten != null)
                knoten.Behandlung = node.InnerText.Trim() == "true";
              break;
          }
        }

      }
    }

    #region XML-Abfragen

    /// <summary>
    /// Query für AbwTechnAnlagen die bestimmte Bauwerke besitzen
    /// </summary>
    /// <param name="typ">typ des gesuchten Bauwerks</param>
    protected XmlNodeList GetAbwTechnAnlagenBauwerke(Bauwerkstyp typ)
    {
      // Matches installations with Objektart 2 whose Knoten has KnotenTyp 2 and the requested
      // Bauwerkstyp, inside the Stammdatenkollektiv named by m_strStammdaten; Enums.ToStr supplies
      // the compared value.
      string strName = @"/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='{0}']/def:AbwassertechnischeAnlage[def:Objektart=2][def:Knoten/def:KnotenTyp=2][def:Knoten/def:Bauwerk/def:Bauwerkstyp={1}]";
      return m_doc.SelectNodes(String.Format(strName, m_strStammdaten, Enums.ToStr(typ)), m_nsMan);
    }

    /// <summary>
    /// Xpath für AbwTechnAnlage,
    /// </summary>
    protected XmlNode GetAbwTechnAnlagenBauwerk(Bauwerkstyp typ, string strName)
    {
      // Narrows the list query by Objektbezeichnung and returns only the first match, or null. The
      // name goes between single quotes as given, so a name containing an apostrophe yields an
      // invalid XPath expression.
      string strSearch = @"/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='{0}']/def:AbwassertechnischeAnlage[def:Objektart=2][def:Objektbezeichnung='{1}'][def:Knoten/def:KnotenTyp=2][def:Knoten/def:Bauwerk/def:Bauwerkstyp={2}]";
      return m_doc.SelectSingleNode(String.Format(strSearch, m_strStammdaten, strName, Enums.ToStr(typ)), m_nsMan);
    }

    #endregion XML-Abfragen

    protected XmlNode GetHydraulikObject(string strName, HydrObjectTyp typ)
    {
      // Searches only the Rechennetz whose Stammdatenkennung equals m_strStammdaten, inside the
      // hydraulics collection m_strHydraulikdaten, so both identifiers must refer to the same
      // network; returns null when nothing matches.
      string strHydrObjectID = @"/def:Identifikation/def:Datenkollektive/def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Rechennetz[def:Stammdatenkennung='{1}']/def:HydraulikObjekte/def:HydraulikObjekt[def:Objektbezeichnung='{2}'][def:HydObjektTyp={3}]";
      return m_doc.SelectSingleNode(String.Format(strHydrObjectID,
          new object[] { m_strHydraulikdaten, m_strStammdaten, strName, Enums.ToStr(typ) }), m_nsMan);
    }

    /// <summary>
    /// Returns every hydraulic object of one type in that same network; the result is empty, not
    /// null, when none exist.
    /// </summary>
    protected XmlNodeList GetHydraulikObjecte(HydrObjectTyp typ)
    {
      string strHydrObjectID = @"/def:Identifikation/def:Datenkollektive/def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Rechennetz[def:Stammdatenkennung='{1}']/def:HydraulikObjekte/def:HydraulikObjekt[def:HydObjektTyp={2}]";
      return m_doc.SelectNodes(String.Format(strHydrObjectID,
          m_strHydraulikdaten, m_strStammdaten, Enums.ToStr(typ)), m_nsMan);
    }

    /// <summary>
    /// Same query, further restricted to objects whose Regler has the given ReglerTyp.
    /// </summary>
    protected XmlNodeList GetHydraulikObjecte(HydrObjectTyp typ, ReglerTyp reglertyp)
    {
      string strHydrObjectID = @"/def:Identifikation/def:Datenkollektive/def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Rechennetz[def:Stammdatenkennung='{1}']/def:HydraulikObjekte/def:HydraulikObjekt[def:HydObjektTyp={2}][def:Regler/def:ReglerTyp={3}]";
      return m_doc.SelectNodes(String.Format(strHydrObjectID,
          new object[] { m_strHydraulikdaten, m_strStammdaten, Enums.ToStr(typ), Enums.ToStr(reglertyp) }), m_nsMan);
    }

    /// <summary>
    /// Returns the first Knoten of the named installation that has the given KnotenTyp, or null.
    /// </summary>
    protected XmlNode GetStammKnotenObject(string strName, KnotenTyp typ)
    {
      string strStammObjectID = String.Format(@"/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='{0}']/def:AbwassertechnischeAnlage[def:Objektbezeichnung='{1}']/def:Knoten[def:KnotenTyp={2}]", m_strStammdaten, strName, Enums.ToStr(typ));
      return m_doc.SelectSingleNode(strStammObjectID, m_nsMan);
    }

    /// <summary>
    /// Collects the node names referenced as inflow or outflow by edges whose KantenTyp is not 1,
    /// in installations with Objektart 1. Inflow names come first, then outflow names. A node used
    /// by several edges appears once per use, so the list can hold duplicates.
    /// </summary>
    protected System.Collections.Generic.List<string> GetAPsAnHaltungen()
    {
      System.Collections.Generic.List<string> listRet = new System.Collections.Generic.List<string>();
      string nameXpath = String.Format(@"/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='{0}']/def:AbwassertechnischeAnlage[def:Objektart='1'][def:Kante/def:KnotenZulaufTyp='1']/def:Kante[def:KantenTyp!=1]/def:KnotenZulauf",
          m_strStammdaten);
      XmlNodeList lstNodes = m_doc.SelectNodes(nameXpath, m_nsMan);
      foreach (XmlNode nodItem in lstNodes)
        listRet.Add(nodItem.InnerText);

      // The filter requires at least one Kante with KnotenAblaufTyp 1 in the installation, but the
      // names are taken from every qualifying Kante under it.
      nameXpath = String.Format(@"/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='{0}']/def:AbwassertechnischeAnlage[def:Objektart='1'][def:Kante/def:KnotenAblaufTyp='1']/def:Kante[def:KantenTyp!=1]/def:KnotenAblauf",
          m_strStammdaten);
      lstNodes = m_doc.SelectNodes(nameXpath, m_nsMan);
      foreach (XmlNode nodItem in lstNodes)
        listRet.Add(nodItem.InnerText);
      return listRet;
    }

    protected bool ExistsStammKnotenObject(string strName, KnotenTyp typ)
    {
      if (GetStammKnotenObject(strName, typ) != null)
        return true;
      return false;
    }

    /// <summary>
    /// The query fixes Objektart 2 and KnotenTyp 2, matches the Bauwerkstyp from typBauwerk, and
    /// returns true on the first hit.
    /// </summary>
    protected bool ExistsStammBauwerkObject(string strName, KnotenTyp typKnoten, Bauwerkstyp typBauwerk)
    {
      string strStammObjectID = @"/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='{0}']/def:AbwassertechnischeAnlage[def:Objektbezeichnung='{1}'][def:Objektart=2]/def:Knoten[def:KnotenTyp=2]/def:Bauwerk[def:Bauwerkstyp={2}]";
      if (m_doc.SelectSingleNode(String.Format(strStammObjectID,
                  m_strStammdaten, strName, Enums.ToStr(typBauwerk)), m_nsMan) != null)
        return true;
      return false;
    }
  }
}
