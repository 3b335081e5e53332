namespace Evdania.Acad.Properties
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
                    resourceMan = new ResourceManager("Evdania.Acad.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string PolylinieZumTeilen => ResourceManager.GetString("PolylinieZumTeilen", Culture);

        internal static string XDataZuordnungVorhanden => ResourceManager.GetString("XDataZuordnungVorhanden", Culture);

        internal static string FrageVorgangAbbrechen => ResourceManager.GetString("FrageVorgangAbbrechen", Culture);

        internal static string Ja => ResourceManager.GetString("Ja", Culture);

        internal static string Nein => ResourceManager.GetString("Nein", Culture);

        internal static string Punkt1 => ResourceManager.GetString("Punkt1", Culture);

        internal static string Punkt2 => ResourceManager.GetString("Punkt2", Culture);

        internal static string FragePolylinieLoeschen => ResourceManager.GetString("FragePolylinieLoeschen", Culture);

        internal static string PunktIstNichtAufDerPolylinie => ResourceManager.GetString("PunktIstNichtAufDerPolylinie", Culture);
    }
}
