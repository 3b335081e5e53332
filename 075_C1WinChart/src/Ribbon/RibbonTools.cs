/*
 * Helpers for the chart ribbon: resolving which FlexChart a ribbon item controls, running a shared
 * one-second timer for registered targets, and building the default chart tab through a designer
 * host. The timer and its target list are static, so all callers share one Tick handler. That
 * handler is attached when the first target is added and detached once the list empties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.ComponentModel.Design;
using C1.Win.Ribbon;
using C1.Chart;

namespace C1.Win.Chart.Ribbon
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class RibbonTools
    {
        /// <summary>
        /// Looks at the item's group, then its tab, then the control hosting the ribbon; the first
        /// non-null chart wins, and null is returned if none of them supplies one.
        /// </summary>
        internal static FlexChart GetChart(RibbonItem item)
        {
            FlexChart chart = null;
            if (item.Group is ChartRibbonGroup group)
            {
                chart = group.Chart;
            }
            if (chart is null && item.Tab is ChartRibbonTab tab)
            {
                chart = tab.Chart;
            }
            if (chart is null)
                chart = item.Ribbon?.Parent as FlexChart;

            return chart;
        }


        private static List<TimerUpdateTarget> timerUpdates = new List<TimerUpdateTarget>();
        private static Timer timer = new Timer() { Interval = 1000 };

        /// <summary>
        /// Duplicates are ignored. The Tick handler is attached only while the timer is stopped, so
        /// it is never attached twice.
        /// </summary>
        internal static void AddTimerUpdate(TimerUpdateTarget timerUpdate)
        {
            if (!timerUpdates.Contains(timerUpdate))
            {
                timerUpdates.Add(timerUpdate);
                if (!timer.Enabled)
                {
                    timer.Tick += Timer_Tick;
                    timer.Start();
                }
            }
        }
        internal static void RemoveTimerUpdate(TimerUpdateTarget timerUpdate)
        {
            if (timerUpdates.Contains(timerUpdate))
            {
                timerUpdates.Remove(timerUpdate);
            }
            // Runs even when the target was not in the list, so a remove on an empty list also
            // stops the timer; detaching a handler that is not attached does nothing.
            if (timerUpdates.Count == 0)
            {
                timer.Stop();
                timer.Tick -= Timer_Tick;
            }
        }

        private static void Timer_Tick(object sender, EventArgs e)
        {
            foreach (var item in timerUpdates)
            {
                item.DoTimerTick();
            }
        }

        /// <summary>
        /// Arguments are untyped and cast with as; if the first is not a C1Ribbon or the second not
        /// a FlexChart, nothing happens. Menus are made through Create, which calls the designer
        /// host passed as the third argument.
        /// </summary>
        public static void InitRibbon(object o1, object o2, object o3)
        {
            C1Ribbon ribbon = o1 as C1Ribbon;
            FlexChart chart = o2 as FlexChart;
            IDesignerHost host = o3 as IDesignerHost;

            if (ribbon != null && chart != null)
            {
                ribbon.BeginUpdate();
                // EndUpdate sits in finally so the ribbon leaves update mode even if building a
                // group throws.
                try
                {
                // Hides the header row, application menu, top toolbar and quick access toolbar and
                // switches to the simplified view, so only the chart tab's groups remain visible.
                ribbon.HideAppMenuWithTHR = true;
                ribbon.HideTabHeaderRow = true;
                ribbon.ApplicationMenu.Visible = false;
                ribbon.TopToolBar.Visible = false;
                ribbon.Qat.Visible = false;
                ribbon.ViewMode = ViewMode.Simplified;
                var ribbonTab = new ChartRibbonTab(chart, "Chart");
                ribbonTab.Text = "Chart";
                ribbon.Tabs.Add(ribbonTab);

                var typeGroup = new ChartTypeRibbonGroup();
                typeGroup.Items.Add(Create<ChartTypeRibbonMenu>(host));
                typeGroup.Items.Add(Create<StackingRibbonMenu>(host));
                ribbonTab.Groups.Add(typeGroup);

                var propertiesGroup = new ChartSettingsRibbonGroup();
                propertiesGroup.Items.Add(Create<PaletteRibbonMenu>(host));
                propertiesGroup.Items.Add(Create<DataLabelRibbonMenu>(host));
                propertiesGroup.Items.Add(Create<LegendRibbonMenu>(host));
                ribbonTab.Groups.Add(propertiesGroup);

                var exportGroup = new ExportRibbonGroup();
                exportGroup.CreateItems(host);
                ribbonTab.Groups.Add(exportGroup);

                var printGroup = new PrintRibbonGroup();
                printGroup.CreateItems(host);
                ribbonTab.Groups.Add(printGroup);
                }
                finally
                {
                ribbon.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Creates the component through the designer host so it is sited on the design surface;
        /// the cast throws if the host returns something that is not a T.
        /// </summary>
        internal static T Create<T>(this IDesignerHost host)
        {
            return (T)host.CreateComponent(typeof(T));
        }
    }
}
