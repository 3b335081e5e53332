using System;

namespace Evdania.Tests.P084
{
    /// <summary>
    /// The MD rain import and the SWMM export register the code-page provider (System.Text.Encoding.CodePages) for the
    /// whole AppDomain. Under Mono that provider fails on the system code page (GetCPInfoExW), which other parts ask for
    /// later (the PDF export of 091 through SharpZipLib): these tests run in an AppDomain of their own.
    /// </summary>
    /// <summary>
    /// The P084 jobs work on the process-wide tables of the data model (row counts of the databases, registered
    /// providers): they run alone, not beside other test classes.
    /// </summary>
    [Xunit.CollectionDefinition("P084", DisableParallelization = true)]
    public class P084Sammlung
    {
    }

    internal static class EigeneDomaene
    {
        public static void Ausfuehren(CrossAppDomainDelegate test)
        {
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
            };
            AppDomain domaene = AppDomain.CreateDomain("P084", null, setup);
            try
            {
                domaene.DoCallBack(test);
            }
            finally
            {
                AppDomain.Unload(domaene);
            }
        }
    }
}
