/*
 * Imports a SWMM file through ExtranIOManager and then opens the import log in Notepad.
 */
using System.Diagnostics;
using System.IO;
using Evdania.Extran.Data.ExtranIO;

namespace Evdania.HE_Editor.Core
{
	public class SwmmImport
	{
		private string fileName;
		private ExtranIOManager manager;

		public SwmmImport(ExtranIOManager extranIOManager, string fileName)
		{
			this.manager = extranIOManager;
			this.fileName = fileName;
		}
	
		public void Import()
		{

			bool reroute = false;	
			this.manager.Import.SWMMDatei(this.fileName, "", true, reroute);

			// The log is expected at the input path plus .log, for example net.inp.log for
			// net.inp; Notepad starts only if that file exists.
			string logFileName = this.fileName + ".log";
			FileInfo info = new FileInfo(logFileName);

			ProcessStartInfo startInfo = new ProcessStartInfo();
			startInfo.FileName = @"C:\Windows\System32\notepad.exe"; // Ausnahme: Importlogdatei wird mit Notepad geöffnet 
			startInfo.Arguments = "\"" + logFileName + "\"";
			if (info.Exists)
				System.Diagnostics.Process.Start(startInfo);
		} 
	}
}
