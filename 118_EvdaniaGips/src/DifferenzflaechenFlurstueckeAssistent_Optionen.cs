/*
 * Holds the choices made in the difference-area parcel assistant and checks that they are
 * complete. Check builds a user message from resource texts and returns true only when no check
 * produced any text. ToString gives a multi-line text dump of all settings and copes with unset
 * data objects.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// Optionen für Differenzflächen-Flurstücke-Assistent
    /// </summary>
    public class DifferenzflaechenFlurstueckeAssistent_Optionen
    {
        /// <summary>
        /// Auffüllen?
        /// </summary>
        public bool Auffuellen { get; set; }

        /// <summary>
        /// Aktion Auffüllen
        /// </summary>
        public EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen? AuffuellenAktion { get; set; }

        /// <summary>
        /// Abflussparameter
        /// </summary>
        public AbflussParameterDO Abflussparameter { get; set; }

        /// <summary>
        /// Befestigungsgrad vergrößern um
        /// </summary>
        public int ProzentVergroessern { get; set; }

        /// <summary>
        /// Reduzieren?
        /// </summary>
        public bool Reduzieren { get; set; }

        /// <summary>
        /// Aktion Reduzieren
        /// </summary>
        public EDifferenzflaechenFlurstueckAssistent_AktionReduzieren? ReduzierenAktion { get; set; }

        /// <summary>
        /// Die Optionen sollen auf folgendes angewendet werden
        /// </summary>
        public EDifferenzflaechenFlurstueckAssistent_Anwenden Anwenden { get; set; }

        /// <summary>
        /// Flurstück
        /// </summary>
        public FlurstueckDO Flurstueck { get; set; }

        /// <summary>
        /// Gruppe
        /// </summary>
        public GruppeDO Gruppe { get; set; }

        /// <summary>
        /// String-Darstellung
        /// </summary>
        public override string ToString()
        {
            // Null-conditional access prints an empty value for an unset Abflussparameter,
            // Flurstueck or Gruppe instead of throwing, and each setting starts on its own line.
            string txt = $"\nDifferenzflaechenFlurstueckeAssistent_Optionen" +
                         $"\nAuffuellen={Auffuellen}" +
                         $"\nAuffuellenAktion={AuffuellenAktion}" +
                         $"\nAbflussparameter={Abflussparameter?.Name}" +
                         $"\nProzentVergroessern={ProzentVergroessern}" +
                         $"\nReduzieren={Reduzieren}" +
                         $"\nReduzierenAktion={ReduzierenAktion}" +
                         $"\nAnwenden={Anwenden}" +
                         $"\nFlurstueck={Flurstueck?.Name}" +
                         $"\nGruppe={Gruppe?.Name}";

            return txt;
        }

        /// <summary>
        /// Prüft das Objekt
        /// </summary>
        /// <param name="meldung">gibt eine Meldung zurück, wenn etwas fehlt</param>
        public bool Check(ref string meldung)
        {
            // Reset first, so text left from an earlier call cannot make this check fail.
            meldung = "";

            if (!Auffuellen && !Reduzieren)
            {
                meldung = Resources.DifferenzflaechenAss_AktionWaehlen;
            }

            // The action checks assign rather than append, so only the last one that matches
            // survives. For example, Auffuellen with MitEinzelflaechenAuffuellen and no
            // Abflussparameter, plus Reduzieren without ReduzierenAktion, sets this message but
            // ends with only the missing-parameter message.
            if ((Auffuellen && AuffuellenAktion == null) ||
                (Reduzieren && ReduzierenAktion == null))
            {
                meldung = Resources.DifferenzflaechenAss_AktionsartWaehlen;
            }

            // A null AuffuellenAktion compares unequal here, so this check fires only once an
            // action has been chosen.
            if (Auffuellen && AuffuellenAktion == EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.MitEinzelflaechenAuffuellen && Abflussparameter == null)
            {
                meldung = Resources.DifferenzflaechenAss_AbflussparameterFehlt;
            }

            // A ProzentVergroessern of zero counts as not entered, while negative values pass this
            // check.
            if (Auffuellen && AuffuellenAktion.GetValueOrDefault() == EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.BefestigteFlaechenVergroessern && ProzentVergroessern == 0)
            {
                meldung = Resources.DifferenzflaechenAss_MaxBefestigungsgradFehlt;
            }

            if (Anwenden == EDifferenzflaechenFlurstueckAssistent_Anwenden.Gruppe && Gruppe == null)
            {
                // The target checks append with a space separator, so a missing group or parcel is
                // reported together with any action message.
                meldung += (meldung.Length > 0 ? " " : "") + Resources.DifferenzflaechenAss_GruppeFehlt;
            }

            if (Anwenden == EDifferenzflaechenFlurstueckAssistent_Anwenden.Flurstueck && Flurstueck == null)
            {
                meldung += (meldung.Length > 0 ? " " : "") + Resources.DifferenzflaechenAss_FlurstueckFehlt;
            }

            // The options are valid only when none of the checks set any text.
            return string.IsNullOrEmpty(meldung);
        }
    }
}
