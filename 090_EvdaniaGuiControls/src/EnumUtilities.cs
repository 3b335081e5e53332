using System;

namespace Evdania.Gui.Controls
{
    public enum IsyBauNorm
        // DWA-A 118 - ISYBAU-Regelwerk. Im Gegensatz zu Isybau nicht mehr im HystEM-Extran verfügbar
    {
        /// <summary>
        /// Values rise with the edition year, so comparing them orders the editions.
        /// </summary>
        Isybau2006 = 0,
        Isybau2013 = 1,
        Isybau2017 = 2,
        Isybau2024 = 3,
        // Names of the editions by their standard, as the ISYBAU result export (084) writes them.
        DIN1986 = Isybau2006,
        DIN16961M00 = Isybau2013,
        DIN16961Typ = Isybau2024,
        // Names of the editions the ISYBAU XML import and export (054) use, by file version, date or schema name.
        ISYBAU06 = Isybau2006, ISYBAU_2006 = Isybau2006, IsyBau2006 = Isybau2006, October2006 = Isybau2006,
        version2006_10 = Isybau2006, ABWASSER_2006_11_10 = Isybau2006,
        ISYBAU_2013 = Isybau2013, IsyBau2013 = Isybau2013, May2013 = Isybau2013, version2013_02 = Isybau2013,
        ISYBAU13_EXTRAN_LZ = Isybau2013, gZustAbwassBauwerke2011 = Isybau2013,
        IsyBau2017 = Isybau2017, April2017 = Isybau2017, Isybau2017Wesentlich7 = Isybau2017, version2021_05 = Isybau2017,
        IsyBau2024 = Isybau2024, June2024 = Isybau2024, version2024_06 = Isybau2024, gZustAbwassBauwerke2022 = Isybau2024,
        // From 2013 on the files hold main areas (urban drainage collectives)
        ISYBAU_URBAN = Isybau2013,
        // Names 064 passes to the import and the export
        IsyBauXml2006 = Isybau2006, IsyBauXml2013 = Isybau2013, IsyBauXml2017 = Isybau2017, IsyBauXml2024 = Isybau2024,
        Isy2006 = Isybau2006, Isy2013 = Isybau2013, Isy2017 = Isybau2017, Isy2024 = Isybau2024
    };

    /// <summary>
    /// Return values of the licence management
    /// The bit related return values are as follows:
    ///   - bit 0...Licence demo mode expired [17=lpDemoLicenceExpired]
    ///   - bit 1...The Licence demo mode is used [1=lpLicenceDemoMode]
    ///   - bit 2...Module is not found [256=lpModuleNotFound]
    ///   - bit 3...Module is not found, really meant, because if bit 3 is set, bit 2 is set too [512=lpInvalidLicence)]
    ///   - bit 4...The licence has been expired [16=lpLicenceExpired]
    ///   - bit 5...The system date has been changed [16382=lpSysdateChanged]
    ///   - bit 6...unhandled Exception in licence library [16384=lpUnhandledError]
    ///   - bit 7...user is not the "master" [32=lpTooManyModuleUser]
    /// </summary>
    public enum ELicProtRetVals
    { lpLicencePassed = 0,
        /// <summary>
        /// Several codes share bits with others, so test with equality, not flag checks. For
        /// example, 17 is 16|1 (expired plus demo mode), 129 is 128|1 and 16383 is 16382|1.
        /// </summary>
        lpDemoLicenceExpired = 17,
        lpLicenceDemoMode = 1,
        lpLicFileNotRegistered = 2,
        lpModuleIsNo = 3,
        lpModuleNotFound = 256,
        lpInvalidLicence = 512,
        lpLicenceExpired = 16,
        lpSysdateChanged = 16382,
        lpUnhandledError = 16384,
        lpTooManyModuleUser = 32,
        lpInvalidInstCode = 1024,
        lpInvalidLicFile = 2048,
        lpNoLicFileAccess = 128,
        lpNoRegistryAccess = 129,
        lpUnsupportedVersion = 8192,
        lpNotImplemented = 8194,
        lpInvalidParameter = 4101,
        lpUnknownLanguage = 8193,
        lpDoNotContinue = 4,
        lpUserCancel = 5000,
        lpTooManyModuleVersions = 4673,
        lpEntryNotFound = 4098,
        lpInsufficientLicence = 4102,
        lpNoItem = 4097,
        lpUserIsDeactivated = 64,
        lpInvalidType = 4099,
        lpKeyAlreadyUsed = 257,
        lpKeyNotReadable = 258,
        lpLicTampered = 16383,
        lpModuleExists = 4100,
        lpNoUser = 4096,
        lpWebserviceError = 3001
    }

    public enum GipsProgram
    {
        /// <summary>
        /// Keep these numbers fixed, because code that stores or compares them as integers depends
        /// on them.
        /// </summary>
        AutoCAD = 0,
        BricsCAD = 1
    };

    public enum EvdaniaProgram
    {
        HystemExtran = 0,
        Gips = 1,
        Fog = 2,
        Kosim = 3,
        ViewerFree = 4
    };
}
