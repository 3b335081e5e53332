/*
 * Holds the master-data settings for ISYBAU XML, a numeric type and four optional flags, and
 * converts them to and from XML. SetStandardValues fills all five fields with defaults. ReadIsyXml
 * overwrites only the fields whose child element is present. WriteIsyXml emits a Stammdaten
 * element only when the type is set. Flags are stored in XML as "1"/"0" text, and a null flag is
 * left out.
 */
using System;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using Evdania.Business.Framework;

namespace Evdania.ISYLtg
{
  #region CStammType
  internal class CStammType : IReadWriteIsyXml
  {
    /// <summary>
    /// Null means the type is not set; in that state WriteIsyXml writes nothing, not even the
    /// flags.
    /// </summary>
    private Int16? m_iStammdatentyp;
    public Int16? Stammdatentyp
    {
      get { return m_iStammdatentyp; }
      set { m_iStammdatentyp = value; }
    }

    private Boolean? m_bBautechnik;
    public Boolean? Bautechnik
    {
      get { return m_bBautechnik; }
      set { m_bBautechnik = value; }
    }

    private Boolean? m_bGeometrie;
    public Boolean? Geometrie
    {
      get { return m_bGeometrie; }
      set { m_bGeometrie = value; }
    }

    private Boolean? m_bSanierung;
    public Boolean? Sanierung
    {
      get { return m_bSanierung; }
      set { m_bSanierung = value; }
    }

    private Boolean? m_bUmfeld;
    public Boolean? Umfeld
    {
      get { return m_bUmfeld; }
      set { m_bUmfeld = value; }
    }

    #region SetStandardValues
    public void SetStandardValues()
    {
      m_iStammdatentyp = 1;
      m_bBautechnik = true;
      m_bGeometrie = true;
      m_bSanierung = false;
      m_bUmfeld = false;
    }
    #endregion SetStandardValues

    #region ReadIsyXml
    public Boolean ReadIsyXml(XmlNode node)
    {
      Boolean bRet = true;
      try
      {
        XmlNode xND;
        xND = node.SelectSingleNode("child::" + "Stammdatentyp");
        // Int16.Parse throws on non-numeric or out-of-range text such as "40000"; the general
        // catch reports it, and the flags after it keep their previous values.
        if (xND != null) m_iStammdatentyp = Int16.Parse(xND.InnerText);

        xND = node.SelectSingleNode("child::" + "Bautechnik");
        // Only the exact text "1" gives true; "true", " 1" or "0" all give false.
        if (xND != null) m_bBautechnik = xND.InnerText == "1";

        xND = node.SelectSingleNode("child::" + "Geometrie");
        if (xND != null) m_bGeometrie = xND.InnerText == "1";

        xND = node.SelectSingleNode("child::" + "Sanierung");
        if (xND != null) m_bSanierung = xND.InnerText == "1";

        xND = node.SelectSingleNode("child::" + "Umfeld");
        if (xND != null) m_bUmfeld = xND.InnerText == "1";
      }
      catch (XPathException ex)
      {
        // Errors are shown in a message box instead of being rethrown, so the caller sees only
        // false.
        MessageBox.Show(ex.Message);
        bRet = false;
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        bRet = false;
      }
      return bRet;
    }
    #endregion ReadIsyXml

    #region WriteIsyXml
    public Boolean WriteIsyXml(XmlWriter writer)
    {
      // bRet is never changed, so the result is always true; writer failures surface as
      // exceptions.
      Boolean bRet = true;
      if (m_iStammdatentyp != null)
      {
        writer.WriteStartElement("Stammdaten");
        writer.WriteElementString("Stammdatentyp", m_iStammdatentyp.ToString());
        if (m_bBautechnik != null) writer.WriteElementString("Bautechnik", m_bBautechnik.Value ? "1" : "0");
        if (m_bGeometrie != null) writer.WriteElementString("Geometrie", m_bGeometrie.Value ? "1" : "0");
        if (m_bSanierung != null) writer.WriteElementString("Sanierung", m_bSanierung.Value ? "1" : "0");

        if (m_bUmfeld != null) writer.WriteElementString("Umfeld", m_bUmfeld.Value ? "1" : "0");

        if (CIsyXMLLtg.Format == EIsybauFormat.Isybau2024)
        {
          // Under the 2024 format these two elements are always written as "0", whatever this
          // object holds.
          writer.WriteElementString("Einleitung", "0");
          writer.WriteElementString("GeoPunktObjekt", "0");
        }
        writer.WriteEndElement();
      } return bRet;
    }
    #endregion WriteIsyXml
  }
  #endregion CStammType
} // namespace Evdania.ISYLtg
