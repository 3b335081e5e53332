using C1.Chart;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    // ToolStrip base for chart-type supporting menu items (e.g., PaletteMenuItem)
    public class ChartMenuItemBase : ToolStripMenuItem, Common.IChartChanged
    {
        /// <summary>
        /// Creates new instance of menu item bindable to the specific chart instance
        /// </summary>
        /// <param name="chart">Chart instance which will be controlled via this menu item</param>
        /// <param name="text">Then menu item text</param>
        public ChartMenuItemBase(FlexChart chart, string text) : base(text)
        {
            // A null chart is allowed; the Chart property then falls back to the control hosting
            // this item.
            this.chart = chart;
            ImageScaling = ToolStripItemImageScaling.None;
            Init();
        }

        protected override void OnOwnerChanged(EventArgs e)
        {
            base.OnOwnerChanged(e);
            // Every time the owner changes, the previous owner keeps its Opening handler. Only the
            // current owner's handler is removed.
            _owner = Owner as ToolStripDropDownMenu;
            if (_owner != null)
            {
                _owner.Opening += OnOpening;
            }
        }

        /// <summary>
        /// The first opening runs a lazy build or refresh, then the handler detaches itself. Later
        /// refreshes rely on IChartChanged.
        /// </summary>
        void OnOpening(object sender, CancelEventArgs e)
        {
            OnChartChanged();
            if (_owner != null)
                _owner.Opening -= OnOpening;
        }

        private Font _labelFont;
        private ToolStripDropDownMenu _owner;
        protected FlexChart chart;

        // FlexChart instance which will be controlled via this menu item
        public FlexChart Chart
        {
            get
            {
                if (chart != null)
                    return chart;
                // The host is found either directly, for a top-level item, or through the parent
                // item, for a nested one.
                var clrChart = Owner?.Parent as FlexChart;
                if (clrChart == null)
                    clrChart = OwnerItem?.Owner?.Parent as FlexChart;
                return clrChart;
            }
        }

        // Helper function for creating menu from enmeration type inside drop down
        protected List<ToolStripMenuItem> MenuItemFromEnum<T>(T val, Action<T> action, T[] items = null, string[] names = null) where T : Enum
        {
            Array values;
            if (items == null) values = Enum.GetValues(typeof(T));
            else values = items;
            List<ToolStripMenuItem> menuItems = new List<ToolStripMenuItem>();
            foreach (T item in values)
            {
                int ind = Convert.ToInt32(item);
                var i = new ToolStripMenuItem((names != null && ind < names.Length ? names[ind] : item.ToString()), GetImage(item.ToString()), (s, e) =>
                {
                    foreach (ToolStripMenuItem kp in menuItems)
                    {
                        // Radio-style checking applies only among the items built by this call.
                        kp.Checked = (kp == s);
                    }
                    action?.Invoke(item);
                })
                { Tag = item, Checked = item.Equals(val) };
                DropDownItems.Add(i);
                menuItems.Add(i);
            }
            return menuItems;
        }

        protected virtual Image GetImage(string name)
        {
            return ChartUtilities.LoadIcon(name);
        }

        protected ToolStripMenuItem CreateMenuItem(string name, bool val, Action<bool> action)
        {
            return new ToolStripMenuItem(name, null, (s, e) =>
                 {
                     action((s as ToolStripMenuItem).Checked);
                 })
            { Checked = val, CheckOnClick = true };
        }

        protected virtual Font LabelFont
        {
            get
            {
                // Created once and cached. Later font changes are not reflected.
                if (_labelFont == null && Font != null)
                    _labelFont = new Font(Font, FontStyle.Bold);
                return _labelFont;
            }
        }

        /// <summary>
        /// Updates menu item based on initialization information stored inside underlying chart instance,
        /// this method will be called if the specific chart instance gets assigned to this control,
        /// or when the chart instance it's stylesheet gets changed.
        /// </summary>
        internal virtual void OnChartChanged()
        {
            // Init rebuilds the whole drop-down. It runs only when the cached state disagrees with
            // the chart or nothing is built yet.
            if (IsDirty())
            {
                Init();
            }
        }

        protected virtual void Init()
        {
        }

        protected virtual bool IsDirty()
        {
            // An empty drop-down means the menu has not been built, for example when no chart was
            // available earlier.
            return DropDownItems.Count == 0;
        }

        protected NumericUpDown AddNumericProperty(string label, double value, Action<double> onChanged, double min, double max, int decimals = 0)
        {
            DropDownItems.Add(new ToolStripLabel(label));
            // Minimum and Maximum are assigned before Value, so the value is checked against the
            // real limits rather than the default 0 to 100 range.
            NumericUpDown upDown = new NumericUpDown() { Minimum = (decimal)min, Maximum = (decimal)max, DecimalPlaces = decimals, Value = (decimal)value };
            upDown.ValueChanged += (s, e) => { onChanged((double)upDown.Value); };
            ToolStripControlHost host = new ToolStripControlHost(upDown, label);
            DropDownItems.Add(host);
            return upDown;
        }

        void Common.IChartChanged.OnChartChanged()
        {
            OnChartChanged();
        }
    }
}
