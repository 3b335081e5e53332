namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    /// <summary>
    /// speichert sämtliche Parameter des Grobnetz-Assistenten
    /// </summary>
    class GrobnetzParameter
    {
        /// <summary>
        /// für Suche nach Haltungen in bestimmter Gruppe, wenn die Bedingungen
        /// löschbare Haltungen sind, ist ein null- oder leerString
        /// </summary>
        public string Gruppe { get; set; }

        /// <summary>
        /// Diameter limit for the cross-section check; zero or less disables it.
        /// </summary>
        public double MaxProfil { get; set; }

        /// <summary>
        /// Pipes up to and including this length are examined.
        /// </summary>
        public double MaxLaenge { get; set; }

        public double ProzentualeAbweichung { get; set; }

        public double MaxHaltungLaengePauschal { get; set; }

        public double MaxHaltLengthSohldifferenz { get; set; }

        public int Sohldifferenz { get; set; }

        public bool BauwerkeBehalten { get; set; }

        public bool MesselementeBehalten { get; set; }

        /// <summary>
        /// When false, references move only to a downstream pipe with the same Kanalart.
        /// </summary>
        public bool UnterschiedlicheKanalartZusammenfassen { get; set; }

        public bool PruefeQuerschnitt { get; set; }

        public bool Skip3KantenAnKnoten { get; set; }

        public bool MehrAls1Abgehend { get; set; }

        public bool SeitlichEinmuendendeHaltungenLoeschen { get; set; }

        public bool KurzeHaltungenZusammenfassen { get; set; }
    }
}
