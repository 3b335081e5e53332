using Evdania.VerteiltesRechnen.Core;
using Xunit;

namespace Evdania.Tests.P057
{
    public class CommandLineCreatorTests
    {
        [Fact]
        public void ControlOtterKoeniger_Simulation_Modell_unter_idbm()
        {
            var job = new JobInfo
            {
                ParameterTyp = EParameterTyp.ControlOtterKoeniger,
                Parametersatz = "OK1",
                ParametersatzZusatz = "3",
                LocalIdbf = "/jobs/a.idbm",
                ControlPar = "/jobs/c.xml"
            };

            var cl = new CommandLineCreator(job, "/he", "/ctl");

            Assert.Equal("-par \"/jobs/c.xml\" -idbm \"/jobs/a.idbm\" -lzpar \"OK1\" -lzevent 3 -prog \"/he\" -batch", cl.Args);
        }
    }
}
