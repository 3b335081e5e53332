using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core;
using Xunit;

namespace Evdania.Tests.P116
{
    [Collection("P116")]
    public class ScheitelgleichAnschliessenTests
    {
        /// <summary>Two pipes with profiles but no manholes are not connected: the command refuses and changes nothing.</summary>
        [Fact]
        public void HaltungenOhneSchaechteSindNichtVerbunden()
        {
            var system = new ExtranSystem();
            var r1 = system.CreateEntity<RohrDO>();
            var r2 = system.CreateEntity<RohrDO>();
            r1.Geometrie1 = 0.5;
            r2.Geometrie1 = 0.3;
            var cmd = new CmdScheitelgleichAnschliessen { Haltung1 = r1, Haltung2 = r2 };

            Assert.False(cmd.ScheitelgleichAnschliessen());
            Assert.Null(cmd.Sohlhoehe2Neu);
        }
    }
}
