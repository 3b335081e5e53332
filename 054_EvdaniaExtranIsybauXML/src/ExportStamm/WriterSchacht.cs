/*
 * Writes shaft-like nodes for ISYBAU XML. The master-data step switches on the concrete object.
 * SchachtDO becomes a Schacht element with depth, connection count and diameter. AuslassDO and
 * SpeicherbauwerkDO go through a Bauwerk element whose content depends again on the subtype.
 * Anything else throws. The hydraulic step writes the pressure-tight lid flag and, from
 * ISYBAU13_EXTRAN_LZ on, the harmless-surcharge limit. Diameter values are divided by 1000 before
 * they are written.
 */
using System;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
  internal class WriterSchacht : WriterATAnlage
  {
    #region Constructors

    public WriterSchacht(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm)
      : base(system, xw, norm)
    { }

    #endregion

    protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
    {
      SchachtDO schacht = ent as SchachtDO;

      m_xw.WriteStartElement("Schacht");

      m_xw.WriteValueWithTag("DruckdichterDeckel", schacht.DruckdichterDeckel);

      // The >= comparison relies on the enum order of IsyBauNorm. ISYBAU13_EXTRAN_LZ and every
      // later value write the tag, while older norms or a null limit skip it.
      if (schacht.SchachtLangzeitExt_Bagatellgrenze != null && m_norm >= IsyBauNorm.ISYBAU13_EXTRAN_LZ) // ab 2013lz
      {
        m_xw.WriteValueWithTag("GrenzeUeberstauUnschaedlich", schacht.SchachtLangzeitExt_Bagatellgrenze.Value);
      }

      m_xw.WriteEndElement();
    }

    protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
    {
      m_xw.WriteStartElement("Knoten");

      m_xw.WriteValueWithTag("KnotenTyp", (int)ent.EvdaniaObject2Knotentyp());

      // An object that is neither a shaft nor an outlet or storage structure stops the export with
      // an exception naming its class.
      if (ent is SchachtDO)
        WriteKnoten(ent as SchachtDO);
      else if (ent is AuslassDO || ent is SpeicherbauwerkDO)
        WriteBauwerk(ent);
      else
        throw new Exception(string.Format("Der Export des Objects {0} ist nicht implementiert.", ent.GetClassName()));

      m_xw.WriteEndElement();
    }

    private void WriteBauwerk(EvdaniaObjektDO ent)
    {
      m_xw.WriteStartElement("Bauwerk");

      m_xw.WriteValueWithTag("Bauwerkstyp", (int)ent.EvdaniaObject2BauwerksTyp());

      // Storage shafts are tested before infiltration elements and outlets. A Bauwerk matching
      // none of these types gets only its Bauwerkstyp tag.
      if (ent is SpeicherschachtDO)
        WriteSpeicherschacht(ent as SpeicherschachtDO);
      else if (ent is VersickerungselementDO)
        WriterVersickerungselement(ent as VersickerungselementDO);
      else if (ent is AuslassDO)
        WriteAuslass(ent as AuslassDO);

      m_xw.WriteEndElement();
    }

    private void WriteAuslass(AuslassDO ent)
    {
      m_xw.WriteStartElement("Auslaufbauwerk");
      m_xw.WriteComment(Resources.KeineDaten);
      m_xw.WriteEndElement();
    }

    private void WriteSpeicherschacht(SpeicherschachtDO ent)
    {
      m_xw.WriteStartElement("Becken");

      // Inflows count the edge references whose SchachtUnten equals this object's Name, and
      // outflows count those whose SchachtOben matches. An edge with both ends naming this object
      // counts in both.
      int zaehler = ent.ListRefs.Where(k => k is KanteDO).Where(ku => (ku as KanteDO).SchachtUnten == ent.Name).Count();
      m_xw.WriteValueWithTag("AnzahlZulaeufe", zaehler);

      zaehler = ent.ListRefs.Where(k => k is KanteDO).Where(ko => (ko as KanteDO).SchachtOben == ent.Name).Count();
      m_xw.WriteValueWithTag("AnzahlAblaeufe", zaehler);

      m_xw.WriteEndElement();
    }

    private void WriterVersickerungselement(VersickerungselementDO ent)
    {
      VersickerungselementDO ve = ent;

      m_xw.WriteStartElement("Versickerungsanlage");

      m_xw.WriteValueWithTag("Versickerungsanlagetyp", (int)Enums.VersickerungsanlagenTypIsy(ve.Typ));

      m_xw.WriteStartElement(TagNameByVersElementType(ve.Typ));
      if (ve.Typ == EVersickerungselement.Rohr_Rigole)
      {
        // A null length or width is written as 0. Tiefe comes from Hoehe, while the volume is
        // computed by GetSpeichervolumen from ground level minus invert.
        m_xw.WriteValueWithTag("Laenge", ve.Laenge ?? 0, 4, 2);
        m_xw.WriteValueWithTag("Breite", ve.Breite ?? 0, 4, 2);
        m_xw.WriteValueWithTag("Tiefe", ve.Hoehe, 4, 2);
        m_xw.WriteValueWithTag("Speichervolumen", GetSpeichervolumen(ve), 4, 2);
        m_xw.WriteValueWithTag("Speicherkoeffizient", ve.Speicherkoeffizient, 4, 2);
      }
      else if (ve.Typ == EVersickerungselement.Versickerungsschacht)
      {
        // The diameter, divided by 1000, is written as both length and width. The depth is ground
        // level minus invert.
        m_xw.WriteValueWithTag("Laenge", (ve.Durchmesser ?? 0) / 1000.0, 4, 2);
        m_xw.WriteValueWithTag("Breite", (ve.Durchmesser ?? 0) / 1000.0, 4, 2);
        m_xw.WriteValueWithTag("Tiefe", ve.Gelaendehoehe - ve.Sohlhoehe, 4, 2);
      }
      else if (ve.Typ != EVersickerungselement.Mulde_Teich)
      {
        throw new Exception("Ubekanntes Versickerungselement");
      }
      m_xw.WriteEndElement();

      m_xw.WriteEndElement();
    }

    private double GetSpeichervolumen(VersickerungselementDO ve)
    {
      if (ve.Typ == EVersickerungselement.Rohr_Rigole)
      {
        // The factors are nullable, so a missing length, width or level makes the product null and
        // the volume 0. For example, 10 × 2 × 1.5 with coefficient 0.3 gives 9.
        double? schnittflaeche =
          ve.Laenge * // Länge
          ve.Breite * // Breite
          (ve.Gelaendehoehe - ve.Sohlhoehe); // Tiefe

        return (schnittflaeche ?? 0) * (ve.Speicherkoeffizient ?? 0);
      }
      else if (ve.Typ == EVersickerungselement.Versickerungsschacht)
      {
        // A 1000 mm diameter gives an area of 1² × π / 4 ≈ 0.785. With a depth of 2 the volume is
        // about 1.571, and zero depth returns 0.
        double doubleDurchmesser = ((ve.Durchmesser ?? 0) / 1000.0);
        double schnittflaeche = Math.Pow(doubleDurchmesser, 2.0) * Math.PI / 4.0;
        if (ve.Gelaendehoehe - ve.Sohlhoehe != 0)
        {
          return schnittflaeche * (ve.Gelaendehoehe - ve.Sohlhoehe);
        }

        return 0;
      }
      return 0;
    }

    private string TagNameByVersElementType(EVersickerungselement typ)
    {
      switch (typ)
      {
        case EVersickerungselement.Rohr_Rigole:
          return "Rohr_Rigole";
        case EVersickerungselement.Mulde_Teich:
          return "Mulde_Teich";
        case EVersickerungselement.Versickerungsschacht:
          return "Versickerungsschacht";
        default:
          throw new Exception("TagNameByVersElementType typ existiert nicht.");
      }
    }

    private void WriteKnoten(SchachtDO schacht)
    {
      m_xw.WriteStartElement("Schacht");
      // A Sonderschacht maps to function 2, and any regular shaft maps to 1.
      m_xw.WriteValueWithTag("SchachtFunktion", schacht.Sonderschacht ? 2 : 1);
      // double.MinValue marks an unknown depth. Depth is cover level minus invert, or ground level
      // minus invert when no cover level exists. The tag is left out if the invert is missing or
      // both upper levels are missing.
      double tiefe = double.MinValue;
      if (schacht.Sohlhoehe0 != null)
      {
        if (schacht.Deckelhoehe0 != null)
        {
          tiefe = schacht.Deckelhoehe0.Value - schacht.Sohlhoehe0.Value;
        }
        else if (schacht.Sohlhoehe0 != null)
        {
          if (schacht.Gelaendehoehe0 != null)
          {
            tiefe = schacht.Gelaendehoehe0.Value - schacht.Sohlhoehe0.Value;
          }
        }
      }
      if (tiefe != double.MinValue)
      {
        m_xw.WriteValueWithTag("Schachttiefe", tiefe, 5, 2);
      }
      // AnzahlAnschluesse counts every entry in ListRefs, with no filtering by type.
      m_xw.WriteValueWithTag("AnzahlAnschluesse", schacht.ListRefs.Count);

      if (schacht.Durchmesser != null)
      {
        m_xw.WriteStartElement("Unterteil");
        m_xw.WriteValueWithTag("LaengeUnterteil", schacht.Durchmesser.Value / 1000.0, 4, 2);
        m_xw.WriteEndElement();
      }
      m_xw.WriteEndElement();
    }
  }
}
