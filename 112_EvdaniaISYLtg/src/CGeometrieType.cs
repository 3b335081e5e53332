/*
 * Converts the Geometrie part of an IsyAbwassertechnischeAnlageDO to and from ISY XML and checks
 * whether its geometry is usable. ReadIsyXml reads the plain fields and translates the accuracy
 * class codes through the Chng helpers. It then hands the Geometriedaten element to
 * CGeometriedaten and sets GeoObjekttyp from the letter code, checking that the matching geometry
 * list was filled. WriteIsyXml does the reverse, turning numeric codes back into letter codes.
 * CheckGeometriedaten works on the object alone: it reports missing or inconsistent geometry and
 * fills empty point attributes with defaults.
 */
using System;
using System.Xml;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
  /// <summary>
  /// Die Klasse CGeometrie stellt das Geometrie-Objekt in Objektdarstellung dar
  /// </summary>
  public class CGeometrieType: CXmlHelper
  {
    #region Enums
    /// <summary>
    /// Uebersetzung der StrGeoObjekttyp
    /// </summary>
    public enum eGeoObjekttyp { Punkt = 0, Linie = 1, Flaeche = 2 };
    #endregion

    #region Helper
    /// <summary>
    /// Die Funktion GeoObjekttypChng gibt die uebersetzung des GeoObjekttyps aus den ISY-Standards
    /// </summary>
    /// <param name="strGeoObjekttyp"></param>
    /// <returns></returns>
    private short? GeoObjekttypChng(string strGeoObjekttyp)
    {
      // The letter codes P, L and F map to 0, 1 and 2 through eGeoObjekttyp. Any other string,
      // including an empty one, gives null.
      if (strGeoObjekttyp == null)
      {
        return null;
      }
      switch (strGeoObjekttyp)
      {
        case "P":
          return (short)eGeoObjekttyp.Punkt;
        case "L":
          return (short)eGeoObjekttyp.Linie;
        case "F":
          return (short)eGeoObjekttyp.Flaeche;
      }
      return null;
    }
    /// <summary>
    /// Die Funktion GeoObjekttypChng gibt die uebersetzung des GeoObjekttyps in die ISY-Standards
    /// </summary>
    /// <param name="iGeoObjekttyp"></param>
    /// <returns></returns>
    private string GeoObjekttypChng(short? iGeoObjekttyp)
    {
      // Inverse of the string overload. A stored value outside 0 to 2, such as the -1 that
      // ReadIsyXml sets for an unknown type, gives null.
      if (iGeoObjekttyp == null)
      {
        return null;
      }
      switch (iGeoObjekttyp)
      {
        case (short)eGeoObjekttyp.Punkt:
          return "P";
        case (short)eGeoObjekttyp.Linie:
          return "L";
        case (short)eGeoObjekttyp.Flaeche:
          return "F";
      }
      return null;
    }
    /// <summary>
    /// Die Funktion HoehenGenauigkeitsklassenChng gibt die uebersetzung der Höhengenauigkeitsklassen aus den ISY-Standards
    /// </summary>
    /// <param name="cHoehengenauigkeitsklasse"></param>
    /// <returns></returns>
    private short? HoehengenauigkeitsklasseChng(string cHoehengenauigkeitsklasse)
    {
      if (cHoehengenauigkeitsklasse == null)
      {
        return null;
      }
      // OGH1, OGH2 and OGH3 become 0, 1 and 2. Unknown text gives null.
      switch (cHoehengenauigkeitsklasse)
      {
        case "OGH1":
          return 0;
        case "OGH2":
          return 1;
        case "OGH3":
          return 2;
      }
      return null;
    }

    /// <summary>
    /// Die Funktion HoehenGenauigkeitsklassenChng gibt die uebersetzung der Höhengenauigkeitsklassen in die ISY-Standards
    /// </summary>
    /// <param name="iHoehengenauigkeitsklasse"></param>
    /// <returns></returns>
    private string HoehengenauigkeitsklasseChng(short? iHoehengenauigkeitsklasse)
    {
      if (iHoehengenauigkeitsklasse == null)
      {
        return null;
      }
      // Maps 0, 1 and 2 back to OGH1 to OGH3, so a class that was read in is written back
      // unchanged. Other numbers give null.
      switch (iHoehengenauigkeitsklasse)
      {
        case 0:
          return "OGH1";
        case 1:
          return "OGH2";
        case 2:
          return "OGH3";
      }
      return null;
    }
    /// <summary>
    /// Die Funktion LagegenauigkeitsklassenChng gibt die uebersetzung der Lagegenauigkeitsklassen aus den ISY-Standards
    /// </summary>
    /// <param name="cLagegenauigkeitsklasse"></param>
    /// <returns></returns>
    private short? LagegenauigkeitsklasseChng(string cLagegenauigkeitsklasse)
    {
      if (cLagegenauigkeitsklasse == null)
      {
        return null;
      }
      // Same scheme as the height classes, with the OGL prefix; for example, OGL2 is stored as 1.
      switch (cLagegenauigkeitsklasse)
      {
        case "OGL1":
          return 0;
        case "OGL2":
          return 1;
        case "OGL3":
          return 2;
      }
      return null;
    }
    /// <summary>
    /// Die Funktion LagegenauigkeitsklassenChng gibt die uebersetzung der Lagegenauigkeitsklassen in die ISY-Standards
    /// </summary>
    /// <param name="iLagegenauigkeitsklasse"></param>
    /// <returns></returns>
    private string LagegenauigkeitsklasseChng(short? iLagegenauigkeitsklasse)
    {
      if (iLagegenauigkeitsklasse == null)
      {
        return null;
      }
      // Maps 0, 1 and 2 back to OGL1 to OGL3. Other numbers give null.
      switch (iLagegenauigkeitsklasse)
      {
        case 0:
          return "OGL1";
        case 1:
          return "OGL2";
        case 2:
          return "OGL3";
      }
      return null;
    }

    #endregion

    #region Objektzugrifsfunktionen
    /// <summary>
    /// Der interne Objekt-Pointer
    /// </summary>
    private IsyAbwassertechnischeAnlageDO InnerObject { get; set; }

    /// <summary>
    /// Die Funktion GeometrieType.GeometrieType initialisiert das Geometrie-Objekt mit einer Anlage
    /// </summary>
    /// <param name="inner"></param>
    public CGeometrieType(IsyAbwassertechnischeAnlageDO inner)
    {
      // Every method works on this object. ReadIsyXml and CheckGeometriedaten change it in place.
      InnerObject = inner;
    }
    #endregion

    /// <summary>
    /// Read object from Xml
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    public bool ReadIsyXml(XmlNode node)
    {
      string strGeoObjekttyp = null;
      bool bSuccess = true;
      // Missing text elements fall back to an empty string. The two accuracy classes default to
      // null, so an absent class stays null after translation instead of becoming a code.
      InnerObject.GeomVorlBez = getChildNodeValue(node, "VorlaeufigeBezeichnung", "", ref bSuccess);
      InnerObject.GeoObjektart = getChildNodeValue(node, "GeoObjektart", (short?)null, ref bSuccess);
      strGeoObjekttyp = getChildNodeValue(node, "GeoObjekttyp", "", ref bSuccess);
      InnerObject.GeomCRSLage = getChildNodeValue(node, "CRSLage", "", ref bSuccess);
      string sLageGenaKl = getChildNodeValue(node, "Lagegenauigkeitsklasse", (string)null, ref bSuccess);
      string sHoehenGenKl = getChildNodeValue(node, "Hoehengenauigkeitsklasse", (string)null, ref bSuccess);
      InnerObject.GeomDtHerk = getChildNodeValue(node, "Datenherkunft", "", ref bSuccess);
      InnerObject.GeomKommentar = getChildNodeValue(node, "Kommentar", "", ref bSuccess);
      InnerObject.GeomLageGenKl = LagegenauigkeitsklasseChng(sLageGenaKl);
      InnerObject.GeomHoehenGenKl = HoehengenauigkeitsklasseChng(sHoehenGenKl);
      // GeoObjekttyp is assigned only when a Geometriedaten child exists. Without one, the stored
      // type and geometry keep their previous values and the result reflects only the field reads.
      XmlNode nodeGeometriedaten = node.SelectSingleNode("Geometriedaten");
      if (nodeGeometriedaten != null)
      {
        InnerObject.Geometriedaten = new IsyGeometriedaten();
        CGeometriedaten eineCGeometriedaten = new CGeometriedaten(InnerObject.Geometriedaten);
        // This replaces the flag gathered from the field reads. CGeometriedaten.ReadIsyXml returns
        // true in every case, so the type switch below always runs.
        bSuccess = eineCGeometriedaten.ReadIsyXml(nodeGeometriedaten);
        if (bSuccess)
        {
          // Each letter code must come with its matching list. F needs at least one polygon and P
          // at least one point; otherwise false is returned, with the type already set.
          switch (strGeoObjekttyp)
          {
            case "F":
              InnerObject.GeoObjekttyp = 2;
              if (InnerObject.Geometriedaten.Polygone == null)
              {
                bSuccess = false;
              }
              else
              {
                if (InnerObject.Geometriedaten.Polygone.Count == 0)
                {
                  bSuccess = false;
                }
              }
              break;
            case "P":
              InnerObject.GeoObjekttyp = 0;
              if (InnerObject.Geometriedaten.Punkte == null)
              {
                bSuccess = false;
              }
              else
              {
                if (InnerObject.Geometriedaten.Punkte.Count == 0)
                {
                  bSuccess = false;
                }
              }
              break;
            // For L, edges or polygons set the flag to true. If both lists are empty, the flag
            // keeps its value from the Geometriedaten read, which is true.
            case "L":
              InnerObject.GeoObjekttyp = 1;
              if (InnerObject.Geometriedaten.Kanten != null && InnerObject.Geometriedaten.Kanten.Count > 0)
              {
                bSuccess = true;
              }
              if (InnerObject.Geometriedaten.Polygone != null && InnerObject.Geometriedaten.Polygone.Count > 0)
              {
                bSuccess = true;
              }
              break;
            // Unknown or empty letter codes are accepted and stored as -1. GeoObjekttypChng turns
            // -1 into null when writing.
            default:
              InnerObject.GeoObjekttyp = -1;
              bSuccess = true;
              break;
          }
        }
      }
      return bSuccess;
    }
    /// <summary>
    /// Write object in xml format for isy
    /// </summary>
    /// <param name="writer"></param>
    /// <returns></returns>
    public bool WriteIsyXml(XmlWriter writer)
    {
      bool bSuccess = true;
      //-----------------------------------------------
      // Geometrie
      writer.WriteStartElement("Geometrie");
      // Each write call stands left of &&, so every child element is attempted even after an
      // earlier failure.
      bSuccess = writeIsyXml(writer, "VorlaeufigeBezeichnung", InnerObject.GeomVorlBez) && bSuccess;
      bSuccess = writeIsyXml(writer, "GeoObjektart", InnerObject.GeoObjektart) && bSuccess;
      bSuccess = writeIsyXml(writer, "GeoObjekttyp", GeoObjekttypChng(InnerObject.GeoObjekttyp)) && bSuccess;
      bSuccess = writeIsyXml(writer, "Lagegenauigkeitsklasse", LagegenauigkeitsklasseChng(InnerObject.GeomLageGenKl)) && bSuccess;
      bSuccess = writeIsyXml(writer, "Hoehengenauigkeitsklasse", HoehengenauigkeitsklasseChng(InnerObject.GeomHoehenGenKl)) && bSuccess;
      bSuccess = writeIsyXml(writer, "Datenherkunft", InnerObject.GeomDtHerk) && bSuccess;
      bSuccess = writeIsyXml(writer, "Kommentar", InnerObject.GeomKommentar) && bSuccess;
      // Geometriedaten is nested inside Geometrie after the plain fields. Without a Geometriedaten
      // object, no such element is written.
      if (InnerObject.Geometriedaten != null)
      {
        // schreibt ggf. Geometriedaten in den XML-Wrtier
        CGeometriedaten eineCGeometriedaten = new CGeometriedaten(InnerObject.Geometriedaten);
        bSuccess = eineCGeometriedaten.WriteIsyXml(writer) && bSuccess;
      }

      // CRSLage comes last and is written only for output format isy2015 or newer with a non-empty
      // value. Older formats drop it even when it was read in.
      if (CIsyXMLLtg.Format >= CIsyXMLLtg.eXMLversion.isy2015 && !String.IsNullOrEmpty(InnerObject.GeomCRSLage))
      {
        bSuccess = writeIsyXml(writer, "CRSLage", InnerObject.GeomCRSLage) && bSuccess;
      }

      writer.WriteEndElement(); // Geometrie

      return bSuccess;
    }
    /// <summary>
    /// Prüft eine Geometrie
    /// wird Geometriedaten (tiefste Ebene) nicht gefüllt?
    /// </summary>
    /// <param name="bFehlt">Ausgabe: ist in den Netzdaten keine Geometrie vorhanden</param>
    /// <param name="bFehlerhaft">Ausgabe: ist in den Geometriedaten eine Inkonsistenz (Kardinalität)</param>
    /// <returns></returns>
    public bool CheckGeometriedaten(ref bool bFehlt, ref bool bFehlerhaft)
    {
      // The defaults assume missing geometry, and only the type-specific checks below can clear
      // bFehlt. With no GeoObjekttyp the method returns true at once while bFehlt stays true, so
      // callers must look at the flags and not only at the result.
      bFehlt = true;
      bFehlerhaft = false;
      if (InnerObject.GeoObjekttyp == null)
      {
        return true;// Abbruch-Kriterium
      }
      // Kanten
      if ((int)InnerObject.GeoObjekttyp == (int)eGeoObjekttyp.Linie && InnerObject.Geometriedaten != null)
      {
        if (InnerObject.Geometriedaten.Kanten != null && InnerObject.Geometriedaten.Kanten.Count > 0)
        {
          if (InnerObject.Geometriedaten.Kanten[0].Laenge2d != null && InnerObject.Geometriedaten.Kanten[0].Laenge2d > 0)
          {
            bFehlt = false;
          }
          if (bFehlt)
          {
            bFehlerhaft = true;
          }
          // An edge without Start or Ende ends the check with false at once, leaving the flags as
          // set so far. Otherwise empty point attributes are filled in place: LHP for end points
          // and KMP for a middle point.
          foreach (IsyGeomKanteDO eineKante in InnerObject.Geometriedaten.Kanten)
          {
            if (eineKante.Start == null)
            {
              return false;
            }
            if (string.IsNullOrEmpty(eineKante.Start.PktattrAbw))
            {
              eineKante.Start.PktattrAbw = "LHP";
            }
            if (eineKante.Ende == null)
            {
              return false;
            }
            if (string.IsNullOrEmpty(eineKante.Ende.PktattrAbw))
            {
              eineKante.Ende.PktattrAbw = "LHP";
            }
            if (eineKante.Mitte != null && string.IsNullOrEmpty(eineKante.Mitte.PktattrAbw))
            {
              eineKante.Mitte.PktattrAbw = "KMP";
            }
          }
        }
        // Polygone
        if (!bFehlerhaft && bFehlt && InnerObject.Geometriedaten.Polygone != null && InnerObject.Geometriedaten.Polygone.Count > 0)
        {
          if (InnerObject.Geometriedaten.Polygone[0].Laenge2d != null && InnerObject.Geometriedaten.Polygone[0].Laenge2d > 0)
          {
            bFehlt = false;
          }
          if (bFehlt)
          {
            bFehlerhaft = true;
          }
          foreach (IsyGeomPolygonDO einPoly in InnerObject.Geometriedaten.Polygone)
          {
            foreach (IsyGeomKanteDO eineKante in einPoly.Kante)
            {
              if (eineKante.Start == null)
              {
                return false;
              }
              if (string.IsNullOrEmpty(eineKante.Start.PktattrAbw))
              {
                eineKante.Start.PktattrAbw = "LHP";
              }
              if (eineKante.Ende == null)
              {
                return false;
              }
              if (string.IsNullOrEmpty(eineKante.Ende.PktattrAbw))
              {
                eineKante.Ende.PktattrAbw = "LHP";
              }
              if (eineKante.Mitte != null && string.IsNullOrEmpty(eineKante.Mitte.PktattrAbw))
              {
                eineKante.Mitte.PktattrAbw = "KMP";
              }
            }
          }
        }
      }
      // Punkte
      if ((int)InnerObject.GeoObjekttyp == (int)eGeoObjekttyp.Punkt && InnerObject.Geometriedaten != null && InnerObject.Geometriedaten.Punkte != null && InnerObject.Geometriedaten.Punkte.Count>0)
      {
        bFehlt = false;
        if (InnerObject.Geometriedaten.Punkte[0].Rechtswert == null || InnerObject.Geometriedaten.Punkte[0].Hochwert == null)
        {
          bFehlerhaft = true;
        }
      }
      // True only when geometry is present and consistent.
      return !(bFehlt || bFehlerhaft);
    } 
  }
}
