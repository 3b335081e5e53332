/*
 * Base writer for structures. It narrows the inherited master-data output to the root properties
 * and the subclass's object data, leaving out Lage, Umweltparameter, Geometrie and the 2022
 * extras. Its root properties check that no node shares the structure's name and always mark the
 * object as a structure. Derived writers can also use it to compute the initial stored volume of a
 * storage structure from its start water level through the simulation layer.
 */
#region Using directives


using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;

#endregion Using directives

namespace Evdania.Extran.IsybauXML.ExportStamm
{
   /// <summary>
   /// Wandelt ein Bauwerksobjekt in eine ISYBAU_XML 06 Bauwerkskomponente
   /// </summary>
   abstract class WriterBauwerk : WriterATAnlage
   {
      #region Constructor / Destructor

      public WriterBauwerk(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm)
         : base(system, xw, norm)
      {
      }

      #endregion

      #region Export methods

      public override void WriteSD(EvdaniaObjektDO ent)
      {
         // Abwassertechnische Anlage
         m_xw.WriteStartElement("AbwassertechnischeAnlage");
         // Stammdaten
         WriteRootProperties(ent);
         WriteObjectDependendStammDaten(ent);

         // Abwassertechnische Anlage
         m_xw.WriteEndElement();
      }

      protected override void WriteRootProperties(EvdaniaObjektDO ent)
      {
         // Bauwerksnamen dürfen nicht mit Schachtnamen übereinstimmen
         var schaechte = m_system.GetByName<KnotenDO>(ent.Name, false);
         // A name clash is logged as a validation error, but the export continues and still writes
         // the element.
         if(schaechte != null)
         {
            m_system.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Error, "", "",
               string.Format(Resources.ExportBauwerkNameAlsSchacht, ent.Name), "EXPORT");
         }

         // Objektbezeichnung
         m_xw.WriteValueWithTag("Objektbezeichnung", ent.Name);
         // Objektart: 1=Abwasserleitung, 2=Abwasserbauwerk
         m_xw.WriteValueWithTag("Objektart", 2);
         // Status
         if(ent is ElementDO)
         {
            m_xw.WriteValueWithTag("Status", (int)Enums.GetIsyStatus((ent as ElementDO).Planungsstatus));
         }
         // Kommentar
         if(!string.IsNullOrWhiteSpace(ent.Kommentar))
         {
            m_xw.WriteValueWithTag("Kommentar", ent.Kommentar);
         }
      }


      /// <summary>
      /// Runs only when a start water level is set. The element is registered with the simulation
      /// to get a DTO, the DTO is validated, and GetVolume is called with the depth above the
      /// bottom; for example, a level of 12.5 and a Sohlhoehe of 10.0 give GetVolume(2.5). Any
      /// exception along the way is swallowed, and the Anfangsvolumen tag is then not written.
      /// </summary>
      protected virtual void WriteAnfangsvolumen(SpeicherbauwerkDO versickerungselement)
      {
         try
         {
            if(versickerungselement.Anfangswasserstand != null)
            {
               IExtranSimulation sim = ExtranFabrik.GetFactory().Simulation;
               if(versickerungselement is SpeicherschachtDO)
                  versickerungselement.DTO = sim.Add((versickerungselement as SpeicherschachtDO));
               else if(versickerungselement is VersickerungselementDO)
                  versickerungselement.DTO = sim.Add((versickerungselement as VersickerungselementDO));
               versickerungselement.DTO.Validate();
               var dtoTemp = versickerungselement.DTO as ISpeicherbauwerkDTO;
               double anfangsvolumen = dtoTemp.GetVolume((double)(versickerungselement.Anfangswasserstand.Value - versickerungselement.Sohlhoehe));
               m_xw.WriteValueWithTag("Anfangsvolumen", anfangsvolumen, 10, 3);
            }
         }
         catch { }
      }

      #endregion
   }
}
