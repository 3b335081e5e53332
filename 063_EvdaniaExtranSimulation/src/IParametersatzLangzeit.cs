namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// für die Simulation mit Extran
    /// </summary>
    public interface IParametersatzLangzeit
    {
        //globale Vorgaben sollten im Parametersatz bleiben
        ESchachtUeberstauvolumen SchachtUeberstauvolumen { get; set; }
    }
}
