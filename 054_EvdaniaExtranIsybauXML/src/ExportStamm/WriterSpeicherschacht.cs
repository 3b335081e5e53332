/*
 * Writes storage shafts for ISYBAU XML. The master data is an empty Becken structure. The
 * hydraulic data is an initial volume plus a level-volume curve for tabular shafts or for any
 * shaft with table rows. The curve is computed by registering the shaft with a simulation from
 * ExtranFabrik, which sets speicher.DTO, and then querying that DTO for volume or depth. For
 * non-cone shapes WriteWerte also sets Typ to Tabellarisch, so exporting changes the data object
 * itself.
 */
using System;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.IO;

namespace Evdania.Extran.IsybauXML.ExportStamm
{   
  class WriterSpeicherschacht : WriterBauwerk
  {
    #region Constructors

    public WriterSpeicherschacht(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm)
      : base(system, xw, norm)
    { }
    
    #endregion

    /// <summary>
    /// Knotenbezogene Stammdaten: Knoten als Bauwerk vom Typ Becken, ohne weitere Angaben.
    /// </summary>
    protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
    {
      m_xw.WriteStartElement("Knoten");
      m_xw.WriteValueWithTag("KnotenTyp", 2);   // Bauwerk
      m_xw.WriteStartElement("Bauwerk");
      m_xw.WriteValueWithTag("Bauwerkstyp", (int)Bauwerkstyp.Becken);
      m_xw.WriteStartElement("Becken");
      m_xw.WriteComment(Properties.Resources.KeineDaten);
      m_xw.WriteEndElement();
      m_xw.WriteEndElement();
      m_xw.WriteEndElement();
    }

    protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
    {
      SpeicherschachtDO speicher = ent as SpeicherschachtDO;

      m_xw.WriteStartElement("Speicherbauwerk");

      WriteAnfangsvolumen(speicher);

      // A tabular type or a non-empty table triggers the curve; otherwise only the initial volume
      // is written.
      if (speicher.Typ == ESpeicherschacht.Tabellarisch || (speicher.Tabelle != null && speicher.Tabelle.Count > 0))
      {
        m_xw.WriteStartElement("Volumenkennlinie");
        WriteWerte(speicher);
        m_xw.WriteEndElement();
      }
      
      m_xw.WriteEndElement();
    }

    private void WriteWerte(SpeicherschachtDO speicher)
    {
      try
      { 
        IExtranSimulation sim = ExtranFabrik.GetFactory().Simulation;

        // Add builds the simulation object for the shaft and stores it on speicher.DTO, which
        // GetVolume and GetDepth below depend on. Validate runs before any query.
        speicher.DTO = sim.Add(speicher);
        speicher.DTO.Validate();

        if (speicher.Typ == ESpeicherschacht.Kegel)
        {
          // For cones, each table depth is turned into an absolute level by adding Sohlhoehe, and
          // its volume comes from the DTO at that depth.
          foreach (EvdaniaKeyValuePair<double, double> item in speicher.Tabelle)
          {
            m_xw.WriteStartElement("Werte");
            m_xw.WriteValueWithTag("Wasserstand", item.Key + speicher.Sohlhoehe, 7, 3);
            m_xw.WriteValueWithTag("Volumen", (speicher.DTO as ISpeicherbauwerkDTO).GetVolume(item.Key), 9, 2);
            m_xw.WriteEndElement();
          }
        }
        else
        {
          // Other shapes are sampled in ten equal volume steps up to the volume at ground level.
          // With volmax 50, rows are written for 5, 10, … 50, each at the depth the DTO returns
          // for that volume. A depth of zero or less writes no rows.
          double hmax = speicher.Gelaendehoehe - speicher.Sohlhoehe;
          try
          { 
            double volmax = (speicher.DTO as ISpeicherbauwerkDTO).GetVolume(hmax);

            if (hmax > 0)
            {
              double dvol = volmax / 10;
              for (int i = 1; i <= 10; i++)
              {
                double vol = dvol * i;

                double depth = (speicher.DTO as ISpeicherbauwerkDTO).GetDepth(vol);

                m_xw.WriteStartElement("Werte");
                m_xw.WriteValueWithTag("Wasserstand", depth + speicher.Sohlhoehe, 7, 3);
                m_xw.WriteValueWithTag("Volumen", vol, 9, 2);
                m_xw.WriteEndElement();
              }
            }
          }
          catch (Exception)
          {

          }
          finally
          {
            // Typ becomes Tabellarisch whether or not the sampling succeeded.
            speicher.Typ = ESpeicherschacht.Tabellarisch;
          }
        }
        sim.Close();
      }
      catch (Exception e)
      {
        // Any failure, including one from the simulation, is only logged, and the caller still
        // closes Volumenkennlinie, which may then be empty.
        Logger.Log.Message(e);
      }
    }
  }
}
