namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Interface für die Verwendunng des Klassenbrowsers.
    /// Muss spezifiert sein auf einem Datenelement, dass die zu einem Zeitpunkt aktuelle Wert der gebundenen Daten
    /// anzeigt.
    /// </summary>
    public interface IDataClassMemberBrowsable
    {
        /// <summary>
        /// Datenelement, de, mit dem das Ansteuerelement verbundenen ist, 
        /// </summary>
        string DataMember { get; set; }

        /// <summary>
        /// Name des DataBindigs, symbolisch der Datenbankname
        /// </summary>
        string DataClass { get; set; }
    }

}
