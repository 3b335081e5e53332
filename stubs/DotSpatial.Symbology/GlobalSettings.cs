// Part of the DotSpatial.Symbology stand-in: the settings of the symbology dialogs
// (DotSpatial.Symbology.Forms).
namespace DotSpatial.Symbology.Forms
{
    public static class GlobalSettings
    {
        /// <summary>Whether the layer properties dialog shows all its pages.</summary>
        public static bool ShowDetailedLayerProperties { get; set; }
    }
}
