/*
 * Holds the names that pick the model database, parameter sets, 2D model and result for an Extran
 * 2D run. The private constructor means instances come only from FromExtran2DParametersatz.
 * ExtranModule can overwrite the three names that have public setters.
 */
using System.Text;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE2D.CouplingInterface;

namespace Evdania.HE2D.ExtranCouplingModule;

public class SewerProgParams : XmlParameters
{
    private SewerProgParams()
    {
    }

    public string ModelDatabasename { get; private set; }
    public string ExtranParameterSetName { get; set; }
    public string Extran2dParameterSetName { get; private set; }
    public string HystemParameterSetName { get; private set; }
    public string ModelName2D { get; set; }
    public string ResultName2D { get; set; }

    /// <summary>
    /// The Extran and Hystem set names are read through the Extran 2D set's Extran reference.
    /// </summary>
    public static SewerProgParams FromExtran2DParametersatz(
        Extran2DParametersatzDO parametersatz,
        CustomParameters customParameters)
    {
        return new SewerProgParams
        {
            ModelDatabasename = parametersatz.EvdaniaSystem.ModelDatabase.Basename,
            Extran2dParameterSetName = parametersatz.Name,
            ExtranParameterSetName = parametersatz.ExtranParametersatzRef.Name,
            HystemParameterSetName = parametersatz.ExtranParametersatzRef.HystemParametersatz,
            ModelName2D = parametersatz.ModelName,
            ResultName2D = customParameters?.ResultName ?? parametersatz.ResultName,
        };
    }

    /// <summary>
    /// Produces one labelled line per name, in a fixed order; a null name prints as an empty value.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("ModelDatabase: " + ModelDatabasename);
        sb.AppendLine("Extran2DParameterSet: " + Extran2dParameterSetName);
        sb.AppendLine("ExtranParameterSet: " + ExtranParameterSetName);
        sb.AppendLine("HystemParameterSet: " + HystemParameterSetName);
        sb.AppendLine("Modelname2D: " + ModelName2D);
        sb.AppendLine("Resultname2D: " + ResultName2D);
        return sb.ToString();
    }
}
