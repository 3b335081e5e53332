// Texts of the 2D surface module (the part shipped no Resources.Designer.cs): one property per name the module reads.
namespace Evdania.HE2D.RisoSurfModuleSharp.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.HE2D.RisoSurfModuleSharp.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string DELAY_MUST_NOT_BE_GREATER_OR_EQUAL_ZERO => ResourceManager.GetString("DELAY_MUST_NOT_BE_GREATER_OR_EQUAL_ZERO", resourceCulture);
        internal static string ERROR_CREATING_EXCHANGE_NODES => ResourceManager.GetString("ERROR_CREATING_EXCHANGE_NODES", resourceCulture);
        internal static string ERROR_INITIALIZING_SIMULATION => ResourceManager.GetString("ERROR_INITIALIZING_SIMULATION", resourceCulture);
        internal static string HDRY_NOT_IN_INTERVAL => ResourceManager.GetString("HDRY_NOT_IN_INTERVAL", resourceCulture);
        internal static string HLIM_MUST_NOT_BE_GREATER_OR_EQUAL_ZERO => ResourceManager.GetString("HLIM_MUST_NOT_BE_GREATER_OR_EQUAL_ZERO", resourceCulture);
        internal static string MODEL_DIRECTORY_DOES_NOT_EXIST_IN_WORK_DIRECTORY => ResourceManager.GetString("MODEL_DIRECTORY_DOES_NOT_EXIST_IN_WORK_DIRECTORY", resourceCulture);
        internal static string SWE_SWITCH_NOT_IN_INTERVAL => ResourceManager.GetString("SWE_SWITCH_NOT_IN_INTERVAL", resourceCulture);
    }
}
