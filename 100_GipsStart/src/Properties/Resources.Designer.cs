// Added with the build: the strongly typed access to Properties/Resources.resx (German texts).
namespace Gips.Start.Properties {
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Gips.Start.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string HinweisText {
            get { return ResourceManager.GetString("HinweisText", resourceCulture); }
        }
        internal static string Hilfe {
            get { return ResourceManager.GetString("Hilfe", resourceCulture); }
        }
        internal static string Installiert {
            get { return ResourceManager.GetString("Installiert", resourceCulture); }
        }
        internal static string MainWindowTitle {
            get { return ResourceManager.GetString("MainWindowTitle", resourceCulture); }
        }
        internal static string NichtGesetzt {
            get { return ResourceManager.GetString("NichtGesetzt", resourceCulture); }
        }
        internal static string NichtVerwendbar {
            get { return ResourceManager.GetString("NichtVerwendbar", resourceCulture); }
        }
        internal static string NoVersionsFoundMessage {
            get { return ResourceManager.GetString("NoVersionsFoundMessage", resourceCulture); }
        }
        internal static string StartButtonText {
            get { return ResourceManager.GetString("StartButtonText", resourceCulture); }
        }
    }
}
