namespace Evdania.Business.Framework.Properties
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
                    resourceMan = new ResourceManager("Evdania.Business.Framework.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string DatenbankNichtAktualisiert => ResourceManager.GetString("DatenbankNichtAktualisiert", Culture);

        internal static string FehlerBeimKopieren => ResourceManager.GetString("FehlerBeimKopieren", Culture);

        internal static string FehlerBeimSpeichern => ResourceManager.GetString("FehlerBeimSpeichern", Culture);

        internal static string Fehler_DBhatNeuereVersionUpdate => ResourceManager.GetString("Fehler_DBhatNeuereVersionUpdate", Culture);

        internal static string Fehler_DBhatNeuereVersionUpdateGIPS => ResourceManager.GetString("Fehler_DBhatNeuereVersionUpdateGIPS", Culture);

        internal static string Fehler_DBhatNeuereVersionUpdate_Hinweis => ResourceManager.GetString("Fehler_DBhatNeuereVersionUpdate_Hinweis", Culture);

        internal static string FrageDatenbankKonvertieren => ResourceManager.GetString("FrageDatenbankKonvertieren", Culture);

        internal static string FrageDatenbankKonvertierenGips => ResourceManager.GetString("FrageDatenbankKonvertierenGips", Culture);

        internal static string FrageDbAktualisieren1 => ResourceManager.GetString("FrageDbAktualisieren1", Culture);

        internal static string FrageDbAktualisieren2 => ResourceManager.GetString("FrageDbAktualisieren2", Culture);

        internal static string FrageDbAktualisieren3 => ResourceManager.GetString("FrageDbAktualisieren3", Culture);

        internal static string FrageResultDbAktualisieren => ResourceManager.GetString("FrageResultDbAktualisieren", Culture);

        internal static string KeineModelldatenbank => ResourceManager.GetString("KeineModelldatenbank", Culture);

        internal static string KeineObjektReferenz => ResourceManager.GetString("KeineObjektReferenz", Culture);

        internal static string Kopie => ResourceManager.GetString("Kopie", Culture);

        internal static string NichtBekannteExtension => ResourceManager.GetString("NichtBekannteExtension", Culture);

        internal static string WarnungViewer_DbNeuereVersion => ResourceManager.GetString("WarnungViewer_DbNeuereVersion", Culture);

        internal static string Warnung_DBhatNeuereVersionPatch => ResourceManager.GetString("Warnung_DBhatNeuereVersionPatch", Culture);
    }
}
