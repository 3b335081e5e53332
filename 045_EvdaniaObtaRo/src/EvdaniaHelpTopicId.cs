namespace Evdania.ObtaRo
{
    /// <summary>
    /// Help topics of the XML validation dialogs; a topic is named by its id.
    /// </summary>
    internal static class EvdaniaHelpTopicId
    {
        public const string XMLValidierungAufrufen = "XMLValidierungAufrufen";
        public const string XMLValidierungFehlerAuswerten = "XMLValidierungFehlerAuswerten";
    }
}
