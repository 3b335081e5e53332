using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.ExtranIO.Properties;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Programmsteuerung des Langzeitlaufs (extran.exe -lzpar: -lzevent: -rule:).
    /// Written from its callers (031's MainProgram, the batch files of the series parameter sets): one run
    /// calculates one event of a long-term or Otter-Königer series over the event's time span (begin to end plus
    /// the idle time of the series) with the series' EXTRAN and HYSTEM parameter sets (ZEBEV for a ZEBEV series)
    /// and writes the event's result database (<see cref="RegenEreignisDO.Ergebnisdatenbank"/>), which the
    /// long-term evaluation (lz-result.exe, <see cref="LangzeitAuswertungsManager"/>) reads.
    /// </summary>
    public class LangzeitProgramManager : HEProgramManagerBase
    {
        /// <summary>
        /// Rechnet das Ereignis <paramref name="lzEvent"/> des Serien-Parametersatzes <paramref name="lzpar"/>.
        /// </summary>
        /// <param name="lzpar">Name des Langzeit- oder Otter-Königer-Parametersatzes in der Modelldatenbank</param>
        /// <param name="lzEvent">Nummer des Ereignisses</param>
        /// <param name="regenutilKostra">KOSTRA-Zugriff für ZEBEV</param>
        /// <param name="regel">die einzige Regel mit Priorität 0, die gerechnet wird (leer: die des Ereignisses)</param>
        public void RechenlaufMitIdbf(string lzpar, string lzEvent, IRegenutilKostra regenutilKostra, string regel)
        {
            SerienParametersatzDO serie = ExtranSystem.GetByName<SerienParametersatzDO>(lzpar);
            if (serie == null)
            {
                throw new EvdaniaImportException(string.Format(Resources.ParametersatzNichtGefunden, lzpar));
            }
            serieAktuell = serie;
            parameterAktuell = serie;

            serie.AktuellesEreignis = int.Parse(lzEvent);
            RegenEreignisDO ereignis = serie.GetAktuellesEreignis();
            if (ereignis == null)
            {
                throw new EvdaniaImportException(string.Format(Resources.LZEreignisNichtGefunden, lzEvent, lzpar));
            }
            CheckDemolimit();

            // Name before the parameter sets change: it is made from their result database and the event number.
            string ergebnisdatenbank = ereignis.Ergebnisdatenbank();
            DateTime anfang = ereignis.Beginn;
            DateTime ende = ereignis.Ende + new TimeSpan(0, serie.Leerlaufzeit, 0);
            if (string.IsNullOrEmpty(regel))
            {
                regel = ereignis.EinzelRegel;
            }
            if (!string.IsNullOrEmpty(regel))
            {
                foreach (RegelDO r in ExtranSystem.GetList<RegelDO>())
                {
                    if (r.Prioritaet == 0)
                    {
                        r.Aktiv = r.Name == regel;
                    }
                }
            }
            ExtranSystem.DeleteAllBut(serie);

            LangzeitParametersatzDO langzeit = serie as LangzeitParametersatzDO;
            if (langzeit != null && langzeit.Art == ELangzeitArt.ZebevSerie)
            {
                if (langzeit.ZebevRef == null)
                {
                    throw new EvdaniaImportException(string.Format(Resources.ParameterNotSet, "Zebev"));
                }
                langzeit.ZebevRef.SimulationAnfang = anfang;
                langzeit.ZebevRef.SimulationEnde = ende;
                langzeit.ZebevRef.Validate();
                langzeit.ZebevRef.ErgebnisAusgabedatei = ergebnisdatenbank;
                generalManager.Zebev.RechenlaufMitIdbf(langzeit.ZebevRef.Name, regenutilKostra);
                return;
            }

            ExtranParametersatzDO extran = serie.ExtranRef;
            if (extran == null)
            {
                throw new EvdaniaImportException(string.Format(Resources.ParameterNotSet, "Extran"));
            }
            HystemParametersatzDO hystem = serie.HystemRef;
            if (hystem != null)
            {
                hystem.SimulationAnfang = anfang;
                hystem.SimulationEnde = ende;
                hystem.Seriensimulation = true;
                hystem.Validate();
            }
            extran.SimulationAnfang = anfang;
            extran.SimulationEnde = ende;
            extran.BerichtAnfang = anfang;
            extran.BerichtEnde = ende;
            extran.ErgebnisAusgabedatei = ergebnisdatenbank;
            extran.Seriensimulation = true;
            // Again after all times are set: a rule checked between two of the setters saw the old other end.
            extran.Validate();
            if (hystem == null)
            {
                generalManager.Extran.RechenlaufMitIdbf(extran.Name);
            }
            else
            {
                generalManager.Extran.RechenlaufKombiMitIdbf(extran.Name, hystem.Name);
            }
        }
    }
}
