namespace PelraRo
{
    /// <summary>
    /// Enum zur Unterscheidung der verschiedenen Regenverteilungsarten im Modul Regen
    /// </summary>
    public enum RegenVerteilungsArt
    {
        /// <summary>
        /// nein
        /// </summary>
        Leer = 1,
        /// <summary>
        /// RegenDVWK
        /// </summary>
        DVWK = 2,
        /// <summary>
        /// Constant-intensity distribution; members start at 1, not 0, so a default-initialized
        /// value of this enum matches no defined member.
        /// </summary>
        Konst = 3,
        /// <summary>
        /// steigendem, fallendem, steigend-fallend
        /// </summary>
        Std = 4,
        /// <summary>
        /// Blockregen
        /// </summary>
        Block = 5,
        /// <summary>
        /// Euler1
        /// </summary>
        Euler1 = 6,
        /// <summary>
        /// Euler2
        /// </summary>
        Euler2 = 7,
    }

}
