using Evdania.Business.Framework;



namespace Extran.Data.Control
{
    /// <summary>
    /// Instanzen der IKommunikationskontrollen einrichten
    /// wie vom Benutzer gewünscht
    /// </summary>
    public static class DefaultKommunikationControlFactory
    {
        /// <summary>
        /// Erstell eine IKommunikationskontrolle
        /// </summary>
        /// <param name="neueSchnittstelle">
        /// true für Kommunkation per Dll (KommunikationMitControl2)
        /// false für Kommunikation per Datei mit Prozessstart
        /// </param>
        /// <param name="system">EvdaniaSystem</param>
        /// <returns>siehe beschreibung</returns>
        public static IKommunikationControl Create(bool neueSchnittstelle, EvdaniaSystem system)
        {
            // The flag selects the DLL-based interface; false keeps the file-based communication
            // with a process start.
            if (neueSchnittstelle)
            {
                return new KommunikationMitControl2(system);
            }
            else
            {
                return new KommunikationMitControl(system);
            }
        }
    }
}
