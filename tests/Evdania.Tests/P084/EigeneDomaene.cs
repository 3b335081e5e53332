using System;

namespace Evdania.Tests.P084
{
    /// <summary>
    /// The MD rain import and the SWMM export register the code-page provider (System.Text.Encoding.CodePages) for the
    /// whole AppDomain. Under Mono that provider fails on the system code page (GetCPInfoExW), which other parts ask for
    /// later (the PDF export of 091 through SharpZipLib): these tests run in an AppDomain of their own.
    /// </summary>
    internal static class EigeneDomaene
    {
        private static readonly object Sperre = new object();

        public static void Ausfuehren(CrossAppDomainDelegate test)
        {
            // Mono's remoting does not set up two domains at once (test classes run in parallel).
            lock (Sperre)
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
}
