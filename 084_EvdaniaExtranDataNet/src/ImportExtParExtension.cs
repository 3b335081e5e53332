/*
 * Loads optional extension parameters for a simulation parameter set from an XML file and copies
 * them onto that set. The file name is the set's file name with .xml appended, and a missing file
 * leaves the set unchanged. Each value is copied only when the loaded object marks it as
 * specified, so values absent from the XML keep the set's current setting.
 */
namespace Evdania.Extran.Data.Net
{
  using System;
  using System.IO;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.Extran.Simulation;

  /// <summary>
  /// Importklasse für Parametersätze
  /// </summary>
  public class ImportExtParExtension : ImportBasis
  {
    /// <summary>
    /// Parameter set passed to the constructor; ReadFile writes the loaded values into it.
    /// </summary>
    private ExtranParametersatzDO par;

    public ImportExtParExtension(ExtranParametersatzDO parametersatz)
        : base(parametersatz.Dateiname + ".xml", parametersatz.EvdaniaSystem)
    {
      this.par = parametersatz;
    }

    protected override void ReadFile()
    {
      if (!File.Exists(this.Dateiname))
      {
        return;
      }

      ExtranParameterErweiterung ext;
      Exception exception;
      // A failed load rethrows the exception that LoadFromFile reports, before anything is copied.
      if (!ExtranParameterErweiterung.LoadFromFile(this.Dateiname, out ext, out exception))
      {
        throw exception;
      }
      else
      {
        if (ext.GueteSimulationSpecified)
        {
          par.GueteSimulation = ext.GueteSimulation;
        }

        if (ext.AnsatzDoppeltrapezSWMMSpecified)
        {
          par.AnsatzDoppeltrapezSWMM = ext.AnsatzDoppeltrapezSWMM;
        }

        if (ext.UeberspringeStabilenZustandSpecified)
        {
          par.UeberspringeStabilenZustand = ext.UeberspringeStabilenZustand;
        }

        if (ext.ZeitschrittRohrverlaengerungSpecified)
        {
          par.ZeitschrittRohrverlaengerung = ext.ZeitschrittRohrverlaengerung;
        }

        if (ext.CourantFaktorSpecified)
        {
          par.CourantFaktor = ext.CourantFaktor;
        }

        if (ext.MinimalerZeitschrittSpecified)
        {
          par.MinimalerZeitschritt = ext.MinimalerZeitschritt;
        }

        if (ext.VariablerZeitschrittSpecified)
        {
          par.VariablerZeitschritt = ext.VariablerZeitschritt;
        }

        if (ext.HoehendifferenzEinstauiterationSpecified)
        {
          par.HoehendifferenzEinstauiteration = ext.HoehendifferenzEinstauiteration;
        }

        // These stored values are cast to the simulation's enums; the cast does not check that the
        // value is a defined member.
        if (ext.GrenzabflussKriteriumSpecified)
        {
          par.GrenzabflussKriterium = (EAbflussGrenzkriterium)ext.GrenzabflussKriterium;
        }

        if (ext.RoutingModellSpecified)
        {
          par.RoutingModell = (ERoutingModell)ext.RoutingModell;
        }

        if (ext.RauigkeitsansatzSpecified)
        {
          par.Rauigkeitsansatz = (EKBWert)ext.Rauigkeitsansatz;
        }

        if (ext.VerdunstungsrateSpecified)
        {
          par.Verdunstungsrate = ext.Verdunstungsrate;
        }

        if (ext.SchachtoberflaechenberechnungSpecified)
        {
          par.Schachtoberflaechenberechnung = (ESchachtoberflaechenberechnung)ext.Schachtoberflaechenberechnung;
        }

        if (ext.NurTrockenwetterinitialisierungSpecified)
        {
          par.NurTrockenwetterInit = ext.NurTrockenwetterinitialisierung;
        }

        if (ext.TrockenwetterKonstanteZeitschritteSpecified)
        {
          par.TWKonstanteZeitschritte = ext.TrockenwetterKonstanteZeitschritte;
        }

        if (ext.TrockenwetterIdealePumpeSpecified)
        {
          par.TWIdealePumpen = ext.TrockenwetterIdealePumpe;
        }

        // FinalHotStart has no specified flag; a null or empty string keeps the current value.
        if (!string.IsNullOrEmpty(ext.FinalHotStart))
        {
          par.FinalHotStart = ext.FinalHotStart;
        }
      }
    }
  }
}
