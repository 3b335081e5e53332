namespace Evdania.IO.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the texts in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Evdania.IO.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string KonvertError => ResourceManager.GetString("KonvertError", Culture);

        internal static string KonvertErrorDate => ResourceManager.GetString("KonvertErrorDate", Culture);

        internal static string KonvertErrorDateTime => ResourceManager.GetString("KonvertErrorDateTime", Culture);
    }
}
