/*
 * Exports an infiltration element both as an ISYBAU structure node and as a storage structure with
 * hydraulic data. The master-data part only marks the node as Versickerungsanlage and adds no
 * details. The hydraulic part writes the start volume, then a volume curve for the Speicher type,
 * then the hydraulic conductivity of the base. The volume curve is computed through the simulation
 * layer.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Interface;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
    internal class WriterVersickerungselement : WriterBauwerk
    {
        public WriterVersickerungselement(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm)
            : base(system, xw,norm) { }

        /// <summary>
        /// Knotenbezogene Stammdaten: Knoten als Bauwerk vom Typ Versickerungsanlage, ohne weitere Angaben.
        /// </summary>
        protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
        {
          // Three nested elements are opened and later closed in reverse order. KnotenTyp 2 is
          // KnotenTyp.Bauwerk, and Versickerungsanlage has the value 12.
          m_xw.WriteStartElement("Knoten");
          m_xw.WriteValueWithTag("KnotenTyp", 2);   // Bauwerk
          m_xw.WriteStartElement("Bauwerk");
          m_xw.WriteValueWithTag("Bauwerkstyp", (int)Bauwerkstyp.Versickerungsanlage);
          m_xw.WriteStartElement("Versickerungsanlage");
          m_xw.WriteComment(Properties.Resources.KeineDaten);
          m_xw.WriteEndElement();
          m_xw.WriteEndElement();
          m_xw.WriteEndElement();
        }

        protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
        {
            VersickerungselementDO versickerungselement = ent as VersickerungselementDO;
            m_xw.WriteStartElement("Speicherbauwerk");

            WriteAnfangsvolumen(versickerungselement);
            // Only the Speicher type gets a Volumenkennlinie; other types write just the start
            // volume and KfWertSohle.
            if (versickerungselement.Typ == EVersickerungselement.Speicher)
            {               
                m_xw.WriteStartElement("Volumenkennlinie");
                WriteWerte(versickerungselement);
                m_xw.WriteEndElement();
            }

            m_xw.WriteValueWithTag("KfWertSohle", versickerungselement.HydrLeitfaehigkeit, 20, 12, false);

            m_xw.WriteEndElement();
        }

        void WriteWerte(VersickerungselementDO versickerungselement)
        {
            bool werteOffen = false;
            try
            {
                // The element is registered with the simulation and validated, so that its DTO can
                // compute volumes for the table levels.
                IExtranSimulation ExtranSimulation = ExtranFabrik.GetFactory().Simulation;
                versickerungselement.DTO = ExtranSimulation.Add(versickerungselement);
                versickerungselement.DTO.Validate();
                if (versickerungselement.Typ == EVersickerungselement.Speicher)
                {
                    foreach (EvdaniaKeyValuePair<double, double> item in (ICollection<EvdaniaKeyValuePair<double, double>>)versickerungselement.Tabelle)
                    {
                        m_xw.WriteStartElement("Werte");
                        werteOffen = true;
                        // Table keys are depths above the base, so key 1.5 with Sohlhoehe 100.0 is
                        // written as level 101.5. The volume, however, is taken for the raw key
                        // 1.5.
                        m_xw.WriteValueWithTag("Wasserstand", item.Key + versickerungselement.Sohlhoehe, 7, 3, false);
                        m_xw.WriteValueWithTag("Volumen", ((versickerungselement.DTO as IVersickerungselementDTO).GetVolume(item.Key)), 9, 2, false);
                        m_xw.WriteEndElement();
                        werteOffen = false;
                    }
                }
                ExtranSimulation.Close();
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                // Any failure is logged and swallowed, so the curve may be cut short. Closing a
                // Werte element that was left open lets the caller's following end element close
                // Volumenkennlinie.
                if (werteOffen)
                {
                    m_xw.WriteEndElement();
                }
            }
            
        }
    }
}
