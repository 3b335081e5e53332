/*
 * Keeps a column's width and spacing exactly as given at construction, with no range checks, so
 * zero or negative values are stored. The collection is a plain Collection<PageColumn> that adds
 * no rules of its own.
 */
namespace C1.Document
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PageColumn
    {
        double _width;
        double _spacing;

        public PageColumn(double width, double spacing)
        {
            _width = width;
            _spacing = spacing;
        }

        public double Width
        {
            get { return _width; }
        }

        public double Spacing
        {
            get { return _spacing; }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PageColumnCollection : Collection<PageColumn>
    {
        public PageColumnCollection()
            : base()
        {
        }
    }
}
