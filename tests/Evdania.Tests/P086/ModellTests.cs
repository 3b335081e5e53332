using System;
using System.Collections.Generic;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.HECDataObjects;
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

        /// <summary>
        /// HE Connect hands on the check messages of a written model with their severity: a pipe between manholes the
        /// list does not hold is an error, not a warning. (The caller's key check stays: with no key the objects get no
        /// ids back.)
        /// </summary>
        [Fact]
        public void HeConnect_meldet_Fehler_als_Fehler()
        {
            string pfad = Path.Combine(Path.GetTempPath(), "p086hec-" + Guid.NewGuid().ToString("N") + ".idbm");
            var manager = new ManagerHec("", "TestApp") { GetValueString = s => "" };
            var rohr = new RohrHec { Name = "R1", SchachtOben = "S1", SchachtUnten = "S2", Laenge = 10 };

            manager.Write(pfad, new List<EvdaniaObjektDOHec> { rohr }, out List<ValidationResult> meldungen);

            Assert.Contains(meldungen, m => m.Typ == ValidationHecType.Error && m.Objektname == "R1");
        }
    }
}
