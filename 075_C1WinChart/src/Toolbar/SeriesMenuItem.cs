/*
 * A menu that mirrors a FlexChart's series through a SeriesBindingSync monitor. Each chart change
 * hands the chart to the monitor and resyncs it. The monitor's events clear the dropdown, add one
 * item per series with a Remove subitem, and add an Add submenu listing the binding names it
 * reports, each of which creates a new series bound to that name.
 */
using C1.Chart;
using System.Collections.Generic;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    /// <summary>
    /// Supports series explore/remove/add actions
    /// </summary>
    public class SeriesMenuItem : ChartMenuItemBase
    {
        public SeriesMenuItem() : base(null, "Series")
        {
            InitItems();
        }

        public SeriesMenuItem(FlexChart chart = null) : base(chart, "Series")
        {
            InitItems();
        }

        void InitItems()
        {
            Image = GetImage("Series");
            // The monitor is assigned by its field initializer, which C# runs before any
            // constructor body, so it already exists here.
            _monitor.ItemsCleared += delegate { DropDownItems.Clear(); };
            // The sender carries the payload: a Series here, and a list of binding names in the
            // handler below.
            _monitor.SeriesAdded += delegate(object s, System.EventArgs e)
            {
                var series = s as Series;
                var item = DropDownItems.Add(series.Name) as ToolStripMenuItem;
                item.Tag = series;
                item.DropDownItems.Add("Remove", GetImage("Delete"), (_, __) => { Chart.Series.Remove(series); });
            };
            _monitor.FreeBindingsAdded += delegate (object s, System.EventArgs e)
            {
                var bindingMembers = s as List<string>;
                // A separator is added only when series items come before the Add submenu.
                if (DropDownItems.Count > 0) DropDownItems.Add(new ToolStripSeparator());
                var addItems = DropDownItems.Add("Add") as ToolStripMenuItem;
                addItems.Image = GetImage("AddSeries");
                foreach (string bnd in bindingMembers)
                {
                    var m = addItems.DropDownItems.Add(bnd) as ToolStripMenuItem;
                    m.Click += (_, __) =>
                    {
                        var series = Chart.Series;
                        // The new series uses the binding name for both its Name and its Binding.
                        series.Add(new Series() { Name = bnd, Binding = bnd });
                    };
                }

            };
        }

        internal override void OnChartChanged()
        {
            base.OnChartChanged();
            UpdateChart();
        }

        private void UpdateChart()
        {
            FlexChart chart = Chart;
            if (chart != null)
            {
                _monitor.Chart = chart;
                _monitor.SyncBindings();
            }
            else
            {
                // With no chart, any stale series items are removed.
                DropDownItems.Clear();
            }
        }

        SeriesBindingSync _monitor = new SeriesBindingSync();
    }
}
