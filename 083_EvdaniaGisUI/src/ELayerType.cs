/*
 * Lists the kinds of map layer or layer group that this UI distinguishes.
 */
namespace Evdania.Gis.UI;

public enum ELayerType
{
    MapGroup,
    FeatureLayer,
    ShapefileLayer,
    BasemapLayer,
    ImageLayer,
    ZuordnungsLinienLayer
}
