using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization;
using Autodesk.AutoCAD.ApplicationServices;
using Evdania.Gips.Acad;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P102
{
    /// <summary>
    /// The menu integration on the AutoCAD stand-in: the plug-in's folder holds the two partial menus (GIPS Light and
    /// GIPS Advanced, each a CUI file naming its menu group) and the icons; the host's main menu
    /// (MENUNAME) is in another folder. GuiIntegration's constructor also builds the palette, whose recent-projects view
    /// is WPF, which Mono lacks: the test takes an instance without it and sets the plug-in's folder and the icons'
    /// archive as the constructor does. The host's profile, MENUNAME, the active drawing and the plug-in's folder are set back afterwards.
    /// </summary>
    [Collection("P102")]
    public class GuiIntegrationTests
    {
        /// <summary>
        /// A Light licence loads the Light menu group into the host's main menu; when the licence grows to Advanced the
        /// Light group is unloaded and the Advanced one loaded, and IsGipsAdvancedWorkspace tells the two apart.
        /// </summary>
        [Fact]
        public void Menue_folgt_dem_Lizenzumfang()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p102gui_" + Guid.NewGuid().ToString("N"));
            string start = Path.Combine(dir, "gips");
            string acadSupport = Path.Combine(dir, "acad");
            Directory.CreateDirectory(Path.Combine(start, "support"));
            Directory.CreateDirectory(acadSupport);
            Version v = typeof(GuiIntegration).Assembly.GetName().Version;
            string version = v.Major.ToString() + v.Minor + v.Build;
            File.WriteAllText(Path.Combine(start, "support", "gipsPartial.cuix"), "<CustSection><MenuGroup Name=\"GIPS" + version + "\" /></CustSection>");
            File.WriteAllText(Path.Combine(start, "support", "gipsLightPartial.cuix"), "<CustSection><MenuGroup Name=\"GIPSLIGHT" + version + "\" /></CustSection>");
            // The code names the icons' folder "Support" and the menus' "support" (one folder on Windows).
            Directory.CreateDirectory(Path.Combine(start, "Support"));
            using (ZipFile.Open(Path.Combine(start, "Support", "Icons.zip"), ZipArchiveMode.Create)) { }
            FieldInfo startUpPath = typeof(GuiIntegration).GetField("startUpPath", BindingFlags.NonPublic | BindingFlags.Static);
            object startUpPathBefore = startUpPath.GetValue(null);

            IConfigurationSection generalConfiguration = AcadApp.UserConfigurationManager.OpenCurrentProfile().CreateSubsection("General Configuration");
            object iconFilePath = generalConfiguration.ReadProperty("IconFilePath", null);
            object menuName = AcadApp.GetSystemVariable("MENUNAME");
            Document activeBefore = AcadApp.DocumentManager.MdiActiveDocument;
            generalConfiguration.WriteProperty("IconFilePath", acadSupport);
            AcadApp.SetSystemVariable("MENUNAME", acadSupport + "\\acad");
            Document doc = AcadApp.DocumentManager.Add("acad.dwt");
            try
            {
                startUpPath.SetValue(null, start + "/");
                GuiIntegration gui = (GuiIntegration)FormatterServices.GetUninitializedObject(typeof(GuiIntegration));
                typeof(GuiIntegration).GetField("iconFilePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gui, Path.Combine("Support", "Icons.zip"));

                gui.LizenzumfangGeaendert(false);

                Assert.True(GipsMenuGroup.HasMenuGroup(gui.MenuGroupGipsLight));
                Assert.False(gui.IsGipsAdvancedWorkspace("de"));

                gui.LizenzumfangGeaendert(true);

                Assert.True(gui.IsGipsAdvancedWorkspace("de"));
                Assert.False(GipsMenuGroup.HasMenuGroup(gui.MenuGroupGipsLight));
                Assert.Equal(new[] { gui.MenuGroupGipsVoll }, GipsMenuGroup.GetGipsMenuGroups());
            }
            finally
            {
                startUpPath.SetValue(null, startUpPathBefore);
                doc.CloseAndDiscard();
                AcadApp.DocumentManager.MdiActiveDocument = activeBefore;
                AcadApp.SetSystemVariable("MENUNAME", menuName);
                generalConfiguration.WriteProperty("IconFilePath", iconFilePath);
                Directory.Delete(dir, true);
            }
        }
    }
}
