namespace Voronoi.Business.Properties
{
    /// <summary>
    /// Texts of Voronoi.Business (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Voronoi.Business.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string DATA_CONTAINS_OVERLAPS
        {
            get
            {
                return ResourceManager.GetString("DATA_CONTAINS_OVERLAPS");
            }
        }
    }
}
