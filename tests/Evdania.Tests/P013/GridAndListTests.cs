using System.Data;
using System.Windows.Forms;
using C1.Win.FlexGrid;
using C1.Win.List;
using Xunit;

namespace Evdania.Tests.P013
{
    [CollectionDefinition("C1 controls", DisableParallelization = true)]
    public class C1ControlsCollection
    {
    }

    [Collection("C1 controls")]
    public class GridAndListTests
    {
        [Fact]
        public void FlexGridAndListBoundToATableShowItsRows()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Wert", typeof(int));
            table.Rows.Add("Schacht", 1);
            table.Rows.Add("Haltung", 2);
            table.Rows.Add("Auslass", 3);
            using (var form = new Form())
            {
                var grid = new C1FlexGrid { DataSource = table };
                var list = new C1List { DataSource = table, Dock = DockStyle.Bottom };
                form.Controls.AddRange(new Control[] { grid, list });
                form.Show();

                // The grid's first row is the heading.
                Assert.Equal(4, grid.Rows.Count);
                Assert.Equal(new object[] { "Name", "Schacht", "Haltung", "Auslass" }, new[] { grid[0, 0], grid[1, 0], grid[2, 0], grid[3, 0] });
                Assert.Equal(3, grid[3, 1]);
                Assert.Equal(3, list.Rows.Count);
                Assert.Equal("Auslass", list.GetItemText(2, 0));
            }
        }
    }
}
