/*
 * Maps a Bauwerk record between an IsyBauwerkDO and the ISY XML format, on top of the node
 * handling of CStammKnotenType. Reading runs the base ReadIsyXml first and then fills the Bauwerk
 * fields from the descendant Bauwerk element. Writing places the Bauwerk element between the
 * output of the base's WriteIsyXml1 and WriteIsyXml2. Bauwerkstyp decides the sub-element: 3 reads
 * and writes Behandlungsanlage details, 12 reads and writes Versickerungsanlage details, and the
 * other listed codes only get an empty marker element on output. SetBauwerkHE fills a record with
 * a single-point geometry from given coordinates instead of from XML.
 */
using System;
using System.Xml;

using Evdania.ISYLtg.Properties;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
  /// <summary>
  /// Die Klasse stellt die Bauwerk-Attribute als Object dar:
  /// <para>
  /// </para>
  /// </summary>
  public class CBauwerkType : CStammKnotenType, IReadWriteIsyXml
  {
    /// <summary>
    /// Typed view of the base's innerObject field. The getter casts, so this class and the base
    /// work on the same object, and the cast fails if that field holds anything other than an
    /// IsyBauwerkDO.
    /// </summary>
    private IsyBauwerkDO InnerObject
    {
      get { return (IsyBauwerkDO)innerObject; }
      set { innerObject = value; }
    }

    /// <summary>
    /// Die Funktion BauwerkType initialisiert die Attribute des neue erzeugten Objects
    /// </summary>
    /// <param name="inner"> </param>
    public CBauwerkType(IsyBauwerkDO inner)
      : base(inner)
    {
      InnerObject = inner;
      // Typ is forced to 6 and Kombinationsanlage to false for every Bauwerk, overwriting what the
      // passed object held.
      InnerObject.Typ = 6;
      InnerObject.Kombinationsanlage = false;
    }

    /// <summary>
    /// Die Funktion "BauwerkType.BauwerkType" erstellt ein neues Bauwerk
    /// </summary>
    public CBauwerkType()
      : base(new IsyBauwerkDO())
    {
      // Same defaults as the other constructor, here applied to a fresh IsyBauwerkDO.
      InnerObject.Typ = 6;
      InnerObject.Kombinationsanlage = false;
    }

    /// <summary>
    /// Builds the Bauwerk as a point object: GeoObjekttyp 0 is the Punkt value of
    /// CGeometrieType.eGeoObjekttyp, and the geometry gets exactly one point with the record's own
    /// coordinates. Any earlier Geometriedaten is replaced, so calling this twice still leaves one
    /// point. Null coordinates are copied through unchanged.
    /// </summary>
    public void SetBauwerkHE(string strObjektbezeichnung, double? dRechts, double? dHoch, double? dHoehe, byte iTyp)
    {
      InnerObject.Typ = 6;
      InnerObject.Bauwerkstyp = iTyp;
      InnerObject.Name = strObjektbezeichnung;
      InnerObject.Rechts = dRechts;
      InnerObject.Hoch = dHoch;
      InnerObject.Hoehe = dHoehe;
      InnerObject.GeoObjekttyp = 0;
      InnerObject.GeomKommentar = Properties.Resources.GeneriertAusHEKanalnetzdatenbank;
      InnerObject.HasGeometriedaten = true;
      InnerObject.Geometriedaten = new IsyGeometriedaten();

      IsyGeomPunktDO geomPunkt = new IsyGeomPunktDO();
      geomPunkt.Rechtswert = dRechts;
      geomPunkt.Hochwert = dHoch;
      geomPunkt.Punkthoehe = dHoehe;
      geomPunkt.PktattrAbw = "SBD";
      InnerObject.Geometriedaten.Punkte.Add(geomPunkt);
    }

    /// <summary>
    /// Funktion zum Einlesen der Behandlungsanlage aus einem XmlNode.<para/>
    /// Die Funktion liest werte aus einem TeilNode aus.
    /// </summary>
    /// <param name="nodeBehandlungsanlage"> Zeiger auf Behandlungsanlagedaten </param>
    /// <returns></returns>
    private bool ReadIsyXmlBehandlungsanlage(XmlNode nodeBehandlungsanlage)
    {
      // The flag only collects getChildNodeValue results and never reaches the return value. This
      // method returns true in every case, and ReadIsyXml does not look at its result.
      bool bSuccess = false;
      InnerObject.Kombinationsanlage = getChildNodeValue(nodeBehandlungsanlage, "Kombinationsanlage", InnerObject.Kombinationsanlage, ref bSuccess);
      InnerObject.Kombinationsart = getChildNodeValue(nodeBehandlungsanlage, "Kombinationsart", InnerObject.Kombinationsart, ref bSuccess);
      // "descendant::" matches Anlage elements at any depth, such as inside the Anlagen wrapper
      // that WriteIsyXmlBehandlungsanlage writes.
      XmlNodeList listAnlagen = nodeBehandlungsanlage.SelectNodes("descendant::Anlage");
      if (listAnlagen != null)
      {
        // More than four Anlage elements only logs a notice. The record has four slots, so the
        // fifth and later elements are not read.
        if (listAnlagen.Count > 4)
        {
          string strMessage = string.Format(Resources.XAnlagenDerBehandlungsanlageAngegeben, listAnlagen.Count, InnerObject.Name);
          CGlobal.LogFile.WriteLine(strMessage, ErrorLevel.Hinweis);
        }
        // The XmlNodeList indexer returns null past the end, so the nested checks stop at the
        // first missing entry. With two Anlage elements only Anl1 and Anl2 are read, and Anl3 and
        // Anl4 keep their previous values. With none, nothing is read.
        if (listAnlagen[0] != null)
        {
          InnerObject.Anl1Behandlungsart = getChildNodeValue(listAnlagen[0], "Behandlungsart", InnerObject.Anl1Behandlungsart, ref bSuccess);
          if (listAnlagen[1] != null)
          {
            InnerObject.Anl2Behandlungsart = getChildNodeValue(listAnlagen[1], "Behandlungsart", InnerObject.Anl2Behandlungsart, ref bSuccess);
            if (listAnlagen[2] != null)
            {
              InnerObject.Anl3Behandlungsart = getChildNodeValue(listAnlagen[2], "Behandlungsart", InnerObject.Anl3Behandlungsart, ref bSuccess);
              if (listAnlagen[3] != null)
              {
                InnerObject.Anl4Behandlungsart = getChildNodeValue(listAnlagen[3], "Behandlungsart", InnerObject.Anl4Behandlungsart, ref bSuccess);
              }
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Read object from Xml
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    public override bool ReadIsyXml(XmlNode node)
    {
      bool bSuccess = false;
      // The base fields are read first. A failure there returns false before any Bauwerk field is
      // touched.
      bSuccess = base.ReadIsyXml(node);
      if (!bSuccess)
      {
        return false;
      }
      XmlNode nodeBauwerk = node.SelectSingleNode("descendant::Bauwerk");
      // A missing Bauwerk element is not an error. The method then returns the base result, which
      // is true here, and leaves the Bauwerk fields unchanged.
      if (nodeBauwerk != null)
      {
        // Bauwerkstyp is the only Bauwerk field whose failure aborts the read, leaving the later
        // fields unread. The flag from the other fields is discarded by the reset to true further
        // down.
        InnerObject.Bauwerkstyp = getChildNodeValue(nodeBauwerk, "Bauwerkstyp", InnerObject.Bauwerkstyp, ref bSuccess);
        if (!bSuccess)
        {
          return false;
        }
        InnerObject.Hersteller_Typ = getChildNodeValue(nodeBauwerk, "Hersteller_Typ", InnerObject.Hersteller_Typ, ref bSuccess);
        InnerObject.Adresse_Hersteller = getChildNodeValue(nodeBauwerk, "AdresseHersteller", InnerObject.Adresse_Hersteller, ref bSuccess);
        InnerObject.UFIS_Baunummer = getChildNodeValue(nodeBauwerk, "UFIS_Baunummer", InnerObject.UFIS_Baunummer, ref bSuccess);
        InnerObject.Uebergabebauwerk = getChildNodeValue(nodeBauwerk, "Uebergabebauwerk", InnerObject.Uebergabebauwerk, ref bSuccess);
        InnerObject.BauwerkKommentar = getChildNodeValue(nodeBauwerk, "Kommentar", InnerObject.BauwerkKommentar, ref bSuccess);

        // Only types 3 and 12 have detail elements that are read back. The empty marker elements
        // that WriteIsyXml writes for other types are ignored on input.
        if (InnerObject.Bauwerkstyp == 3)
        {
          XmlNode nodeBehandlungsanlage = nodeBauwerk.SelectSingleNode("Behandlungsanlage");
          if (nodeBehandlungsanlage != null)
          {
            ReadIsyXmlBehandlungsanlage(nodeBehandlungsanlage);
          }
        }
        else if (InnerObject.Bauwerkstyp == 12)
        {
          XmlNode nodeVersickerungsanlage = nodeBauwerk.SelectSingleNode("Versickerungsanlage");
          if (nodeVersickerungsanlage != null)
          {
            InnerObject.Versickanltyp = getChildNodeValue(nodeVersickerungsanlage, "Versickerungsanlagetyp", InnerObject.Versickanltyp, ref bSuccess);
          }
        }
        bSuccess = true;
      }
      return bSuccess;
    }

    /// <summary>
    /// Funktion WriteIsyXmlBehandlungsanlage
    /// </summary>
    /// <param name="writer"></param>
    /// <returns></returns>
    private Boolean WriteIsyXmlBehandlungsanlage(XmlWriter writer)
    {
      // Each WriteIsyXmlBehandlungsanlage_Anlage call returns true, so overwriting the flag per
      // slot keeps it true. The result turns false only in the all-null case below.
      bool bSuccess = true;

      writer.WriteStartElement("Behandlungsanlage");

      writeIsyXml(writer, "Kombinationsanlage", InnerObject.Kombinationsanlage);
      writeIsyXml(writer, "Kombinationsart", InnerObject.Kombinationsart);

      // Anlagen holds one Anlage element per non-null slot, in slot order 1 to 4. Null slots are
      // skipped rather than written as gaps.
      writer.WriteStartElement("Anlagen");

      if (InnerObject.Anl1Behandlungsart != null)
      {
        bSuccess = WriteIsyXmlBehandlungsanlage_Anlage(writer, InnerObject.Anl1Behandlungsart);
      }
      if (InnerObject.Anl2Behandlungsart != null)
      {
        bSuccess = WriteIsyXmlBehandlungsanlage_Anlage(writer, InnerObject.Anl2Behandlungsart);
      }
      if (InnerObject.Anl3Behandlungsart != null)
      {
        bSuccess = WriteIsyXmlBehandlungsanlage_Anlage(writer, InnerObject.Anl3Behandlungsart);
      }
      if (InnerObject.Anl4Behandlungsart != null)
      {
        bSuccess = WriteIsyXmlBehandlungsanlage_Anlage(writer, InnerObject.Anl4Behandlungsart);
      }

      // With no Behandlungsart in any slot, empty Anlagen and Behandlungsanlage elements are still
      // written. An error naming the Bauwerk is logged, and the false result makes WriteIsyXml
      // report the object as not fully exported.
      if (InnerObject.Anl1Behandlungsart == null &&
          InnerObject.Anl2Behandlungsart == null &&
          InnerObject.Anl3Behandlungsart == null &&
          InnerObject.Anl4Behandlungsart == null)
      {
        string msg = string.Format(Properties.Resources.Fehler + " :" +
          Properties.Resources.Bauwerk + " {0} " + Properties.Resources.Behandlungsanlage + ". " +
          Properties.Resources.FehlendeDefinitionEinerBehandlungsanlageMitBehandlungsart, InnerObject.Name);
        CGlobal.LogFile.WriteLine(msg, ErrorLevel.Fehler);
        bSuccess = false;
      }

      writer.WriteEndElement(); // Anlagen
      writer.WriteEndElement(); // Behandlungsanlage
      return bSuccess;
    }

    /// <summary>
    /// Funktion WriteIsyXmlBehandlungsanlage_Anlage
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="behandlungsart"></param>
    /// <returns></returns>
    private bool WriteIsyXmlBehandlungsanlage_Anlage(XmlWriter writer, byte? behandlungsart)
    {
      bool bSuccess = true;
      string behandlungsart2;
      // Maps the numeric Behandlungsart to the name of an empty marker element written after the
      // code. Both 1 and 2 map to LfAbscheider. Codes without a case, such as 8 or 9, get only the
      // numeric element.
      switch (behandlungsart)
      {
        case 1:
          behandlungsart2 = "LfAbscheider";
          break;
        case 2:
          behandlungsart2 = "LfAbscheider";
          break;
        case 3:
          behandlungsart2 = "Fettabscheider";
          break;
        case 4:
          behandlungsart2 = "Staerkeabscheider";
          break;
        case 5:
          behandlungsart2 = "Emulsionsspaltanlage";
          break;
        case 6:
          behandlungsart2 = "Schlammfang";
          break;
        case 7:
          behandlungsart2 = "Stapelbecken";
          break;
        case 10:
          behandlungsart2 = "Neutralisationsanlage";
          break;
        default:
          behandlungsart2 = null;
          break;
      }

      writer.WriteStartElement("Anlage");
      writeIsyXml(writer, "Behandlungsart", behandlungsart);
      if (behandlungsart2 != null)
      {
        writer.WriteStartElement(behandlungsart2);
        writer.WriteEndElement();
      }
      writer.WriteEndElement(); // Anlage

      return bSuccess;
    }

    /// <summary>
    /// Funktion WriteIsyXmlVersickerungsanlage
    /// </summary>
    /// <param name="writer"></param>
    /// <returns></returns>
    private Boolean WriteIsyXmlVersickerungsanlage(XmlWriter writer)
    {
      bool bSuccess = true;
      string versickanltyp;
      // Several Versickerungsanlagetyp codes share a marker name: 3, 4 and 5 give Rohr_Rigole,
      // while 2, 8 and 10 give Mulde_Teich. Code 6, code 9 and unlisted codes write only the
      // numeric value.
      switch (InnerObject.Versickanltyp)
      {
        case 1:
          versickanltyp = "Versickerungsflaeche";
          break;
        case 2:
          versickanltyp = "Mulde_Teich";
          break;
        case 3:
          versickanltyp = "Rohr_Rigole";
          break;
        case 4:
          versickanltyp = "Rohr_Rigole";
          break;
        case 5:
          versickanltyp = "Rohr_Rigole";
          break;
        case 7:
          versickanltyp = "Versickerungsschacht";
          break;
        case 8:
          versickanltyp = "Mulde_Teich";
          break;
        case 10:
          versickanltyp = "Mulde_Teich";
          break;
        default:
          versickanltyp = null;
          break;
      }

      writer.WriteStartElement("Versickerungsanlage");
      writeIsyXml(writer, "Versickerungsanlagetyp", InnerObject.Versickanltyp);
      if (versickanltyp != null)
      {
        writer.WriteStartElement(versickanltyp);
        writer.WriteEndElement();
      }
      writer.WriteEndElement(); // Versickerungsanlage

      return bSuccess;
    }

    /// <summary>
    /// Funktion BauwerkType.WriteIsyXml<para>
    /// Die Funktion schreibt das Bauwerk in die Datei
    /// </para>
    /// </summary>
    /// <param name="writer"></param>
    /// <returns></returns>
    public override Boolean WriteIsyXml(XmlWriter writer)
    {
      bool bSuccess = true;

      // SetGeometrieStandard runs before anything is written, so its defaults are already in place
      // when the base writes its part.
      SetGeometrieStandard();

      // The element order is fixed: the base's first part, then Bauwerk, then the base's second
      // part. The flag from WriteIsyXml1 starts the chain below.
      bSuccess = WriteIsyXml1(writer);

      writer.WriteStartElement("Bauwerk");

      // The write call stands left of &&, so it always runs. An earlier failure lowers the flag
      // but never skips an element.
      bSuccess = writeIsyXml(writer, "Bauwerkstyp", InnerObject.Bauwerkstyp) && bSuccess;
      bSuccess = writeIsyXml(writer, "Hersteller_Typ", InnerObject.Hersteller_Typ) && bSuccess;
      bSuccess = writeIsyXml(writer, "AdresseHersteller", InnerObject.Adresse_Hersteller) && bSuccess;
      bSuccess = writeIsyXml(writer, "UFIS_Baunummer", InnerObject.UFIS_Baunummer) && bSuccess;
      bSuccess = writeIsyXml(writer, "Uebergabebauwerk", InnerObject.Uebergabebauwerk) && bSuccess;
      bSuccess = writeIsyXml(writer, "Kommentar", InnerObject.BauwerkKommentar) && bSuccess;

      // Types 3 and 12 write detail blocks whose failure counts toward the result. The other
      // listed codes write an empty marker element and cannot fail. An unlisted Bauwerkstyp writes
      // no sub-element at all.
      switch (InnerObject.Bauwerkstyp)
      {
        case 3:
          bSuccess = WriteIsyXmlBehandlungsanlage(writer) && bSuccess;
          break;
        case 12:
          bSuccess = WriteIsyXmlVersickerungsanlage(writer) && bSuccess;
          break;
        case 1:
          writer.WriteStartElement("Pumpwerk");
          writer.WriteEndElement();
          break;
        case 2:
          writer.WriteStartElement("Becken");
          writer.WriteEndElement();
          break;
        case 4:
          writer.WriteStartElement("Klaeranlage");
          writer.WriteEndElement();
          break;
        case 5:
          writer.WriteStartElement("Auslaufbauwerk");
          writer.WriteEndElement();
          break;
        case 6:
          writer.WriteStartElement("Pumpe");
          writer.WriteEndElement();
          break;
        case 7:
          writer.WriteStartElement("Wehr_Ueberlauf");
          writer.WriteEndElement();
          break;
        case 8:
          writer.WriteStartElement("Drossel");
          writer.WriteEndElement();
          break;
        case 9:
          writer.WriteStartElement("Schieber");
          writer.WriteEndElement();
          break;
        case 10:
          writer.WriteStartElement("Rechen");
          writer.WriteEndElement();
          break;
        case 11:
          writer.WriteStartElement("Sieb");
          writer.WriteEndElement();
          break;
        case 13:
          writer.WriteStartElement("Zisterne");
          writer.WriteEndElement();
          break;
      }
      writer.WriteEndElement(); // Bauwerk

      bSuccess = WriteIsyXml2(writer) && bSuccess;

      // Each object is logged once: as a comment on success, or as an error-level line with its
      // name and Id otherwise.
      if (bSuccess)
      {
        string msg1 = string.Format(Properties.Resources.Bauwerk + " {0} Id {1} " +
                    Properties.Resources.ObjektExportiert, InnerObject.Name, InnerObject.Id.ToString());
        CGlobal.LogFile.WriteComment(msg1);
      }
      else
      {
        string msg1 = string.Format(Properties.Resources.Bauwerk + " {0} Id {1} " +
                    Properties.Resources.ObjektNichtUnvollstaendigExportiert, InnerObject.Name, InnerObject.Id.ToString());
        CGlobal.LogFile.WriteLine(msg1, ErrorLevel.Fehler);
      }


      return bSuccess;
    }
  }
}
