using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Evdania.HE_Editor.Core.Properties;
using Microsoft.Win32;

namespace Evdania.HE_Editor.Core {
	/// <summary>
	/// Aufrufer für die Hub-Komponente, die Serveranfragen absetzen kann.
	/// <br/> Im Falle einer installierten Programm-Applikation werden ihre Registry Werte geliefert. In diesem
	/// Fall sollten Sie nur noch die Version anpassen.
	/// </summary>
	public class EvdaniaHub {
		private static readonly string RegEvdaniaHub = "evdania-Hub";
		private static readonly string RegEvdaniaGmbH = @"SOFTWARE\Evdania GmbH";
		private static readonly string RegValueName = @"Directory";
		private static readonly string ExeName = @"evdania.Hub.UI.exe";
		private static readonly string _programm = "HYSTEM-EXTRAN";
		private static readonly System.Version _version = Assembly.GetAssembly(typeof(EvdaniaHub)).GetName().Version;

		/// <summary> Enthält den Aufruf (Pfad und Argumente) und ggf. dessen Ergebnis </summary>
		public string Call { get; private set; }

		/// <summary>
		/// Sendet eine Serveranfrage nach einem Update.
		///  <br/>
		/// ExitCodes: <br/>
		/// - [00] Operation successful, no updates available <br/>
		/// - [01] Operation successful, service updates available <br/>
		/// - [02] Operation successful, functional updates available <br/>
		/// - [03] Operation successful, service updates and functional updates available <br/>
		/// - [10] Operation not successful, check call from error log <br/>
		/// - [20] Operation not successful, no response from update service <br/>
		/// - [30] Failed to initialize from argument, internal update - error <br/>
		/// </summary>
		/// <param name="force"> Erzwingt die Suche. Immer aus Einstellungen lesen. </param>
		/// <param name="waitForResult"> Wartet, im Falle dass die Anfrage fehlschlägt, bis die Applikation beendet wird
		/// und die Ausgabe und der ExitCode gesetzt ist. Daher ist die Rückgabe nur 'HasntWaitingForResult' </param>
		/// <returns>Wertebereich<br/>
		/// - HasntWaitingForResult = -1, steht hier nur für einen erfolgreichen Start der Applikation <br/>
		/// - NotInstalled = 99 <br/>
		/// </returns>
		public EvdaniaHub_SearchUpdateCliExitCodes CheckForUpdates(bool force = false, bool waitForResult = false)
		{
			var exitCode = EvdaniaHub_SearchUpdateCliExitCodes.HasntWaitingForResult;

			System.Diagnostics.Process process = new();
			process.StartInfo.FileName = FileName;

			if (string.IsNullOrEmpty(process.StartInfo.FileName))
				return EvdaniaHub_SearchUpdateCliExitCodes.NotInstalled;

			FileInfo file = new(process.StartInfo.FileName);
			if (!file.Exists)
				return EvdaniaHub_SearchUpdateCliExitCodes.NotInstalled;

			// The property can be set to null by a caller, so the assembly version is used as the
			// fallback, and the same applies to the program name below.
			System.Version version = Version ?? _version;
			string searchVersion = $"{version.Major}.{version.Minor}.{version.Build}";
			var argumentList = new System.Collections.Generic.List<string> { "search", Programm ?? _programm, "--version", searchVersion };
			if (force)
				argumentList.Add("--force");
			// .NET Framework's start info takes one argument string: arguments with blanks are quoted.
			process.StartInfo.Arguments = string.Join(" ", argumentList.Select(a => a.Contains(" ") ? "\"" + a + "\"" : a));
			// The call text is built before starting so it is available for logging even when the
			// start throws.
			Call = process.StartInfo.FileName + " " + process.StartInfo.Arguments;

			try
			{
				process.Start();

				// Without waiting, the result stays HasntWaitingForResult, which only means the
				// tool was started and says nothing about updates.
				if (waitForResult)
				{
					// Process hat einen Aussagekräftigen ExitCode bzw. die Applikation muss beendet sein
					exitCode = EvdaniaHub_SearchUpdateCliExitCodes.UnknownError;
					process.WaitForExit();
					// The exit code is cast directly, so a code outside the listed values gives an
					// undefined enum value that Message maps to an empty string.
					exitCode = (EvdaniaHub_SearchUpdateCliExitCodes)process.ExitCode;
					Call = Call + " returns " + process.ExitCode.ToString() + " " + Message(exitCode);
				}
			}
			catch (Exception)
			{
				// Fehler: Aufruf fehlgeschlagen, keine Zugriff möglich, Aufruf wird nicht ausgeführt, etc.
			}

			// A failed start keeps HasntWaitingForResult, so the caller cannot tell it apart from
			// a successful start without waiting.
			return exitCode;
		}

		/// <summary> Ermittelt den Pfad für die Suchapplikation. </summary>
		private string FileName
		{
			get
			{
				string fullFileName = "";
				try
				{
					// The null-forgiving operator hides nothing here: a missing company key throws
					// inside the try and leaves the path empty, which the caller reports as
					// NotInstalled.
					if (Registry.LocalMachine.OpenSubKey(RegEvdaniaGmbH)!.GetSubKeyNames().Contains(RegEvdaniaHub))
					{
						RegistryKey key = Registry.LocalMachine.OpenSubKey($@"{RegEvdaniaGmbH}\{RegEvdaniaHub}");
						// The directory value is joined to the file name with no separator, so the
						// stored directory has to end with a backslash for the path to resolve.
						fullFileName = $"{key.GetValue(RegValueName)}{ExeName}";
						key.Close();
					}
				}
				catch (Exception)
				{
					// Fehler beim Zugriff auf die Datei, wird nicht ausgeführt, etc. 
				}

				return fullFileName;
			}
		}

		/// <summary> Gibt die Beschreibung des 'ExitCodes' der surveillance-cli als Rückgabe zurück. </summary>
		/// <param name="exitCode"> Rückgabewert des ExitCodes in Form eines Enums der surveillance-cli </param>
		/// <returns>Wertebereich: In jedem Fall vorhanden, ansonsten String.Empty</returns>
		public string Message(EvdaniaHub_SearchUpdateCliExitCodes exitCode)
		{
			switch (exitCode)
			{
				case EvdaniaHub_SearchUpdateCliExitCodes.Success:
					return Resources.EvdaniaHub_Success;
				case EvdaniaHub_SearchUpdateCliExitCodes.UpdateSearchFailed:
					return Resources.EvdaniaHub_UpdateSearchFaild;
				case EvdaniaHub_SearchUpdateCliExitCodes.UnknownError:
					return string.Empty;
				case EvdaniaHub_SearchUpdateCliExitCodes.ServiceUpdateAvailable:
					return Resources.EvdaniaHub_ServiceUpdateAvailable;
				case EvdaniaHub_SearchUpdateCliExitCodes.FunctionalUpdateAvailable:
					return Resources.EvdaniaHub_FunctionalUpdateAvailable;
				case EvdaniaHub_SearchUpdateCliExitCodes.ServiceAndFunctionalUpdatesAvailable:
					return Resources.EvdaniaHub_ServiceAndFunctionalUpdatesAvailable;
				case EvdaniaHub_SearchUpdateCliExitCodes.NotInstalled:
					return Resources.EvdaniaHub_NotInstalled;
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Name des Programms unter Programm für abzufragende Sicherheitsupdates
		/// </summary>
		public string Programm { get; set; } = _programm;

		/// <summary>
		/// Version des Programms unter Programm für die die das Sicherheitsupdates abgefragt wird.
		/// </summary>
		public System.Version Version { get; set; } = _version;
	}
}
