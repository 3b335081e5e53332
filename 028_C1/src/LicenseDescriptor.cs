/*
 * Base for describing one licensed product by name, title, GUID and version, and for deciding
 * which license entries apply to it.
 */
using System;

internal abstract class LicenseDescriptor
{
	public abstract string Name { get; }

	public abstract string Title { get; }

	public abstract Guid ProductGuid { get; }

	public abstract Version ProductVersion { get; }

	public virtual bool Accepts(LicenseEntry licenseValue)
	{
		// Accepts an entry when ParseVersion gives 0 for its version, or gives the same value for
		// the entry's version and this descriptor's version.
		if (Base64Codec.ParseVersion(licenseValue.ProductVersion) == 0UL || Base64Codec.ParseVersion(licenseValue.ProductVersion) == Base64Codec.ParseVersion(ProductVersion))
		{
			return true;
		}
		return false;
	}
}
