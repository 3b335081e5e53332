using System;
using Evdania.Extran.Data.DataObjects;
using Xunit;

namespace Evdania.Tests.P086
{
    public class ModellTests
    {
        [Fact]
        public void TransaktionBrauchtEinenGeoeffnetenDatensatz()
        {
            var manager = new ManagerHec("", "TestApp");
            Assert.Throws<Exception>(() => manager.StartTrans());
        }
    }
}
