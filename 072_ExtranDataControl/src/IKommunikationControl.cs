using Evdania.Extran.Data.DataObjects;

namespace Extran.Data.Control
{
    /// <summary>
    /// Verbindung der Simulation zum Steuerungsprogramm (CtlExtran).
    /// </summary>
    public interface IKommunikationControl
    {
        void Open(ExtranParametersatzDO extPar);

        void KeinStart(ExtranParametersatzDO extPar);

        void Close();
    }
}
