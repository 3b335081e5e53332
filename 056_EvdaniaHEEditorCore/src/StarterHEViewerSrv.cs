/*
 * Starts HE-ViewerSrv.exe and passes Port in quotes as the only argument when it is set, or no
 * arguments otherwise.
 */
using Evdania.Basestructures;
using Evdania.ProgramManagement;

namespace Evdania.HE_Editor.Core
{
	public class StarterHEViewerSrv : StarterEvdaniaProgramm
	{
		private const string Reg = "HYSTEM-EXTRAN";
		private const string Exe = "HE-ViewerSrv.exe";

		public string Port { get; set; }

		public StarterHEViewerSrv()
			: base(Reg, Exe)
		{
		}

		public override bool Start()
		{
			bool bRet = false;
			if (!string.IsNullOrEmpty(Port))
			{
				bRet = StartWithArguments("\"" + Port + "\"");
			}
			else
			{
				bRet = StartWithArguments(null);
			}
			return bRet;
		}
	}
}
