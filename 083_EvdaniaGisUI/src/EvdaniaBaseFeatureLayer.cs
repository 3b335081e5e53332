/*
 * Base for feature layers whose subclasses supply the feature type and the DotSpatial layer.
 * Symbology is deserialised from XML by feature type, copied into the layer's own scheme and given
 * turquoise selection symbolizers. Labels are loaded only when label content is given and the
 * layer has a label layer.
 */
using DotSpatial.Data;
using DotSpatial.Serialization;
using DotSpatial.Symbology;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Controls;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Evdania.Gis.UI
{
    public abstract class EvdaniaBaseFeatureLayer : IEvdaniaFeatureLayer
    {
        /// <summary>
        /// Chooses which scheme type SetSymbology deserialises.
        /// </summary>
        protected abstract FeatureType FeatureType { get; }

        public abstract IFeatureLayer Layer { get; }

        public static FesteProduktabhaengeEinstellung Einstellungen { get; set; }

        /// <summary>
        /// Symbologie setzen
        /// </summary>
        /// <param name="deSerializer">Symbolizer</param>
        /// <param name="content">Symbologie-Inhalt</param>
        /// <param name="labelContent">Beschriftung-Inhalt</param>
        public void SetSymbology(XmlDeserializer deSerializer, String content, String labelContent)
        {
            IFeatureScheme featureScheme = null;
            // Any other feature type leaves featureScheme null, so the layer symbology is left as
            // it is, but labels are still handled.
            switch (FeatureType)
            {
                case FeatureType.Line: featureScheme = deSerializer.Deserialize<LineScheme>(content); break;
                case FeatureType.Point: featureScheme = deSerializer.Deserialize<PointScheme>(content); break;
                case FeatureType.Polygon: featureScheme = deSerializer.Deserialize<PolygonScheme>(content); break;
            }
            if (featureScheme != null)
            {
                // Properties are copied into the layer's existing scheme object instead of
                // replacing it.
                Layer.Symbology.CopyProperties(featureScheme);
                SetSelectionSymbolizer(featureScheme);
            }
            if (!String.IsNullOrEmpty(labelContent) && Layer.LabelLayer != null)
            {
                LabelScheme scheme = deSerializer.Deserialize<LabelScheme>(labelContent);
                Layer.LabelLayer.Symbology = scheme;
            }
        }

        /// <summary>
        /// Builds selection symbolizers from the layer's current symbology.
        /// </summary>
        public void SetSelectionSymbolizer()
        {
            SetSelectionSymbolizer(Layer.Symbology);
        }

        private void SetSelectionSymbolizer(IFeatureScheme scheme)
        {
            // Categories of any other type keep their selection symbolizer.
            foreach (IFeatureCategory category in scheme.GetCategories())
            {
                if (category is PointCategory)
                {
                    // The selection symbol is 4 wider than the normal one: a point of width 8 gets
                    // a 12-wide pentagon.
                    double size = (category as PointCategory).Symbolizer.GetSize().Width;
                    (category as PointCategory).SelectionSymbolizer = new PointSymbolizer(Color.Turquoise, PointShape.Pentagon, size + 4);
                }
                else if (category is LineCategory)
                {
                    // A line of width 2 gets a 6-wide turquoise selection line that keeps its
                    // original fill colour.
                    double width = (category as LineCategory).Symbolizer.GetWidth();
                    var fill = (category as LineCategory).Symbolizer.GetFillColor();
                    (category as LineCategory).SelectionSymbolizer = new LineSymbolizer(fill, Color.Turquoise, width + 4, DashStyle.Solid, LineCap.Flat);
                }
                else if (category is PolygonCategory)
                {
                    // Polygons get a transparent fill with a turquoise outline of width 4,
                    // whatever their own style.
                    PolygonSymbolizer symbolizer = new PolygonSymbolizer(Color.Transparent);
                    symbolizer.OutlineSymbolizer = new LineSymbolizer(Color.Turquoise, 4);
                    (category as PolygonCategory).SelectionSymbolizer = symbolizer;
                }
            }
        }

        public void ApplyScheme()
        {
            Layer.ApplyScheme(Layer.Symbology);
        }
    }
}
