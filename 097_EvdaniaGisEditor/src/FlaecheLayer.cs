/*
 * Polygon map layer that copies surface objects' classification into its feature table. For
 * surface element types the constructor adds the two columns that FillProperties and
 * OnPropertyChanged write. Filling writes them once, and later changes to Typ rewrite both and
 * repaint only the affected area.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using DotSpatial.Symbology;
using DotSpatial.Data;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.UI;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;

namespace Evdania.Gis.Editor
{
    public class FlaecheLayer : BasisLayer
    {
        public FlaecheLayer(string bezeichnung, Color farbe, Type elementTyp, EvdaniaLayerManager layerManager)
            : base(FeatureType.Polygon, bezeichnung, farbe, elementTyp, layerManager)
        {
            ShowLabels = false;
            // Columns and symbology are set up only when the layer holds surface objects; other
            // element types get a plain polygon layer.
            if (elementTyp == typeof (FlaecheDO))
            {
                featureSet.DataTable.Columns.Add(new DataColumn("Flächenart", typeof (Int32)));
                featureSet.DataTable.Columns.Add(new DataColumn("Flächentyp", typeof (Int32)));
                SymbolHelper.Einzelflaeche(layer);
            }
        }

        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            bool changed = false;
            if (feature != null)
            {
                FlaecheDO theFlaecheDO = geoObjekt as FlaecheDO;
                if (theFlaecheDO != null)
                {
                    if (args.PropertyName == "Typ")
                    {
                        feature.DataRow["Flächenart"] = theFlaecheDO.Typ;
                        feature.DataRow["Flächentyp"] = theFlaecheDO.Flaechentyp;
                        changed = true;
                        // Invalidating only the feature's envelope repaints the region whose
                        // symbol depends on these columns, not the whole map.
                        layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                    }
                }
            }

            // The base handler is called first, so it runs on every call; the result is true if
            // either side changed.
            return base.OnPropertyChanged(geoObjekt, args, feature) || changed;
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);

            FlaecheDO theFlaecheDO = geoObjekt as FlaecheDO;
            if ((theFlaecheDO == null) || (feature == null))
            {
                return;
            }

            feature.DataRow["Flächenart"] = theFlaecheDO.Typ;
            feature.DataRow["Flächentyp"] = theFlaecheDO.Flaechentyp;
        }
    }
}
