using System;
using System.Threading.Tasks;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The pick of an area's polyline (GipsManager.GetPolylineArea, as the area dialogs' "take polyline" calls it): Escape
    /// at the prompt ends the pick with nothing taken. The stand-in's editor answers a prompt with an empty input as
    /// Escape does (Cancel).
    /// </summary>
    [Collection("P119")]
    public class GipsPolylinieWaehlenTests : GipsProjektTestbasis
    {
        [Fact]
        public void Polylinie_waehlen_mit_Escape_endet_ohne_Flaeche()
        {
            ProjektOeffnen();
            object geometrie = null;
            double flaeche = 0;
            string layer = null;
            // A prompt that asks again after Escape never returns: the pick runs beside the test, which waits a while.
            Task<bool> wahl = Task.Run(() => GipsManager.Manager.GetPolylineArea(ref geometrie, ref flaeche, ref layer,
                (short)global::Gips.Interface.Gips7Classes.FlaecheDO, "F9", false));

            Assert.True(wahl.Wait(TimeSpan.FromSeconds(20)), "the pick did not end after Escape");
            Assert.False(wahl.Result);
            Assert.Null(geometrie);
        }
    }
}
