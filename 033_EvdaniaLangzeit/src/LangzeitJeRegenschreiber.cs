using System;
using System.Collections.Generic;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Langzeit
{
    /// <summary>
    /// Für diese Funktionalität ist nur wichtig, dass eine äußere Schleife existiert, welche im Verlaufe der Zeit
    /// den ensprechenden Step-Regen-Methoden den aktuellen Niederschlagswert für die einzelne Fläche übergibt.
    /// Damit diese Schleife nicht massiv durch Datenbankabfragen oder die Wiederkehrzeitberechnung gebremst wird,
    /// wird diese im Vorfeld durchgeführt.
    /// 
    /// So wird im Konstruktor ein Parametersatz für eine Ereignistrennung wie bei der normalen Serie erstellt.
    /// Dazu ermittelt  der Konstruktor der Klasse LangzeitEreignisTrenner auf der Basis der Zeitreihe der 
    /// Wiederkehrzeit erstmal alle Ereignisse und deren Wiederkehrzeit. Wenn abschließend noch der Controller die
    /// Liste mit den Ereignissen abruft, berechnet dieser direkt die maximale Wiederkehrzeit je Ereignis, was damals
    /// auch schon die Flaschenhalsbildung dargestellt hat.
    /// 
    /// Die Zeitreihe für die Regengesamtsumme wird im Verlaufe über die Step-Methoden aufgebaut. Das Ende der Summierung
    /// teilt der Konstruktor der Klasse LangzeitErgebnisauswahlkriterium mit.
    /// </summary>
    public class LangzeitJeRegenschreiber : IDisposable
    {
        private LangzeitParametersatzDO lzParameter;
        private LangzeitEreignisTrenner trenner;

        private double Wert { get; set; }

        public LangzeitJeRegenschreiber(LangzeitParametersatzDO lz, double zeitschrittlaenge, LangzeitEreignisTrennung.AuswahlFunktion auswahl, RegenschreiberDO regenschreiber)
        {
            // The parameter set is copied so that name, rain series and end time can be set per
            // rain gauge without touching the caller's set; Dispose deletes only this copy.
            this.lzParameter = lz.Copy<LangzeitParametersatzDO>();
            this.lzParameter.Name = "LZ-" + this.lzParameter.Id;
            this.lzParameter.RegenreiheRef = regenschreiber.Regenreihe;
            this.trenner = new LangzeitEreignisTrenner(this.lzParameter, zeitschrittlaenge);
            this.trenner.Regenreihe = regenschreiber.Name;
            this.trenner.AuswahlMethode = auswahl;
        }

        public void StepRegen(double wert)
        {
            // Only stores the value; it is passed on to the separator at the next Step, so
            // StepRegen must come before Step within each time step.
            this.Wert = wert;
        }

        public void Step(DateTime zeitpunkt)
        {
            trenner.Step(zeitpunkt, this.Wert);
        }

        public void Finish(DateTime endeZeit)
        {
            // The end time is set on the copy before the separator finishes, so the final event is
            // closed against this end.
            this.lzParameter.RegenEnde = endeZeit;
            trenner.Finish();
        }

        public System.Collections.Generic.List<LangzeitEreignisseDO> GetEreignisListe()
        {
            return this.lzParameter.GetSimpleEreignisListe();
        }

        public void Dispose()
        {
            // A null system means Dispose has already run, so a second call does nothing.
            EvdaniaSystem system = this.lzParameter.EvdaniaSystem;
            if (system != null)
            {
                system.Delete(this.lzParameter);
                this.lzParameter.EvdaniaSystem = null;
            }
        }
    }
}
