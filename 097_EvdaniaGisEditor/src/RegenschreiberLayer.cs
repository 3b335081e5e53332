/*
 * Shows RegenschreiberDO objects as ellipse point features with a Kommentar column. A coordinate
 * change moves the feature's geometry, and a comment change copies the text into the row.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace Evdania.Gis.Editor
{
    /// <summary>
    /// Layer für Regenschreiber
    /// </summary>
    public class RegenschreiberLayer : BasisLayer
    {
        public RegenschreiberLayer(string bezeichnung, Color farbe, Evdania.Gis.UI.EvdaniaLayerManager layerManager)
            : base(DotSpatial.Data.FeatureType.Point, bezeichnung, farbe, typeof(RegenschreiberDO), layerManager)
        {
            #region Datenherkunft // wird zum Kopieren verwendet
            featureSet.DataTable.Columns.Add(new DataColumn("Kommentar", typeof(string)));
            #endregion

            #region Symbolik
            Evdania.Gis.UI.SymbolHelper.Node(layer, farbe, Evdania.Gis.UI.EvdaniaBaseFeatureLayer.Einstellungen.KnotenSize, DotSpatial.Symbology.PointShape.Ellipse);
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
            #endregion
        }

        protected override bool OnPropertyChanged(IGeometrieObjekt geoObjekt, PropertyChangedEventArgs args, DotSpatial.Data.IFeature feature)
        {
            bool changed = base.OnPropertyChanged(geoObjekt, args, feature);
            // This branch handles a null property name, which under the INotifyPropertyChanged
            // convention means all properties changed. It also handles any name containing
            // Koordinate, such as XKoordinate. Either one rebuilds the geometry through
            // ChangeGeometrie and counts as a change. This happens before, and independently of,
            // the feature null check below.
            if (args.PropertyName == null || args.PropertyName.Contains("Koordinate"))
            {
                ChangeGeometrie(geoObjekt, feature, true);
                changed = true;
            }

            RegenschreiberDO regenschreiber = geoObjekt as RegenschreiberDO;
            if (regenschreiber != null && feature is not null)
            {
                if (args.PropertyName == "Kommentar")
                {
                    feature.DataRow["Kommentar"] = regenschreiber.Kommentar;
                    changed = true;
                }
            }
            return changed;
        }
    }
}
