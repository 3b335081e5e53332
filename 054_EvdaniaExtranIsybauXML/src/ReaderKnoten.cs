/*
 * Base reader for node-type structures, with a helper that turns an initial stored volume into an
 * initial water level. CalcAnfangswasserstand registers the storage shaft or infiltration element
 * with the simulation factory and validates the resulting DTO. It then uses the DTO's volume-depth
 * relation to derive both the full volume and the starting level.
 */
using System;
using System.Xml;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Global;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.IsybauXML
{
  internal abstract class ReaderKnoten : ReaderAbwTechnAnlage
  {
    public ReaderKnoten(XmlDocument doc, XmlNamespaceManager nsMan, Business.Framework.EvdaniaSystem system, string strStammdaten, string strHydraulikdaten) : base(doc, nsMan, system, strStammdaten, strHydraulikdaten) { }

    protected void CalcAnfangswasserstand(SpeicherbauwerkDO speicher, double dVol)
    {
      // Anlegen und Validieren des Simulationsobjektes.
      try
      {
        Simulation.IExtranSimulation netz = ExtranFabrik.GetFactory().Simulation;

        if (speicher is SpeicherschachtDO)
        {
          speicher.DTO = netz.Add(speicher as ISpeicherschacht);
        }
        else if (speicher is VersickerungselementDO)
        {
          VersickerungselementDO VED = speicher as VersickerungselementDO;
          // For an infiltration trench, the diameter is copied into length and width before the
          // element is added, so the added element has equal length and width.
          if (VED.Typ == EVersickerungselement.Versickerungsgraben)
          {
            VersickerungselementDO VE = speicher as VersickerungselementDO;
            VED.Breite = VE.Laenge = VE.Durchmesser;
          }
          speicher.DTO = netz.Add(speicher as IVersickerungselement);
        }

        // Full filling is taken at ground level, so VolumenVollfuellung is the volume between the
        // sole and the ground.
        speicher.HoeheVollfuellung = speicher.Gelaendehoehe;
        speicher.DTO.Validate();
        speicher.VolumenVollfuellung = (speicher.DTO as ISpeicherbauwerkDTO).GetVolume(speicher.HoeheVollfuellung - speicher.Sohlhoehe);
        // GetDepth turns the volume into a depth above the sole. For example, Sohlhoehe 100.0 and
        // a depth of 1.5 give an initial level of 101.5; any result below the sole is raised to
        // 100.0.
        speicher.Anfangswasserstand = (speicher.DTO as ISpeicherbauwerkDTO).GetDepth(dVol) + speicher.Sohlhoehe;
        if (speicher.Anfangswasserstand < speicher.Sohlhoehe)
        {
          speicher.Anfangswasserstand = speicher.Sohlhoehe;
        }
      }
      catch (Exception) { }
    }
  }
}
