using System.Data;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The GIPS plug-in's typed reads from a data row (RowAccessor), which return false instead of throwing.
    /// </summary>
    public class RowAccessorTests
    {
        [Fact]
        public void Zahl_aus_fehlender_Spalte_gibt_false()
        {
            DataRow row = new DataTable().NewRow();
            double wert = 7;
            Assert.False(RowAccessor.ReadValue(row, "SohlhoeheVorne", ref wert));
            Assert.Equal(7, wert);
        }
    }
}
