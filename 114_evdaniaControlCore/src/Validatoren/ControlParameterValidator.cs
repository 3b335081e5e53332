/*
 * Checks a ControlParameter with FluentValidation rules. The control time step must be above zero
 * as an error and at most 600 only as a warning. In Kosim mode it must also equal the Kosim
 * model's step. In simulation mode the rules check that the boundary data file and the model
 * database can be found. When ValidateChildItems is set, the nested log file and rule interpreter
 * are passed on to their own validators. Each rule uses WithState to attach the validated
 * ControlParameter to its failures.
 */
using System.IO;
using FluentValidation;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.Validatoren
{
    internal class ControlParameterValidator : AbstractValidator<Model.ControlParameter>
    {
        #region Constructors

        /// <summary>
        /// A step of 900 passes the first rule but fails the second, so it gives only a warning. A
        /// step of 0 gives an error. With Kosim and a model step of 300 against a control step of
        /// 60, the message shows both values. The check is skipped when KosimModel is null, because
        /// the message would otherwise dereference it. The data file is only resolved through
        /// Parameterdatei.GetExternalFilename, while the database path is tested directly with
        /// File.Exists. An empty entry passes both checks.
        /// </summary>
        public ControlParameterValidator()
        {
            // Der Zeitschritt muss > 0 sein.
            RuleFor(c => c.Steuerungszeitschrittlaenge)
                .GreaterThan(0)
                .WithState(b => { return b; });

            // Liegt der Zeitschritt im Wertebereich.
            RuleFor(c => c.Steuerungszeitschrittlaenge)
                .LessThanOrEqualTo(600)
                .WithSeverity(Severity.Warning)
                .WithState(b => { return b; });

            // Stimmt ggf. die Zeitschrittlaenge des Kosim-Modells mit der Steuerungszeitschrittlaenge überein?
            RuleFor(c => c.Steuerungszeitschrittlaenge)
                .Must((c, s) => c.Steuerungszeitschrittlaenge == c.KosimModel.Grunddaten.Zeitschrittlaenge)
                .When(c => c.Simulationsprogramm == Model.ControlParameter.ESimulationsprogramm.Kosim && c.KosimModel != null)
                .WithMessage(c => string.Format(Properties.Resources.ErrorKosimZeitschrittlaenge, c.KosimModel.Grunddaten.Zeitschrittlaenge, c.Steuerungszeitschrittlaenge))
                .WithState(c => { return c; });

            // Existiert die Datei mit den Randdaten (wenn eine angegeben wurde).
            RuleFor(c => c.DataFile)
                .Must((c, df) => string.IsNullOrEmpty(df) || c.Parameterdatei.GetExternalFilename(df) != null)
                .When(c => c.IsSimulation)
                .WithMessage(c => string.Format(Properties.Resources.ErrorDataFile, c.DataFile))
                .WithState(c => { return c; });
            
            // Existiert die Modelldatenbank?
            RuleFor(c => c.Modelldatenbank)
                .Must(db => string.IsNullOrEmpty(db) || File.Exists(db))
                .When(c => c.IsSimulation)
                .WithMessage(c => string.Format(Properties.Resources.ErrorModelldatenbank, c.Modelldatenbank))
                .WithState(c => { return c; });

            // Prüfen der eingestellten Protokolldateien.
            RuleFor(c => c.Protokolldatei)
                .SetInheritanceValidator(
                    x =>
                    {
                        // The inheritance validator applies ProtokolldateiValidator only when the
                        // runtime type of Protokolldatei matches it.
                        x.Add(new ProtokolldateiValidator());
                    })
                .When(c => c.ValidateChildItems);

            // Prüfen der eingestellten Regeln und Randdatenansteuerungen.
            RuleFor(c => c.Regelinterpreter)
                .SetInheritanceValidator(
                    x =>
                    {
                        // When ValidateChildItems is false, the rules and boundary data controls
                        // in the interpreter are not checked at all.
                        x.Add(new RegelinterpreterValidator());
                    })
                .When(c => c.ValidateChildItems);
        }

        #endregion Constructors
    }
}
