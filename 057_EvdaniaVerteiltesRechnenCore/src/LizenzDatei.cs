using PM = Evdania.ProgramManagement;

namespace Evdania.VerteiltesRechnen.Core;

/// <summary>
/// The licence file of the VR service. It is the licence file of 043, driven through the same licence
/// engine, with this part's return codes.
/// </summary>
public class LizenzDatei : PM.LizenzDatei
{
    public LizenzDatei(string strLicFile) : base(strLicFile)
    {
        m_strProgram = "VR-Service";
    }

    /// <summary>
    /// The assistant lies beside the service.
    /// </summary>
    public override string GetLizenzAssiPath(string strLizenzAssiName)
    {
        return Path.Combine(Path.GetDirectoryName(typeof(LizenzDatei).Assembly.Location), strLizenzAssiName);
    }

    public new ELicProtRetVals PrepareLicence()
    {
        return (ELicProtRetVals)base.PrepareLicence();
    }

    public new ELicProtRetVals Validate(string strModulName)
    {
        return (ELicProtRetVals)base.Validate(strModulName);
    }

    public string GetErrorMessage(ELicProtRetVals state)
    {
        return GetErrorMessage((PM.ELicProtRetVals)state);
    }
}
