/*
 * Reads a fixed set of Knoten and Kante colours, sizes and one flag from an
 * ApplicationSettingsBase once at construction, each under a "Default" key, and answers colour
 * queries from them. getKantenFarbe picks a colour from the rohr flag and the kanalart text;
 * getKnotenFarbe maps a numeric element type to a colour. All setters are private, so values
 * change only through ReadFromSettings. A failure while reading is swallowed, leaving the
 * properties read so far set and the rest at their defaults (Color.Empty, 0, false).
 */
using System;
using System.Configuration;
using System.Drawing;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Einstellungen die sich nach IUNGE (damalig) orientieren
    /// </summary>
    public class FesteProduktabhaengeEinstellung
    {
        #region Prop
        /// <summary>
        /// Knotenfarbe für den Rest
        /// </summary>
        public Color KnotenFarbeRest { get; private set; }

        /// <summary>
        /// Knotenfarbe für den Auslass
        /// </summary>
        public Color KnotenFarbeAuslass { get; private set; }

        /// <summary>
        /// Knotenfarbe für den Schacht
        /// </summary>
        public Color KnotenFarbeSpeicherschacht { get; private set; }

        /// <summary>
        /// Knotenfarbe für das Versickerungselement
        /// </summary>
        public Color KnotenFarbeVersickerungselement { get; private set; }

        /// <summary>
        /// Knotenbreite
        /// </summary>
        public float KnotenSize { get; private set; }

        /// <summary>
        /// Knotenbreite wenn eingefärbt
        /// </summary>
        public float KnotenSizeEingefaerbt { get; private set; }

        /// <summary>
        /// Kantenfarbe wenn nicht eingefärbt
        /// </summary>
        public Color KanteFarbeRest { get; private set; }

        /// <summary>
        /// Kantenfarbe
        /// </summary>
        public Color KanteFarbe0 { get; private set; }

        /// <summary>
        /// Regenwasserfarbe
        /// </summary>
        public Color KanteFarbeRW { get; private set; }

        /// <summary>
        /// Mischwasserfarbe
        /// </summary>
        public Color KanteFarbeMW { get; private set; }

        /// <summary>
        /// Schmutzwasserfarbe
        /// </summary>
        public Color KanteFarbeSW { get; private set; }

        /// <summary>
        /// true nach Kanalart einfärben
        /// </summary>
        public bool KanteNachKanalartEinfaerben { get; private set; }

        /// <summary>
        /// Kantenbreite
        /// </summary>
        public float KanteWidth { get; private set; }

        /// <summary>
        /// Kantenbreite wenn eingefärbt
        /// </summary>
        public float KanteWidthEingefaerbt { get; private set; }

        /// <summary>
        /// TextHeight
        /// </summary>
        public float TextHeight
        {
            // Fixed at 8 and never read from the settings.
            get { return 8; }
        }
        #endregion

        #region Konstr
        /// <summary>
        /// Settings are read only here; later changes in the settings object are not picked up by
        /// this instance.
        /// </summary>
        public FesteProduktabhaengeEinstellung(ApplicationSettingsBase settings)
        {
            this.ReadFromSettings(settings);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Einstellungen lesen
        /// </summary>
        private void ReadFromSettings(ApplicationSettingsBase settings)
        {
            // One try covers every assignment: if, for example, the indexer for
            // "DefaultKanteFarbe0" throws, KanteFarbeRest keeps its value and KanteFarbe0 through
            // KanteWidthEingefaerbt stay at their defaults.
            try
            {
                // The direct cast requires the stored value to be a Color; a null or other type
                // throws and ends the reading at this key.
                KnotenFarbeRest = (Color)settings["DefaultKnotenFarbeRest"];
                KnotenFarbeAuslass = (Color)settings["DefaultKnotenFarbeAuslass"];
                KnotenFarbeSpeicherschacht = (Color)settings["DefaultKnotenFarbeSpeicherschacht"];
                KnotenFarbeVersickerungselement = (Color)settings["DefaultKnotenFarbeVersickerungselement"];
                // Convert.ToSingle accepts any convertible stored value such as an int or double,
                // and a null value yields 0.
                KnotenSize = Convert.ToSingle(settings["DefaultKnotenSize"]);
                KnotenSizeEingefaerbt = Convert.ToSingle(settings["DefaultKnotenSizeEingefaerbt"]);

                KanteFarbeRest = (Color)settings["DefaultKanteFarbeRest"];
                KanteFarbe0 = (Color)settings["DefaultKanteFarbe0"];
                KanteFarbeRW = (Color)settings["DefaultKanteFarbeRW"];
                KanteFarbeMW = (Color)settings["DefaultKanteFarbeMW"];
                KanteFarbeSW = (Color)settings["DefaultKanteFarbeSW"];
                // Convert.ToBoolean gives false for a null value, so a missing value disables
                // colouring by kanalart instead of throwing.
                KanteNachKanalartEinfaerben = Convert.ToBoolean(settings["DefaultKanteNachKanalartEinfaerben"]);
                KanteWidth = Convert.ToSingle(settings["DefaultKanteWidth"]);
                KanteWidthEingefaerbt = Convert.ToSingle(settings["DefaultKanteWidthEingefaerbt"]);

            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Public Methods 
        /// <summary>
        /// Kantenfarbe bestimmen
        /// </summary>
        public Color getKantenFarbe(bool rohr, string kanalart)
        {
            //Kanten
            if (this.KanteNachKanalartEinfaerben == true)
            {
                // With the flag set, only rohr elements are coloured by kanalart; every other
                // element gets KanteFarbeRest.
                if (rohr == true)
                {
                    // string.Equals is ordinal and case-sensitive: "mischwasser" or a null
                    // kanalart falls through to KanteFarbe0.
                    if (string.Equals("Mischwasser", kanalart))
                        return this.KanteFarbeMW;
                    else if (string.Equals("Regenwasser", kanalart))
                        return this.KanteFarbeRW;
                    else if (string.Equals("Schmutzwasser", kanalart))
                        return this.KanteFarbeSW;
                    else
                        return this.KanteFarbe0;
                }
                else
                    return this.KanteFarbeRest;
            }
            else
            {
                // With the flag cleared, kanalart is ignored and only rohr decides between
                // KanteFarbe0 and KanteFarbeRest.
                if (rohr == true)
                    return this.KanteFarbe0;
                else
                    return this.KanteFarbeRest;
            }

        }
        /// <summary>
        /// Knotenfarben bestimmen
        /// </summary>
        public Color getKnotenFarbe(int elementtypNummer)
        {
            Color col;
            //Elementtypen nummerisch:
            switch (elementtypNummer)
            {
                // The numbering is not the order of the property declarations: 1 is
                // Speicherschacht and 2 is Auslass.
                case 0:
                    col = this.KnotenFarbeRest;
                    break;
                case 1:
                    col = this.KnotenFarbeSpeicherschacht;
                    break;
                case 2:
                    col = this.KnotenFarbeAuslass;
                    break;
                case 3:
                    col = this.KnotenFarbeVersickerungselement;
                    break;
                // Any other number, including negative ones, gets Color.Black, which no setting
                // can change.
                default:
                    col = Color.Black;
                    break;
            }

            return col;
        }
        #endregion
    }
}
