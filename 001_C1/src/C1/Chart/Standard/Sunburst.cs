using System.Collections.Generic;
using System.Linq;

using C1.Chart.Standard.Animation;

namespace C1.Chart.Standard
{
    /// <summary>
    /// Displays data hierarchically in a donut shape.
    /// </summary>
    /// <remarks>
    /// The data can contain a hierarchy of several levels depicted using nested rings. If the data is a flat, only one ring that represents all the data gets rendered.
    /// <para>Use the Binding property to specify a path to the values to be plotted.</para>
    /// <para>Use the BindingName property to specify a path to a label string for a value.</para>
    /// </remarks>
    public class Sunburst : FlexPie, ISunburst
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Sunburst"/> class.
        /// </summary>
        public Sunburst() : base()
        {
            // The renderer is created before the metric call so it exists for any later binding or
            // lookup.
            s = new SunburstRenderer(this);
            ((IMetricProvider)this).SetMetric("CustomPalette", 0);
        }

        SunburstRenderer s;
        internal SunburstRenderer Renderer
        {
            get { return s; }
        }

        List<string> treeNames;
        List<string> treeLabels;
        List<double> treeVals;

        /// <summary>
        /// Gets or sets the name of the property used as the child collection.
        /// </summary>
        public string ChildItemsPath { get; set; }

        string[] IPieChart.GetLegendLabels()
        {
            // Each accessor rebinds lazily while the dirty flag is set, so the three lists stay
            // consistent with one another.
            if (dirty)
                Bind();
            // Returns null when Bind has not produced lists, for example with no DataSource or
            // binding.
            return treeLabels?.ToArray();
        }

        double[] IPieChart.GetValues()
        {
            if (dirty)
                Bind();
            return treeVals?.ToArray();
        }

        string[] IPieChart.GetNames()
        {
            if (dirty)
                Bind();
            return treeNames?.ToArray();
        }

        object IPieChart.GetItem(int i)
        {
            return s.GetItem(ChildItemsPath, i);
        }

        TreeItem ISunburst.GetTreeItem(int i)
        {
            return s.GetTreeItem(i);
        }

        protected override void Bind()
        {
            var binding = Binding;
            var bindingName = BindingName;
            // A collection of FlexPieSlice ignores the user bindings and uses the slice's Value
            // and Name properties.
            if (DataSource is IEnumerable<FlexPieSlice>)
            {
                binding = nameof(FlexPieSlice.Value);
                bindingName = nameof(FlexPieSlice.Name);
            }
            // Without a data source or both bindings the tree lists are reset to null, and dirty
            // is still cleared.
            if (DataSource != null && binding != null && bindingName != null)
                s.PrepareHierarchicalItems(DataSource, binding, bindingName, ChildItemsPath, out treeNames, out treeLabels, out treeVals);
            else
            {
                treeNames = null;
                treeLabels = null;
                treeVals = null;
            }
            dirty = false;
        }

        /// <summary>
        /// Depth-first search: checks this level for a match on the original item or flat items,
        /// then recurses into each child list in order and returns the first hit, or null.
        /// </summary>
        private TreeItem FindTreeItem(List<TreeItem> items, object item)
        {
            var dataItem = item;
            TreeItem t = null;
            t = items.Where(p =>
            {
                return p.OriginalItem == dataItem || p.OriginalFlatItems == dataItem;
            }).FirstOrDefault();
            if(t == null)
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
    }
}
