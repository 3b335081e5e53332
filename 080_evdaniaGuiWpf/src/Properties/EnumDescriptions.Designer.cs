// Access to the display texts of enumeration members (key "Enum" + member name); a member without
// a text shows its name.
namespace evdania.Gui.Wpf.Properties
{
    using System.Resources;

    internal class EnumDescriptions
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("evdania.Gui.Wpf.Properties.EnumDescriptions", typeof(EnumDescriptions).Assembly);
                }

                return resourceMan;
            }
        }
    }
}
