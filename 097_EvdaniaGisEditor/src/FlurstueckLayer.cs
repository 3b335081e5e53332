/*
 * Shows parcel polygons and keeps each FlurstueckDO's type in an integer column named Typ for the
 * SymbolHelper symbols. FillProperties sets the column for each feature, and OnPropertyChanged
 * updates it when the Typ property is reported.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;

using DotSpatial.Data;

using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gis.Editor
{
    public class FlurstueckLayer : BasisLayer
    {
        private const string colTyp = "Typ";

        public FlurstueckLayer(string bezeichnung, Color farbe, System.Type elementType, EvdaniaLayerManager layerManager) :
            base(FeatureType.Polygon, bezeichnung, farbe, elementType, layerManager)
        {
            SetDynamicVisibility(6000);
            ShowLabels = false;
            featureSet.DataTable.Columns.Add(new DataColumn(colTyp, typeof(int)));
            SymbolHelper.Flurstueck(layer, farbe);
        }

        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            bool changed = base.OnPropertyChanged(geoObjekt, args, feature);
            if (geoObjekt is FlurstueckDO entity && feature != null)
            {
                // colTyp is used as both the entity property name and the column name, so renaming
                // the property would stop this update.
                if (args.PropertyName == colTyp)
                {
                    // The type is cast to int to match the integer column created in the
                    // constructor.
                    feature.DataRow[colTyp] = (int)entity.Typ;
                    changed = true;
                }
            }

            return changed;
        }
        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (geoObjekt is not FlurstueckDO entity || feature == null)
            {
                return;
            }

            feature.DataRow[colTyp] = (int)entity.Typ;
        }
    }
}
