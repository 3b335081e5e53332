/*
 * Writes a pump as an ISYBAU XML special-structure node. The master-data step emits only an empty
 * Pumpe placeholder under Knoten/Bauwerk. The hydraulic step writes the pump type, the connected
 * shafts, the start volume and the invert level, then the stage or characteristic table. The table
 * layout depends on m_norm: ISYBAU06 gets an OhneKennlinie block with numbered stage and
 * switch-point tags, plus validator errors for too many or too few stages, while any other norm
 * gets Schaltstufen rows that pair rising and falling points. In Tabelle and TabelleRunter, Key
 * carries the head and Value the flow.
 */
using System;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
  class WriterPumpe : WriterBauwerk
  {
    #region Constructors

    public WriterPumpe(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm)
      : base(system, xw, norm)
    { }

    #endregion

    protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
    {
      // The cast gives null for any other object type, and the member accesses below then throw,
      // so callers must pass a PumpeDO.
      PumpeDO pump = ent as PumpeDO;

      m_xw.WriteStartElement("Pumpe");

      // The ISYBAU pump type code is looked up from the pump together with the target norm, not
      // from the pump alone.
      PumpenTyp typ = Enums.GetPumpenTypIsy(pump, m_norm);

      m_xw.WriteValueWithTag("PumpenTyp", (int)typ);
      m_xw.WriteValueWithTag("Steuerschacht", pump.Steuerschacht);
      m_xw.WriteValueWithTag("ArtModellierung", 2);

      m_xw.WriteValueWithTag("SchachtZulauf", pump.SchachtOben);
      m_xw.WriteValueWithTag("SchachtAblauf", pump.SchachtUnten);

      m_xw.WriteValueWithTag("Anfangsvolumen", pump.Anfangsvolumen, 9, 3);

      // The invert level comes from the control shaft if that reference is resolved, otherwise
      // from the inflow shaft. If neither reference is set, the Sohlhoehe tag is left out.
      if (pump.SteuerschachtRef != null)
      {
        m_xw.WriteValueWithTag("Sohlhoehe", pump.SteuerschachtRef.Sohlhoehe, 7, 3);
      }
      else if (pump.SchachtObenRef != null)
      {
        m_xw.WriteValueWithTag("Sohlhoehe", pump.SchachtObenRef.Sohlhoehe, 7, 3);
      }

      // Only ISYBAU06 uses the older table layout, and every other norm value goes to the 2013
      // writer.
      if (m_norm == IsyBauNorm.ISYBAU06)
      {
        WriteObjectDependendHydDaten06(pump);
      }
      else
      {
        WriteObjectDependendHydDaten13(pump);
      }

      m_xw.WriteEndElement();
    }
    // char steigend und char fallend sind überflüssig für das Einlesen des Tags. Wenn welche angegeben werden, müssen immer beide stehen.
    protected void WriteObjectDependendHydDaten13(PumpeDO pump)
    {
      // Each stage needs both a rising and a falling switch point, so only rows present in both
      // Tabelle and TabelleRunter are written, up to four.
      if (pump.Typ == EPumpentyp.SEGMENTKENNLINIE || pump.Typ == EPumpentyp.SCHALTPUNKTE)
      {
        m_xw.WriteStartElement("Schaltstufen");
        // zaehler stops at the shorter of the two tables or at 4. With 5 rising rows and 3 falling
        // rows, three Werte elements are written.
        int zaehler = 0;
        for (; (zaehler < pump.Tabelle.Count) && (zaehler < pump.TabelleRunter.Count) && (zaehler < 4); zaehler++)
        {
          m_xw.WriteStartElement("Werte");

          m_xw.WriteValueWithTag("Leistungsstufe", pump.Tabelle[zaehler].Value, 5, 3); // Value -> Q
          m_xw.WriteValueWithTag("Schaltpunktsteigend", pump.Tabelle[zaehler].Key, 5, 3); // Key -> H
          m_xw.WriteValueWithTag("Schaltpunktfallend", pump.TabelleRunter[zaehler].Key, 5, 3); // Key -> H

          m_xw.WriteEndElement();
        }
        m_xw.WriteEndElement();
      }
      else if (pump.Typ != EPumpentyp.DC_LINEAR && pump.Typ != EPumpentyp.DC_REGELN && pump.Tabelle != null)
      {
        m_xw.WriteStartElement("MitKennlinie");
        foreach (EvdaniaKeyValuePair<double, double> w in pump.Tabelle)
        {
          m_xw.WriteStartElement("Werte");

          m_xw.WriteValueWithTag("Leistungsstufe", w.Value, 5, 3); // Value -> Q
          if (pump.Typ == EPumpentyp.STEUERKENNLINIE_H)
          {
            m_xw.WriteValueWithTag("Schaltstufe", w.Key, 9, 3);
          }
          else
          {
            m_xw.WriteValueWithTag("Schaltstufe", w.Key, 9, 3); // Key -> H
          }

          m_xw.WriteEndElement();
        }
        m_xw.WriteEndElement();
      }
    }
    protected void WriteObjectDependendHydDaten06(PumpeDO pump)
    {
      if (pump.Typ == EPumpentyp.SEGMENTKENNLINIE || pump.Typ == EPumpentyp.SCHALTPUNKTE)
      {
        // Both checks only record errors in the export validator, and writing continues with
        // whatever rows exist.
        if (pump.Tabelle.Count > 4)
        {
          m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", string.Format(Resources.ExportPumpeZuvieleStufen, pump.Name), "EXPORT");
        }
        if (pump.Tabelle.Count < 2)
        {
          m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", string.Format(Resources.ExportPumpeZuwenigLeistStufen, pump.Name), "EXPORT");
        }
        m_xw.WriteStartElement("OhneKennlinie");

        m_xw.WriteStartElement("Leistungsstufen");
        // Stage flows are numbered from 1, so the tags run Stufe1, Stufe2 and so on up to Stufe5
        // at most.
        for (int i = 0; (i < pump.Tabelle.Count) && (i < 5); i++)
        {
          m_xw.WriteValueWithTag($"Stufe{i + 1}", pump.Tabelle[i].Value, 5, 3);  // Value -> Q
        }
        m_xw.WriteEndElement();

        m_xw.WriteStartElement("Schaltpunkte");

        int zaehler = 0;
        // Rising switch points are named for the upward transition: row 0 becomes Schaltpunkt1-2
        // and row 3 becomes Schaltpunkt4-5.
        for (; (zaehler < pump.Tabelle.Count) && (zaehler < 4); zaehler++)
        {
          m_xw.WriteValueWithTag($"Schaltpunkt{zaehler + 1}-{zaehler + 2}", pump.Tabelle[zaehler].Key, 5, 3); // Key -> H
        }
        // Falling points are written from the highest index down, starting at the last
        // TabelleRunter row but at no index above 3. With three rows the tags are Schaltpunkt4-3,
        // 3-2 and 2-1. An empty TabelleRunter gives a start index of -1, so nothing is written.
        for (int n = Math.Min(3, pump.TabelleRunter.Count - 1); n >= 0; n--)
        {
          m_xw.WriteValueWithTag($"Schaltpunkt{n + 2}-{n + 1}", pump.TabelleRunter[n].Key, 5, 3);
        }
        m_xw.WriteEndElement();

        m_xw.WriteEndElement();
      }
      else if (pump.Typ == EPumpentyp.STEUERKENNLINIE_H)
      {
        // Under ISYBAU06 a STEUERKENNLINIE_H pump only raises a validator error and writes no
        // table, so its Pumpe element holds no characteristic data.
        m_system.Validator.AddErrorMessage(ValidationType.Error, "", "", string.Format(Resources.ExportPumpeWasserstandsdifferenz, pump.Name), "EXPORT");
      }
      else if (pump.Typ != EPumpentyp.DC_LINEAR && pump.Tabelle != null)
      {
        m_xw.WriteStartElement("MitKennlinie");
        foreach (EvdaniaKeyValuePair<double, double> w in pump.Tabelle)
        {
          m_xw.WriteStartElement("Werte");

          m_xw.WriteValueWithTag("Leistungsstufe", w.Value, 5, 3); // Value -> Q
          if (pump.Typ == EPumpentyp.STEUERKENNLINIE_H)
          {
            m_xw.WriteValueWithTag("Schaltstufe", w.Key, 9, 3);
          }
          else
          {
            m_xw.WriteValueWithTag("Schaltstufe", w.Key, 9, 3); // Key -> H
          }

          m_xw.WriteEndElement();
        }
        m_xw.WriteEndElement();
      }
    }

    /// <summary>
    /// The master-data part carries no pump attributes. It only marks the node as a structure of
    /// type pump.
    /// </summary>
    protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
    {
      //	<Knoten>
      //		<KnotenTyp>2</KnotenTyp>					Special Structure
      //		<Bauwerk>
      //			<Bauwerkstyp>6</Bauwerkstyp>			Pump
      //			<Pumpe>
      //				<!--Knotenbezogene Stammdaten-->
      //			</Pumpe> 
      //		</Bauwerk>
      //	</Knoten>

      m_xw.WriteStartElement("Knoten");

      m_xw.WriteValueWithTag("KnotenTyp", (int)KnotenTyp.Bauwerk);

      m_xw.WriteStartElement("Bauwerk");

      m_xw.WriteValueWithTag("Bauwerkstyp", (int)BauwerksTyp.Pumpe);

      m_xw.WriteStartElement("Pumpe");
      m_xw.WriteComment(Resources.KeineDaten);
      m_xw.WriteEndElement();

      m_xw.WriteEndElement();
      m_xw.WriteEndElement();
    }
  }
}
