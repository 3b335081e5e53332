/*
 * Writes a throttle both as an ISYBAU hydraulic object and as a node-type structure. WriteHD emits
 * the full Drossel element with the connecting shafts, bottom distance, water-level reference,
 * non-return flap, and either a functional law or a table of points, depending on the throttle's
 * type. WriteObjectDependendStammDaten writes fixed structure codes, and GenerateWarning lets the
 * caller log that a throttle was not exported.
 */
#region Using directives

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.IsybauXML.Properties;

#endregion Using directives

namespace Evdania.Extran.IsybauXML.ExportStamm
{
   /// <summary>
   /// Wandelt ein Drosselobjekt in eine ISYBAU_XML 06 Bauwerkskomponente
   /// </summary>
   class WriterDrossel : WriterHaltung
   {
      #region Constructor

      public WriterDrossel(EvdaniaSystem system, Isy06XmlWriter xw, bool bKeepProfilIds, IsyBauNorm norm)
         :base(system, xw, bKeepProfilIds, norm)
      {}

      #endregion

      #region Export methods

      /// <summary>
      /// Only records a warning naming the throttle; it writes nothing to the XML.
      /// </summary>
      public void GenerateWarning(EvdaniaObjektDO ent)
      {
         m_system.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Warning, "", "",
            string.Format(Resources.DrosselNichtExportiert, ent.Name), "EXPORT");
      }

      /// <summary>
      /// Writes HydObjektTyp 11 directly, without EvdaniaObj2HydrObjectTyp, so the code is the
      /// same under every norm.
      /// </summary>
      public override void WriteHD(EvdaniaObjektDO ent)
      {
         DrosselDO d = ent as DrosselDO;

         // Hydraulikobjekt
         m_xw.WriteStartElement("HydraulikObjekt");
         // -- Objektbezeichnung
         m_xw.WriteValueWithTag("Objektbezeichnung", d.Name);
         // -- HydObjektTyp
         m_xw.WriteValueWithTag("HydObjektTyp", 11);

         // -- Drossel
         m_xw.WriteStartElement("Drossel");
         // - DrosselTyp
         m_xw.WriteValueWithTag("DrosselTyp", d.Typ == Simulation.EDrossel.Funktional ? 1 : 2);
         // - ArtModellierung
         m_xw.WriteValueWithTag("ArtModellierung", 2);// EINFACH-REGLER
         // - SchachtZulauf
         m_xw.WriteValueWithTag("SchachtZulauf", d.SchachtOben);
         // - SchachtAblauf
         m_xw.WriteValueWithTag("SchachtAblauf", d.SchachtUnten);
         // - AbstandSohle
         m_xw.WriteValueWithTag("AbstandSohle", d.Sohlabstand, 4, 2);
         // - ArtEinstauhoehe
         m_xw.WriteValueWithTag("ArtEinstauhoehe",
            (d.TypWasserstandEnum == DrosselDO.ETypWasserstand.BezogenAufHaltungssohle ? 1 : 2));
         // - Rückschlagklappe
         m_xw.WriteValueWithTag("Rueckschlagklappe", d.Rueckschlagklappe);
         // Functional throttles write an exponent and a coefficient, where GetValueOrDefault turns
         // a missing value into 0. Every other type writes the table instead.
         if(d.Typ == Simulation.EDrossel.Funktional)
         {
            // - Funktional
            m_xw.WriteStartElement("Funktional");
            // -- Exponent
            m_xw.WriteValueWithTag("Exponent", d.Exponent.GetValueOrDefault(), 4, 2);
            // Koeffizient
            m_xw.WriteValueWithTag("Koeffizient", d.Koeffizient.GetValueOrDefault(), 6, 3);
            // - Funktional
            m_xw.WriteEndElement();
         }
         else
         {
            //- Tabellarisch
            m_xw.WriteStartElement("Tabellarisch");
            // Each table entry becomes one Werte element, in the table's enumeration order: the
            // entry's value is written as Wasserstand and its key as Drosselabfluss. An empty
            // table gives an empty Tabellarisch element.
            foreach(var de in d.Tabelle)
            {
               // - Werte
               m_xw.WriteStartElement("Werte");
               // -- Wasserstand
               m_xw.WriteValueWithTag("Wasserstand", de.Value, 7, 3);
               // -- Drosselabfluss
               m_xw.WriteValueWithTag("Drosselabfluss", de.Key, 6, 1);
               // - Werte
               m_xw.WriteEndElement();
            }
            //- Tabellarisch
            m_xw.WriteEndElement();
         }
         // - Drossel
         m_xw.WriteEndElement();

         // Hydraulikobjekt
         m_xw.WriteEndElement();
      }

      /// <summary>
      /// Writes the Knoten, Bauwerk and Drossel elements with fixed codes only, taking nothing from
      /// ent, and closes them in the reverse order of opening.
      /// </summary>
      protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
      {
         // Knoten
         m_xw.WriteStartElement("Knoten");
         // -- KnotenTyp
         m_xw.WriteValueWithTag("KnotenTyp", 2);

         // Bauwerk
         m_xw.WriteStartElement("Bauwerk");
         // -- Bauverktyp
         m_xw.WriteValueWithTag("Bauwerkstyp", 8);

         // Drossel
         m_xw.WriteStartElement("Drossel");
         // -- Ablaufart
         m_xw.WriteValueWithTag("Ablaufart", 12);
         // Drossel
         m_xw.WriteEndElement();

         // Bauwerk
         m_xw.WriteEndElement();

         // Knoten
         m_xw.WriteEndElement();
      }
      #endregion
   }
}
