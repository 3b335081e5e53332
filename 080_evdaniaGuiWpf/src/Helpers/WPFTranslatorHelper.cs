using Evdania.Documents.Export.Pdf;
using evdania.Gui.Wpf.Properties;

namespace evdania.Gui.Wpf.Helpers
{
    /// <summary>
    /// Gives 091's PDF exports the texts of this assembly's resources; a key without a text is
    /// returned as it is.
    /// </summary>
    internal class WPFTranslatorHelper : ITranslator
    {
        public string Translate(string key)
        {
            return Resources.ResourceManager.GetString(key, Resources.Culture) ?? key;
        }
    }
}
