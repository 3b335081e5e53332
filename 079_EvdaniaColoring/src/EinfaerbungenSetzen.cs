/*
 * Validates a colouring definition before it is applied. The two-argument CheckEinfaerbung asks
 * each condition to check itself and records every result. The one-argument overload runs it and
 * turns the recorded codes into a message box; the result setter calls it first and stops on
 * anything but Ok.
 */
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    public abstract class EinfaerbungenSetzen
    {
        /// <summary>
        /// Appends one code per condition to fehlerListe, Ok included, so the list mirrors the
        /// condition order. The loop always checks every condition, and the return becomes
        /// BedingungFehlerhaft once any code is not Ok. A null or empty condition list returns
        /// KeineBedingungDefiniert before anything is added.
        /// </summary>
        public virtual EFehlerEinfaerbung CheckEinfaerbung(IEinfaerbung einfaerbung, List<EFehlerEinfaerbeBedingung> fehlerListe)
        {
            EFehlerEinfaerbung fehlerEinfaerbung = EFehlerEinfaerbung.Ok;
            if (einfaerbung == null) return EFehlerEinfaerbung.KeineBedingungDefiniert;

            if (einfaerbung.EinfaerbeBedingungen == null) return EFehlerEinfaerbung.KeineBedingungDefiniert;
            if (einfaerbung.EinfaerbeBedingungen.Count == 0) return EFehlerEinfaerbung.KeineBedingungDefiniert;

            foreach (IEinfaerbeBedingung bedingung in einfaerbung.EinfaerbeBedingungen)
            {
                EFehlerEinfaerbeBedingung fehler = bedingung.CheckBedingung();
                fehlerListe.Add(fehler);
                if (fehler != EFehlerEinfaerbeBedingung.Ok)
                {
                    fehlerEinfaerbung = EFehlerEinfaerbung.BedingungFehlerhaft;
                }
            }
            return fehlerEinfaerbung;
        }

        public virtual EFehlerEinfaerbung CheckEinfaerbung(IEinfaerbung einfaerbung)
        {
            List<EFehlerEinfaerbeBedingung> fehlerListe = new List<EFehlerEinfaerbeBedingung>();
            EFehlerEinfaerbung fehlerEinfaerbung = CheckEinfaerbung(einfaerbung, fehlerListe);
            if (fehlerEinfaerbung != EFehlerEinfaerbung.Ok)
            {
                string fehlerString = "";
                // The list is empty only when the first overload returned before its loop, hence
                // the else branch. When both colour and value are missing, the two texts are
                // concatenated.
                if (fehlerListe.Count > 0)
                {
                    if (fehlerListe.Contains(EFehlerEinfaerbeBedingung.KeineFarbeDefiniert)) 
                        fehlerString = Properties.Resources.PleaseSetColor;
                    if (fehlerListe.Contains(EFehlerEinfaerbeBedingung.KeinWertDefiniert))
                        fehlerString += Properties.Resources.PleaseSetValue;
                }
                else if (fehlerEinfaerbung == EFehlerEinfaerbung.KeineBedingungDefiniert)
                {
                    fehlerString = Properties.Resources.PleaseSetColorValue;
                }
                MessageBox.Show(fehlerString);
            }
            return fehlerEinfaerbung;
        }
    }
}
