/*
 * Holds one activation record and its raw content, and turns them into license facts. The
 * constructor reads edition, features, grace days, perpetual and trial flags from the record's
 * Remarks, and a local name from its Checksum. Expiry, days left and Status are worked out on each
 * read from the record's terms and today's date. CompareLicenses orders entries so callers can
 * take the first one as the best.
 */
using System;
using System.Collections.Generic;

internal abstract class LicenseEntry
{
	private ActivationRecord _Token;

	private string _Content;

	private string editionValue;

	private HashSet<string> featuresValue;

	private int gracePeriodDaysValue;

	private bool isPerpetualValue;

	private bool isTrialValue;

	private string localNameValue;

	public abstract string DisplayName { get; }

	/// <summary>
	/// A null record is allowed: each ReadJsonValue call then returns its default, so Edition and
	/// LocalName become empty, Features empty, and numbers and flags zero or false.
	/// </summary>
	protected LicenseEntry(ActivationRecord record, string content)
	{
		_Token = record;
		_Content = content;
		Edition = JsonFieldReader.ReadJsonValue<string>(_Token?.Remarks, "E") ?? string.Empty;
		// With no F key the result is null and Features stays empty; a quoted empty value splits
		// into one empty string, so Features then holds "".
		string[] features = JsonFieldReader.ReadJsonValue<string>(_Token?.Remarks, "F")?.Split(',', StringSplitOptions.None);
		Features = new HashSet<string>(features ?? Array.Empty<string>());
		GracePeriodDays = JsonFieldReader.ReadJsonValue<int>(_Token?.Remarks, "GP");
		// P and T count as set only when their digits convert to exactly 1.
		IsPerpetual = JsonFieldReader.ReadJsonValue<int>(_Token?.Remarks, "P") == 1;
		IsTrial = JsonFieldReader.ReadJsonValue<int>(_Token?.Remarks, "T") == 1;
		LocalName = JsonFieldReader.ReadJsonValue<string>(_Token?.Checksum, "LOCAL") ?? string.Empty;
	}

	protected ActivationRecord Record => _Token;

	public string Content => _Content;

	public Guid LicenseGuid => _Token?.MachineId ?? Guid.Empty;

	public string Key => _Token?.CustomerName ?? string.Empty;

	public string BackupKey
	{
		get
		{
			if (_Token != null)
			{
				return ReadBackupKey(_Token);
			}
			return string.Empty;
		}
	}

	public DateTimeOffset IssueDate => _Token?.IssuedAt ?? DateTimeOffset.MinValue;

	public Version ProductVersion => _Token?.ClientVersion ?? new Version();

	public bool IsUnversioned
	{
		get
		{
			if (_Token != null)
			{
				// True only when a record exists and ParseVersion gives 0 for its client version;
				// with no record this is false, not true.
				return Base64Codec.ParseVersion(_Token.ClientVersion) == 0UL;
			}
			return false;
		}
	}

	public string Edition
	{
		get
		{
			return editionValue;
		}
		private set
		{
			editionValue = value;
		}
	}

	public HashSet<string> Features
	{
		get
		{
			return featuresValue;
		}
		private set
		{
			featuresValue = value;
		}
	}

	public int GracePeriodDays
	{
		get
		{
			return gracePeriodDaysValue;
		}
		private set
		{
			gracePeriodDaysValue = value;
		}
	}

	public bool IsPerpetual
	{
		get
		{
			return isPerpetualValue;
		}
		private set
		{
			isPerpetualValue = value;
		}
	}

	public bool IsTrial
	{
		get
		{
			return isTrialValue;
		}
		private set
		{
			isTrialValue = value;
		}
	}

	public string LocalName
	{
		get
		{
			return localNameValue;
		}
		private set
		{
			localNameValue = value;
		}
	}

	public bool IsCommercial => _Token?.Terms.IsCommercial ?? false;

	public bool IsRetail => _Token?.Terms.IsCommercial ?? false;

	public bool IsActive => _Token?.Terms.IsActive ?? false;

	public int? DaysRemaining
	{
		get
		{
			DateTimeOffset? expiresAt = ExpiresAt;
			if (!expiresAt.HasValue)
			{
				return null;
			}
			// Counts whole calendar days between the local expiry date and today, ignoring time of
			// day. Expiry tomorrow at 00:30 gives 1; expiry yesterday gives -1.
			return (expiresAt.Value.LocalDateTime.Date - DateTime.Today.Date).Days;
		}
	}

	public int? EffectiveDaysLeft
	{
		get
		{
			int? remainingDays = DaysRemaining;
			if (!remainingDays.HasValue)
			{
				return null;
			}
			// Extends the remaining days by the grace period, so 3 days left with GP 7 gives 10;
			// no expiry stays null.
			return remainingDays + GracePeriodDays;
		}
	}

	public virtual DateTimeOffset? ExpiresAt
	{
		get
		{
			if (_Token == null)
			{
				return null;
			}
			DateTimeOffset? expiresAt = _Token.Terms.Expiry;
			if (!expiresAt.HasValue)
			{
				return null;
			}
			return expiresAt.GetValueOrDefault().ToLocalTime();
		}
	}

	/// <summary>
	/// No record gives Invalid and no expiry gives Activated. Otherwise days are checked first,
	/// then days plus grace: expired 3 days ago with GP 7 gives -3 + 7 = 4, so Grace; with GP 2 it
	/// gives -1, so Expired.
	/// </summary>
	public LicenseState Status
	{
		get
		{
			if (_Token == null)
			{
				return LicenseState.Invalid;
			}
			int? remainingDays = DaysRemaining;
			if (!remainingDays.HasValue)
			{
				return LicenseState.Activated;
			}
			if (remainingDays.Value >= 0)
			{
				return LicenseState.Activated;
			}
			if (remainingDays.Value + GracePeriodDays >= 0)
			{
				return LicenseState.Grace;
			}
			return LicenseState.Expired;
		}
	}

	/// <summary>
	/// Sort comparer in which a smaller result puts p1 first. Nulls go after non-null entries. A
	/// differing Status puts the larger LicenseState value first. A differing IsActive puts the
	/// inactive entry first. Then more effective days left come first, with no expiry counted as
	/// 3650000 days. Finally display names are compared ordinally.
	/// </summary>
	public static int CompareLicenses(LicenseEntry p1, LicenseEntry p2)
	{
		if ((object)p1 == p2)
		{
			return 0;
		}
		if (p1 == null || p2 == null)
		{
			if (p1 != null)
			{
				return -1;
			}
			return 1;
		}
		if (p1.Status != p2.Status)
		{
			return p2.Status - p1.Status;
		}
		if (p1.IsActive != p2.IsActive)
		{
			if (!p1.IsActive)
			{
				return -1;
			}
			return 1;
		}
		int value = p1.EffectiveDaysLeft.GetValueOrDefault(3650000);
		int value2 = p2.EffectiveDaysLeft.GetValueOrDefault(3650000);
		if (value != value2)
		{
			return value2 - value;
		}
		return string.CompareOrdinal(p1.DisplayName, p2.DisplayName);
	}

	/// <summary>
	/// Reads the BK field from the record's Checksum and normalizes it. A null Checksum, a missing
	/// key or any exception gives an empty string.
	/// </summary>
	public static string ReadBackupKey(ActivationRecord tokenValue)
	{
		try
		{
			if (tokenValue.Checksum != null)
			{
				string text = JsonFieldReader.ReadJsonValue<string>(tokenValue.Checksum, "BK");
				if (!string.IsNullOrEmpty(text))
				{
					TextNormalizer.Normalize(ref text, false, true, "");
				}
				return text ?? string.Empty;
			}
		}
		catch
		{
		}
		return string.Empty;
	}
}
