/*
 * License entry for a trial that also carries the time it was last used and a license file name.
 * Expiry is counted 30 days from that last-used time.
 */
using System;

internal sealed class TrialLicense : LicenseEntry
{
	private DateTimeOffset _LastUsedTime;

	private string _LicenseFile;

	private string nameValue;

	public TrialLicense(ActivationRecord record, string content, DateTimeOffset lastUsedTime, string licenseFile)
		: base(record, content)
	{
		_LastUsedTime = lastUsedTime;
		_LicenseFile = licenseFile;
		string backupKey = BackupKey;
		// The display name is the backup key when there is one, else the record's customer name.
		nameValue = string.IsNullOrEmpty(backupKey) ? Key : backupKey;
	}

	public override string DisplayName => nameValue;

	/// <summary>
	/// Hides the base Record and Content: Record here is the last-used time and Content the license
	/// file name.
	/// </summary>
	public new DateTimeOffset Record => _LastUsedTime;

	public new string Content => _LicenseFile;

	public override DateTimeOffset? ExpiresAt
	{
		get
		{
			// An inactive trial has no expiry. An active one last used 5 days ago expires in 25
			// days, while a last-used time in the future falls back to the record's own expiry.
			if (base.IsActive)
			{
				DateTimeOffset lastUsedTime = _LastUsedTime;
				if (lastUsedTime > DateTimeOffset.UtcNow)
				{
					return base.ExpiresAt;
				}
				return lastUsedTime.AddDays(30.0);
			}
			return null;
		}
	}
}
