/*
 * Keeps a polygon layer of areas in step with area objects by writing each area's type, rain gauge
 * name and three connection flags into the feature table. The flags say whether an area drains to
 * a Haltung, through a Regenwasserbehandlung or into another Einzelflaeche. FillProperties sets
 * the flags from the object's own references. When one of those references changes,
 * UpdateFeatureTableConnections also reads the referenced area's row and pushes the result down to
 * every area that refers to this one. UpdateFlaechen repeats that step for all areas of one
 * treatment.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;

using DotSpatial.Controls;
using DotSpatial.Data;

using Evdania.Business.Framework;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gis.UI.Properties;

using Evdania.Extran.Data.DataObjects;
using System.Linq;
using System.Collections.Generic;

namespace Evdania.Gis.Editor
{
    public class EinzelflaecheLayer : BasisLayer
    {
        private const string HALTUNG = "Haltung";
        private const string REGENSCHR = "Regenschr";
        private const string RWB = "Regenwasserbehandlung";
        private const string EINZELFLAECHE = "Einzelflaeche";

        public EinzelflaecheLayer(string bezeichnung, Color farbe, System.Type elementTyp, EvdaniaLayerManager layerManager) :
            base(FeatureType.Polygon, bezeichnung, farbe, elementTyp, layerManager)
        {
            ShowLabels = false;
            // The extra columns and the area symbols are added only for FlaecheDO layers, and the
            // overrides below also act only on FlaecheDO objects.
            if (elementTyp == typeof(FlaecheDO))
            {

                // The property Typ feeds the column Flächenart, and Flaechentyp feeds Flächentyp.
                // Keep this mapping the same in FillProperties and OnPropertyChanged.
                featureSet.DataTable.Columns.Add(new DataColumn("Flächenart", typeof(int)));
                featureSet.DataTable.Columns.Add(new DataColumn("Flächentyp", typeof(int)));
                featureSet.DataTable.Columns.Add(new DataColumn(REGENSCHR, typeof(string)));
                featureSet.DataTable.Columns.Add(new DataColumn(HALTUNG, typeof(bool)));
                featureSet.DataTable.Columns.Add(new DataColumn(RWB, typeof(bool)));
                featureSet.DataTable.Columns.Add(new DataColumn(EINZELFLAECHE, typeof(bool)));
                SymbolHelper.Einzelflaeche(layer);
            }
        }

        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            bool changed = false;
            if (feature != null)
            {
                if (geoObjekt is FlaecheDO fl)
                {
                    if (args.PropertyName == "Typ")
                    {
                        feature.DataRow["Flächenart"] = fl.Typ;
                        changed = true;
                        // Invalidating the feature's envelope redraws just this polygon with its
                        // new attribute-driven symbol.
                        layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                    }

                    if (args.PropertyName == "Flaechentyp")
                    {
                        feature.DataRow["Flächentyp"] = fl.Flaechentyp;
                        changed = true;
                        layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                    }

                    if (args.PropertyName == "Regenschreiber")
                    {
                        feature.DataRow[REGENSCHR] = fl.RegenschreiberRef?.Name;
                        changed = true;
                        layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                    }

                    if (args.PropertyName == HALTUNG || args.PropertyName == RWB || args.PropertyName == EINZELFLAECHE)
                    {
                        // The three flags are derived together, so a change to any one of these
                        // references recomputes all of them.
                        changed = UpdateFeatureTableConnections(feature, fl);
                    }
                }
            }

            // The non-short-circuit | makes sure the base handler always runs, even when changed
            // is already true.
            return base.OnPropertyChanged(geoObjekt, args, feature) | changed;
        }

        /// <summary>
        /// Recomputes the three flags for one area, writes them only if one differs, then
        /// propagates them to dependent areas. Returns whether this area's own row changed. The
        /// bool columns of this row and of the referenced area's row are read with direct casts, so
        /// both rows must already have been filled.
        /// </summary>
        private bool UpdateFeatureTableConnections(IFeature feature, FlaecheDO fl)
        {
            bool m_bIsConn2Haltung = (fl.HaltungRef != null);
            bool m_bIsConn2Rwb = (fl.RegenwasserbehandlungRef != null);
            bool m_bIsConn2Flaeche = (fl.EinzelflaecheRef != null);
            // A treatment reference overrides the direct links: the area counts as connected to a
            // Haltung and an Einzelflaeche only if the treatment itself has a Haltung. For
            // example, a treatment with a Haltung makes all three flags true, and one without a
            // Haltung leaves only RWB true.
            if (m_bIsConn2Rwb)
            {
                m_bIsConn2Haltung = (fl.RegenwasserbehandlungRef.HaltungRef != null);
                m_bIsConn2Flaeche = m_bIsConn2Haltung;
            }
            bool m_bFirstOhneAbfluss = !(m_bIsConn2Haltung || m_bIsConn2Flaeche || m_bIsConn2Rwb);

            // When the area drains into another area, the Haltung flag follows that area's Haltung
            // reference. The other area's row can then adjust the flags. If all three are false
            // and there is no treatment, the area is marked as having no outflow. If all three are
            // true, all flags become true. If only RWB is true, the result is RWB without
            // Einzelflaeche.
            if (fl.EinzelflaecheRef != null)
            {
                m_bIsConn2Haltung = (fl.EinzelflaecheRef.HaltungRef != null);
                if (dictFeatureById.TryGetValue(fl.EinzelflaecheRef.Id, out IFeature feature2))
                {
                    if ((!m_bIsConn2Rwb) && (!(bool)feature2.DataRow[HALTUNG]) && (!(bool)feature2.DataRow[RWB]) && (!(bool)feature2.DataRow[EINZELFLAECHE]))
                    {
                        m_bFirstOhneAbfluss = true;
                    }
                    else if (((bool)feature2.DataRow[HALTUNG]) && ((bool)feature2.DataRow[RWB]) && ((bool)feature2.DataRow[EINZELFLAECHE]))
                    {
                        m_bIsConn2Flaeche = m_bIsConn2Rwb = m_bIsConn2Haltung = true;
                    }
                    else if ((!(bool)feature2.DataRow[HALTUNG]) && (bool)feature2.DataRow[RWB] && (!(bool)feature2.DataRow[EINZELFLAECHE]))
                    {
                        m_bIsConn2Flaeche = false;
                        m_bIsConn2Rwb = true;
                    }
                }
            }
     
            bool changed = false;
            if ((((bool)feature.DataRow[HALTUNG]) != m_bIsConn2Haltung)
                || (((bool)feature.DataRow[RWB]) != m_bIsConn2Rwb)
                || (((bool)feature.DataRow[EINZELFLAECHE]) != m_bIsConn2Flaeche))
            {
                changed = true;
                feature.DataRow[HALTUNG] = m_bIsConn2Haltung;
                feature.DataRow[RWB] = m_bIsConn2Rwb;
                feature.DataRow[EINZELFLAECHE] = m_bIsConn2Flaeche;
            }

            // Propagation runs even when this row did not change, and changes in dependent rows
            // are not counted in the return value.
            if (fl.ListRefs.OfType<FlaecheDO>().Count() > 0)
            {
                ProcesDependantAreas(fl, m_bIsConn2Haltung, m_bIsConn2Rwb, m_bIsConn2Flaeche, m_bFirstOhneAbfluss);
            }

            if (changed)
            {
                layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
            }

            return changed;
        }



        private void ProcesDependantAreas(FlaecheDO fl, bool bIsConn2Haltung, bool bIsConn2Rwb, bool bIsConn2Flaeche, bool bFirstOhneAbfluss)
        {
            // One processed list is shared across the whole recursion, so each area is visited at
            // most once and a cycle of references cannot recurse endlessly.
            List<FlaecheDO> processedItems = new List<FlaecheDO>();
            ProcesDependantAreas(fl, bIsConn2Haltung, bIsConn2Rwb, bIsConn2Flaeche, bFirstOhneAbfluss, processedItems);
        }

        private void ProcesDependantAreas(FlaecheDO fl, bool bIsConn2Haltung, bool bIsConn2Rwb, bool bIsConn2Flaeche, bool bFirstOhneAbfluss, List<FlaecheDO> processedItems)
        {
            foreach (FlaecheDO currArea in fl.ListRefs.OfType<FlaecheDO>())
            {
                if (!processedItems.Contains(currArea))
                {
                    if (dictFeatureById.TryGetValue(currArea.Id, out IFeature feature))
                    {
                        // Every dependent area, direct or indirect, receives exactly the starting
                        // area's flags. Areas without a feature in this layer are still recursed
                        // into.
                        feature.DataRow[HALTUNG] = bIsConn2Haltung;
                        feature.DataRow[RWB] = bIsConn2Rwb;
                        feature.DataRow[EINZELFLAECHE] = bIsConn2Flaeche;
                        layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                    }

                    processedItems.Add(currArea);
                    ProcesDependantAreas(currArea, bIsConn2Haltung, bIsConn2Rwb, bIsConn2Flaeche, bFirstOhneAbfluss,processedItems);
                }
            }
        }


        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);

            if (geoObjekt is not FlaecheDO fl || feature == null)
            {
                return;
            }

            feature.DataRow["Flächenart"] = fl.Typ;
            feature.DataRow["Flächentyp"] = fl.Flaechentyp;
            feature.DataRow[REGENSCHR] = fl.RegenschreiberRef?.Name;
            // Haltung is first taken from the direct reference and then replaced by the
            // treatment's Haltung link when a treatment is set.
            feature.DataRow[HALTUNG] = fl.HaltungRef != null;

            if (fl.RegenwasserbehandlungRef != null)
            {
                feature.DataRow[HALTUNG] = (fl.RegenwasserbehandlungRef.HaltungRef != null);
            }

            feature.DataRow[RWB] = (fl.RegenwasserbehandlungRef != null);
            feature.DataRow[EINZELFLAECHE] = (fl.EinzelflaecheRef != null);
        }

        /// <summary>
        /// Recomputes the flags of each area attached to the given treatment that has a feature in
        /// this layer. The per-area change results are discarded, and a null treatment does
        /// nothing.
        /// </summary>
        public void UpdateFlaechen(RegenwasserbehandlungDO rwb)
        {
            if (rwb == null)
            {
                return;
            }

            foreach (IBusinessEntity entity in rwb.GetListOf<FlaecheDO>())
            {
                if (entity is FlaecheDO fl && dictFeatureById.TryGetValue(fl.Id, out IFeature feature))
                {
                    UpdateFeatureTableConnections(feature, fl);
                }
            }
        }
    }
}
