/*
 * Finds, reads, writes and deletes product and license files under two roots: a local per-user
 * root and a shared root. The static constructor fixes the file and folder names and picks the
 * shared root. Reads prefer the shared copy. Writes always go to the shared root and first delete
 * any local copy, so later reads see the new content. Each file access is wrapped in a named mutex
 * keyed on the bare file name. Logging is switched on or off by a marker file in the shared logs
 * folder.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

internal static class LicenseFiles
{
	public static readonly string LicensePathVariable;

	public static readonly string AppFolderName;

	public static readonly string UiExecutableName;

	public static readonly string LocalRoot;

	public static readonly string SharedRoot;

	public static readonly string ProductsFolder;

	public static readonly string LogsFolder;

	public static readonly string DisableMarker;

	public static readonly string ConfigFolder;

	public static readonly string DesktopFolder;

	public static readonly string MachineIdFile;

	public static readonly string ProductInfoFile;

	public static readonly string ProductDataFile;

	public static readonly string TextCodec;

	public static readonly string LicenseExtension;

	static LicenseFiles()
	{
		LicensePathVariable = "SA3_LIC_PATH";
		AppFolderName = "SA3";
		UiExecutableName = "sa3client-ui.exe";
		LocalRoot = "";
		SharedRoot = "";
		ProductsFolder = "products";
		LogsFolder = "logs";
		DisableMarker = ".disable";
		ConfigFolder = ".config";
		DesktopFolder = "Desktop";
		MachineIdFile = ".data";
		ProductInfoFile = ".info";
		ProductDataFile = ".data";
		TextCodec = ".token";
		LicenseExtension = ".license";
		// The SA3_LIC_PATH variable overrides the shared root only when it names an existing
		// directory; otherwise the default below applies.
		string environmentVariable = Environment.GetEnvironmentVariable(LicensePathVariable);
		if (!string.IsNullOrEmpty(environmentVariable) && System.IO.Directory.Exists(environmentVariable))
		{
			SharedRoot = environmentVariable;
		}
		if (string.IsNullOrEmpty(SharedRoot))
		{
			// On Windows NT the shared root is under common application data; elsewhere it is
			// under local application data, so there it is the same path as LocalRoot.
			SharedRoot = System.IO.Path.Combine(Environment.GetFolderPath((Environment.OSVersion.Platform != PlatformID.Win32NT) ? Environment.SpecialFolder.LocalApplicationData : Environment.SpecialFolder.CommonApplicationData), AppFolderName);
		}
		LocalRoot = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppFolderName);
	}

	/// <summary>
	/// Returns the shared copy if it exists, else the local one, else an empty string. folderName
	/// is a path relative to both roots, such as products/X.
	/// </summary>
	public static string ReadLicenseFile(string folderName, string fileName)
	{
		string text = string.Empty;
		string text2 = System.IO.Path.Combine(SharedRoot, folderName, fileName);
		string text3 = System.IO.Path.Combine(LocalRoot, folderName, fileName);
		if (System.IO.File.Exists(text2))
		{
			text = text2;
		}
		else if (System.IO.File.Exists(text3))
		{
			text = text3;
		}
		if (!string.IsNullOrEmpty(text))
		{
			// The mutex is named only by fileName, so every file with the same name shares one
			// lock. MachineIdFile and ProductDataFile are both .data and therefore share it.
			Mutex mutex = new Mutex(initiallyOwned: false, fileName);
			mutex.WaitOne(5000);
			try
			{
				return System.IO.File.ReadAllText(text);
			}
			finally
			{
				mutex.ReleaseMutex();
			}
		}
		return string.Empty;
	}

	public static bool LicenseFileExists(string folderName, string fileName)
	{
		return System.IO.File.Exists(System.IO.Path.Combine(LocalRoot, folderName, fileName)) || System.IO.File.Exists(System.IO.Path.Combine(SharedRoot, folderName, fileName));
	}

	/// <summary>
	/// A null content writes nothing; any other content is trimmed before it is saved.
	/// </summary>
	public static void WriteLicenseFile(string folderName, string fileName, string content)
	{
		if (content == null)
		{
			return;
		}
		Mutex mutex = new Mutex(initiallyOwned: false, fileName);
		// When the roots differ, the local copy is removed so that ReadLicenseFile, which prefers
		// shared but falls back to local, cannot return stale local content.
		if (LocalRoot != SharedRoot)
		{
			string path = System.IO.Path.Combine(LocalRoot, folderName, fileName);
			if (System.IO.File.Exists(path))
			{
				mutex.WaitOne(5000);
				try
				{
					System.IO.File.Delete(path);
				}
				finally
				{
					mutex.ReleaseMutex();
				}
			}
		}
		content = content.Trim();
		// Newly created directories get the access rule from RestrictDirectoryAccess; directories
		// that already exist are left as they are.
		if (!System.IO.Directory.Exists(SharedRoot))
		{
			System.IO.Directory.CreateDirectory(SharedRoot);
			RestrictDirectoryAccess(SharedRoot);
		}
		folderName = System.IO.Path.Combine(SharedRoot, folderName);
		if (!System.IO.Directory.Exists(folderName))
		{
			System.IO.Directory.CreateDirectory(folderName);
			RestrictDirectoryAccess(folderName);
		}
		mutex.WaitOne(5000);
		try
		{
			string text = System.IO.Path.Combine(folderName, fileName);
			System.IO.File.WriteAllText(text, content);
			RestrictFileAccess(text);
		}
		finally
		{
			mutex.ReleaseMutex();
		}
	}

	public static void DeleteLicenseFile(string folderName, string fileName)
	{
		string text = System.IO.Path.Combine(LocalRoot, folderName, fileName);
		string text2 = System.IO.Path.Combine(SharedRoot, folderName, fileName);
		Mutex mutex = new Mutex(initiallyOwned: false, fileName);
		if (System.IO.File.Exists(text))
		{
			mutex.WaitOne(5000);
			try
			{
				System.IO.File.Delete(text);
			}
			finally
			{
				mutex.ReleaseMutex();
			}
		}
		// When both roots resolve to the same path, the file was already deleted above, so the
		// second delete is skipped.
		if (!(text2 == text) && System.IO.File.Exists(text2))
		{
			mutex.WaitOne(5000);
			try
			{
				System.IO.File.Delete(text2);
			}
			finally
			{
				mutex.ReleaseMutex();
			}
		}
	}

	/// <summary>
	/// On Windows NT only, adds an allow rule giving the world SID full control of the file. On
	/// other platforms it does nothing.
	/// </summary>
	public static void RestrictFileAccess(string fileName)
	{
		if (Environment.OSVersion.Platform == PlatformID.Win32NT)
		{
			FileInfo fileInfo = new FileInfo(fileName);
			FileSecurity accessControl = fileInfo.GetAccessControl();
			accessControl.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, AccessControlType.Allow));
			fileInfo.SetAccessControl(accessControl);
		}
	}

	public static void RestrictDirectoryAccess(string folder)
	{
		if (Environment.OSVersion.Platform == PlatformID.Win32NT)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(folder);
			DirectorySecurity accessControl = directoryInfo.GetAccessControl();
			// Same world-SID full-control rule for a directory. It is inherited by child folders
			// and files, but only one level down because of NoPropagateInherit.
			accessControl.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
			directoryInfo.SetAccessControl(accessControl);
		}
	}

	/// <summary>
	/// Logging counts as enabled only when the shared logs folder exists and holds no .disable
	/// marker. Otherwise the result is an empty string.
	/// </summary>
	public static string GetLogsFolderIfEnabled()
	{
		string path = System.IO.Path.Combine(SharedRoot, LogsFolder);
		string path2 = System.IO.Path.Combine(path, DisableMarker);
		if (!System.IO.Directory.Exists(path) || System.IO.File.Exists(path2))
		{
			return string.Empty;
		}
		return path;
	}

	/// <summary>
	/// Creating the logs folder and removing the marker together make GetLogsFolderIfEnabled return
	/// the folder path.
	/// </summary>
	public static void EnableLogging()
	{
		string path = System.IO.Path.Combine(SharedRoot, LogsFolder);
		string path2 = System.IO.Path.Combine(path, DisableMarker);
		if (!System.IO.Directory.Exists(path))
		{
			System.IO.Directory.CreateDirectory(path);
			RestrictDirectoryAccess(path);
		}
		if (System.IO.File.Exists(path2))
		{
			System.IO.File.Delete(path2);
		}
	}

	/// <summary>
	/// Writes the empty marker only when the logs folder exists; with no folder, logging already
	/// counts as disabled.
	/// </summary>
	public static void DisableLogging()
	{
		string path = System.IO.Path.Combine(SharedRoot, LogsFolder);
		string path2 = System.IO.Path.Combine(path, DisableMarker);
		if (System.IO.Directory.Exists(path) && !System.IO.File.Exists(path2))
		{
			System.IO.File.WriteAllText(path2, string.Empty);
			RestrictFileAccess(path2);
		}
	}
}
