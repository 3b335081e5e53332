/// <summary>
/// Edition values that LicenseDialog passes on to its LicenseResource.
/// </summary>
internal enum LicenseSource
{
	Default = 0,
	Custom = 1,
	Remote = 2
}
