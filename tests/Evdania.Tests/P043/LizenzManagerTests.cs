using System;
using System.IO;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P043
{
    // LizenzManager is a process-wide singleton; the tests that set ITWHPROGRAMM run one after another.
    [Collection("LizenzManager")]
    public class LizenzManagerTests : IDisposable
    {
        private readonly EvdaniaProgram program = LizenzManager.ITWHPROGRAMM;

        // The next user of the singleton gets a fresh instance of the program it had.
        public void Dispose()
        {
            LizenzManager.ITWHPROGRAMM = program;
            LizenzManager.SetInstanceNull();
        }

        private static LizenzManager Validate(EvdaniaProgram program)
        {
            LizenzManager.ITWHPROGRAMM = program;
            LizenzManager.SetInstanceNull();
            LizenzManager manager = LizenzManager.Instance;
            manager.ValidateLicence(false);
            return manager;
        }

        [Theory]
        [InlineData(EvdaniaProgram.HystemExtran)]
        [InlineData(EvdaniaProgram.Gips)]
        [InlineData(EvdaniaProgram.Kosim)]
        [InlineData(EvdaniaProgram.ViewerFree)]
        [InlineData(EvdaniaProgram.FogPro)]
        public void WithoutEngineOrLicenceFileEachProgramRunsAsDemo(EvdaniaProgram program)
        {
            LizenzManager manager = Validate(program);

            Assert.True(manager.IsDemo);
            Assert.False(manager.Is2D);
            Assert.False(manager.IsBerechnungsLizenz);
            Assert.Equal(program != EvdaniaProgram.HystemExtran && program != EvdaniaProgram.Kosim && program != EvdaniaProgram.FogPro, manager.IsLangzeit);
        }

        [Fact]
        public void TheServerViewerNeedsNoLicenceFile()
        {
            LizenzManager manager = Validate(EvdaniaProgram.ViewerSrv);

            Assert.False(manager.IsDemo);
            Assert.True(manager.IsLangzeit);
        }

        [Fact]
        public void DemoLicFileNameFollowsTheProgramAndTheVersion()
        {
            Version v = typeof(LizenzManager).Assembly.GetName().Version;
            string ver = v.Major.ToString() + v.Minor;

            Assert.Equal("he" + ver + ".lic", LizenzManager.DemoLicFileName(EvdaniaProgram.HystemExtran));
            // Kosim takes the version of the program that hosts the library, which a test host lacks.
            Assert.Equal("hev" + ver + ".lic", LizenzManager.DemoLicFileName(EvdaniaProgram.ViewerFree));
            // Gips takes the version of its module beside this library (081's Evdania.Gips.dll).
            Version g = System.Reflection.AssemblyName.GetAssemblyName(Path.Combine(Path.GetDirectoryName(typeof(LizenzManager).Assembly.Location), "Evdania.Gips.dll")).Version;
            Assert.Equal("Gips" + g.Major + g.Minor + ".lic", LizenzManager.DemoLicFileName(EvdaniaProgram.Gips));
            Assert.Throws<NotImplementedException>(() => LizenzManager.DemoLicFileName((EvdaniaProgram)99));
        }

        [Fact]
        public void LimitChecksCountOnlyWhatLiesAboveTheLimit()
        {
            LizenzManager manager = Validate(EvdaniaProgram.HystemExtran);
            int old = LizenzManager.DEMOLIMIT;
            try
            {
                Assert.False(manager.IsDemoLimitExceeded(LizenzManager.DEMOLIMIT));
                Assert.True(manager.IsDemoLimitExceeded(LizenzManager.DEMOLIMIT + 1));
                LizenzManager.DEMOLIMIT = 10;
                Assert.Contains("10", new EvdaniaDemoException(11).Message);

                Assert.False(manager.IsDemoLimitExceededHoehenmodell(LizenzManager.DEMOLIMITHOEHENMODELL));
                Assert.True(manager.IsDemoLimitExceededHoehenmodell(LizenzManager.DEMOLIMITHOEHENMODELL + 1));

                // No licence read: the element limit stays 0, so any counted element exceeds it,
                // while 0 (not yet counted) never does.
                Assert.False(manager.IsCountLimited);
                Assert.False(manager.IsElementLimitExceeded(0));
                Assert.True(manager.IsElementLimitExceeded(1));
            }
            finally
            {
                LizenzManager.DEMOLIMIT = old;
            }
        }
    }
}
