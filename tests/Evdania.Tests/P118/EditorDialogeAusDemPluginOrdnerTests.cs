using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Evdania.Tests.P118
{
    /// <summary>
    /// The editor's dialogs that GIPS opens (evdania_FileImportNetz, Mehrfachzuweisung, AssistentKoordTransform,
    /// AssistentVerdunstung, AssistentZeitmuster, AssistentWerkzeuge) come from HE-Editor.exe, which 056's MenuStarter
    /// loads by type name: in an application domain based in the BricsCAD plug-in's output folder (as the host loads the
    /// plug-in from there), driven by tests/BricscadHost, each of the six opens on a model ("Typ nicht gefunden" before:
    /// the folder lacked the editor).
    /// </summary>
    public class EditorDialogeAusDemPluginOrdnerTests
    {
        [Fact]
        public void Sechs_Editordialoge_oeffnen_aus_dem_Ordner_des_Plugins()
        {
            string bin = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(EditorDialogeAusDemPluginOrdnerTests).Assembly.Location),
                "..", "..", "..", "..", "118_EvdaniaGips", "bin", "Debug"));
            AppDomain domain = AppDomain.CreateDomain("BricsCAD", null, new AppDomainSetup { ApplicationBase = bin });
            try
            {
                var host = (BricscadHost.BricscadHost)domain.CreateInstanceFromAndUnwrap(typeof(BricscadHost.BricscadHost).Assembly.Location, typeof(BricscadHost.BricscadHost).FullName);
                string[] offen = host.EditorDialogeOeffnen(Path.Combine(Path.GetTempPath(), "p056-editor"));

                Assert.Equal(new[] { "FrmKoordTransform", "FrmMehrfachzuweisung", "FrmNetzImport", "FrmVerdunstung", "FrmWerkzeuge", "FrmZeitmuster" },
                    offen.Where(n => n.StartsWith("Evdania.HE_Editor.Frm")).Select(n => n.Substring("Evdania.HE_Editor.".Length)).OrderBy(n => n));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }
}
