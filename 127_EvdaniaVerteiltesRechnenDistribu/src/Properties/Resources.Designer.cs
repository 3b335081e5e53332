namespace Evdania.VerteiltesRechnen.Distributor.Properties
{
    /// <summary>
    /// The distributor's texts (mail subjects and bodies), read from Resources.resx.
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
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.VerteiltesRechnen.Distributor.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Parametersatz => ResourceManager.GetString("Parametersatz", Culture);
        internal static string mailJobStateChangedBetreff => ResourceManager.GetString("mailJobStateChangedBetreff", Culture);
        internal static string mailJobStateChangedBody => ResourceManager.GetString("mailJobStateChangedBody", Culture);
        internal static string mailWeeklyReminder => ResourceManager.GetString("mailWeeklyReminder", Culture);
        internal static string mailWeeklyReminderBetreff => ResourceManager.GetString("mailWeeklyReminderBetreff", Culture);
    }
}
