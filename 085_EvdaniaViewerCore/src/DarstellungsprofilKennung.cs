namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Klasse DarstellungsprofilKennung
    /// Diese Klasse beinhaltet einen Namen des Darstellungsprofils
    /// und ein Kennung, ob dieses Darstellungsprofil als Standard-
    /// darstellung definiert ist.
    /// </summary>
    /// <remarks>
    /// Ab GLTB-Viewer 2.9.0.3968
    /// </remarks>
    public class DarstellungsprofilKennung
    {
        public string Name { get; set; }

        /// <summary>
        /// True marks this profile as the standard display. Name holds the profile's name.
        /// </summary>
        public bool IsStandardDarstellungsprofil { get; set; }
    }
}
