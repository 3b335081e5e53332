namespace Evdania.SystemTray.Properties
{
    /// <summary>
    /// The tray program's texts and icon, read from Resources.resx.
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
                    resourceMan = new global::System.Resources.ResourceManager("Evdania.SystemTray.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string msgNoJob => ResourceManager.GetString("msgNoJob", Culture);
        internal static string msgNoService => ResourceManager.GetString("msgNoService", Culture);
        internal static string msgServiceException => ResourceManager.GetString("msgServiceException", Culture);
        internal static string msgStateJobRunning => ResourceManager.GetString("msgStateJobRunning", Culture);
        internal static string msgStateJobSuspended => ResourceManager.GetString("msgStateJobSuspended", Culture);
        internal static string msgStatus => ResourceManager.GetString("msgStatus", Culture);
        internal static string msgTooTipIDBF => ResourceManager.GetString("msgTooTipIDBF", Culture);
        internal static string msgToolTipID => ResourceManager.GetString("msgToolTipID", Culture);
        internal static string msgToolTipParametersatz => ResourceManager.GetString("msgToolTipParametersatz", Culture);
        internal static global::System.Drawing.Icon vr_service2 => (global::System.Drawing.Icon)ResourceManager.GetObject("vr_service2", Culture);
    }
}
