// Part of the DotSpatial.Symbology stand-in: schemes (lists of categories) and categories (a
// filter expression on the attribute table, as DataTable.Select reads it, with the symbolizers for
// the matching features).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DotSpatial.Symbology
{
    public interface IFeatureCategory
    {
        string FilterExpression { get; set; }
        string LegendText { get; set; }
        bool SelectionEnabled { get; set; }
        List<SymbologyMenuItem> ContextMenuItems { get; set; }
        bool LegendItemVisible { get; set; }
        object Tag { get; set; }
        IFeatureSymbolizer GetSymbolizer();
        IFeatureSymbolizer GetSelectionSymbolizer();
        void SetColor(Color color);
    }

    internal interface ICategoryCopy
    {
        IFeatureCategory Copy();
    }

    public abstract class FeatureCategory<TSymbolizer> : IFeatureCategory, ICategoryCopy, ICloneable where TSymbolizer : FeatureSymbolizer
    {
        /// <summary>A copy with copies of its symbolizers.</summary>
        public object Clone() => ((ICategoryCopy)this).Copy();

        public string FilterExpression { get; set; }
        public string LegendText { get; set; }
        public bool SelectionEnabled { get; set; } = true;
        public List<SymbologyMenuItem> ContextMenuItems { get; set; } = new List<SymbologyMenuItem>();
        public bool LegendItemVisible { get; set; } = true;
        public object Tag { get; set; }
        public TSymbolizer Symbolizer { get; set; }
        public TSymbolizer SelectionSymbolizer { get; set; }

        public IFeatureSymbolizer GetSymbolizer() => Symbolizer;
        public IFeatureSymbolizer GetSelectionSymbolizer() => SelectionSymbolizer;

        public void SetColor(Color color)
        {
            Symbolizer?.SetFillColor(color);
        }

        IFeatureCategory ICategoryCopy.Copy()
        {
            var copy = (FeatureCategory<TSymbolizer>)MemberwiseClone();
            copy.Symbolizer = (TSymbolizer)Symbolizer?.Clone();
            copy.SelectionSymbolizer = (TSymbolizer)SelectionSymbolizer?.Clone();
            copy.ContextMenuItems = new List<SymbologyMenuItem>(ContextMenuItems);
            return copy;
        }
    }

    public interface IPointCategory : IFeatureCategory
    {
        PointSymbolizer Symbolizer { get; set; }
        PointSymbolizer SelectionSymbolizer { get; set; }
    }

    public interface ILineCategory : IFeatureCategory
    {
        LineSymbolizer Symbolizer { get; set; }
        LineSymbolizer SelectionSymbolizer { get; set; }
    }

    public interface IPolygonCategory : IFeatureCategory
    {
        PolygonSymbolizer Symbolizer { get; set; }
        PolygonSymbolizer SelectionSymbolizer { get; set; }
    }

    public class PointCategory : FeatureCategory<PointSymbolizer>, IPointCategory
    {
        public PointCategory() : this(new PointSymbolizer()) { }

        public PointCategory(PointSymbolizer symbolizer)
        {
            Symbolizer = symbolizer;
            SelectionSymbolizer = new PointSymbolizer(Color.Cyan, symbolizer.Symbols.OfType<SimpleSymbol>().FirstOrDefault()?.PointShape ?? PointShape.Rectangle, symbolizer.GetSize().Width);
        }
    }

    public class LineCategory : FeatureCategory<LineSymbolizer>, ILineCategory
    {
        public LineCategory() : this(new LineSymbolizer()) { }

        public LineCategory(LineSymbolizer symbolizer)
        {
            Symbolizer = symbolizer;
            SelectionSymbolizer = new LineSymbolizer(Color.Cyan, symbolizer.GetWidth());
        }
    }

    public class PolygonCategory : FeatureCategory<PolygonSymbolizer>, IPolygonCategory
    {
        public PolygonCategory() : this(new PolygonSymbolizer()) { }

        public PolygonCategory(PolygonSymbolizer symbolizer)
        {
            Symbolizer = symbolizer;
            SelectionSymbolizer = new PolygonSymbolizer(Color.Cyan);
        }
    }

    public interface IFeatureScheme : ICloneable
    {
        IEnumerable<IFeatureCategory> GetCategories();
        void CopyProperties(object source);
        void ClearCategories();
        /// <summary>Holds back change notices (the stand-in raises none; kept for the callers' batches).</summary>
        void AddCategory(IFeatureCategory category);
        void SuspendEvents();
        void ResumeEvents();
    }

    /// <summary>A scheme starts with one category that draws every feature.</summary>
    public abstract class FeatureScheme<TCategory> : IFeatureScheme where TCategory : class, IFeatureCategory
    {
        protected FeatureScheme(TCategory first)
        {
            Categories = new List<TCategory> { first };
        }

        public List<TCategory> Categories { get; private set; }

        public IEnumerable<IFeatureCategory> GetCategories() => Categories;

        public void AddCategory(TCategory category) => Categories.Add(category);

        void IFeatureScheme.AddCategory(IFeatureCategory category) => Categories.Add((TCategory)category);

        public void ClearCategories() => Categories.Clear();

        public void SuspendEvents() { }

        public void ResumeEvents() { }

        /// <summary>Takes over the categories of another scheme of the same kind.</summary>
        public void CopyProperties(object source)
        {
            if (source is FeatureScheme<TCategory> other)
            {
                Categories = other.Categories.ToList();
            }
        }

        public object Clone()
        {
            var copy = (FeatureScheme<TCategory>)MemberwiseClone();
            copy.Categories = Categories.Select(c => c is ICategoryCopy copyable ? (TCategory)copyable.Copy() : c).ToList();
            return copy;
        }
    }

    public interface IPointScheme : IFeatureScheme
    {
        List<IPointCategory> Categories { get; }
        void AddCategory(IPointCategory category);
    }

    public interface ILineScheme : IFeatureScheme
    {
        List<ILineCategory> Categories { get; }
        void AddCategory(ILineCategory category);
    }

    public interface IPolygonScheme : IFeatureScheme
    {
        List<IPolygonCategory> Categories { get; }
        void AddCategory(IPolygonCategory category);
    }

    public class PointScheme : FeatureScheme<IPointCategory>, IPointScheme
    {
        public PointScheme() : base(new PointCategory()) { }
    }

    public class LineScheme : FeatureScheme<ILineCategory>, ILineScheme
    {
        public LineScheme() : base(new LineCategory()) { }
    }

    public class PolygonScheme : FeatureScheme<IPolygonCategory>, IPolygonScheme
    {
        public PolygonScheme() : base(new PolygonCategory()) { }
    }
}
