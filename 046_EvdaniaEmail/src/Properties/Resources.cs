namespace Evdania.Email.Properties
{
    /// <summary>
    /// Typisierter Ressourcenzugriff für Texte und Bilder des Support-Mail-Programms (Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager => resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("Evdania.Email.Properties.Resources", typeof(Resources).Assembly));

        internal static string MailSubject => ResourceManager.GetString("MailSubject");

        internal static string Header_DatenschutzEinverstaendnis => ResourceManager.GetString("Header_DatenschutzEinverstaendnis");

        internal static string DatenschutzEinverstaendnisErklaerung => ResourceManager.GetString("DatenschutzEinverstaendnisErklaerung");

        internal static string Header_Ansprechpartner => ResourceManager.GetString("Header_Ansprechpartner");

        internal static string SupportAnfrage => ResourceManager.GetString("SupportAnfrage");

        internal static string Header_SystemInformationen => ResourceManager.GetString("Header_SystemInformationen");

        internal static string Header_EvdaniaProduktInformationen => ResourceManager.GetString("Header_EvdaniaProduktInformationen");

        internal static string SupportMail_NichtAlleDatenAusgefuellt => ResourceManager.GetString("SupportMail_NichtAlleDatenAusgefuellt");

        internal static string SupportMail_NichtAlleDatenAusgefuelltTitel => ResourceManager.GetString("SupportMail_NichtAlleDatenAusgefuelltTitel");

        internal static global::System.Drawing.Bitmap Mail_24x_24 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Mail_24x_24");
    }
}
