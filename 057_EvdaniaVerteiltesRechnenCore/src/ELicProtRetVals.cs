namespace Evdania.VerteiltesRechnen.Core
{
	/// <summary>
	/// Description of Const.
	/// </summary>
	/// 
	public enum ELicProtRetVals
	{
		// No fatal errors, licence is valid
		lpLicencePassed = 0,

		// Information: Licence is valid but file manually registered
		lpLicFileNotRegistered = 2,

		// Information: Demo licence
		lpLicenceDemoMode = 1,

		// Problem that does not allow to continue
		lpDoNotContinue = 4,

		// User cancelled
		lpUserCancel = 5000,

		// Plugin webservice returns error
		lpWebserviceError = 3001,



		// No licence module found
		lpModuleNotFound = 256,

		// Invalid licence
		lpInvalidLicence = 512,

		// Demo licence expired
		lpDemoLicenceExpired = 17,

		// Licence has expired
		lpLicenceExpired = 16,

		// Module is not a licence
		lpModuleIsNo = 3,

		// Too many users for this module
		lpTooManyModuleUser = 32,

		// User is deactivated
		lpUserIsDeactivated = 64,

		// No user found
		lpNoUser = 4096,

		// The licences are invalid
		lpInvalidLicFile = 2048,

		// System time changed
		lpSysdateChanged = 16382,

		// The licence is modified
		lpLicTampered = 16383,

		// installcode is wrong
		lpInvalidInstCode = 1024,



		// licence file could not be accessed
		lpNoLicFileAccess = 128,

		// no registry entry available to check licence file
		lpNoRegistryAccess = 129,

		// key is already in use
		lpKeyAlreadyUsed = 257,

		// can not read key
		lpKeyNotReadable = 258,

		// unknown error
		lpUnhandledError = 16384,


		// there can be no module with this name because of naming convention
		lpInvalidType = 4099,

		// user is not allowed to add module with this name because the module already exists
		lpModuleExists = 4100,

		// there is no entry in the registry yet
		lpEntryNotFound = 4098,

		// there is a parameter which is invalid
		lpInvalidParameter = 4101,

		// method or functionality is not implemented
		lpNotImplemented = 8194,

		// selected language is not supported by product
		lpUnknownLanguage = 8193,

		// Version of Operating System or IIS/Apache is too low
		lpUnsupportedVersion = 8192,

		// not enough product licences available
		lpInsufficientLicence = 4102,

		/// <summary>
		/// Every value is explicit, so source order carries no meaning. This is not a flags enum:
		/// combining bits can produce another member, for example 1 | 2 = 3 = lpModuleIsNo. Values
		/// such as 129, 257 and 16383 are not single bits either. Test for exact values only.
		/// </summary>
		lpNoItem = 4097
	}
}
