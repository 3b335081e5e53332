using System.IO;
using Evdania.Extran.Data.RainSeries2D;
using Google.Protobuf;
using Xunit;

namespace Evdania.Tests.P042
{
    public class RainSeriesProviderTests
    {
        [Fact]
        public void GetRainSeries2D_LiestModelGuidAusDatei()
        {
            string pfad = Path.GetTempFileName();
            try
            {
                var nachricht = new RainSeries2d { ModelGuid = "8a3e-42", IntervalWidth = 300 };
                nachricht.CellRainSeries.Add(new RainSeries2d.Types.RainSeries { CellId = 1, RainDepthValues = { 0.5, 1.5 } });
                File.WriteAllBytes(pfad, nachricht.ToByteArray());

                var reihe = new RainSeriesProvider().GetRainSeries2D(pfad);

                Assert.Equal("8a3e-42", reihe.ModelGuid);
            }
            finally { File.Delete(pfad); }
        }
    }
}
