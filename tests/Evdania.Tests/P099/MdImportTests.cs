using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Basestructures;
using Evdania.ImportExport.Adapters;
using Evdania.ImportExport.MD;
using Xunit;

namespace Evdania.Tests.P099
{
    public class MdImportTests
    {
        [Fact]
        public void ReadFile_liest_nach_der_E_Zeile_nichts_mehr()
        {
            string md = Path.Combine(Path.GetTempPath(), "p099_" + Guid.NewGuid().ToString("N") + ".md");
            File.WriteAllText(md,
                "ST01  0 0   0 1 0 0 RS1                                             GKK         \n" +
                "ST01  0 0   0 2 0 0     5   -2 1 62020 0 0 0 1 62020 0 0 0    1N    mm/IB     \n" +
                "ST01  0 0   0 3 0 0 Test                                                        \n" +
                "ST01  1 6202010 0 0    50  125  200    0    0    0    0    0    0    0    0    0\n" +
                "ST01  0 09999 0 0 0E\n" +
                "ST01  1 6202011 0 0    50  125  200    0    0    0    0    0    0    0    0    0\n");
            try
            {
                var regen = new RegenreiheAdapter();
                using (var core = new ImportPelraRoMdCore(md))
                {
                    core.ReadFile(regen, null, out List<EvdaniaKeyValuePair<string, long>> _);
                }

                Assert.Equal(new[] { 10, 10, 10 }, regen.Niederschlag.Select(w => w.Key.Hour));
            }
            finally { File.Delete(md); }
        }
    }
}
