// Stand-in for the Syncfusion WPF chart, data grid and property grid (not served): plain WPF
// controls with the members 080 calls. The chart draws nothing; the grid is WPF's DataGrid.
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;

namespace Syncfusion.UI.Xaml.Charts
{
    public class ChartSeries : Control
    {
        public IEnumerable ItemsSource { get; set; }
    }

    public class SfChart : Control
    {
        public ObservableCollection<ChartSeries> Series { get; } = new ObservableCollection<ChartSeries>();
    }
}

namespace Syncfusion.UI.Xaml.ScrollAxis
{
    public struct RowColumnIndex
    {
        public RowColumnIndex(int rowIndex, int columnIndex)
        {
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public int RowIndex { get; set; }

        public int ColumnIndex { get; set; }
    }
}

namespace Syncfusion.UI.Xaml.Grid
{
    public class SfDataGrid : DataGrid
    {
        /// <summary>The grid's view of its rows: the records are the rows it shows.</summary>
        public GridView View => new GridView { Records = Items.Cast<object>().ToList() };

        /// <summary>Scrolls the row of the index (counted with the heading row) into view.</summary>
        public void ScrollInView(ScrollAxis.RowColumnIndex index)
        {
            var items = Items.Cast<object>().ToList();
            int row = index.RowIndex - 1;
            if (row >= 0 && row < items.Count)
            {
                ScrollIntoView(items[row]);
            }
        }
    }
}

namespace Syncfusion.Windows.PropertyGrid
{
    public class PropertyGrid : ContentControl
    {
        public object SelectedObject
        {
            get => Content;
            set => Content = value;
        }
    }
}

namespace Syncfusion.Windows.Controls.Input
{
    internal static class Placeholder
    {
    }
}

namespace Syncfusion.Data.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each element in order.</summary>
        public static void ForEach<T>(this System.Collections.Generic.IEnumerable<T> source, System.Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }
}

namespace Syncfusion.UI.Xaml.Grid
{
    public class GridView
    {
        public System.Collections.Generic.List<object> Records { get; set; }
    }

    /// <summary>What a grid's record context menu receives: the record it opened on.</summary>
    public class GridRecordContextMenuInfo
    {
        public object Record { get; set; }

        public SfDataGrid DataGrid { get; set; }
    }
}
