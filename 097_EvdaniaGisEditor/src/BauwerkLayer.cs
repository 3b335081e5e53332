/*
 * Polygon layer for a caller-given element type, styled by SymbolHelper with the layer colour,
 * that also rebuilds geometry on broader property changes.
 */
using System;
using System.Drawing;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;

namespace Evdania.Gis.Editor;

public class BauwerkLayer : BasisLayer
{
    public BauwerkLayer( string bezeichnung, Color farbe, Type elementType, EvdaniaLayerManager layerManager )
        : base( DotSpatial.Data.FeatureType.Polygon, bezeichnung, farbe, elementType, layerManager )
    {
        SymbolHelper.Bauwerk( layer, farbe );
    }

    protected override bool OnPropertyChanged( IGeometrieObjekt geoObjekt, System.ComponentModel.PropertyChangedEventArgs args, DotSpatial.Data.IFeature? feature )
    {
        bool changed = base.OnPropertyChanged( geoObjekt, args, feature );

        // A null PropertyName conventionally means all properties changed, so the geometry is
        // rebuilt. Names that merely contain Koordinate are also caught, whereas the base class
        // matches Koordinate only exactly.
        if( args.PropertyName == null || args.PropertyName.Contains( "Koordinate" ) )
        {
            ChangeGeometrie( geoObjekt, feature, true );
            changed = true;
        }

        return changed;
    }
}
