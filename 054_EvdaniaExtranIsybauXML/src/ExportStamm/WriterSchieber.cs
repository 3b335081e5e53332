/*
 * Writes a gate for ISYBAU XML in two parts. Master data goes into a Knoten/Bauwerk element of
 * type gate. Hydraulic data holds fixed type and modelling codes, the connected shafts and the
 * movement parameters. Both parts choose the width the same way and write the zero position and
 * maximum lift only when the upstream shaft is resolved. They use different tag names and digit
 * widths for the same values.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
  class WriterSchieber : WriterBauwerk
  {
    #region Constructors

    public WriterSchieber(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm)
      : base(system, xw, norm)
    { }

    #endregion

    protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
    {
      SchieberDO schieber = ent as SchieberDO;

      m_xw.WriteStartElement("Schieber");

      m_xw.WriteValueWithTag("SchieberTyp", 3);
      m_xw.WriteValueWithTag("ArtModellierung", 2);

      m_xw.WriteValueWithTag("SchachtZulauf", schieber.SchachtOben);
      m_xw.WriteValueWithTag("SchachtAblauf", schieber.SchachtUnten);

      // Circular profiles take the width from Geometrie2, and every other profile reuses
      // MaximaleHubhoehe as the width.
      if (schieber.Profiltyp == EProfiltyp.Kreis)
        m_xw.WriteValueWithTag("Schieberbreite", schieber.Geometrie2, 4, 2);
      else
        m_xw.WriteValueWithTag("Schieberbreite", schieber.MaximaleHubhoehe, 4, 2);

      // The zero position is the invert of the upstream shaft. Without that reference, both it and
      // the maximum lift are left out.
      if (schieber.SchachtObenRef != null)
      {
        m_xw.WriteValueWithTag("Schiebernulllage", schieber.SchachtObenRef.Sohlhoehe, 7, 3);
        m_xw.WriteValueWithTag("maximaleHubhoehe", schieber.MaximaleHubhoehe, 7, 3);
      }

      m_xw.WriteValueWithTag("Verlustbeiwert", schieber.Auslassbeiwert, 4, 3);
      m_xw.WriteValueWithTag("Schieberanfang", schieber.Anfangsstellung, 4, 2);
      m_xw.WriteValueWithTag("Schieberverfahrgeschwindigkeit", schieber.Verfahrgeschwindigkeit, 3, 2);


      m_xw.WriteEndElement();
    }

    protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
    {
      m_xw.WriteStartElement("Knoten");

      m_xw.WriteValueWithTag("KnotenTyp", (int)KnotenTyp.Bauwerk);

      m_xw.WriteStartElement("Bauwerk");

      m_xw.WriteValueWithTag("Bauwerkstyp", (int)BauwerksTyp.Schieber);

      // The cast gives null for a non-gate object, and the member accesses below then throw.
      SchieberDO schieber = ent as SchieberDO;

      m_xw.WriteStartElement("Schieber");

      m_xw.WriteValueWithTag("SchieberFunktion", 2);

      // This uses the same width rule as the hydraulic part, with five digits instead of four.
      if (schieber.Profiltyp == EProfiltyp.Kreis)
        m_xw.WriteValueWithTag("Schieberbreite", schieber.Geometrie2, 5, 2);
      else
        m_xw.WriteValueWithTag("Schieberbreite", schieber.MaximaleHubhoehe, 5, 2);

      if (schieber.SchachtObenRef != null)
      {
        m_xw.WriteValueWithTag("SchieberNulllage", schieber.SchachtObenRef.Sohlhoehe, 6, 2);
        m_xw.WriteValueWithTag("HubhoeheMax", schieber.MaximaleHubhoehe, 6, 2);
      }

      m_xw.WriteValueWithTag("Verfahrgeschwindigkeit", schieber.Verfahrgeschwindigkeit, 4, 2);

      m_xw.WriteEndElement();

      m_xw.WriteEndElement();

      m_xw.WriteEndElement();
    }
  }
}
