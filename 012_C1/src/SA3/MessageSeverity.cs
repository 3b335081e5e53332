/*
 * Orders message severities from Fatal at 0 to Info at 10; LicenseDialog chooses its icon and
 * header colors from them.
 */
namespace SA3
{
	enum MessageSeverity
	{
		Fatal = 0,
		Error = 1,
		Warning = 2,
		Expiration = 5,
		Info = 10
	}
}
