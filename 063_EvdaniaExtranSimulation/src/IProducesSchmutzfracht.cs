namespace Evdania.Extran.Simulation
{
    //Zur Dimensionierung der Größe der Stoffkonzentrationsarrays
    public interface IProducesSchmutzfracht
    {
        /// <summary>
        /// The only member. aktualisieren is the only input the implementer receives.
        /// </summary>
        void ResetStoffgroesse(bool aktualisieren);
    }
}
