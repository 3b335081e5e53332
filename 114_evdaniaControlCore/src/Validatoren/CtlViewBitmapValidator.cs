/*
 * Checks a bitmap view element: it first applies the general element rules, then requires that no
 * fault is assigned and that SIMBA data transfer is off. Each click area is checked by
 * CtlViewKlickbereichValidator. A missing image file is reported only in simulation mode, and only
 * as a warning.
 */
using FluentValidation;

namespace evdania.Control.Core.Validatoren
{
    internal class CtlViewBitmapValidator : AbstractValidator<Model.CtlViewBitmap>
    {
        #region Constructors

        /// <summary>
        /// The file rule reads the simulation flag through
        /// Elementgruppe.Regelinterpreter.ControlParameter. When that flag is false, the ||
        /// short-circuits and ExterneDateiVorhanden is never called.
        /// </summary>
        public CtlViewBitmapValidator()
        {
            // Elementvalidierung.
            Include(new ElementValidator());

            // Prüfen der zugehörigen Störung.
            RuleFor(e => e.Stoerung)
                .Null()
                .WithMessage(e => string.Format(Properties.Resources.ErrorCtlViewBitmapStoerung, e.Name))
                .WithState(b => { return b; });

            // Darf nicht für SIMBA offen bleiben.
            RuleFor(e => e.SimbaDatentransfer)
                .Must((e, st) => st == Model.Element.ESimbaDatentransfer.Nein)
                .WithMessage(e => string.Format(Properties.Resources.ErrorCtlViewBitmapSimba, e.Name))
                .WithState(b => { return b; });

            // Prüfen der Klickbereiche.
            RuleForEach(e => e.KlickbereichListe)
                .SetValidator(new CtlViewKlickbereichValidator());

            // Wenn Simulation: Existiert die Bilddatei?
            RuleFor(e => e.Datei)
                .Must((e, d) => !e.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation || e.ExterneDateiVorhanden())
                .WithMessage(e => string.Format(Properties.Resources.ErrorCtlViewBitmapFileNotFound, e.Name, e.Datei))
                .WithSeverity(Severity.Warning)
                .WithState(b => { return b; });
        }

        #endregion Constructors
    }
}
