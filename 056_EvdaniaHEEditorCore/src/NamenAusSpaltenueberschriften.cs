/*
 * Turns a column heading into a name using one of three rules chosen through Regel. The rules are:
 * leave it unchanged, cut a fixed number of characters from the front and back, or cut everything
 * up to a front marker and from a back marker on. The rule and its parameters are plain public
 * properties, and the XmlEnum attributes fix the text each rule gets when serialized. The marker
 * setters turn null into an empty string, which the trimming method relies on.
 */
using System;
using Evdania.HE_Editor.Core;
using System.Text.RegularExpressions;

namespace Evdania.HE_Editor.Core
{
    [Serializable]
    public class NamenAusSpaltenueberschriften
    {
        public enum ERegeln
        {
            [System.Xml.Serialization.XmlEnum(Name = "KeineAenderung_NoChange")]
            KeineAenderung = 1,
            [System.Xml.Serialization.XmlEnum(Name = "FesteAnzahlZeichenLoeschen_DeleteFixedNumberOfCharacters")]
            FesteAnzahlZeichenLoeschen = 2,          
            [System.Xml.Serialization.XmlEnum(Name = "BisZuEinemBestimmtenZeichenLoeschen_DeleteUntilCharacter")]
            BisZuEinemBestimmtenZeichenLoeschen = 3,
        }

        /// <summary>
        /// These defaults leave headings unchanged until a rule is chosen.
        /// </summary>
        private ERegeln _Regel = ERegeln.KeineAenderung;
        private uint _FesteAnzahlZeichenLoeschen_Vorne = 0;
        private uint _FesteAnzahlZeichenLoeschen_Hinten = 0;        
        private string _BisZuEinemBestimmtenZeichenLoeschen_Vorne = string.Empty;
        private string _BisZuEinemBestimmtenZeichenLoeschen_Hinten = string.Empty;

        /// <summary>
        /// Funktion zur Erstellung der Spaltenberschrifteninterpretation.
        /// </summary>
        /// <returns>Spaltenberschrift ohne Zusatz</returns>
        public string GetNameAusSpaltenueberschrift(string nameOriginal)
        {
            //keine Spaltenberschrift vorhanden => leerer String
            if (string.IsNullOrEmpty(nameOriginal)) return string.Empty;

            string nameReturn = nameOriginal;

            if (_Regel == ERegeln.KeineAenderung) return nameOriginal;

            if (_Regel == ERegeln.FesteAnzahlZeichenLoeschen)
            {
                // If both counts together reach the length, nothing is left: a length of 10 with
                // counts 6 and 4 gives an empty string.
                if ((FesteAnzahlZeichenLoeschen_Vorne + FesteAnzahlZeichenLoeschen_Hinten) >= nameReturn.Length)
                {
                    nameReturn = string.Empty;
                }
                else
                {
                    // Each side is cut only if its count is below the current length minus one,
                    // and the back check uses the length after the front cut. Example: 20
                    // characters with counts 9 and 4 give 11 after the front cut and 7 at the end.
                    // With 12 characters and counts 10 and 1, the front cut leaves 2; 1 is not
                    // below 1, so the back stays.
                    if ((FesteAnzahlZeichenLoeschen_Vorne > 0) && (FesteAnzahlZeichenLoeschen_Vorne < nameReturn.Length - 1))
                    {
                        nameReturn = nameReturn.Substring((int)FesteAnzahlZeichenLoeschen_Vorne, nameReturn.Length - (int)FesteAnzahlZeichenLoeschen_Vorne);
                    }
                    if ((FesteAnzahlZeichenLoeschen_Hinten > 0) && (FesteAnzahlZeichenLoeschen_Hinten < nameReturn.Length - 1))
                    {
                        nameReturn = nameReturn.Substring(0, nameReturn.Length - (int)FesteAnzahlZeichenLoeschen_Hinten);
                    }
                }
            }
            else if (_Regel == ERegeln.BisZuEinemBestimmtenZeichenLoeschen)
            {
                // The front pattern is greedy and removes everything up to and including the last
                // occurrence of the marker; the back pattern removes from the first occurrence of
                // its marker to the end. Example with '(' and ')': 'A (x) (m)' becomes 'm)' and
                // then 'm'. A marker that does not occur leaves the name unchanged.
                string regExPatternVorne = "^.*" + Regex.Escape(_BisZuEinemBestimmtenZeichenLoeschen_Vorne);
                string regExPatternHinten = Regex.Escape(_BisZuEinemBestimmtenZeichenLoeschen_Hinten) + ".*$";

                if (!string.IsNullOrEmpty(_BisZuEinemBestimmtenZeichenLoeschen_Vorne))
                {
                    nameReturn = Regex.Replace(nameReturn, regExPatternVorne, "");
                }

                if (!string.IsNullOrEmpty(_BisZuEinemBestimmtenZeichenLoeschen_Hinten))
                {
                    nameReturn = Regex.Replace(nameReturn, regExPatternHinten, "");                    
                }

            }         
          
            return nameReturn;
        }


        public ERegeln Regel
        {
            get { return _Regel; }
            set { _Regel = value; }
        }

        public uint FesteAnzahlZeichenLoeschen_Vorne
        {
            get { return _FesteAnzahlZeichenLoeschen_Vorne; }
            set { _FesteAnzahlZeichenLoeschen_Vorne = value; }
        }

        public uint FesteAnzahlZeichenLoeschen_Hinten
        {
            get { return _FesteAnzahlZeichenLoeschen_Hinten; }
            set { _FesteAnzahlZeichenLoeschen_Hinten = value; }
        }

        public string BisZuEinemBestimmtenZeichenLoeschen_Vorne
        {
            get { return _BisZuEinemBestimmtenZeichenLoeschen_Vorne; }
            set {
                // Null becomes empty, so Regex.Escape in GetNameAusSpaltenueberschrift never
                // receives null and an unset marker is simply skipped.
                if(value!=null)
                {
                _BisZuEinemBestimmtenZeichenLoeschen_Vorne = value;
                }
                else _BisZuEinemBestimmtenZeichenLoeschen_Vorne=string.Empty;
                }
        }

        public string BisZuEinemBestimmtenZeichenLoeschen_Hinten
        {
            get { return _BisZuEinemBestimmtenZeichenLoeschen_Hinten; }
            set {
                if(value!=null)
                {
                _BisZuEinemBestimmtenZeichenLoeschen_Hinten = value;
                }
                else _BisZuEinemBestimmtenZeichenLoeschen_Hinten=string.Empty;
                }
        }

        
    }
}
