/*
 * License entry backed by a .license file inside a product folder. Its display name is the
 * normalized file name. Trial expiry is counted from the earliest timestamp that the product data
 * records for the license.
 */
using System;

internal sealed class ProductLicense : LicenseEntry
{
	private Product _LicensePath;

	private string _LicenseFile;

	private string nameValue;

	public ProductLicense(Product product, string licenseFile, ActivationRecord record, string content)
		: base(record, content)
	{
		_LicensePath = product;
		_LicenseFile = licenseFile;
		TextNormalizer.Normalize(ref licenseFile, true, true, "");
		nameValue = licenseFile;
	}

	/// <summary>
	/// Hides the base Record and Content: here Record is the owning Product and Content is the
	/// license file name, while base.Record still holds the activation record.
	/// </summary>
	public new Product Record => _LicensePath;

	public new string Content => _LicenseFile;

	public override string DisplayName => nameValue;

	public override DateTimeOffset? ExpiresAt
	{
		get
		{
			if (base.IsTrial && base.IsActive)
			{
				if (base.Record == null)
				{
					return base.ExpiresAt;
				}
				// Only an active trial with a record uses the product data. An earliest recorded
				// time no later than one day from now sets expiry to that time plus 30 days;
				// recorded 10 days ago gives about 20 days left.
				DateTimeOffset? dateTimeOffset = _LicensePath.ProductData.FindEarliestH(base.Record.LicenseId);
				if (dateTimeOffset.HasValue)
				{
					DateTimeOffset? dateTimeOffset2 = dateTimeOffset;
					DateTimeOffset right = DateTimeOffset.UtcNow.AddDays(1.0);
					if (dateTimeOffset2.HasValue ? (dateTimeOffset2.GetValueOrDefault() <= right) : false)
					{
						right = dateTimeOffset.Value;
						return right.AddDays(30.0);
					}
				}
			}
			return base.ExpiresAt;
		}
	}
}
