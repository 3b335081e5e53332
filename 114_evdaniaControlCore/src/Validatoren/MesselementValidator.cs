/*
 * Validates a Messelement with FluentValidation by first merging in the rules of
 * SimulationselementValidator and then adding rules on external and transfer name, kind, time
 * offset, simulation data source, external file and Schmutzstoff. Most rules read settings through
 * Elementgruppe.Regelinterpreter.ControlParameter, so the element has to sit in a group whose
 * interpreter carries control parameters before it is validated. Every failure returns the element
 * itself as custom state, and two rules report warnings instead of errors.
 */
using System;
using FluentValidation;
using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

namespace evdania.Control.Core.Validatoren
  {
    /// <summary>
    /// Validator für ein Messelelement
    /// </summary>
    /// <seealso cref="AbstractValidator{T}" />
    internal class MesselementValidator : AbstractValidator<Messelement>
      {
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="MesselementValidator" /> Klasse.
        /// </summary>
        public MesselementValidator()
          {
            // Include merges the base element rules into this validator, so one Validate call
            // returns their failures together with the ones below.
            Include(new SimulationselementValidator());

            // Only a general measuring device is checked here, and a non-empty external name on it
            // gives a warning, not an error.
            RuleFor(e => e.ExternerName)
                .Empty()
                .When(e => e.Art == Messelement.EMesselementArt.AllgemeinesMessgerät)
                .WithMessage(e => string.Format(Resources.WarningAllgemeinesMesselementMitExternal, e.Name, e.ExternerName))
                .WithState(e => e)
                .WithSeverity(Severity.Warning);

            // Beckenüberlauf and Klärüberlauf pass only when the simulation program is Kosim;
            // every other kind passes under any program.
            RuleFor(e => e.Art)
                .Must((e, art) =>
                      e.Elementgruppe.Regelinterpreter.ControlParameter.Simulationsprogramm == ControlParameter.ESimulationsprogramm.Kosim ||
                      art != Messelement.EMesselementArt.Beckenüberlauf &&
                      art != Messelement.EMesselementArt.Klärüberlauf)
                .WithMessage(e => string.Format(Resources.ErrorNurKosim, e.Name))
                .WithState(e => e);

            // The 30-character limit applies only to a non-general element in a simulation whose
            // data comes from the simulation, or whose source is unknown and has no external file;
            // a 31-character name with a DataFile source is not reported.
            RuleFor(e => e.GetTransferName())
                .MaximumLength(30)
                .When(
                      (e, n) => e.Art != Messelement.EMesselementArt.AllgemeinesMessgerät &&
                                e.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation && (
                                    e.SimulationDatenquelle == Messelement.ESimulationDatenquelle.Simulation ||
                                    e.SimulationDatenquelle == Messelement.ESimulationDatenquelle.Unbekannt && !e.ExterneDateiVorhanden()))
                .WithMessage(e => string.Format(Resources.ErrorExternerNameZuLang, e.Name, e.ExternerName))
                .WithState(b => b);

            // The rule is attached to ExternerName but tests GetTransferName: the listed kinds
            // pass without one, while any other kind, such as Tendenz, needs a non-empty transfer
            // name.
            RuleFor(e => e.ExternerName)
                .Must((s, n) => s.Art == Messelement.EMesselementArt.AllgemeinesMessgerät ||
                                s.Art == Messelement.EMesselementArt.Gebietsniederschlag ||
                                s.Art == Messelement.EMesselementArt.Durchfluss ||
                                s.Art == Messelement.EMesselementArt.Abfluss ||
                                s.Art == Messelement.EMesselementArt.Klärüberlauf ||
                                s.Art == Messelement.EMesselementArt.Beckenüberlauf ||
                                s.Art == Messelement.EMesselementArt.Wasserstand ||
                                s.Art == Messelement.EMesselementArt.Niederschlag ||
                                !string.IsNullOrEmpty(s.GetTransferName()))
                .WithMessage(e => string.Format(Resources.ErrorKeinExternerName, e.Name))
                .WithState(b => b);

            // A water level outside online forecast whose source is Simulation or Unbekannt only
            // draws a warning when its external name is empty.
            RuleFor(e => e.ExternerName)
                .NotEmpty()
                .When((s, n) => s.Art == Messelement.EMesselementArt.Wasserstand &&
                                !s.IsOnlinePrognose &&
                                (s.SimulationDatenquelle == Messelement.ESimulationDatenquelle.Simulation ||
                                s.SimulationDatenquelle == Messelement.ESimulationDatenquelle.Unbekannt))
                .WithMessage(e => string.Format(Resources.WarnungKeinExternerName, e.Name))
                .WithState(b => b)
                .WithSeverity(Severity.Warning);

            // The offset is checked only with an HE model set, a non-zero offset and no forecast
            // SQL; it then passes if the external element supports an offset or the external file
            // exists.
            RuleFor(e => e.Zeitversatz).Must((e, z) =>
            {
              //Zeitversatz ist nicht "" 
              if (e.Elementgruppe.Regelinterpreter.ControlParameter.HeModel != null 
                                    && z != TimeSpan.Zero
                                    && string.IsNullOrEmpty(e.SqlFuerPrognose))
              {
                 //Messelement kann kein Zeitversatz haben 
                if (e.ExternalElement == null || e.ExternalElement.KannZeitversatz == false)
                {
                  //DateiExtern
                  if (!e.ExterneDateiVorhanden())
                  {
                    //Regelung
                    bool regelung = !e.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation
                                                                           && (e.Art == Messelement.EMesselementArt.Tendenz
                                                                               || e.Art == Messelement.EMesselementArt.GebietsniederschlagStatistik);
                    // Otherwise the offset is valid only in control mode for Tendenz or
                    // GebietsniederschlagStatistik; a Tendenz element with a five-minute offset
                    // and no file fails in a simulation.
                    return regelung;
                  }
                }
              }
              // Every case not caught by the nested conditions passes.
              return true;
            })
            .WithMessage(e => string.Format(Resources.ErrorZeitversatzFehlerhaft, e.Name))
            .WithState(b => b);

            // In a simulation, choosing DataFile as source requires a data file path in the
            // control parameters.
            RuleFor(e => e.SimulationDatenquelle)
                .Must((m, s) => s != Messelement.ESimulationDatenquelle.DataFile ||
                                !string.IsNullOrEmpty(m.Elementgruppe.Regelinterpreter.ControlParameter.DataFile))
                .When(m => m.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation)
                .WithMessage((e => string.Format(Resources.ErrorDataFileElement, e.Name)))
                .WithState(b => b);

            // In a simulation with an external name set, an element that can use a file and has a
            // known source must find its external file.
            RuleFor(e => e.ExternerName)
                .Must((e, s) => !e.FileDataSourcePossible() ||
                                e.SimulationDatenquelle == Messelement.ESimulationDatenquelle.Unbekannt ||
                                e.ExterneDateiVorhanden())
                .When(m => m.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation && !string.IsNullOrEmpty(m.ExternerName))
                .WithMessage((e => string.Format(Resources.ErrorExterneDatei, e.Name, e.ExternerName)))
                .WithState(b => b);

            // The message calls IsSchmutzstoffValid again so the reported value names the specific
            // Schmutzstoff error.
            RuleFor(e => e)
                .Must(e => e.IsSchmutzstoffValid() == Messelement.SchmutzstoffFehler.OK)
                .When(m => m.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation && m.Art == Messelement.EMesselementArt.Güteparameter)
                .WithMessage((e => string.Format(Resources.ErrorSchmutzstoff, e.Name, e.IsSchmutzstoffValid().ToString())))
                .WithState(e => e);
          }
      }
  }
