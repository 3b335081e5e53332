/*
 * Point layer for AussengebietDO objects; SymbolHelper styles it, and separate dynamic-visibility
 * values are set for its features and for their labels.
 */
using System.Drawing;
using Evdania.Gis.UI;

namespace Evdania.Gis.Editor;

public class AussengebietLayer : BasisLayer
{
    public AussengebietLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
        : base(DotSpatial.Data.FeatureType.Point, bezeichnung, farbe, typeof(Evdania.Extran.Data.DataObjects.AussengebietDO), layerManager)
    {
        SymbolHelper.Aussengebiet( layer );
        SetDynamicVisibility( 6000 );
        SetLabelDynamicVisibility( 3000 );
    }
}
