#region Using directives

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

#endregion Using directives

namespace Evdania.Extran.IsybauXML.ExportStamm
{
   /// <summary>
   /// stellt Abstrakte Basisklasse für WriterAnlage und WriterHaltung zur Verfügung;
   /// beide Klassen wandeln ein Elementobjekt in eine ISYBAU_XML 06 Bauwerkskomponente
   /// </summary>
   abstract class WriterBase
   {
      #region Properties

      protected Isy06XmlWriter m_xw;
      protected EvdaniaSystem m_system;
      /// <summary>
      /// Norm set only by the three-argument constructor; the two-argument constructor leaves it at
      /// the enum default.
      /// </summary>
      protected IsyBauNorm m_norm;

      #endregion

      #region Constructor

      public WriterBase(EvdaniaSystem system, Isy06XmlWriter xw)
      {
         m_xw = xw;
         m_system = system;
      }

      public WriterBase(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm)
      {
         m_xw = xw;
         m_system = system;
         m_norm = norm;
      }
      #endregion
   }
}
