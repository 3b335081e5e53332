/*
 * Wraps the LicProtector component. Lizenz opens the license file with a statically held key,
 * reads customer, manufacturer, copy-protection and per-module data, applies activation keys and
 * removes user entries, turning library status codes into localized messages. ModulInfo and
 * LizenzStatus are plain result holders. Only Init creates the library object, so it must run
 * first; Status must be set before Prepare, which takes the file path from it and marks it faulty
 * on failure.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using LicProtector;

namespace FenbeFen;

/// <summary>
/// Data for one module as read by Module; Benutzer holds the module's entries.
/// </summary>
public class ModulInfo
{
	public string ID;

	public string Name;

	public bool Demo;

	public int Total;

	public string Typ;

	public int Remaining;

	public int Days;

	public List<string> Benutzer;
}

/// <summary>
/// Result of CheckLizenzstatus; every flag stays false when the file cannot be prepared.
/// </summary>
public class LizenzStatus
{
	public bool Ok;

	public bool Demo;

	public bool Netzwerk;

	public bool CodeOk;
}

public class Lizenz
{
	private LicProtectorEXE500 licence;

	/// <summary>
	/// Static, so SetKey on one instance changes the key used by every instance.
	/// </summary>
	private static SecureString secureKey = null;

	private CheckStatus m_Status;

	public string UICode { get; set; }

	public string Kunde => licence.GetCustomer();

	public string Hersteller => licence.GetManufacturer();

	public int CopyProtectionCode => licence.GetCopyProtection();

	public int LizenzdateiID => licence.GetLicFileID();

	public int LizenzdateiVersion => licence.GetLicFileVersion();

	public string Lizenzdatei => m_Status.Lizenzdatei;

	public string CopyProtection
	{
		get
		{
			int copyProtection = licence.GetCopyProtection();
			// 0 gives "None", any other value e.g. 3 gives "Code3".
			if (copyProtection == 0)
			{
				return "None";
			}
			return "Code" + copyProtection;
		}
	}

	public DateTime LizenzdateiDatum => licence.GetLicFileDate();

	public string Projekt => licence.Projectname;

	public List<ModulInfo> Module
	{
		get
		{
			List<ModulInfo> list = new List<ModulInfo>();
			licence.BeginReadCache();
			// All reads run between BeginReadCache and EndCache. IDs are separated by ';', and TLI
			// goes through int.Parse, so a non-numeric value throws out of the getter.
			string moduleList = licence.GetModuleList(onlyUnderdemo: false, onlyExpired: false);
			if (moduleList != null)
			{
				string[] modulIds = moduleList.Split(';');
				for (int i = 0; i < modulIds.Length; i++)
				{
					ModulInfo modulInfo = new ModulInfo();
					modulInfo.ID = modulIds[i];
					modulInfo.Name = licence.GetVal(modulIds[i], "MON");
					// Demo is set only when the value is exactly "true".
					modulInfo.Demo = licence.GetVal(modulIds[i], "DMO") == "true";
					modulInfo.Typ = licence.GetVal(modulIds[i], "LTY");
					modulInfo.Total = int.Parse(licence.GetVal(modulIds[i], "TLI"));
					modulInfo.Remaining = licence.RemainingLicences(modulIds[i]);
					modulInfo.Days = licence.RemainingDays(modulIds[i]);
					list.Add(modulInfo);
					modulInfo.Benutzer = new List<string>();
					string entriesOfModule = licence.GetEntriesOfModule(modulIds[i], descending: true, ";");
					if (entriesOfModule != null)
					{
						string[] eintraege = entriesOfModule.Split(';');
						foreach (string eintrag in eintraege)
						{
							modulInfo.Benutzer.Add(eintrag);
						}
					}
				}
			}
			licence.EndCache();
			return list;
		}
	}

	public CheckStatus Status
	{
		get
		{
			return m_Status;
		}
		set
		{
			m_Status = value;
		}
	}

	public string GetInstallationCode(int copyProtection)
	{
		return licence.GetInstCode((LPCopyProtectEXE500)copyProtection);
	}

	public LizenzStatus CheckLizenzstatus(string lizenzdatei)
	{
		LizenzStatus lizenzStatus = new LizenzStatus();
		// A normal prepare is tried first, and if it fails a forced one. Ok is set when either
		// succeeds; CodeOk only when the normal one succeeds. Demo stays true unless module
		// "D1000" validates, Netzwerk means copy protection 5 or 6, and Quit runs only on the
		// success path.
		LPStatusEXE500 prepareStatus = SimplePrepare(lizenzdatei, force: false);
		if (prepareStatus != LPStatusEXE500.LPRES_OK)
		{
			prepareStatus = SimplePrepare(lizenzdatei, force: true);
		}
		else
		{
			lizenzStatus.CodeOk = true;
		}
		if (prepareStatus == LPStatusEXE500.LPRES_OK)
		{
			lizenzStatus.Ok = true;
			int copyProtection = licence.GetCopyProtection();
			LPStatusEXE500 validateStatus = licence.Validate("D1000", "", true);
			lizenzStatus.Demo = true;
			if (validateStatus == LPStatusEXE500.LPRES_OK)
			{
				lizenzStatus.Demo = false;
			}
			licence.GetInstCode((LPCopyProtectEXE500)copyProtection);
			lizenzStatus.Netzwerk = copyProtection == 5 || copyProtection == 6;
			Quit();
			return lizenzStatus;
		}
		return lizenzStatus;
	}

	public Lizenz()
	{
		// Only initializes when SetKey already ran; UICode is still null here, so the language
		// falls back to 20000.
		if (secureKey != null)
		{
			Init(UICode);
		}
	}

	public void Init(string uiCode)
	{
		UICode = uiCode;
		licence = new LicProtectorEXE500Class();
		licence.SecurityLevel = 1;
		// Language codes not listed keep the default 20000, the same as "en".
		int sprache = 20000;
		switch (UICode)
		{
		case "fr":
			sprache = 30000;
			break;
		case "de":
			sprache = 10000;
			break;
		case "en":
			sprache = 20000;
			break;
		case "zh-CHS":
			sprache = 16;
			break;
		case "pl":
		case "pl-pl":
			sprache = 14;
			break;
		}
		licence.SetLanguage(sprache.ToString());
	}

	/// <summary>
	/// force selects PrepareForce instead of Prepare; the key is turned back into a string on every
	/// call.
	/// </summary>
	private LPStatusEXE500 SimplePrepare(string lizenzdatei, bool force)
	{
		Marshal.PtrToStringUni(Marshal.SecureStringToBSTR(secureKey));
		if (force)
		{
			return licence.PrepareForce(lizenzdatei, Marshal.PtrToStringUni(Marshal.SecureStringToBSTR(secureKey)));
		}
		return licence.Prepare(lizenzdatei, Marshal.PtrToStringUni(Marshal.SecureStringToBSTR(secureKey)));
	}

	public void SetKey(string strKey)
	{
		// The new key is read-only and replaces the previous one for all instances.
		secureKey = new SecureString();
		string text = strKey;
		foreach (char value in text)
		{
			secureKey.AppendChar(value);
		}
		secureKey.MakeReadOnly();
	}

	public string Prepare()
	{
		return Prepare(force: false);
	}

	public string Prepare(bool force)
	{
		// Returns "" on success. Any failure first marks the status LizenzFehlerhaft, and a
		// manipulated system date overrides this with SystemdatumManipuliert. Codes without their
		// own case give "ERROR".
		licence.SetOpenShareMode(1);
		string result = "";
		LPStatusEXE500 prepareStatus = SimplePrepare(m_Status.Lizenzdatei, force);
		if (prepareStatus == LPStatusEXE500.LPRES_OK)
		{
			return result;
		}
		m_Status.Status = CheckStatus.EStatus.LizenzFehlerhaft;
		switch (prepareStatus)
		{
		case LPStatusEXE500.LPRES_INTERNAL_FILENOTFOUND:
			return string.Format(Properties.Resources.LizenzdateiNichtGefunden, m_Status.Lizenzdatei);
		case LPStatusEXE500.LPRES_INTERNAL_FILEINACCESS:
			return string.Format(Properties.Resources.LizenzdateiUngueltig, m_Status.Lizenzdatei);
		case LPStatusEXE500.LPRES_INTERNAL_INVALIDFORMAT:
			return string.Format(Properties.Resources.LizenzdateiUngueltig, m_Status.Lizenzdatei);
		case LPStatusEXE500.LPRES_INTERNAL_DATETIMEMANIPULATED:
			m_Status.Status = CheckStatus.EStatus.SystemdatumManipuliert;
			return Properties.Resources.SystemdatumManipuliert;
		default:
			return "ERROR";
		case LPStatusEXE500.LPRES_INTERNAL_INVALIDKEY:
			return string.Format(Properties.Resources.CodeUngueltig, m_Status.Lizenzdatei);
		}
	}

	public string Quit()
	{
		string result = "";
		// Returns "" when the library closes cleanly, otherwise a localized error message.
		if (licence.Quit() != LPStatusEXE500.LPRES_OK)
		{
			return Properties.Resources.LizenzQuitFehler;
		}
		return result;
	}

	public string ApplyActivation(string key)
	{
		// A used key gets its own message, while an invalid key and every other status share
		// KeyFalsch.
		switch (licence.ApplyActivationKey(key))
		{
		case LPStatusEXE500.LPRES_OK:
			return "";
		case LPStatusEXE500.LPRES_INTERNAL_KEY_USED:
			return Properties.Resources.KeyBenutzt;
		case LPStatusEXE500.LPRES_INTERNAL_KEY_INVALID:
			return Properties.Resources.KeyFalsch;
		default:
			return Properties.Resources.KeyFalsch;
		}
	}

	public string Remove(string modul, string user)
	{
		// A failed prepare returns its message at once. Otherwise the entry is deactivated and the
		// module's deactivated entries are removed, with Quit on each path. Both failures give the
		// same message, and success returns the empty string.
		string text = Prepare();
		if (text.Length > 0)
		{
			return text;
		}
		if (licence.DeactivateEntry(modul, user) != LPStatusEXE500.LPRES_OK)
		{
			Quit();
			return string.Format(Properties.Resources.FehlerBenutzerDeaktivieren, user, modul);
		}
		LPStatusEXE500 removeStatus = licence.RemoveDeactivated(modul);
		Quit();
		if (removeStatus != LPStatusEXE500.LPRES_OK)
		{
			return string.Format(Properties.Resources.FehlerBenutzerDeaktivieren, user, modul);
		}
		return text;
	}
}
