/*
 * Shows catchment polygons and stores three boolean flags of each GipsEinzugsflaecheDO in the
 * feature table under short column names, for the symbols set up by SymbolHelper. The constructor
 * creates the columns before the symbols are applied. FillProperties writes all three flags for a
 * feature, and OnPropertyChanged copies only the flag whose property name was reported.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;

using DotSpatial.Data;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;

namespace Evdania.Gis.Editor
{
    public class EinzugsflaecheLayer : BasisLayer
    {
        /// <summary>
        /// Each short column maps to one entity property: EZF to IsEinzugsflaeche, HF to
        /// IsHaltungsflaeche and TW-EZF to IsTwEinzugsflaeche.
        /// </summary>
        private const string colEinzugsflaeche = "EZF";
        private const string colHaltungsflaeche = "HF";
        private const string colTWEinzugsflaeche = "TW-EZF";

        public EinzugsflaecheLayer(string bezeichnung, Color farbe, System.Type elementType, EvdaniaLayerManager layerManager) :
            base(FeatureType.Polygon, bezeichnung, farbe, elementType, layerManager)
        {
            SetDynamicVisibility(6000);
            ShowLabels = false;
            featureSet.DataTable.Columns.Add(new DataColumn(colEinzugsflaeche, typeof(bool)));
            featureSet.DataTable.Columns.Add(new DataColumn(colHaltungsflaeche, typeof(bool)));
            featureSet.DataTable.Columns.Add(new DataColumn(colTWEinzugsflaeche, typeof(bool)));
            SymbolHelper.Einzugsflaeche(layer,farbe);
        }

        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            // Starts from the base result, so a change that the base reports is still returned
            // when none of the three flags matches.
            bool changed = base.OnPropertyChanged(geoObjekt, args, feature);
            if (geoObjekt is GipsEinzugsflaecheDO entity && feature != null)
            {
                if(args.PropertyName == "IsEinzugsflaeche")
                {
                    feature.DataRow[colEinzugsflaeche] = entity.IsEinzugsflaeche;
                    changed = true;
                }

                if (args.PropertyName == "IsHaltungsflaeche")
                {
                    feature.DataRow[colHaltungsflaeche] = entity.IsHaltungsflaeche;
                    changed = true;
                }

                if (args.PropertyName == "IsTwEinzugsflaeche")
                {
                    feature.DataRow[colTWEinzugsflaeche] = entity.IsTwEinzugsflaeche;
                    changed = true;
                }
            }
            return changed;
        }
        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            // Other object types, and calls without a feature, get only the base filling.
            if (geoObjekt is not GipsEinzugsflaecheDO entity || feature == null)
            {
                return;
            }

            feature.DataRow[colEinzugsflaeche] = entity.IsEinzugsflaeche;
            feature.DataRow[colHaltungsflaeche] = entity.IsHaltungsflaeche;
            feature.DataRow[colTWEinzugsflaeche] = entity.IsTwEinzugsflaeche;
        }
    }
}
