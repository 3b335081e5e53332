// Part of the DotSpatial.Symbology stand-in: label schemes. A label's text is its category's
// expression over the feature's attributes: "[Field]" parts and quoted texts joined by "+".
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;

namespace DotSpatial.Symbology
{
    public class LabelSymbolizer
    {
        public ContentAlignment Orientation { get; set; } = ContentAlignment.MiddleCenter;
        public string FontFamily { get; set; } = "Arial";
        public FontStyle FontStyle { get; set; } = FontStyle.Regular;
        public float FontSize { get; set; } = 10;
        public Color FontColor { get; set; } = Color.Black;
        public bool HaloEnabled { get; set; }
        public Color HaloColor { get; set; } = Color.White;
        public float OffsetX { get; set; }
        public float OffsetY { get; set; }

        public LabelSymbolizer Copy() => (LabelSymbolizer)MemberwiseClone();
    }

    public interface ILabelCategory
    {
        string Expression { get; set; }
        string FilterExpression { get; set; }
        LabelSymbolizer Symbolizer { get; set; }
    }

    public class LabelCategory : ILabelCategory
    {
        public string Expression { get; set; }
        public string FilterExpression { get; set; }
        public LabelSymbolizer Symbolizer { get; set; } = new LabelSymbolizer();

        /// <summary>The label text of one attribute row; an unknown field gives an empty part.</summary>
        public string GetText(DataRow row)
        {
            if (string.IsNullOrEmpty(Expression)) return string.Empty;
            var text = new StringBuilder();
            foreach (string part in SplitOutsideQuotes(Expression))
            {
                string p = part.Trim();
                if (p.StartsWith("[") && p.EndsWith("]"))
                {
                    string field = p.Substring(1, p.Length - 2);
                    if (row.Table.Columns.Contains(field)) text.Append(Convert.ToString(row[field], System.Globalization.CultureInfo.CurrentCulture));
                }
                else if (p.Length >= 2 && p.StartsWith("\"") && p.EndsWith("\""))
                {
                    text.Append(p.Substring(1, p.Length - 2));
                }
                else
                {
                    text.Append(p);
                }
            }
            return text.ToString();
        }

        private static IEnumerable<string> SplitOutsideQuotes(string expression)
        {
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char c in expression)
            {
                if (c == '"') quoted = !quoted;
                if (c == '+' && !quoted)
                {
                    yield return current.ToString();
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }
            yield return current.ToString();
        }
    }

    public interface ILabelScheme : ICloneable
    {
        List<ILabelCategory> Categories { get; }
    }

    public class LabelScheme : ILabelScheme
    {
        public LabelScheme()
        {
            Categories = new List<ILabelCategory> { new LabelCategory() };
        }

        public List<ILabelCategory> Categories { get; private set; }

        public object Clone()
        {
            var copy = (LabelScheme)MemberwiseClone();
            copy.Categories = Categories.Select(c => (ILabelCategory)new LabelCategory
            {
                Expression = c.Expression,
                FilterExpression = c.FilterExpression,
                Symbolizer = c.Symbolizer?.Copy()
            }).ToList();
            return copy;
        }
    }

    public interface ILabelLayer : ILayer
    {
        ILabelScheme Symbology { get; set; }
        IFeatureLayer FeatureLayer { get; set; }
        /// <summary>The symbolizer of the scheme's first category.</summary>
        LabelSymbolizer Symbolizer { get; set; }
        void CreateLabels();
    }

    /// <summary>The labels of a feature layer: text and symbolizer of each visible feature.</summary>
    public class LabelLayer : Layer, ILabelLayer
    {
        private readonly List<KeyValuePair<DotSpatial.Data.IFeature, ILabelCategory>> labels = new List<KeyValuePair<DotSpatial.Data.IFeature, ILabelCategory>>();

        public LabelLayer() { }

        public LabelLayer(IFeatureLayer featureLayer)
        {
            FeatureLayer = featureLayer;
        }

        public ILabelScheme Symbology { get; set; } = new LabelScheme();

        public IFeatureLayer FeatureLayer { get; set; }

        public LabelSymbolizer Symbolizer
        {
            get => Symbology.Categories.FirstOrDefault()?.Symbolizer;
            set
            {
                if (Symbology.Categories.Count > 0) Symbology.Categories[0].Symbolizer = value;
            }
        }

        /// <summary>Works out which category labels each feature (the last whose filter holds).</summary>
        public void CreateLabels()
        {
            labels.Clear();
            if (FeatureLayer?.DataSet == null) return;
            var byRow = new Dictionary<DataRow, ILabelCategory>();
            foreach (ILabelCategory category in Symbology.Categories)
            {
                foreach (DataRow row in FeatureLayer.Select(category.FilterExpression)) byRow[row] = category;
            }
            foreach (DotSpatial.Data.IFeature feature in FeatureLayer.DataSet.Features)
            {
                if (byRow.TryGetValue(feature.DataRow, out ILabelCategory category)) labels.Add(new KeyValuePair<DotSpatial.Data.IFeature, ILabelCategory>(feature, category));
            }
        }

        /// <summary>The labels made by the last CreateLabels, made now if there are none.</summary>
        public IReadOnlyList<KeyValuePair<DotSpatial.Data.IFeature, ILabelCategory>> GetLabels()
        {
            if (labels.Count == 0) CreateLabels();
            return labels;
        }

        public override DotSpatial.Data.Extent Extent => FeatureLayer?.Extent ?? new DotSpatial.Data.Extent();
    }
}
