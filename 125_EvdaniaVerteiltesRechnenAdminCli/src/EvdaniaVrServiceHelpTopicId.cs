namespace Evdania.VerteiltesRechnen.AdminClient
{
    /// <summary>
    /// Help topics of the admin program; a topic is named by its id.
    /// </summary>
    public static class EvdaniaVrServiceHelpTopicId
    {
        public const string Inhalt = "Inhalt";
    }
}
