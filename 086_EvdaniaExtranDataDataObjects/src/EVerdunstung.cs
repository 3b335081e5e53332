namespace Evdania.Extran.Data.DataObjects
{

    /// <summary>
    /// Art der Verdunstung
    /// </summary>
    public enum EVerdunstung
    {
        /// <summary>
        /// Numbering starts at 1, so default 0 matches no member and marks an unset value.
        /// </summary>
        Konstant = 1,
        Periodisch = 2,
        ohneVerdunstung = 0
    }
}
