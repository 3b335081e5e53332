/*
 * Writes each area object as a "Flaeche" XML element, choosing the layout from the configured
 * norm. Write sends norms up to Isybau2017Wesentlich7 to Write2017AndPrior, which splits the
 * geometry into rings and writes one element per ring with a share of the size. Later norms go to
 * Write2024, which writes a single element with the full multipolygon geometry, holes included.
 * Both paths take numbers and names from GetAreaId and GetAreaName and record them in m_idsUsed
 * and m_namesUsed, so every element written by one writer instance gets a number and name not used
 * before by that instance. The Gebietskennung is taken from the WriterTezg passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;
using Evdania.Gis.Base;
using Evdania.IO;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
    class WriterFlaechen : WriterBase
    {
        /// <summary>
        /// Supplies the Gebietskennung for the pipe's sub-catchment.
        /// </summary>
        private WriterTezg m_tezgwriter;
        /// <summary>
        /// Names and numbers already written by this instance. The shown code only adds to these
        /// sets, so uniqueness holds across all calls on one instance.
        /// </summary>
        private HashSet<string> m_namesUsed = new HashSet<string>();
        private HashSet<int> m_idsUsed = new HashSet<int>();
        public WriterFlaechen(WriterTezg tezgwriter, EvdaniaSystem system, IsyBauNorm norm, Isy06XmlWriter xw)
            : base(system, xw,norm)
        {
            m_tezgwriter = tezgwriter;
        }


        public void Write(FlaecheDO flaeche, RohrDO rohr)
        {
            if (m_norm <= IsyBauNorm.Isybau2017Wesentlich7)
            {
                Write2017AndPrior(flaeche, rohr);
            }
            else
            {
                Write2024(flaeche, rohr);
            }
        }

        public void Write2024(FlaecheDO flaeche, RohrDO rohr)
        {
            m_xw.WriteStartElement("Flaeche");
            // Called before the add so that a repeated area gets a fresh number, not the one just
            // written.
            var id = this.GetAreaId(flaeche);
            m_idsUsed.Add(id);
            m_xw.WriteValueWithTag("Flaechennummer", id);
            var name = GetAreaName(flaeche);
            m_namesUsed.Add(name);
            m_xw.WriteValueWithTag("Flaechenbezeichnung", name);
            m_xw.WriteValueWithTag("Flaechenart", 1);
            m_xw.WriteValueWithTag("Flaecheneigenschaft", (int)GetFlaechenEigenschaft(flaeche));
            m_xw.WriteValueWithTag("Flaechenfunktion", (int)GetFlaechenFunktion(flaeche));
            // Rounded to 4 decimals, e.g. 0.123456 becomes 0.1235.
            var groesse = Math.Round(flaeche.Groesse, 4);
            m_xw.WriteValueWithTag("Flaechengroesse", groesse);
            m_xw.WriteValueWithTag("Neigungsklasse", (int)flaeche.Neigungsklasse);
            if (flaeche.ParametersatzRef != null)
            {
                m_xw.WriteValueWithTag("Abflussbeiwert", flaeche.ParametersatzRef.AbflussbeiwertEnde);
            }
            m_xw.WriteValueWithTag("Kommentar", flaeche.Kommentar);
            if (rohr != null)
            {
                var eg = rohr.TeileinzugsgebietRef;
                if (eg != null)
                {
                    m_xw.WriteValueWithTag("Gebietskennung", m_tezgwriter.GetGebietskennung(eg));
                }
            }

            if (flaeche.Geometry != null)
            {
                this.WriteFlaechengeometrie(flaeche.Geometry);
            }

            // Both branches open exactly one element, so the single WriteEndElement below closes
            // either one.
            if (flaeche.EinzelflaecheRef != null)
            {
                m_xw.WriteStartElement("Flaechenobjekt");
                m_xw.WriteValueWithTag("Flaechennummer", flaeche.EinzelflaecheRef.Id);
            }
            else
            {
                m_xw.WriteStartElement("HydraulikObjekt");
                // If there is no single-area reference, the name of rohr is written here. A null
                // rohr is tolerated, as in the block above.
                m_xw.WriteValueWithTag("Objektbezeichnung", rohr?.Name);
                m_xw.WriteValueWithTag("HydObjektTyp", 1);
            }
            m_xw.WriteEndElement();        

            // Schwerpunktlaufzeit is written only when the storage constant is computed by
            // Verkuerzung.
            if (flaeche.BerechnungSpeicherkonstante == EBerechnungSpeicherkonstante.Verkuerzung)
            {
                m_xw.WriteValueWithTag("Schwerpunktlaufzeit", flaeche.Schwerpunktlaufzeit);
            }

            if (flaeche.Flaechengruppe != EFlaechengruppe.None)
            {
                // Written as the enum member name, not its number.
                m_xw.WriteValueWithTag("FlaechengruppeDWA102", flaeche.Flaechengruppe.ToString());
            }
            
            if (flaeche.ParametersatzRef != null)
            {
                m_xw.WriteValueWithTag("AbflussparameterBezeichnung", flaeche.ParametersatzRef.Name);
            }


            // Closes the "Flaeche" element opened at the start of the method.
            m_xw.WriteEndElement();
        }

        public void Write2017AndPrior(FlaecheDO flaeche, RohrDO rohr)
        {
            // A failed split is logged and treated like an empty result, so the area is still
            // written, just without geometry.
            List<LineString> listSplits = null;
            try
            {
                listSplits = GeometryUtils.SplitMultipolygonWithoutDonuts(flaeche.Geometry);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex.Message);
                listSplits = new List<LineString>();
            }
            
            var totalArea = 0.0;
            // No rings: the single null entry makes the loop run once, and the null check further
            // down skips the geometry.
            if (!listSplits.Any())
            {
                //null is a hack to write zero polygons
                listSplits.Add(null);
            }
            else if( listSplits.Count>1)
            {
                // Total area is needed only when the size has to be shared out between several
                // rings.
                totalArea = flaeche.Geometry.Area;
            }

            foreach (var poly in listSplits)
            {
                m_xw.WriteStartElement("Flaeche");
                // For a split area, each pass asks again. If Id 5 and name "A" are taken by the
                // first ring, the second ring gets 6 (if free) and "A_1".
                var id = this.GetAreaId(flaeche);
                m_idsUsed.Add(id);
                m_xw.WriteValueWithTag("Flaechennummer", id);
                var name = GetAreaName(flaeche);
                m_namesUsed.Add(name);
                m_xw.WriteValueWithTag("Flaechenbezeichnung", name);
                m_xw.WriteValueWithTag("Flaechenart", 1);
                m_xw.WriteValueWithTag("Flaecheneigenschaft", (int)GetFlaechenEigenschaft(flaeche));
                m_xw.WriteValueWithTag("Flaechenfunktion", (int)GetFlaechenFunktion(flaeche));
                var groesse = flaeche.Groesse;
                // With one ring, or with the null placeholder, Groesse is written as it is,
                // without rounding.
                if (listSplits.Count > 1)
                {
                    // Each ring gets a share in proportion to its own area. Example: Groesse 10,
                    // ring areas 300 and 100, total 400, gives 7.5 and 2.5.
                    if (totalArea> double.Epsilon)
                    {
                        var polyreal = GeometryUtils.CreatePolygon(poly.Coordinates);
                        groesse *= polyreal.Area / totalArea;
                    }
                    else
                    {
                        // If the total area is zero or below double.Epsilon, the size is split
                        // evenly, e.g. 10 over 2 rings gives 5 each.
                        groesse = groesse / listSplits.Count;
                    }
                    groesse = Math.Round(groesse, 4);
                }
                m_xw.WriteValueWithTag("Flaechengroesse", groesse);
                m_xw.WriteValueWithTag("Neigungsklasse", (int)flaeche.Neigungsklasse);
                if (flaeche.ParametersatzRef != null)
                {
                    m_xw.WriteValueWithTag("Abflussbeiwert", flaeche.ParametersatzRef.AbflussbeiwertEnde);
                }
                m_xw.WriteValueWithTag("Kommentar", flaeche.Kommentar);
                if (rohr != null)
                {
                    var eg = rohr.TeileinzugsgebietRef;
                    if (eg != null)
                    {
                        m_xw.WriteValueWithTag("Gebietskennung", m_tezgwriter.GetGebietskennung(eg));
                    }
                }

                if (poly != null)
                {
                    this.WriteFlaechengeometrie(poly);
                }


                if (flaeche.EinzelflaecheRef != null)
                {
                    m_xw.WriteStartElement("Flaechenobjekt");
                    m_xw.WriteValueWithTag("Flaechennummer", flaeche.EinzelflaecheRef.Id);
                }
                else
                {
                    m_xw.WriteStartElement("HydraulikObjekt");
                    m_xw.WriteValueWithTag("Objektbezeichnung", rohr?.Name);
                    m_xw.WriteValueWithTag("HydObjektTyp", 1);
                }
                m_xw.WriteEndElement();

                // Only for exactly Isybau2017Wesentlich7 and only when there is a single entry,
                // including the null placeholder, so split areas never carry a
                // Schwerpunktlaufzeit.
                if (m_norm == IsyBauNorm.Isybau2017Wesentlich7 
                    && listSplits.Count ==1 
                    && flaeche.BerechnungSpeicherkonstante == EBerechnungSpeicherkonstante.Verkuerzung)
                {
                    m_xw.WriteValueWithTag("Schwerpunktlaufzeit", flaeche.Schwerpunktlaufzeit);
                }

                m_xw.WriteEndElement();
            }
        }

        private Flaecheneigenschaft GetFlaechenEigenschaft(FlaecheDO flaeche)
        {
            // A missing parameter set, or a type other than Befestigt or Unbefestigt, gives
            // KeineInfo.
            if (flaeche.ParametersatzRef == null)
            {
                return Flaecheneigenschaft.KeineInfo;
            }

            if (flaeche.ParametersatzRef.Typ == ETypFlaechenArt.Befestigt)
            {
                return Flaecheneigenschaft.befestigt;
            }
            if (flaeche.ParametersatzRef.Typ == ETypFlaechenArt.Unbefestigt)
            {
                return Flaecheneigenschaft.unbefestigt;
            }
            return Flaecheneigenschaft.KeineInfo;            
        }

        /// <summary>
        /// Any Flaechentyp not listed maps to unbekannt.
        /// </summary>
        private Flaechenfunktion GetFlaechenFunktion(FlaecheDO flaeche)
        {
            switch (flaeche.Flaechentyp)
            {
                case EFlaechentyp.Gebaeudeflaeche:
                    return Flaechenfunktion.Dach;
                case EFlaechentyp.Strassenflaeche:
                    return Flaechenfunktion.Verkehr;
                case EFlaechentyp.Gruenflaeche:
                    return Flaechenfunktion.Gruen;
                case EFlaechentyp.SonstigeFlaechen:
                    return Flaechenfunktion.sonstige;
                default:
                    return Flaechenfunktion.unbekannt;
            }
        }

        /// <summary>
        /// Writes one "Kante" for each pair of consecutive coordinates, rounded to 3 decimals. A
        /// closed ring of 5 coordinates, with the first repeated last, gives 4 edges including the
        /// closing one. With fewer than 2 coordinates the Polygon stays empty. No holes are written
        /// here.
        /// </summary>
        private void WriteFlaechengeometrie(LineString ring)
        {
            m_xw.WriteStartElement("Flaechengeometrie");
            m_xw.WriteStartElement("Polygon");

            for (int i = 0; i < ring.Coordinates.Length - 1; i++)
            {
                var c1 = ring.Coordinates[i];
                var c2 = ring.Coordinates[i + 1];
                m_xw.WriteStartElement("Kante");

                m_xw.WriteStartElement("Start");
                m_xw.WriteValueWithTag("Rechtswert", Math.Round(c1.X, 3));
                m_xw.WriteValueWithTag("Hochwert", Math.Round(c1.Y, 3));
                m_xw.WriteEndElement(); //Start

                m_xw.WriteStartElement("Ende");
                m_xw.WriteValueWithTag("Rechtswert", Math.Round(c2.X, 3));
                m_xw.WriteValueWithTag("Hochwert", Math.Round(c2.Y, 3));
                m_xw.WriteEndElement(); //Ende

                m_xw.WriteEndElement();//Kante
            }
            m_xw.WriteEndElement(); //Polygon
            m_xw.WriteEndElement();//Flaechengeometrie
        }


        /// <summary>
        /// Writes one "Flaechengeometrie" per polygon: a "Polygon" for the exterior ring and one
        /// "PolygonInnen" per hole, with edges built as in the ring overload.
        /// </summary>
        private void WriteFlaechengeometrie(MultiPolygon mpoly)
        {
            void WriteRing(LineString ring)
            {

                for (int i = 0; i < ring.Coordinates.Length - 1; i++)
                {
                    var c1 = ring.Coordinates[i];
                    var c2 = ring.Coordinates[i + 1];

                    m_xw.WriteStartElement("Kante");

                    m_xw.WriteStartElement("Start");
                    m_xw.WriteValueWithTag("Rechtswert", Math.Round(c1.X, 3));
                    m_xw.WriteValueWithTag("Hochwert", Math.Round(c1.Y, 3));
                    m_xw.WriteEndElement(); //Start

                    m_xw.WriteStartElement("Ende");
                    m_xw.WriteValueWithTag("Rechtswert", Math.Round(c2.X, 3));
                    m_xw.WriteValueWithTag("Hochwert", Math.Round(c2.Y, 3));
                    m_xw.WriteEndElement(); //Ende

                    m_xw.WriteEndElement();//Kante
                }
                
            }

            
            foreach (Geometry geometry in mpoly)
            {
                Polygon p = geometry as Polygon;
                // Members that are not polygons, or that have no exterior ring, are skipped and
                // produce no element.
                if (p != null && p.ExteriorRing != null)
                {
                    m_xw.WriteStartElement("Flaechengeometrie");
                    m_xw.WriteStartElement("Polygon");
                    WriteRing(p.ExteriorRing);
                    m_xw.WriteEndElement();//Polygon
                    foreach (var hole in p.InteriorRings)
                    {
                        m_xw.WriteStartElement("PolygonInnen");
                        WriteRing(hole);
                        m_xw.WriteEndElement();//PolygonInnen
                    }



                    m_xw.WriteEndElement();//Flaechengeometrie
                }
            }

            

        }


        /// <summary>
        /// Returns the name unchanged if this instance has not written it yet. Otherwise it tries
        /// Name_1, Name_2 and so on, skipping candidates already written and candidates that name
        /// an existing area in the system. Example: "A" written and "A_1" existing gives "A_2". The
        /// caller records the result.
        /// </summary>
        private string GetAreaName(FlaecheDO flaeche)
        {
            if( !m_namesUsed.Contains(flaeche.Name))
            {
                return flaeche.Name;
            }
            int index = 1;

            while(true)
            {
                string newname = string.Format("{0}_{1}", flaeche.Name, (index));
                if (!m_namesUsed.Contains(newname))
                {
                    if (flaeche.EvdaniaSystem.GetByName<FlaecheDO>(newname) == null)
                    {
                        return newname;
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Returns the Id if this instance has not written it yet. Otherwise it counts up from
        /// Id+1, skipping numbers already written and numbers of existing areas in the system.
        /// Example: 5 and 6 written and 7 existing gives 8. The caller records the result.
        /// </summary>
        private int GetAreaId (FlaecheDO flaeche)
        {
            if( !m_idsUsed.Contains(flaeche.Id))
            {
                return flaeche.Id;
            }

            var freeid = flaeche.Id + 1;
            while(true)
            {
                if( !m_idsUsed.Contains(freeid))
                {
                    if (flaeche.EvdaniaSystem.GetById<FlaecheDO>(freeid) == null)
                    {
                        return freeid;
                    }
                }
                freeid++;
            }
        }
    }
}
