/*
 * Sunburst chart that feeds hierarchical data to a pie renderer and lets the user drill into it
 * with the mouse. Bind passes DataSource, the two bindings and ChildItemsPath to SunburstRenderer,
 * which fills the name, legend-label and value lists. The IPieChart getters rebind first whenever
 * _dirty is set. Drill-down swaps the renderer's CurrentItems and invalidates the control: a left
 * click descends into the clicked slice's children, and a right click climbs back toward
 * OriginalItems.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using C1.Chart;
using System.Linq;
using System.Collections;
using C1.Win.Chart.Localization;

namespace C1.Win.Chart
{
    /// <summary>
    /// Represents a Sunburst chart control. 
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(FlexChart), "FlexChart.png")]
    [LicenseProvider(typeof(C1.Win.Chart.C1ChartLicenseProvider))]
    [C1Description("Sunburst", "Represents a Sunburst chart control.")]
    public class Sunburst : FlexPie, ISunburst
    {
        #region fields
        /// <summary>
        /// These lists are filled only by PrepareHierarchicalItems in Bind. They stay null until a
        /// bind runs with a data source and both bindings, and until then the getters return null.
        /// </summary>
        private List<string> _names;
        private List<string> _legendLabels;
        private List<double> _values;
        private string _childItemsPath;
        private bool _drillDown;
        #endregion

        #region public

        /// <summary>
        /// Gets or sets whether drill-down is enabled when you click on the pie.
        /// </summary>
        public bool Drilldown
        {
            get
            {
                return _drillDown;
            }
            set
            {
                if (_drillDown != value)
                {
                    _drillDown = value;
                    if (value)
                    {
                        // Removing the handler before adding it keeps it from being attached
                        // twice.
                        MouseClick -= OnDrilldownMouseClick;
                        MouseClick += OnDrilldownMouseClick;
                    }
                    else
                    {
                        MouseClick -= OnDrilldownMouseClick;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the property (or properties) used to generate
        /// child items in hierarchical data. Set this property to a string to specify the
        /// name of the property that contains an item's child items (e.g. Items).
        /// If items at different levels child items with different names, then set 
        /// this property to an array containing the names of the properties.
        /// that contains child items at each level. (e.g. "accounts,checks,earnings")
        /// </summary>
        [C1Description("Sunburst.ChildItemsPath", "Gets or sets the name of the property (or properties) used to generate child items in hierarchical data. Set this property to a string to specify the name of the property that contains an item's child items (e.g. Items). If items at different levels child items with different names, then set this property to an array containing the names of the properties. that contains child items at each level. (e.g. \"accounts,checks,earnings\")")]
        public string ChildItemsPath
        {
            get { return _childItemsPath; }

            set
            {
                if (_childItemsPath != value)
                {
                    _childItemsPath = value;
                    // Marks the bound lists as stale so the next IPieChart getter rebinds before
                    // Redraw reads them.
                    _dirty = true;
                    Redraw();
                }
            }
        }
        #endregion public

        #region Implementation of IPieChart

        /// <summary>
        /// Rebinds on demand if stale, then returns a copy of the list, so callers cannot change
        /// the internal list.
        /// </summary>
        string[] IPieChart.GetLegendLabels()
        {
            if (_dirty)
            {
                Bind();
            }

            return _legendLabels?.ToArray();
        }

        double[] IPieChart.GetValues()
        {
            if (_dirty)
            {
                Bind();
            }

            return this._values?.ToArray();
        }

        string[] IPieChart.GetNames()
        {
            if (_dirty)
            {
                Bind();
            }

            return this._names?.ToArray();
        }

        object IPieChart.GetItem(int index)
        {
            // The renderer resolves the item, and it receives ChildItemsPath along with the index.
            return ((SunburstRenderer)_cr).GetItem(ChildItemsPath, index);
        }

        TreeItem ISunburst.GetTreeItem(int index)
        {
            return ((SunburstRenderer)_cr).GetTreeItem(index);
        }

        protected override void Bind()
        {
            string valueBinding = Binding;
            string labelBinding = BindingName;

            // A FlexPieSlice collection is always bound through its own Value and Name properties,
            // whatever Binding and BindingName hold.
            if (DataSource is IEnumerable<FlexPieSlice>)
            {
                valueBinding = "Value";
                labelBinding = "Name";
            }

            // Without a source or either binding, the lists keep their earlier contents. _dirty is
            // still cleared, so the getters do not retry until something sets it again.
            if (DataSource != null && valueBinding != null && labelBinding != null)
            {
                ((SunburstRenderer)_cr).PrepareHierarchicalItems(DataSource, valueBinding, labelBinding, ChildItemsPath,
                    out _names, out _legendLabels, out _values);
            }

            _dirty = false;
        }
        #endregion

        internal override PieRenderer CreateChartRenderer()
        {
            return new SunburstRenderer(this);
        }

        private void OnDrilldownMouseClick(object sender, MouseEventArgs e)
        {
            // Drill-down acts only when selection is off, so clicks meant for selecting never
            // navigate.
            if (SelectionMode != ChartSelectionMode.None)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                var hit = _cr.HitTest(new C1.Chart._Point(e.X, e.Y));
                // Only a hit with Distance below 2 counts as a click on a slice. For example, a
                // Distance of 5 leaves the view unchanged.
                if (hit.Distance < 2)
                {
                    // The search starts at the current level and goes deeper. Only an item that
                    // has children becomes the new level, so clicking a leaf does nothing.
                    var item = FindTreeItem(CurrentItems, hit.Item);
                    if (item != null && item.Items.Any())
                    {
                        CurrentItems = item.Items;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // A right click at the top level has nothing to climb to.
                if (CurrentItems == OriginalItems)
                {
                    return;
                }
                // The current items' parent is the slice that was drilled into, and its parent's
                // Items is the level above. For example, after drilling from root A into B, the
                // current items are B's children, their parent is B and B's parent is A, so
                // A.Items is shown again. Without a grandparent, the view resets to OriginalItems.
                var item = CurrentItems.FirstOrDefault();
                if (item != null && item.ParentItem != null && item.ParentItem.ParentItem != null && item.ParentItem.ParentItem.Items.Any())
                {
                    CurrentItems = item.ParentItem.ParentItem.Items;
                }
                else
                {
                    CurrentItems = OriginalItems;
                }
            }
        }

        private TreeItem FindTreeItem(List<TreeItem> items, object item)
        {
            var dataItem = item;

            TreeItem treeItem = null;
            // Looks for a reference match at this level first, against either the data object or
            // the item's flattened list. Otherwise it searches each child's subtree depth-first
            // and returns the first match, or null.
            treeItem = items.Where(p => p.OriginalItem == dataItem || ((List<object>)p.OriginalFlatItems) == dataItem).FirstOrDefault();
            if (treeItem == null)
            {
                foreach (var ti in items)
                {
                    treeItem = FindTreeItem(ti.Items, dataItem);
                    if (treeItem != null)
                    {
                        break;
                    }
                }
            }
            return treeItem;
        }

        internal List<TreeItem> CurrentItems
        {
            get
            {
                return ((SunburstRenderer)_cr).CurrentItems;
            }
            set
            {
                ((SunburstRenderer)_cr).CurrentItems = value;
                // Invalidate repaints the control so the newly assigned level is drawn.
                Invalidate();
            }
        }

        internal List<TreeItem> OriginalItems
        {
            get
            {
                return ((SunburstRenderer)_cr).OriginalItems;
            }
        }
    }
}
