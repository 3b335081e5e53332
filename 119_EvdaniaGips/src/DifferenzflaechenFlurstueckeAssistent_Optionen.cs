using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;

namespace Evdania.Gips
{
    /// <summary>
    /// Container-Klasse für die Auswahl vom 
    /// <see cref="FrmDifferenzflaechenFlurstueckeAssistentNutzer"/>
    /// </summary>
    public class DifferenzflaechenFlurstueckeAssistent_Optionen
    {
        /// <summary>
        /// Gibt an, ob ein Teil der Flurstücksfläche aufgefüllt werden soll.
        /// </summary>
        public bool Auffuellen { get; set; }

        /// <summary>
        /// Liefert oder setzt mit welcher Aktion aufgefüllt werden soll.
        /// </summary>
        public EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen? AuffuellenAktion { get; set; }

        /// <summary>
        /// Ein ausgewählter Abflussparameter. Wird benötigt, wenn die Auffüllaktion
        /// Einzelflächen auffüllen ist.
        /// </summary>
        public AbflussParameterDO Abflussparameter { get; set; }

        /// <summary>
        /// Der Wert, um welchen Befestigte Flächen vergrößert werden sollen.
        /// Zahl zwischen 0 und 100.
        /// </summary>
        public int ProzentVergroessern { get; set; }

        /// <summary>
        /// Gibt an, ob ein Teil der Flurstücksfläche reduziert werden soll.
        /// </summary>
        public bool Reduzieren { get; set; }

        /// <summary>
        /// Gibt die Art der Reduzierung in DifferenzflaechenFlurstuecke.
        /// </summary>
        public EDifferenzflaechenFlurstueckAssistent_AktionReduzieren? ReduzierenAktion { get; set; }

        /// <summary>
        /// Gibt an, ob die Differenzflächen nur für ein Flurstück oder eine Gruppe von
        /// Flurstücken angepasst werden soll.
        /// </summary>
        public EDifferenzflaechenFlurstueckAssistent_Anwenden Anwenden { get; set; }

        /// <summary>
        /// Das Flurstück, für welches die Differenzflächen neu berechnen werden soll.
        /// </summary>
        public FlurstueckDO Flurstueck { get; set; }

        /// <summary>
        /// Die Gruppe, für welche die Differenzflächen neu berechnen werden soll.
        /// </summary>
        public GruppeDO Gruppe { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Null data objects print as an empty name, so the text can be built from options that
            // Check has not passed.
            return $"\n" +
                $"DifferenzflaechenFlurstueckeAssistent_Optionen\n" +
                $"Auffuellen={Auffuellen}\n" +
                $"AuffuellenAktion={AuffuellenAktion}\n" +
                $"Abflussparameter={Abflussparameter?.Name}\n" +
                $"ProzentVergroessern={ProzentVergroessern}\n" +
                $"Reduzieren={Reduzieren}\n" +
                $"ReduzierenAktion={ReduzierenAktion}\n" +
                $"Anwenden={Anwenden}\n" +
                $"Flurstueck={Flurstueck?.Name}\n" +
                $"Gruppe={Gruppe?.Name}";
        }

        /// <summary>
        /// Prüft, ob alle erforderlichen Parameter in Form der Options-Klasse angegeben wurden.
        /// </summary>
        /// <param name="meldung">Meldung, falls Parameter fehlen.</param>
        /// <returns>True, wenn alle gültig sind.</returns>
        public bool Check(ref string meldung)
        {
            // Always reset first, so a message left in the caller's variable by an earlier check
            // cannot make this call fail.
            meldung = "";

            // The checks from here to the MaxBefestigungsgrad check each overwrite meldung, so
            // when several fail, only the last one's message remains.
            if (!Auffuellen && !Reduzieren)
            {
                meldung = Properties.Resources.DifferenzflaechenAss_AktionWaehlen;
            }
            // A chosen action with no kind counts as missing, e.g. Reduzieren true with
            // ReduzierenAktion null fails even when Auffuellen is fully set.
            if ((Auffuellen && AuffuellenAktion == null) ||
                (Reduzieren && ReduzierenAktion == null))
            {
                meldung = Properties.Resources.DifferenzflaechenAss_AktionsartWaehlen;
            }
            // Comparing a null AuffuellenAktion to the enum value is simply false, so this adds
            // nothing when the kind is missing; the check above already reports that.
            if (Auffuellen && AuffuellenAktion == EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.MitEinzelflaechenAuffuellen && Abflussparameter == null)
            {
                meldung = Properties.Resources.DifferenzflaechenAss_AbflussparameterFehlt;
            }
            // GetValueOrDefault maps a null action to the enum's default value, so if
            // BefestigteFlaechenVergroessern is that default, a missing action with 0 percent
            // lands here and replaces the message above.
            if (Auffuellen && AuffuellenAktion.GetValueOrDefault() == EDifferenzflaechenFlurstueckAssistent_AktionAuffuellen.BefestigteFlaechenVergroessern && ProzentVergroessern == 0)
            {
                meldung = Properties.Resources.DifferenzflaechenAss_MaxBefestigungsgradFehlt;
            }
            // The Gruppe and Flurstueck checks append with a separating space instead of
            // overwriting, so a missing target is reported next to one action message.
            if (Anwenden == EDifferenzflaechenFlurstueckAssistent_Anwenden.Gruppe && Gruppe == null)
            {
                meldung = meldung + (meldung.Length > 0 ? " " : "") + Properties.Resources.DifferenzflaechenAss_GruppeFehlt;
            }
            if (Anwenden == EDifferenzflaechenFlurstueckAssistent_Anwenden.Flurstueck && Flurstueck == null)
            {
                meldung = meldung + (meldung.Length > 0 ? " " : "") + Properties.Resources.DifferenzflaechenAss_FlurstueckFehlt;
            }

            // Valid means no check set a message; the empty string from the reset counts as no
            // message.
            return string.IsNullOrEmpty(meldung);
        }
    }
}
