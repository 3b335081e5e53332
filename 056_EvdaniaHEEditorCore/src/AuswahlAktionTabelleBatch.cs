using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Batch action for a selection of calculation parameter sets. T picks the command-line switch
    /// or batch generator, and any other T writes nothing.
    /// </summary>
    public class AuswahlAktionTabelleBatch<T> : AuswahlAktionTabelle<T> where T : EvdaniaObjektDO
    {
        /// <summary>
        /// Names of the sets whose result file clashes. It is refilled on every HasDuplicates call,
        /// so it only holds the last check.
        /// </summary>
        private List<string> Duplikate = new();

        private readonly ExtranSystem _system;

        public AuswahlAktionTabelleBatch(ExtranSystem system)
        {
            _system = system;
        }

        public override void Execute(List<string> objekte)
        {
            // A clash in result files stops the whole batch, not just the clashing sets, and the
            // message lists every set involved.
            if (!HasDuplicates(objekte))
            {
                //Batch-Auftrag erstellen
                ExecuteCommands(objekte);
            }//if
            else
            {
                System.Windows.MessageBox.Show(string.Format(Core.Properties.Resources.ErgebnisDuplikate, string.Join(", ", Duplikate)));
            }
        }

        /// <summary>
        /// erstelle die Batch-Datei f√ºr die ausgew√§hlten Parameters√§tze
        /// </summary>
        /// <param name="parameterListe">Parameter√§tze</param>
        private void ExecuteCommands(List<string> parameterListe)
        {
            if (typeof(T) == typeof(ExtranParametersatzDO))
            {
                // Standard Extran - Batch
                StartExtranExeCommand("extpar", parameterListe);
            }
            else if (typeof(T) == typeof(HystemParametersatzDO))
            {
                // Hystem - Batch
                StartExtranExeCommand("hyspar", parameterListe);
            }
            else if (typeof(T) == typeof(ZebevParametersatzDO))
            {
                // Zebev - Batch
                StartExtranExeCommand("zebpar", parameterListe);
            }
            else if (typeof(T) == typeof(Extran2DParametersatzDO))
            {
                //2D Extran - Batch
                ExtranParametersatzDO extranParSatz = new();
                // 2D sets do not use the command-line template path. Generation is handed to
                // Ext2DBatchErzeugen on a fresh ExtranParametersatzDO.
                extranParSatz.Ext2DBatchErzeugen(parameterListe, this.CopyIdbm);
            }
            else if (typeof(T) == typeof(LangzeitParametersatzDO))
            {
                //Lagzeitsimulation - Batch
                string vorlagenDatei = "& \"{0}\" -idbm:\"{1}\" -lzpar:\"{2}\" -lzevent:{3}";
                // Same shape as the template line, but ends in -result with a quoted result name
                // instead of -lzevent.
                string commandZeile = "& \"{0}\" -idbm:\"{1}\" -lzpar:\"{2}\" -result:\"{3}\"";
                LangzeitParametersatzDO parametersatz = new();
                // Long-term sets are handled by LZBatchErzeugen with this type argument, two
                // command templates and the system to resolve the sets.
                parametersatz.LZBatchErzeugen<LangzeitParametersatzDO>(parameterListe, this.CopyIdbm, vorlagenDatei, _system, commandZeile);
            }
            else if (typeof(T) == typeof(OtterKoenigerParametersatzDO))
            {
                //Otter-Koeniger/MoSaik - Batch
                string vorlagenDatei = "& \"{0}\" -idbm:\"{1}\" -lzpar:\"{2}\" -lzevent:{3}";
                // Differs from the long-term line only in the switch, which is -okpar instead of
                // -lzpar.
                string commandZeile = "& \"{0}\" -idbm:\"{1}\" -okpar:\"{2}\" -result:\"{3}\"";
                LangzeitParametersatzDO parametersatz = new();
                // Otter-Koeniger sets reuse the long-term generator on a LangzeitParametersatzDO,
                // and only the type argument and the -okpar template differ.
                parametersatz.LZBatchErzeugen<OtterKoenigerParametersatzDO>(parameterListe, this.CopyIdbm, vorlagenDatei, _system, commandZeile);
            }
        }

        /// <summary>
        /// erstelle die Batch-Datei f√ºr die ausgew√§hlten Parameters√§tze
        /// </summary>
        /// <param name="parameterCommandName">Kommandozeilenschalte, die zu den gew√§hlten Parametners√§tzen passt z.B. "hyspar"</param>
        /// <param name="parameterListe">Liste der gew√§hlten Parameters√§tze</param>
        private void StartExtranExeCommand(string parameterCommandName, List<string> parameterListe)
        {
            ExtranParametersatzDO extranParamSatz = new ExtranParametersatzDO();
            // With "hyspar" this gives & {0} -idbm:{1} -hyspar:{2}. Placeholders 0 to 2 are
            // filled by ExtranExeCommand, already quoted.
            string commandLine = "& {0} -idbm:{1} -" + parameterCommandName + ":{2}";
            extranParamSatz.ExtranExeCommand(commandLine, parameterListe, this.CopyIdbm);
        }

        /// <summary>
        /// pr√ºft, ob der Ergebnisdateiname der ausgew√§hlten Parameters√§tze eindeutig ist
        /// </summary>
        /// <param name="ParameterListe">Parameters√§tze</param>
        /// <returns></returns>
        private bool HasDuplicates(List<string> ParameterListe)
        {
            //Liste leeren
            if (Duplikate.Count > 0)
            {
                Duplikate.Clear();
            }//if

            //Dictionary der Parameterdateinamen (ohne Suffix) nach den Ergebnisnamen erstellen
            Dictionary<string, List<string>> dublicateResultDictionary = new Dictionary<string, List<string>>();
            foreach (string parameter in ParameterListe)
            {
                // The cast throws if T does not implement IRechenlaufParametersatz. The provider
                // only builds this action for parameter set types.
                IRechenlaufParametersatz parsatz = (IRechenlaufParametersatz)_system.GetByName<T>(parameter);
                string ergebnisAusgabeDatei = parsatz.ErgebnisAusgabedatei;
                // Sets without a result file are skipped, so two sets without one never count as a
                // clash.
                if (ergebnisAusgabeDatei != null)
                {
                    if (!dublicateResultDictionary.ContainsKey(ergebnisAusgabeDatei))
                    {
                        dublicateResultDictionary.Add(ergebnisAusgabeDatei, new List<string>());
                    }//if
                    // Groups set names by result file. For example, A and B both writing "r1" give
                    // r1 → [A, B].
                    dublicateResultDictionary[ergebnisAusgabeDatei].Add(parameter);
                }//if
            }//foreach

            //pr√ºfe Dictionary nach Duplikaten, wenn keine Ergebnisdatei angegeben ist, wird der Name des Parametersatz als Ergebnisname angenommen. 
            //Das trifft zu, wenn die Parameterdatei ohne Pr√§fix und Suffix ist.
            foreach (KeyValuePair<string, List<string>> item in dublicateResultDictionary.Where(item => item.Value.Count > 1))
            {
                // Every member of a clashing group is listed, so with A and B on "r1" both names
                // appear.
                Duplikate.AddRange(item.Value);
            }//foreach

            return Duplikate.Any();
        }
    }
}
