namespace Evdania.VerteiltesRechnen.Worker.Properties
{
    /// <summary>
    /// The worker's texts, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.VerteiltesRechnen.Worker.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string msgNoDistributionService => ResourceManager.GetString("msgNoDistributionService", Culture);
    }
}
