/*
 * Declares shared types for program management: an enum naming the programs, one naming the CAD
 * host for Gips, the numeric result codes of a licence check, and an interface that takes
 * licence-file problems off the caller.
 */
using System.Resources;

namespace Evdania.ProgramManagement
{
    public enum EvdaniaProgram
    {
        /// <summary>
        /// Members get implicit values from 0 in declaration order, so inserting or reordering
        /// entries renumbers all later ones; HystemExtran is 0 and default(EvdaniaProgram).
        /// </summary>
        HystemExtran,
        Gips,
        Kosim,
        ViewerFree,
        FogPro,
        ViewerSrv,
        CONVERTOR,
        // The further programs of the viewer family that the viewer's main form (110) tells apart.
        Viewer,
        Hydrax,
        Explorer,
        ManagerXg,
        ErgebnisViewer,
    }

    public enum GipsProgram
    {
        AutoCAD,
        BricsCAD
    }

    /// <summary>
    /// Every value is explicit and none repeats; lpLicencePassed is 0, so an unset field of this
    /// type reads as a passed check.
    /// </summary>
    public enum ELicProtRetVals
    {
        lpDemoLicenceExpired = 17,
        lpDoNotContinue = 4,
        lpEntryNotFound = 4098,
        lpInsufficientLicence = 4102,
        lpInvalidInstCode = 0x0400,
        lpInvalidLicence = 0x0200,
        lpInvalidLicFile = 0x0800,
        lpInvalidParameter = 4101,
        lpInvalidType = 4099,
        lpKeyAlreadyUsed = 257,
        lpKeyNotReadable = 258,
        lpLicenceDemoMode = 1,
        lpLicenceExpired = 16,
        lpLicencePassed = 0,
        lpLicFileNotRegistered = 2,
        lpLicTampered = 16383,
        lpModuleExists = 4100,
        lpModuleIsNo = 3,
        lpModuleNotFound = 256,
        lpNoItem = 4097,
        lpNoLicFileAccess = 128,
        lpNoRegistryAccess = 129,
        lpNotImplemented = 0x2002,
        lpNoUser = 4096,
        lpSysdateChanged = 16382,
        lpTooManyModuleUser = 32,
        lpUnhandledError = 16384,
        lpUnknownLanguage = 8193,
        lpUnsupportedVersion = 8192,
        lpUserCancel = 5000,
        lpUserIsDeactivated = 0x40,
        lpWebserviceError = 3001,
    }

    /// <summary>
    /// Only RestoreLizenzOrGetNew and FreeLocalLizenz return a result to the caller; the other
    /// members return nothing.
    /// </summary>
    public interface ILizenzAssistent
    {
        bool RestoreLizenzOrGetNew(LizenzDatei lizenzDatei);
        void ShowLizenzUngueltigFalscherName(string strErforderlicherName, string falscherName, string strProgname);
        void ShowHwCodeUngueltig(LizenzDatei licfile);
        void ShowLicenceExpiresSoon(LizenzDatei licfile, int days);
        bool FreeLocalLizenz(LizenzDatei licfile);
        void ShowUsedNetLic(LizenzDatei licfile);
        void FehlendeDateiBerechtigungen(LizenzDatei licfile);
    }
}
