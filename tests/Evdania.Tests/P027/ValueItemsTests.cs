using System.Data;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Xunit;

namespace Evdania.Tests.P027
{
    [Collection("C1 controls")]
    public class ValueItemsTests
    {
        [Fact]
        public void AColumnWithTranslatedValueItemsShowsTheDisplayValueOfTheStoredValue()
        {
            var table = new DataTable();
            table.Columns.Add("Profil", typeof(int));
            table.Rows.Add(1);
            table.Rows.Add(3);
            using (var form = new Form())
            {
                var grid = new C1TrueDBGrid { DataSource = table };
                form.Controls.Add(grid);
                form.Show();
                ValueItems items = grid.Columns["Profil"].ValueItems;
                items.Values.Add(new ValueItem("1", "Kreis"));
                items.Values.Add(new ValueItem("3", "Maul"));
                items.Translate = true;

                Assert.Equal("Kreis", grid.Rows[0].Cells[0].FormattedValue);
                Assert.Equal("Maul", grid.Rows[1].Cells[0].FormattedValue);
                Assert.Equal(3, table.Rows[1][0]);
            }
        }
    }
}
