/*
 * Starts HE-Viewer.exe; StartFromParametersatz opens a calculation run's result report in it.
 */
using System.IO;
using Evdania.Basestructures;
using Evdania.ProgramManagement;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
	public class StarterHEViewer : StarterEvdaniaProgramm
	{
		private const string Reg = "HYSTEM-EXTRAN";
		private const string Exe = "HE-Viewer.exe";

		public StarterHEViewer()
			: base(Reg, Exe)
		{
		}
        /// <summary>
        /// Does nothing when no output file is set or when the report database derived from it does
        /// not exist; the result of Start is not checked.
        /// </summary>
        public static void StartFromParametersatz(RechenlaufBasisDO rechenlaufBasis)
        {
            if (!string.IsNullOrEmpty(rechenlaufBasis.ErgebnisAusgabedatei))
            {
                string reportFile = rechenlaufBasis.EvdaniaSystem.CreateReportDatabaseName(rechenlaufBasis.ErgebnisAusgabedatei, null);
                if(File.Exists(reportFile))
                {
                    var viewerStarter = new StarterHEViewer { FileName = reportFile };
                    viewerStarter.Start();
                }
            }
        }
	}
}
