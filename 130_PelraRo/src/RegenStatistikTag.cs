namespace PelraRo
{
    public class RegenStatistikTag
    {
        /// <summary>
        /// Summe der Regenmengen im Tag
        /// </summary>
        public double Niederschlag;
        /// <summary>
        /// Anzahl der gemessenen Messwerte im Tag
        /// </summary>
        public int AnzahlMessungen;
        /// <summary>
        /// Anzahl der ausgefallenen Messwerte im Tag
        /// </summary>
        public int AnzahlAusfaelle;

        /// <summary>
        /// Formatierter Text
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;

            // With no values the day shows "----", and with only failures "****A".
            if (AnzahlMessungen == 0 && AnzahlAusfaelle == 0)
                return "----";
            else if (AnzahlMessungen == 0 && AnzahlAusfaelle > 0)
                return "****A";

            // One decimal place, followed by "A" if any value failed or a space otherwise, so
            // entries stay the same width.
            str = Niederschlag.ToString("F1");

            if (AnzahlAusfaelle > 0)
                str += "A";
            else
                str += " ";

            return str;
        }

    }
}
