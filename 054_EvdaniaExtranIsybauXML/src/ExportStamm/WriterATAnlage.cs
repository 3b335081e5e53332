/*
 * Writes the ISYBAU XML sections for one network object: WriteHD emits a HydraulikObjekt element
 * and WriteSD an AbwassertechnischeAnlage element. Each opens and closes its element on the shared
 * writer m_xw, so every nested call must leave the element stack balanced. Both fill the common
 * tags here and call abstract hooks that derived writers implement for object-specific content.
 * WriteSD runs root properties, object data, Lage, Umweltparameter, Geometrie and the 2022-norm
 * extras in a fixed order, which is also the order of the child elements in the output.
 * Norm-dependent choices read m_norm, and the coordinate reference code is looked up once and
 * cached in _crsLage.
 */
#region Using directives

using System;
using System.Linq;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Simulation.Netzobjekte;

#endregion Using directives

namespace Evdania.Extran.IsybauXML.ExportStamm
{
   /// <summary>
   /// Wandelt ein Elementobjekt in eine ISYBAU_XML 06 Bauwerkskomponente
   /// </summary>
   abstract class WriterATAnlage : WriterBase
   {
      #region Properties

      /// <summary>
      /// Norm chosen by the caller; it decides the hydraulic type of regulators and throttles,
      /// whether CRSLage is written and whether the 2022 fields appear.
      /// </summary>
      protected IsyBauNorm m_norm;

      /// <summary>
      /// Cache for the CRSLage code. It stays empty until the first successful lookup in GetCRSLage
      /// and is then reused for every later object written by this instance.
      /// </summary>
      string _crsLage;
      #endregion

      #region Constructor / Destructor

      /// <summary>
      /// Stores the norm in the m_norm declared in this class, which is the field all norm checks
      /// in this class read.
      /// </summary>
      public WriterATAnlage(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm)
         : base(system, xw) { m_norm = norm; }

      #endregion

      #region Export methods

      #region HD

      /// <summary>
      /// Writes the start tag, the name, the type code from EvdaniaObj2HydrObjectTyp and an
      /// optional comment, then lets the subclass add type-specific children before closing. An
      /// unsupported object type throws after only the start tag and the name have been written.
      /// </summary>
      public virtual void WriteHD(EvdaniaObjektDO ent)
      {
         // HydraulikObjekt
         m_xw.WriteStartElement("HydraulikObjekt");
         // Objektbezeichnung
         m_xw.WriteValueWithTag("Objektbezeichnung", ent.Name);
         // HydObjektTyp
         m_xw.WriteValueWithTag("HydObjektTyp", (int)this.EvdaniaObj2HydrObjectTyp(ent));
         // Kommentar
         if(!string.IsNullOrWhiteSpace(ent.Kommentar))
         {
            // Null or whitespace-only comments are skipped, so no empty Kommentar tag is produced.
            m_xw.WriteValueWithTag("Kommentar", ent.Kommentar);
         }

         // Runs inside the open HydraulikObjekt element, so the subclass must close every element
         // it opens.
         WriteObjectDependendHydDaten(ent);

         // HydraulikObjekt
         m_xw.WriteEndElement();
      }

      /// <summary>
      /// Objektartabhängige Hydraulikobjekt-Daten in die XML-Datei schreiben
      /// </summary>
      protected abstract void WriteObjectDependendHydDaten(EvdaniaObjektDO ent);

      /// <summary>
      /// Wandelt den Typ des übergebenen Objektes in den HydrObjectTyp
      /// </summary>
      /// <param name="ent">Objekt (Kante oder Element)</param>
      /// <returns>HydrObjectTyp</returns>
      protected HydrObjectTyp EvdaniaObj2HydrObjectTyp(EvdaniaObjektDO ent)
      {
         // The checks run top to bottom and the first match wins, so an object deriving from
         // several listed types gets the type of the earliest check.
         if(ent is GrundSeitenauslassDO)
            return HydrObjectTyp.gsauslass;
         else if(ent is HReglerDO || ent is QReglerDO)
         {
            // Under the 2011 norm, H- and Q-regulators are reported as Haltung; under any other
            // norm they are reported as Regler.
            if(m_norm == IsyBauNorm.gZustAbwassBauwerke2011)
               return HydrObjectTyp.Haltung;
            else
               return HydrObjectTyp.Regler;
         }
         else if(ent is SchachtDO)
            return HydrObjectTyp.schacht;
         else if(ent is RohrDO)
            return HydrObjectTyp.Haltung;
         else if(ent is PumpeDO)
            return HydrObjectTyp.pumpe;
         else if(ent is WehrDO)
            return HydrObjectTyp.wehr;
         else if(ent is SchieberDO)
            return HydrObjectTyp.schieber;
         else if(ent is SpeicherbauwerkDO)
            return HydrObjectTyp.Speicherbauwerk;
         else if(ent is AuslassDO)
            return HydrObjectTyp.frauslass;
         else if(ent is DrosselDO)
         {
            // Uses the same norm switch as for regulators: Haltung under the 2011 norm and Drossel
            // otherwise. Any type not listed above falls through to NotSupportedException.
            if(m_norm == IsyBauNorm.gZustAbwassBauwerke2011)
               return HydrObjectTyp.Haltung;
            else return HydrObjectTyp.Drossel;
         }
         else throw new NotSupportedException();
      }

      #endregion

      #region SD

      /// <summary>
      /// Writes the master-data block; the call order below is the order of the child elements in
      /// the file.
      /// </summary>
      public virtual void WriteSD(EvdaniaObjektDO ent)
      {
         // Abwassertechnische Anlage
         m_xw.WriteStartElement("AbwassertechnischeAnlage");
         // Stammdaten
         WriteRootProperties(ent);
         WriteObjectDependendStammDaten(ent);
         this.WriteLage(ent);
         // Empty in this class and kept only as a hook for derived writers.
         this.WriteUmweltparameter(ent);
         this.WriteGeometrie(ent);
         // Stammdaten 2
         WriteObjectDependentStammdaten2(ent);
         // Abwassertechnische Anlage
         m_xw.WriteEndElement();
      }

      protected virtual void WriteRootProperties(EvdaniaObjektDO ent)
      {
         // An empty string means no override, so the entity's own comment is used.
         this.WriteRootProperties(ent, string.Empty);
      }

      /// <summary>
      /// Writes the name and an Objektart of 1 for any KanteDO and 2 otherwise. It adds a status
      /// for elements, a drainage type for shafts and pipes, and a comment, preferring strKommentar
      /// over ent.Kommentar.
      /// </summary>
      protected virtual void WriteRootProperties(EvdaniaObjektDO ent, string strKommentar)
      {
         // Objektbezeichnung
         m_xw.WriteValueWithTag("Objektbezeichnung", ent.Name);
         // Objektart: 1=Abwasserleitung, 2=Abwasserbauwerk
         m_xw.WriteValueWithTag("Objektart", ent is KanteDO ? 1 : 2);
         if(ent is ElementDO)
         {
            // The status is mapped from the element's planning status; objects that are not
            // elements get no Status tag.
            m_xw.WriteValueWithTag("Status", (int)Enums.GetIsyStatus((ent as ElementDO).Planungsstatus));
         }
         if(ent is SchachtDO)
         {
            RohrDO ofAbwassLeitung = null;
            SchachtDO schacht = ent as SchachtDO;
            // For a shaft, the drainage type needs a flow type taken from an attached pipe. The
            // code first looks for a pipe whose lower shaft is this shaft, then for one whose
            // upper shaft is this shaft, and uses the first match found in ListRefs.
            var temp = schacht.ListRefs.Where(n => n is RohrDO).Where(m => (m as RohrDO).SchachtUntenRef == schacht).ToList();
            if(temp.Count > 0)
            {
               ofAbwassLeitung = temp[0] as RohrDO;
            }
            else
            {
               var temp2 = schacht.ListRefs.Where(n => n is RohrDO).Where(m => (m as RohrDO).SchachtObenRef == schacht).ToList();
               if(temp2.Count > 0)
               {
                  ofAbwassLeitung = temp2[0] as RohrDO;
               }
            }
            // With no attached pipe, Mischwasser is assumed as the flow type and combined with the
            // shaft's own Kanalart.
            if(ofAbwassLeitung == null)
            {
               m_xw.WriteValueWithTag("Entwaesserungsart",
                  Enums.GetEntwaesserungsart(schacht.Kanalart, EAbflussart.Mischwasser));  // wenn kein angeschlossener Kanal gefunden wird, entfällt Abfluss-Info => Mischsystem?
            }
            else
            {
               m_xw.WriteValueWithTag("Entwaesserungsart",
                  Enums.GetEntwaesserungsart(schacht.Kanalart, ofAbwassLeitung.Abflussart));
            }
         }
         else if(ent is RohrDO)
         {
            // Pipes use their own Kanalart and Abflussart directly.
            m_xw.WriteValueWithTag("Entwaesserungsart",
               Enums.GetEntwaesserungsart((ent as RohrDO).Kanalart, (ent as RohrDO).Abflussart));
         }
         // Kommentar
         if(strKommentar != string.Empty)
         {
            // Any non-empty override, even one of whitespace only, replaces the entity comment;
            // only an empty string falls back to ent.Kommentar.
            m_xw.WriteValueWithTag("Kommentar", strKommentar);
         }
         else if(!string.IsNullOrWhiteSpace(ent.Kommentar))
         {
            m_xw.WriteValueWithTag("Kommentar", ent.Kommentar);
         }
      }

      /// <summary>
      /// ISYBAU-Datei den Objektspezifischen Dateninhalt schreiben
      /// (parametrisiert je nach Bauwerkstyp)
      /// </summary>
      /// <param name="ent">abstrakte Klasse - wird nicht zum Schreiben benutzt</param>

      protected abstract void WriteObjectDependendStammDaten(EvdaniaObjektDO ent);

      /// <summary>
      /// Only pipes and shafts carry a street reference. For any other object, or when the
      /// reference is null, no Lage element is written at all.
      /// </summary>
      protected virtual void WriteLage(EvdaniaObjektDO ent)
      {
         StrasseDO str = null;
         if(ent is RohrDO)
         {
            str = (ent as RohrDO).StrasseRef;
         }
         else if(ent is SchachtDO)
         {
            str = (ent as SchachtDO).StrasseRef;
         }
         if(str == null)
         {
            return;
         }

         m_xw.WriteStartElement("Lage");
         int strassenschluessel;
         // The street key must parse as an integer: for example, Kuerzel "0815" gives 815, while
         // "A12" fails.
         bool ok = int.TryParse(str.Kuerzel, out strassenschluessel);
         if(!ok)
         {
            // A non-numeric key only raises a warning. The Lage element is still written with the
            // street name, but without Strassenschluessel.
            m_system.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Warning, str, "Kuerzel",
               string.Format(Resources.ExportStrasseKeyNichtNumerisch, str.Kuerzel, ent.Name), "EXPORT");
         }
         else
         {
            m_xw.WriteValueWithTag("Strassenschluessel", strassenschluessel, 5);
         }
         m_xw.WriteValueWithTag("Strassenname", str.Name, 40);

         m_xw.WriteEndElement();
      }

      // ISYBAU-Daten Umweltparameter
      protected virtual void WriteUmweltparameter(EvdaniaObjektDO ent)
      {
      }

      // ISYBAU-Daten Geometrie
      protected virtual void WriteGeometrie(EvdaniaObjektDO ent)
      {
         // Geometrie
         m_xw.WriteStartElement("Geometrie");
         // GeoObjektart
         m_xw.WriteValueWithTag("GeoObjektart", (int)Enums.EvdaniaObject2GeoObjektart(ent));
         // GeoObjekttyp
         m_xw.WriteValueWithTag("GeoObjekttyp", ent is KnotenDO ? "P" : "L");
         // Geometriedaten
         this.WriteGeometriedaten(ent);
         // CRSLage
         if(m_norm == IsyBauNorm.gZustAbwassBauwerke2011 + 1)
         {
            // CRSLage is written only when m_norm equals the enum value directly after
            // gZustAbwassBauwerke2011, and only if the system's EPSG id maps to a code.
            this.WriteCRSLage(ent.EvdaniaSystem as ExtranSystem);
         }
         // Geometrie
         m_xw.WriteEndElement();
      }

      protected virtual void WriteObjectDependentStammdaten2(EvdaniaObjektDO ent)
      {
         // Only for norms at or above the 2022 value, and only for node objects, is the Behandlung
         // flag written, as the literal text true or false.
         if(m_norm >= IsyBauNorm.gZustAbwassBauwerke2022)
         {
            if(ent is KnotenDO knoten)
            {
               m_xw.WriteValueWithTag("BehandlungNiederschlagswasser", knoten.Behandlung ? "true" : "false");
            }
         }
      }

      #endregion

      #region Geometrie

      /// <summary>
      /// Nodes get a Knoten element with a list of points, and edges get a Kanten element with a
      /// start and an end; any other object type writes nothing here. For example, a plain
      /// SchachtDO yields four points (DMP, GOK, HP and SMP), a SpeicherbauwerkDO yields DMP, GOK
      /// and KOP, and any other node yields GOK, HP and SMP.
      /// </summary>
      protected virtual void WriteGeometriedaten(EvdaniaObjektDO ent)
      {
         if(ent is KnotenDO)
         {
            KnotenDO k = ent as KnotenDO;
            // Geometriedaten
            m_xw.WriteStartElement("Geometriedaten");
            // Knoten
            m_xw.WriteStartElement("Knoten");
            if(k is SchachtDO || k is SpeicherbauwerkDO)
            {
               // s is null when k is a storage structure that is not a shaft, which is why it is
               // used only in the shaft branch below.
               SchachtDO s = k as SchachtDO;
               // Deckelhöhe
               m_xw.WriteStartElement("Punkt");
               // Storage structures get a DMP point with only a height, the ground level, and no
               // coordinates.
               if(k is SpeicherbauwerkDO)
               {
                  m_xw.WriteValueWithTag("Punkthoehe", k.Gelaendehoehe, 11, 3);
                  m_xw.WriteValueWithTag("PunktattributAbwasser", "DMP");
               }
               else
               {
                  // A shaft's DMP point carries full coordinates and the cover height Deckelhoehe.
                  m_xw.WriteValueWithTag("Rechtswert", k.XKoordinate, 11, 3);
                  m_xw.WriteValueWithTag("Hochwert", k.YKoordinate, 10, 3);
                  m_xw.WriteValueWithTag("Punkthoehe", s.Deckelhoehe, 7, 3);
                  m_xw.WriteValueWithTag("PunktattributAbwasser", "DMP");
               }
               m_xw.WriteEndElement();
            }
            // GOK
            m_xw.WriteStartElement("Punkt");
            m_xw.WriteValueWithTag("Rechtswert", k.XKoordinate, 11, 3);
            m_xw.WriteValueWithTag("Hochwert", k.YKoordinate, 10, 3);
            m_xw.WriteValueWithTag("Punkthoehe", k.Gelaendehoehe, 7, 3);
            m_xw.WriteValueWithTag("PunktattributAbwasser", "GOK");
            m_xw.WriteEndElement();
            // Sohlhöhe
            m_xw.WriteStartElement("Punkt");
            // Storage structures mark the bottom point as KOP with coordinates; other nodes write
            // an HP point with only the bottom height.
            if(k is SpeicherbauwerkDO)
            {
               m_xw.WriteValueWithTag("Rechtswert", k.XKoordinate, 11, 3);
               m_xw.WriteValueWithTag("Hochwert", k.YKoordinate, 10, 3);
               m_xw.WriteValueWithTag("Punkthoehe", k.Sohlhoehe, 7, 3);
               m_xw.WriteValueWithTag("PunktattributAbwasser", "KOP");
            }
            else
            {
               m_xw.WriteValueWithTag("Punkthoehe", k.Sohlhoehe, 7, 3);
               m_xw.WriteValueWithTag("PunktattributAbwasser", "HP");
            }
            m_xw.WriteEndElement();
            // US
            if(!(k is SpeicherbauwerkDO))
            {
               // The SMP point repeats the node coordinates with the bottom height; storage
               // structures skip it.
               m_xw.WriteStartElement("Punkt");
               m_xw.WriteValueWithTag("Rechtswert", k.XKoordinate, 11, 3);
               m_xw.WriteValueWithTag("Hochwert", k.YKoordinate, 10, 3);
               m_xw.WriteValueWithTag("Punkthoehe", k.Sohlhoehe, 7, 3);
               m_xw.WriteValueWithTag("PunktattributAbwasser", "SMP");
               m_xw.WriteEndElement();
            }
            // Knoten
            m_xw.WriteEndElement();
            // Geometriedaten
            m_xw.WriteEndElement();
         }
         else if(ent is KanteDO)
         {
            KanteDO k = ent as KanteDO;
            // Geometriedaten
            m_xw.WriteStartElement("Geometriedaten");
            // Kanten
            m_xw.WriteStartElement("Kanten");
            // Kante
            m_xw.WriteStartElement("Kante");
            // Anfang
            m_xw.WriteStartElement("Start");
            // Start coordinates come from the upper shaft and end coordinates from the lower
            // shaft. A missing shaft or a null coordinate only omits that tag.
            if(k.SchachtObenRef != null)
            {
               if(k.SchachtObenRef.XKoordinate.HasValue)
               {
                  m_xw.WriteValueWithTag("Rechtswert", k.SchachtObenRef.XKoordinate, 11, 3);
               }
               if(k.SchachtObenRef.YKoordinate.HasValue)
               {
                  m_xw.WriteValueWithTag("Hochwert", k.SchachtObenRef.YKoordinate, 11, 3);
               }
            }
            if(ent is RohrDO)
            {
               // Heights are written only for pipes; other edges get a point with coordinates and
               // attribute but no Punkthoehe.
               m_xw.WriteValueWithTag("Punkthoehe", (ent as RohrDO).SohlhoeheObenOr0, 7, 3);
            }
            m_xw.WriteValueWithTag("PunktattributAbwasser", "SMP");
            m_xw.WriteEndElement();

            // Ende
            m_xw.WriteStartElement("Ende");
            if(k.SchachtUntenRef != null)
            {
               if(k.SchachtUntenRef.XKoordinate.HasValue)
               {
                  m_xw.WriteValueWithTag("Rechtswert", k.SchachtUntenRef.XKoordinate, 11, 3);
               }
               if(k.SchachtUntenRef.YKoordinate.HasValue)
               {
                  m_xw.WriteValueWithTag("Hochwert", k.SchachtUntenRef.YKoordinate, 11, 3);
               }
            }
            if(ent is RohrDO)
            {
               m_xw.WriteValueWithTag("Punkthoehe", (ent as RohrDO).SohlhoeheUntenOr0, 7, 3);
            }
            m_xw.WriteValueWithTag("PunktattributAbwasser", "SMP");
            m_xw.WriteEndElement();
            // Kante
            m_xw.WriteEndElement();

            // Kanten
            m_xw.WriteEndElement();
            // Geometriedaten
            m_xw.WriteEndElement();
         }
      }

      /// <summary>
      /// Returns the cached code if one is present. A missing system or EPSG id returns
      /// CRSLAGE_NONE without caching, so that case is checked again on each call.
      /// </summary>
      private string GetCRSLage(ExtranSystem extranSystem)
      {
         // liefert den berechneten CRSLage Codenamen für das Referenzsystem
         // und speichert Ergebnis in _crsLage
         // aus Performance-Gründen nur einmal ermittelt wird

         if(!string.IsNullOrEmpty(_crsLage))
         {
            return _crsLage;
         }
         var extr = extranSystem;
         if(extr == null || !extr.KoordinatenbezugssystemEPSGId.HasValue)
         {
            return ISYBAUHelper.CRSLAGE_NONE;
         }
         // The first non-empty result is cached and reused for all later calls on this writer,
         // whatever system is passed in.
         _crsLage = ISYBAUHelper.MapEPSGIdToCRSLage(extr.KoordinatenbezugssystemEPSGId.Value);
         return _crsLage;
      }

      private void WriteCRSLage(ExtranSystem extranSystem)
      {
         //CRS-Lage

         string strTemp = GetCRSLage(extranSystem);
         // CRSLAGE_NONE stands for no usable reference system, and in that case no CRSLage tag is
         // written.
         if(strTemp != ISYBAUHelper.CRSLAGE_NONE)
         {
            m_xw.WriteValueWithTag("CRSLage", strTemp);
         }
      }

      #endregion

      #endregion
   }
}
