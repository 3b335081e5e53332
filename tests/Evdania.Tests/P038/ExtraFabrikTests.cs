using Evdania.Extran.Database;
using Evdania.Viewer;
using Xunit;

namespace Evdania.Tests.P038
{
    public class UpdatePlugin : IUpdateDB
    {
        public UpdatePlugin()
        {
        }

        public UpdatePlugin(bool allowMessageBox)
        {
            AllowMessageBox = allowMessageBox;
        }

        public bool AllowMessageBox { get; set; }

        public bool Update(DirectDatabase datenbank) => datenbank == null;
    }

    public class ExtraFabrikTests
    {
        [Fact]
        public void Plugin_is_created_by_class_name_from_a_library_beside_the_viewer()
        {
            Assert.True(ExtraFabrik.ExistAssembly("Evdania.Tests.dll"));
            Assert.False(ExtraFabrik.ExistAssembly("Fehlt.dll"));

            var plugin = ExtraFabrik.GetInterface<IUpdateDB>("Evdania.Tests.dll", "Evdania.Tests.P038.UpdatePlugin");
            Assert.True(plugin.Update(null));

            var withArgs = ExtraFabrik.GetInterface<IUpdateDB>(typeof(UpdatePlugin).Assembly.FullName,
                "evdania.tests.p038.updateplugin", new object[] { true });
            Assert.IsType<UpdatePlugin>(withArgs);
            Assert.True(withArgs.AllowMessageBox);
        }

        [Fact]
        public void Unknown_class_or_wrong_interface_gives_null()
        {
            string asm = typeof(UpdatePlugin).Assembly.FullName;
            Assert.Null(ExtraFabrik.GetInterface<IUpdateDB>(asm, "Evdania.Tests.P038.Fehlt"));
            Assert.Null(ExtraFabrik.GetInterface<IExport>(asm, "Evdania.Tests.P038.UpdatePlugin"));
        }
    }
}
