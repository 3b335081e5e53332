/*
 * Settable contract for a named Sonderprofil: the Geschlossen and Normiert flags, a Profilbreite
 * and Profilhoehe, and a Tabelle of double key/value pairs held in a FullyObservableCollection.
 */
using Evdania.Basestructures;

namespace Evdania.Extran.Simulation
{
    public interface ISonderprofil
    {
        string Name { get; set; }
        bool Geschlossen { get; set; }
        bool Normiert { get; set; }
        double Profilbreite { get; set; }
        double Profilhoehe { get; set; }
        FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
    }
}
