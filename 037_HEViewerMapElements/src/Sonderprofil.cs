/*
 * Holds a name plus the Normiert flag and Profilbreite that MapHaltung reads.
 */
namespace HE_Viewer.MapElements
{
    public class Sonderprofil
    {
        public string Name { get; set; }
        public bool Normiert { get; set; }
        public double Profilbreite { get; set; }
    }
}
