namespace Evdania.Langzeit
{
    /// <summary>
    /// Regenverteilungsarten, nach denen <see cref="RegenUtil.Create"/> eine Regenmenge auf Intervalle verteilt.
    /// </summary>
    public enum RegenVerteilungsArt
    {
        /// <summary>keine Verteilung</summary>
        Leer = 1,
        /// <summary>nach DVWK</summary>
        DVWK = 2,
        /// <summary>konstante Intensität</summary>
        Konst = 3,
        /// <summary>steigend, fallend, steigend-fallend</summary>
        Std = 4,
        /// <summary>Blockregen</summary>
        Block = 5
    }

    /// <summary>
    /// Euler-Verfahren: Euler2 legt die Spitze auf etwa ein Drittel der Regendauer, Euler1 an den Anfang.
    /// </summary>
    public enum EulerTyp
    {
        Euler1 = 1,
        Euler2 = 2
    }

    /// <summary>Niederschlagsbeschreibung (Regenstatistik) für das Euler-Verfahren.</summary>
    public enum MengeVerfahren
    {
        Kostra = 1,
        Reinhold = 2
    }

    /// <summary>Herkunft der Werte für das Euler-Verfahren.</summary>
    public enum DatenTyp
    {
        Kostra = 1,
        Direkteingabe = 2
    }
}
