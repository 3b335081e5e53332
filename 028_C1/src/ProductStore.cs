/*
 * Builds Product objects from product folders under the local and shared roots. Each product's
 * info, data and .license files are read and validated against the machine's identity. Products
 * are read in a fixed order: info, then data, then license files, and any failure drops that
 * product. SaveProduct writes the info and data files back. The machine identity is read once and
 * cached in a static field.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

internal static class ProductStore
{
	private static List<Product> licensePathsValue;

	private static KeyInfo machineInfoValue;

	static ProductStore()
	{
		Products = new List<Product>();
	}

	public static List<Product> Products
	{
		get
		{
			return licensePathsValue;
		}
		private set
		{
			licensePathsValue = value;
		}
	}

	/// <summary>
	/// Joins folder names from both products folders case-insensitively, so a product present in
	/// both roots is read once. Products that fail to read are left out, and the rest are sorted
	/// ordinally by upper-cased name.
	/// </summary>
	public static void LoadProducts()
	{
		Products = new List<Product>();
		HashSet<string> hashSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		string path = System.IO.Path.Combine(LicenseFiles.LocalRoot, LicenseFiles.ProductsFolder);
		if (System.IO.Directory.Exists(path))
		{
			string[] directories = System.IO.Directory.GetDirectories(path);
			foreach (string path2 in directories)
			{
				hashSet.Add(System.IO.Path.GetFileName(path2));
			}
		}
		string path3 = System.IO.Path.Combine(LicenseFiles.SharedRoot, LicenseFiles.ProductsFolder);
		if (path3 != path && System.IO.Directory.Exists(path3))
		{
			string[] directories = System.IO.Directory.GetDirectories(path3);
			foreach (string path4 in directories)
			{
				hashSet.Add(System.IO.Path.GetFileName(path4));
			}
		}
		KeyInfo machineInfo = GetMachineInfo();
		foreach (string item in hashSet)
		{
			Product product = ReadProduct(item, machineInfo);
			if (product != null)
			{
				Products.Add(product);
			}
		}
		Products.Sort((Product p1, Product p2) => string.CompareOrdinal(p1.ProductName, p2.ProductName));
	}

	public static Product GetProduct(string storeId)
	{
		// GetFileName strips directory parts from storeId, so only the last path segment is used
		// as the product folder name.
		string storeId2 = System.IO.Path.GetFileName(storeId);
		KeyInfo machineInfo = GetMachineInfo();
		return ReadProduct(storeId2, machineInfo);
	}

	public static KeyInfo GetMachineInfo()
	{
		if (machineInfoValue != null)
		{
			return machineInfoValue;
		}
		// The machine id file must hold 32 hex digits in the "N" format. A missing or malformed
		// file leaves the GUID as Guid.Empty, and that value is still cached.
		Guid.TryParseExact(LicenseFiles.ReadLicenseFile(LicenseFiles.ConfigFolder, LicenseFiles.MachineIdFile), "N", out var result);
		machineInfoValue = new KeyInfo(Environment.MachineName, result, Environment.UserName, Environment.UserDomainName, Environment.OSVersion.ToString(), "");
		return machineInfoValue;
	}

	private static Product ReadProduct(string storeIdValue, KeyInfo machineInfo)
	{
		try
		{
			Product product = new Product(storeIdValue);
			ReadLicenseInfo(product);
			ReadLicenseData(product);
			ReadLicenseFiles(product, machineInfo);
			return product;
		}
		catch (Exception ex)
		{
			// Any exception during the three reads writes its message to the console and returns
			// null, which LoadProducts skips.
			Console.WriteLine(ex.Message);
			return null;
		}
	}

	private static void ReadLicenseInfo(Product pathValue)
	{
		string text = LicenseFiles.ReadLicenseFile(pathValue.FolderPath, LicenseFiles.ProductInfoFile);
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		try
		{
			XElement xElement = XDocument.Parse(text).Element("Product");
			if (xElement == null)
			{
				return;
			}
			string text2 = (xElement.Attribute("Code")?.Value ?? string.Empty).Trim();
			string name = (xElement.Attribute("Name")?.Value ?? string.Empty).Trim();
			string text3 = (xElement.Attribute("Guid")?.Value ?? string.Empty).Trim();
			// The info file is applied only when its Code matches the product name
			// case-insensitively. If the Guid then fails to parse, the exception is swallowed
			// after Code and Name are already set.
			if (string.Compare(text2, pathValue.ProductName, StringComparison.OrdinalIgnoreCase) == 0)
			{
				pathValue.ProductInfo.Code = text2;
				pathValue.ProductInfo.Name = name;
				pathValue.ProductInfo.Guid = Guid.Parse(text3);
			}
		}
		catch
		{
		}
	}

	private static void ReadLicenseData(Product pathValue)
	{
		string text = LicenseFiles.ReadLicenseFile(pathValue.FolderPath, LicenseFiles.ProductDataFile);
		if (!string.IsNullOrEmpty(text))
		{
			pathValue.ProductData.Data = text;
		}
	}

	private static void ReadLicenseFiles(Product pathValue, KeyInfo machineInfo)
	{
		// Uses the default case-sensitive comparer, so license names that differ only in case are
		// read separately.
		HashSet<string> hashSet = new HashSet<string>();
		string path = System.IO.Path.Combine(LicenseFiles.LocalRoot, pathValue.FolderPath);
		if (System.IO.Directory.Exists(path))
		{
			string[] files = System.IO.Directory.GetFiles(path, "*" + LicenseFiles.LicenseExtension);
			if (files != null && files.Length != 0)
			{
				string[] array = files;
				foreach (string path2 in array)
				{
					string item = System.IO.Path.GetFileNameWithoutExtension(path2);
					hashSet.Add(item);
				}
			}
		}
		string path3 = System.IO.Path.Combine(LicenseFiles.SharedRoot, pathValue.FolderPath);
		if (path3 != path && System.IO.Directory.Exists(path3))
		{
			string[] files = System.IO.Directory.GetFiles(path3, "*" + LicenseFiles.LicenseExtension);
			if (files != null && files.Length != 0)
			{
				string[] array = files;
				foreach (string path4 in array)
				{
					string item2 = System.IO.Path.GetFileNameWithoutExtension(path4);
					hashSet.Add(item2);
				}
			}
		}
		foreach (string item3 in hashSet)
		{
			try
			{
				string content = LicenseFiles.ReadLicenseFile(pathValue.FolderPath, item3 + LicenseFiles.LicenseExtension);
				ActivationRecord token = LicenseValidator2.Validate(content, machineInfo.MachineGuid, machineInfo.HashedUserName, pathValue.ProductName);
				// A file that fails validation or the checks below is still listed, with a null
				// record, so it shows as Invalid rather than disappearing; an exception while
				// reading skips the file.
				if (token == null || !CheckLicenseFile(item3, machineInfo, token))
				{
					pathValue.Licenses.Add(new ProductLicense(pathValue, item3, null, null));
				}
				else
				{
					pathValue.Licenses.Add(new ProductLicense(pathValue, item3, token, content));
				}
			}
			catch
			{
			}
		}
		pathValue.Licenses.Sort(LicenseEntry.CompareLicenses);
	}

	/// <summary>
	/// The license file name must equal the backup key, or the customer name when there is no
	/// backup key, after normalization and replacing each '*' with '0'. The comparison ignores
	/// case.
	/// </summary>
	private static bool CheckLicenseFile(string licenseFileValue, KeyInfo machineInfo, ActivationRecord tokenValue)
	{
		string hashedMachineId = LicenseEntry.ReadBackupKey(tokenValue);
		if (string.IsNullOrEmpty(hashedMachineId))
		{
			hashedMachineId = tokenValue.CustomerName;
		}
		TextNormalizer.Normalize(ref hashedMachineId, false, true, "");
		hashedMachineId = hashedMachineId.Replace('*', '0');
		if (string.Compare(licenseFileValue, hashedMachineId, StringComparison.OrdinalIgnoreCase) != 0)
		{
			return false;
		}
		if (!CheckLicenseUser(machineInfo, tokenValue))
		{
			return false;
		}
		return true;
	}

	private static bool CheckLicenseUser(KeyInfo machineInfo, ActivationRecord tokenValue)
	{
		// Accepts a record bound to this machine GUID and hashed user name. A record bound to
		// LicenseValidator2.Product's machine GUID is accepted when its email is that product's
		// hashed user name and the terms are shared, or when its email is "*" followed by
		// KeySlots.GetKey for this machine.
		if (tokenValue.ProductId == machineInfo.MachineGuid && string.Compare(tokenValue.CustomerEmail, machineInfo.HashedUserName, StringComparison.OrdinalIgnoreCase) == 0)
		{
			return true;
		}
		if (tokenValue.ProductId == LicenseValidator2.Product.MachineGuid)
		{
			if (string.Compare(tokenValue.CustomerEmail, LicenseValidator2.Product.HashedUserName, StringComparison.OrdinalIgnoreCase) == 0)
			{
				return tokenValue.Terms.IsShared;
			}
			if (string.Compare(tokenValue.CustomerEmail, $"*{KeySlots.GetKey(machineInfo)}", StringComparison.OrdinalIgnoreCase) == 0)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Writes the info XML, reloads any existing data file so that Update and UpdateH build on its
	/// contents, then writes the data back. Both writes go to the shared root.
	/// </summary>
	public static void SaveProduct(Product pathValue, ActivationRecord tokenValue)
	{
		string content = $"<?xml version=\"1.0\" encoding=\"utf-8\"?><Product Name=\"{pathValue.ProductInfo.Name}\" Code=\"{pathValue.ProductInfo.Code}\" Guid=\"{pathValue.ProductInfo.Guid:N}\" />";
		LicenseFiles.WriteLicenseFile(pathValue.FolderPath, LicenseFiles.ProductInfoFile, content);
		if (LicenseFiles.LicenseFileExists(pathValue.FolderPath, LicenseFiles.ProductDataFile))
		{
			pathValue.ProductData.Data = LicenseFiles.ReadLicenseFile(pathValue.FolderPath, LicenseFiles.ProductDataFile);
		}
		pathValue.ProductData.Update();
		if (tokenValue != null)
		{
			pathValue.ProductData.UpdateH(tokenValue.LicenseId);
		}
		LicenseFiles.WriteLicenseFile(pathValue.FolderPath, LicenseFiles.ProductDataFile, pathValue.ProductData.Data ?? "");
	}
}
