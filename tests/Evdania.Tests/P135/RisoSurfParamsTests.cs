using System;
using System.Linq;
using Evdania.HE2D.CouplingEngine;
using Evdania.HE2D.CouplingInterface;
using Evdania.Tests.P029;
using Xunit;

namespace Evdania.Tests.P135
{
    /// <summary>
    /// The surface module's parameters in a coupled run on 029's model; the run works in the model's folder, so it
    /// runs in 029's collection.
    /// </summary>
    [Collection("P029")]
    public class RisoSurfParamsTests
    {
        /// <summary>
        /// Custom parameters that choose the full shallow water equations (SweSwitch 4) are taken: the run ends
        /// without error.
        /// </summary>
        [Fact]
        public void Lauf_mit_SweSwitch_4_volle_Flachwassergleichungen_laeuft_durch()
        {
            using (var modell = new CouplingEngineTests())
            {
                CouplingEngine engine = CouplingEngine.Create(modell.Modell(), "Lauf", new CustomParameters { SweSwitch = 4 });

                Assert.True(engine.Run(), string.Join(Environment.NewLine, engine.Messages.Select(m => m.Message)));
            }
        }
    }
}
