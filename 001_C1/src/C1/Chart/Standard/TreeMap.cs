using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart.Standard
{
    /// <summary>
    /// Displays hierarchical data as a set of nested rectangles.
    /// </summary>
    /// <remarks>
    /// <para>Use the Binding property to specify a path to the values to be plotted.</para>
    /// <para>Use the BindingName property to specify a path to a label string for a value.</para>
    /// </remarks>
    public class TreeMap : FlexChartBase, ITreeMap
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeMap"/> class.
        /// </summary>
        public TreeMap() : base()
        {
            // Default label shows each item's name centred in its rectangle.
            dataLabel = new DataLabel(this) { Content = "{name}", Position = LabelPosition.Center };
            renderer = new TreeMapRenderer(this);
        }

        TreeMapRenderer renderer;
        DataLabel dataLabel;

        internal TreeMapRenderer Renderer
        {
            get { return renderer; }
        }

        /// <summary>
        /// Gets or sets the name of the property that contains the values.
        /// </summary>
        public string Binding { get; set; }

        /// <summary>
        /// Gets or sets the name of the property that contains the names of the items.
        /// </summary>
        public string BindingName { get; set; }

        /// <summary>
        /// Gets or sets the name of the property used as the child collection.
        /// </summary>
        public string ChildItemsPath { get; set; }

        /// <summary>
        /// Gets or sets an object holding data for the chart.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// Gets or sets the type of the tree map.
        /// </summary>
        public TreeMapType ChartType { get; set; }

        /// <summary>
        /// Gets the data label of the tree map items.
        /// </summary>
        public DataLabel DataLabel
        {
            get { return dataLabel; }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public object SelectedItem { get; set; }

        /// <summary>
        /// Gets or sets the maximum number of levels to show.
        /// </summary>
        public int MaxDepth { get; set; }

        /// <summary>
        /// The item collection is resolved from DataSource on every access; nothing is cached here.
        /// </summary>
        IEnumerable ITreeMap.Items => BindingUtils.GetCollection(DataSource);

        string ITreeMap.Binding => Binding;

        string ITreeMap.BindingName => BindingName;

        IDataLabel ITreeMap.DataLabel => DataLabel;

        string[] ITreeMap.GetLegendLabels()
        {
            return renderer.GetLegendLabels();
        }

        /// <summary>
        /// Always lets labels render unchanged; the text is passed by reference so the hook could
        /// alter it.
        /// </summary>
        bool ITreeMap.OnLabelRendering(IRenderEngine engine, ref string text, object item, _Point point)
        {
            return true;
        }

        void ITreeMap.OnLabelRendered(IRenderEngine engine, string text, object item, _Point point)
        {
        }

        /// <summary>
        /// Depth-first search for the tree node wrapping a data item: direct matches at this level
        /// win over matches in nested children; returns null when absent.
        /// </summary>
        private TreeItem FindTreeItem(List<TreeItem> items, object item)
        {
            var dataItem = item;
            TreeItem t = null;
            t = items.Where(p =>
            {
                return p.OriginalItem == dataItem || p.OriginalFlatItems == dataItem;
            }).FirstOrDefault();
            if (t == null)
            {
                foreach (var i in items)
                {
                    t = FindTreeItem(i.Items, dataItem);
                    if (t != null)
                        break;
                }
            }
            return t;
        }

        /// <summary>
        /// Node rendering hooks are no-ops; they receive the node bounds, depth level and whether
        /// the node is a group.
        /// </summary>
        void ITreeMap.OnNodeRendering(IRenderEngine engine, object item, double x, double y, double width, double height, int level, bool isGroup)
        {
        }

        void ITreeMap.OnNodeRendered(IRenderEngine engine, object item, double x, double y, double width, double height, int level, bool isGroup)
        {
        }
    }
}
