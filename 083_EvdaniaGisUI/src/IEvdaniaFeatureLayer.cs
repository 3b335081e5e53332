/*
 * Wraps a DotSpatial feature layer, letting callers set its symbology and labels from serialized
 * content, set its selection symbolizer and apply its scheme.
 */
using DotSpatial.Symbology;

namespace Evdania.Gis.UI;

public interface IEvdaniaFeatureLayer
{
    IFeatureLayer Layer { get; }
    void SetSymbology(DotSpatial.Serialization.XmlDeserializer deSerializer, string content, string labelContent);
    void SetSelectionSymbolizer();
    void ApplyScheme();
}
