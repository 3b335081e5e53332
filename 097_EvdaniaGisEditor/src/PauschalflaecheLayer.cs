/*
 * Shows flat-rate areas as polygon features without labels. The attribute row keeps one extra
 * column, the name of the referenced Regenschreiber. Both that column and the special symbol exist
 * only when the layer's element type is exactly PauschalflaecheDO.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using DotSpatial.Data;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Evdania.Gis.Editor
{
    /// <summary>
    /// Layer für Pauschalflächen
    /// </summary>
    public class PauschalflaecheLayer : BasisLayer
    {
        #region Konstanten Attributnamen
        private const string REGENSCHR = "Regenschr";
        #endregion

        public PauschalflaecheLayer(string bezeichnung, Color farbe, Type elementType, Evdania.Gis.UI.EvdaniaLayerManager layerManager)
             : base(FeatureType.Polygon, bezeichnung, farbe, elementType, layerManager)
        {
            ShowLabels = false;

            #region Datenherkunft // wird zum Kopieren verwendet
            if (elementType == typeof(PauschalflaecheDO))
            {
                featureSet.DataTable.Columns.Add(new DataColumn(REGENSCHR, typeof(string)));
            }
            #endregion

            #region Symbolik
            if (elementType == typeof(PauschalflaecheDO))
            {
                Evdania.Gis.UI.SymbolHelper.Pauschalflaeche(layer);
            }

            #endregion
        }

        /// <summary>
        /// The layer's own column is updated before the base runs. The base call is the left
        /// operand of the final ||, so it always executes, even when changed is already true.
        /// Example: after a Regenschreiber change, Regenschr gets the new name and the feature's
        /// envelope is invalidated.
        /// </summary>
        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, IFeature feature)
        {
            bool changed = false;
            if (!(feature is null))
            {
                PauschalflaecheDO entity = geoObjekt as PauschalflaecheDO;

                if (entity != null)
                {
                    if (args.PropertyName == "Regenschreiber")
                    {
                        // With no referenced Regenschreiber, the ?. operator yields null instead
                        // of throwing.
                        feature.DataRow[REGENSCHR] = entity.RegenschreiberRef?.Name;
                        changed = true;
                        layer.Invalidate(new Extent(feature.Geometry.EnvelopeInternal));
                    }
                }
            }
            return base.OnPropertyChanged(geoObjekt, args, feature) || changed;
        }

        /// <summary>
        /// The Regenschr column is filled only for a PauschalflaecheDO that has a feature.
        /// </summary>
        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            PauschalflaecheDO entity = geoObjekt as PauschalflaecheDO;

            if (entity is null || feature is null)
            {
                return;
            }
            feature.DataRow[REGENSCHR] = entity.RegenschreiberRef?.Name;
        }
    }
}
