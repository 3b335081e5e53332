/*
 * Base for readers that copy network data out of an ISYBAU XML document into an EvdaniaSystem. The
 * constructor stores the document, the namespace manager, the target system and the two dataset
 * identifiers, and it prepares a number format with a dot decimal separator for parsing. The
 * protected query helpers build XPath expressions rooted at the Hydraulikdatenkollektiv whose
 * Kennung equals m_strHydraulikdaten. From there they select its Flaeche, Gebiet or dry-weather
 * entries. Subclasses implement Read and call these helpers.
 */
using System.Xml;
using Evdania.Business.Framework;
using System.Collections.Generic;
using Evdania.Extran.IsybauXML.Properties;
using System.Globalization;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Extran.Global;
using Evdania.Basestructures;

namespace Evdania.Extran.IsybauXML
{
  internal abstract class ReaderIsybauXml
  {
    protected XmlDocument                 m_doc;
    protected EvdaniaSystem                  m_system;
    /// <summary>
    /// Must map the prefix def, which every XPath built in these readers uses; without that mapping
    /// the queries fail on the prefix.
    /// </summary>
    protected XmlNamespaceManager         m_nsMan;
    /// <summary>
    /// Dot-decimal number format that subclasses pass to double.Parse, so a value such as 12.5
    /// parses the same way whatever the machine's locale.
    /// </summary>
    protected NumberFormatInfo            m_ni;
    protected string                      m_strStammdaten;
    /// <summary>
    /// Kennung of the Hydraulikdatenkollektiv that scopes every query below.
    /// </summary>
    protected string                      m_strHydraulikdaten;

    public abstract void Read();

    public ReaderIsybauXml(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, string strStammdaten, string strHydraulikdaten)
    {
      m_doc = doc;
      m_system = system;
      m_nsMan = nsMan;
      m_strStammdaten = strStammdaten;
      m_strHydraulikdaten = strHydraulikdaten;

      CultureInfo ci = CultureInfo.InstalledUICulture;
      // The culture's own format object may be read-only, so a clone is changed instead. Only the
      // decimal separator is overridden; all other settings follow the installed UI culture.
      m_ni = (NumberFormatInfo)ci.NumberFormat.Clone();
      m_ni.NumberDecimalSeparator = ".";
    }

    protected XmlNodeList GetFlaechenOfType(HydrObjectTyp typ)
    {
      // The type text from ToStr is inserted without quotes. An area matches if any of its
      // HydraulikObjekt/HydObjektTyp values equals that text.
      string sXPath = string.Format("/def:Identifikation/def:Datenkollektive/" +
        "def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Flaechen/" +
          "def:Flaeche[def:HydraulikObjekt/def:HydObjektTyp={1}]", m_strHydraulikdaten, typ.ToStr());

      return m_doc.SelectNodes(sXPath, m_nsMan);
    }

    protected List<XmlNode> GetFlaechenOfFlaeche()
    {
      string sXPath = string.Format("/def:Identifikation/def:Datenkollektive/" +
        "def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Flaechen/" +
          "def:Flaeche[def:Flaechenobjekt]", m_strHydraulikdaten);

      XmlNodeList l = m_doc.SelectNodes(sXPath, m_nsMan);

      // The nodes are copied into a List, so callers get a modifiable collection of the areas that
      // have a Flaechenobjekt child.
      List<XmlNode> l2 = new List<XmlNode>();

      foreach (XmlNode node in l)
      {
        l2.Add(node);
      }

      return l2;
    }

    protected string GetNameOfFlaechenNummer(int nummer)
    {
      string sXPath = string.Format(
        "/def:Identifikation/def:Datenkollektive/" +
        "def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Flaechen/" +
          "def:Flaeche[def:Flaechennummer={1}]/def:Flaechenbezeichnung",
                                    m_strHydraulikdaten, nummer );

      XmlNode node = m_doc.SelectSingleNode(sXPath, m_nsMan);

      // Only the first area with that number is used. When no area has it, the caller gets an
      // empty string rather than null.
      if (node != null)
      {
        return node.InnerText;
      }

      return string.Empty;
    }

    protected List<XmlNode> GetFlaechenOfTypes(HydrObjectTyp typ, HydrObjectTyp typ2)
    {
      XmlNodeList l = GetFlaechenOfType(HydrObjectTyp.Haltung);
      XmlNodeList l2 = GetFlaechenOfType(HydrObjectTyp.Gerinne);

      List<XmlNode> l3 = new List<XmlNode>();

      foreach (XmlNode node in l)
      {
        l3.Add(node);
      }
      foreach (XmlNode node in l2)
      {
        l3.Add(node);
      }
      return l3;
    }

    protected XmlNodeList GetFlaechenOfArt(Flaechenart art)
    {
      // Unlike the type queries, the art value is quoted here and compared as text.
      string sXPath = string.Format("/def:Identifikation/def:Datenkollektive/def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Flaechen/def:Flaeche[def:Flaechenart='{1}']", m_strHydraulikdaten, art.ToStr());
      return m_doc.SelectNodes(sXPath, m_nsMan);
    }

    protected XmlNodeList GetFlaechenOfTypeOtherThan(HydrObjectTyp typ)
    {
      // XPath != against a node-set is true if any HydObjektTyp differs, so areas without a
      // HydraulikObjekt never match here.
      string sXPath = string.Format("/def:Identifikation/def:Datenkollektive/" +
        "def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Flaechen/" +
          "def:Flaeche[def:HydraulikObjekt/def:HydObjektTyp != {1}]", m_strHydraulikdaten, typ.ToStr());
      
      return m_doc.SelectNodes(sXPath, m_nsMan);
    }

    protected List<XmlNode> GetUnassignedFlaechen()
    {
      string sXPath = string.Format("/def:Identifikation/def:Datenkollektive/" +
        "def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Flaechen/def:Flaeche",
          m_strHydraulikdaten);
      XmlNodeList l = m_doc.SelectNodes(sXPath, m_nsMan);

      List<XmlNode> l2 = new List<XmlNode>();

      foreach (XmlNode node in l)
      {
        // Keeps only the areas that have no HydraulikObjekt child at all.
        if (node.SelectSingleNode("./def:HydraulikObjekt", m_nsMan) == null)
        {
          l2.Add(node);
        }
      }
      return l2;
    }

    protected XmlNodeList GetFlaechenVonFlaeche(int iFlaechenNr)
    {
      // Selects the sub-areas whose Hauptflaeche refers to the given area number.
      string sXPath = string.Format(
        "/def:Identifikation/def:Datenkollektive/" +
          "def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Flaechen/" +
            "def:Flaeche[def:Hauptflaeche/def:Flaechennummer={1}]", m_strHydraulikdaten, iFlaechenNr);

      return m_doc.SelectNodes(sXPath, m_nsMan);
    }

    protected XmlNodeList GetFlaechenZugeordneteFlaechen()
    {
      int iFlaechenNr = -1;

      // Matches areas whose Flaechenobjekt number is anything other than -1. Areas lacking that
      // element are excluded, because != on an empty node-set is false.
      string sXPath = string.Format("/def:Identifikation/def:Datenkollektive/" +
      "def:Hydraulikdatenkollektiv[def:Kennung='{0}']/" +
        "def:Flaechen/def:Flaeche[def:Flaechenobjekt/def:Flaechennummer != {1}]", m_strHydraulikdaten, iFlaechenNr);

      return m_doc.SelectNodes(sXPath, m_nsMan);
    }

    protected XmlNodeList GetGebietsNodes()
    {
      string sXPath = string.Format("/def:Identifikation/def:Datenkollektive/def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Gebiete/def:Gebiet", m_strHydraulikdaten);
      return m_doc.SelectNodes(sXPath, m_nsMan);
    }

    protected XmlNode GetTrWetter(string strTWKennung)
    {
      string sXPath = string.Format(
        "/def:Identifikation/def:Datenkollektive/def:Hydraulikdatenkollektiv[def:Kennung='{0}']/" +
          "def:Systembelastungen/def:Trockenwetterabflussspenden/" +
            "def:Trockenwetterabflussspende[def:Trockenwetterkennung='{1}']", m_strHydraulikdaten, strTWKennung);

      // Returns null when no dry-weather entry carries the given Trockenwetterkennung.
      return m_doc.SelectSingleNode(sXPath, m_nsMan);
    }
  }
}
