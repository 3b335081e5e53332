/*
 * Validates a Steuerelement with FluentValidation, first running all rules of
 * SimulationselementValidator and then its own checks on default value, value list, external name,
 * influences, change rate and the linked external element. Rules without an explicit severity
 * report as errors, and every rule attaches the validated element as custom state so callers can
 * tell which element failed.
 */
namespace evdania.Control.Core.Validatoren;

using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using evdania.Control.Core.HE_Model;
using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

#pragma warning disable CS1591
internal class SteuerelementValidator : AbstractValidator<Steuerelement>
{
    public SteuerelementValidator()
    {
        Include(new SimulationselementValidator());
        // Bounds are inclusive and only checked when Standardregelung is Standardwert; with
        // Minimum 0 and Maximum 10, a Standardwert of 10 passes and 10.5 fails.
        RuleFor(e => e.Standardwert)
            .Must((Steuerelement s, double w) =>
            {
                return w <= s.Maximum && w >= s.Minimum;
            })
            .When((s) => s.Standardregelung == Steuerelement.EStandardregelung.Standardwert)
            .WithMessage((s) => string.Format(Resources.SteuerelementValidator_SteuerelementValidator_Steuerelement__0___Der_Standardwert__1__liegt_nicht_zwischen_Minimum__2__und_Maximum__3__, s.Name, s.Standardwert, s.Minimum, s.Maximum))
            .WithState(s => s);


        // Every entry must lie inside the inclusive bounds; an empty list passes because All
        // returns true for no elements.
        RuleFor(e => e.Werteliste)
            .Must((Steuerelement s, List<double> w) => { return w.All(v => v >= s.Minimum && v <= s.Maximum); })
            .When((s) => s.WertArt == SimulationselementMitWerteListe.EWertArt.ListeFloat)
            .WithMessage((s) => string.Format(Resources.SteuerelementValidator_SteuerelementValidator_Steuerelement__0___Ein_Wert_der_Werteliste_liegt_außerhalb_des_Bereichs_von_Minimum__1__und_Maximum__2_, s.Name, s.Minimum, s.Maximum))
            .WithState(s => s);

        // Limits the external name to 30 characters for every kind except Unbekannt and Zustand; a
        // null name passes this length check.
        RuleFor(e => e.ExternerName)
            .MaximumLength(30)
            .When(e => e.Art != Steuerelement.ESteuerelementArt.Unbekannt && e.Art != Steuerelement.ESteuerelementArt.Zustand)
            .WithMessage(e => string.Format(Resources.ErrorExternerNameZuLang, e.Name, e.ExternerName))
            .WithState(b => b);

        // An empty external name is only reported with Info severity, so it does not count as an
        // error.
        RuleFor(e => e.ExternerName)
            .Must((Steuerelement s, string n) => s.Art == Steuerelement.ESteuerelementArt.Unbekannt || s.Art == Steuerelement.ESteuerelementArt.Zustand || !string.IsNullOrEmpty(s.ExternerName))
            .WithSeverity(Severity.Info)
            .WithMessage((e) => string.Format(Resources.ErrorKeinExternerName, e.Name))
            .WithState(b => b);

        // Each Einfluss in the list is checked by EinflussValidator, and its failures are reported
        // under the list property.
        RuleForEach(s => s.EinflussListe).SetValidator(new EinflussValidator());

        RuleFor(e => e.Aenderungsmass)
            .Must((Steuerelement s, double a) =>
            {
                // Only slider and inflow kinds with a resolved external element are compared; with
                // a linked ExtranHaltung, 0.5 against 0.5 passes while 0.5 against 1.0 gives a
                // warning.
                if (s.Art == Steuerelement.ESteuerelementArt.SchieberDurchfluss || s.Art == Steuerelement.ESteuerelementArt.SchieberWasserstand || s.Art == Steuerelement.ESteuerelementArt.Zufluss)
                {
                    if (s.ExternalElement != null)
                    {
                        return s.ExternalElement as ExtranHaltung == null || ((ExtranHaltung)s.ExternalElement).Aenderungsmass == s.Aenderungsmass;
                    }
                }

                return true;
            })
            .WithSeverity(Severity.Warning)
            .WithMessage(e => string.Format(Resources.WarningAenderungsmass, e.Name, e.Aenderungsmass))
            .WithState(b => b);

        // The property only sets the reported path; the check itself is the element's CheckHEType
        // result.
        RuleFor(e => e.ExternalElement)
            .Must((Steuerelement s, INamedElement ext) => s.CheckHEType())
            .WithSeverity(Severity.Error)
            .WithMessage(e => string.Format(Resources.ErrorExtrantyp, e.Name, e.ExternerName))
            .WithState(b => b);

        // Uniqueness is decided by CheckExternerNameUnique on the element, not by this validator.
        RuleFor(e => e.ExternerName)
            .Must((Steuerelement s, string n) => s.CheckExternerNameUnique())
            .WithSeverity(Severity.Error)
            .WithMessage(e => string.Format(Resources.ErrorExternerNameDoppelt, e.Name, e.ExternerName))
            .WithState(b => b);

        // Fails with an error whenever CheckPlanungsstatus on the element returns false.
        RuleFor(e => e.ExternerName)
            .Must((Steuerelement s, string n) => s.CheckPlanungsstatus())
            .WithSeverity(Severity.Error)
            .WithMessage(e => string.Format(Resources.ErrorPlanungsstatusInaktiv, e.Name, e.ExternerName))
            .WithState(b => b);
    }
}
