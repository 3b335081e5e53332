/*
 * Turns a column header into a name by one selected rule: leave it unchanged, cut a fixed number
 * of characters from both ends, or cut up to a marker string at the front and from a marker string
 * at the end. The parameters of both cutting rules are stored side by side.
 * GetNameAusSpaltenueberschrift uses only those of the current Regel and leaves the others stored.
 */
using System;
using System.Xml.Serialization;

namespace Evdania.ImportExport.MessdatenImport
{
    [Serializable]
    public class NamenAusSpaltenueberschriften
    {
        public enum ERegeln
        {
            [XmlEnum(Name = "KeineAenderung_NoChange")] KeineAenderung = 1,
            [XmlEnum(Name = "FesteAnzahlZeichenLoeschen_DeleteFixedNumberOfCharacters")] FesteAnzahlZeichenLoeschen = 2,
            [XmlEnum(Name = "BisZuEinemBestimmtenZeichenLoeschen_DeleteUntilCharacter")] BisZuEinemBestimmtenZeichenLoeschen = 3
        }

        /// <summary>
        /// Defaults to KeineAenderung, so a new instance returns headers unchanged.
        /// </summary>
        private ERegeln _Regel = NamenAusSpaltenueberschriften.ERegeln.KeineAenderung;
        private uint _FesteAnzahlZeichenLoeschen_Vorne;
        private uint _FesteAnzahlZeichenLoeschen_Hinten;
        private string _BisZuEinemBestimmtenZeichenLoeschen_Vorne = string.Empty;
        private string _BisZuEinemBestimmtenZeichenLoeschen_Hinten = string.Empty;

        public ERegeln Regel
        {
            get { return _Regel; }
            set { _Regel = value; }
        }

        /// <summary>
        /// Feste Anzahl zu löschender Zeichen am Anfang.
        /// </summary>
        public uint FesteAnzahlZeichenLoeschen_Vorne
        {
            get { return _FesteAnzahlZeichenLoeschen_Vorne; }
            set { _FesteAnzahlZeichenLoeschen_Vorne = value; }
        }

        /// <summary>
        /// Feste Anzahl zu löschender Zeichen am Ende.
        /// </summary>
        public uint FesteAnzahlZeichenLoeschen_Hinten
        {
            get { return _FesteAnzahlZeichenLoeschen_Hinten; }
            set { _FesteAnzahlZeichenLoeschen_Hinten = value; }
        }

        /// <summary>
        /// Das Zeichen bis zu dem (inkl.) (d.h. inkl. des Zeichens) am Anfang des Spaltennamen gelöscht wird.
        /// </summary>
        public string BisZuEinemBestimmtenZeichenLoeschen_Vorne
        {
            get { return _BisZuEinemBestimmtenZeichenLoeschen_Vorne; }
            set
            {
                // A null value is stored as an empty string, so the field is never null. An empty
                // marker means that side is not cut.
                if (value != null) { _BisZuEinemBestimmtenZeichenLoeschen_Vorne = value; }
                else { _BisZuEinemBestimmtenZeichenLoeschen_Vorne = string.Empty; }
            }
        }

        /// <summary>
        /// Das Zeichen bis zu dem (inkl.) (d.h. inkl. des Zeichens) am Ende des Spaltennamen gelöscht wird.
        /// </summary>
        public string BisZuEinemBestimmtenZeichenLoeschen_Hinten
        {
            get { return _BisZuEinemBestimmtenZeichenLoeschen_Hinten; }
            set
            {
                // Same null handling as the front marker.
                if (value != null) { _BisZuEinemBestimmtenZeichenLoeschen_Hinten = value; }
                else { _BisZuEinemBestimmtenZeichenLoeschen_Hinten = string.Empty; }
            }
        }

        public NamenAusSpaltenueberschriften()
        {
        }

        /// <summary>
        /// Konvertiert eine Spaltenüberschrift in einen neuen Namen anhand der eingestellten Regel.
        /// </summary>
        public string GetNameAusSpaltenueberschrift(string nameOriginal)
        {
            // A null or empty header gives an empty string under every rule.
            if (string.IsNullOrEmpty(nameOriginal))
            {
                return string.Empty;
            }

            string name = nameOriginal;

            if (_Regel == ERegeln.KeineAenderung)
            {
                return nameOriginal;
            }
            else if (_Regel == ERegeln.FesteAnzahlZeichenLoeschen)
            {
                // When both counts together reach the header length, the name becomes empty.
                // Otherwise the front cut runs first and the end cut works on what remains. For
                // example, Vorne 9 and Hinten 4 on a 20-character header keep characters 9 to 15,
                // which is 7 characters.
                if (((FesteAnzahlZeichenLoeschen_Vorne + FesteAnzahlZeichenLoeschen_Hinten) >= name.Length))
                {
                    name = string.Empty;
                }
                else
                {
                    if ((FesteAnzahlZeichenLoeschen_Vorne > 0) && (FesteAnzahlZeichenLoeschen_Vorne < name.Length))
                    {
                        name = name.Substring((int)FesteAnzahlZeichenLoeschen_Vorne, name.Length - (int)FesteAnzahlZeichenLoeschen_Vorne);
                    }

                    if ((FesteAnzahlZeichenLoeschen_Hinten > 0) && (FesteAnzahlZeichenLoeschen_Hinten < name.Length))
                    {
                        name = name.Substring(0, name.Length - (int)FesteAnzahlZeichenLoeschen_Hinten);
                    }
                }
            }
            else if (_Regel == ERegeln.BisZuEinemBestimmtenZeichenLoeschen)
            {
                // The front cut removes everything up to and including the first occurrence of the
                // front marker. The end cut then removes everything from the last occurrence of
                // the end marker in what is left. A marker that is not found leaves that side
                // unchanged. For example, "Pegel (P12) [m]" with "(" and ")" becomes "P12".
                if (!string.IsNullOrEmpty(_BisZuEinemBestimmtenZeichenLoeschen_Vorne))
                {
                    int lengthBisZuEinemBestimmtenZeichenLoeschen_Vorne = _BisZuEinemBestimmtenZeichenLoeschen_Vorne.Length;
                    int index = name.IndexOf(_BisZuEinemBestimmtenZeichenLoeschen_Vorne);
                    if (index != -1)
                    {
                        name = name.Substring(index + lengthBisZuEinemBestimmtenZeichenLoeschen_Vorne);
                    }
                }

                if (!string.IsNullOrEmpty(_BisZuEinemBestimmtenZeichenLoeschen_Hinten))
                {
                    int index = name.LastIndexOf(_BisZuEinemBestimmtenZeichenLoeschen_Hinten);
                    if (index != -1)
                    {
                        name = name.Substring(0, index);
                    }
                }
            }

            return name;
        }
    }
}
