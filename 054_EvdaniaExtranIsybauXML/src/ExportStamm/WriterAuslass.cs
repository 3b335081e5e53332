/*
 * Writes the hydraulic data of a free outlet: a FreierAuslass element with type 2 when the outlet
 * has a non-return flap and 1 otherwise, plus its constant water level. It supplies no object
 * master data, so only WriteHD produces a complete element.
 */
#region Using directives

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

#endregion Using directives

namespace Evdania.Extran.IsybauXML.ExportStamm
{
   /// <summary>
   /// Wandelt ein Bauwerksobjekt in eine ISYBAU_XML 06 Bauwerkskomponente
   /// </summary>
   class WriterAuslass : WriterBauwerk
   {
      #region Constructor

      public WriterAuslass(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm)
          : base(system, xw, norm)
      { }

      #endregion

      #region Export methods

      protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
      {
         AuslassDO a = ent as AuslassDO;

         // FreierAuslass
         m_xw.WriteStartElement("FreierAuslass");
         //   FreiAuslasstyp
         if(a.Rueckschlagklappe == true)
            m_xw.WriteValueWithTag("FreiAuslasstyp", 2);
         else
            m_xw.WriteValueWithTag("FreiAuslasstyp", 1);
         //   konstanterWasserstand
         m_xw.WriteValueWithTag("konstanterWasserstand", a.KonstanterWasserspiegel, 7, 3);
         m_xw.WriteEndElement();
      }

      protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
      {
         // WriterBauwerk.WriteSD calls this method. Requesting master data for an outlet therefore
         // throws NotSupportedException after the start tag and root properties have already been
         // written.
         throw new System.NotSupportedException();
      }

      #endregion
   }
}
