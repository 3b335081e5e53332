/*
 * Starts the BelsaRix program for an Extran2DParametersatzDO and passes the model database and the
 * prepared parameter set name on the command line. When launched from FogPro, the executable comes
 * from the base starter's installation and version checks. Otherwise the copy beside this assembly
 * is used with no checks. A successful start is reported to EditorManager's BelsaRix custom
 * actions, if any, with the process id and the result name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Versioning;
using System.Threading;
using Evdania.Basestructures;
using Evdania.ProgramManagement;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;

namespace Evdania.HE_Editor.Core
{
	class StarterBelsaRix : StarterEvdaniaProgramm
	{
		private const string Reg = "HYSTEM-EXTRAN";
		private const string Exe = "BelsaRix.exe";

		private readonly string _modelPath;
		private readonly string _parameterName;
		private readonly string _resultName;
		private bool _fromFogPro;

		public StarterBelsaRix(Extran2DParametersatzDO parameters, bool fromFogPro)
			: base(Reg, Exe)
		{
			_parameterName = parameters.Name;
			_modelPath = parameters.EvdaniaSystem.ModelDatabaseName;
			_resultName = parameters.ResultName;
			_fromFogPro = fromFogPro;
		}

		/// <summary>
		/// The parameter name is passed through PrepareStringForBatch before it is quoted; any UI
		/// language other than German appends --lang en.
		/// </summary>
		private string GetArgs()
		{
			string parameter = CmdLineHelper.PrepareStringForBatch(_parameterName);
			string args = $"--modelDbPath \"{_modelPath}\" --param \"{parameter}\"";

			if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() != "de")
			{
				args += " --lang en";
			}
			return args;
		}
        public override bool CheckStartable()
        {
            if (_fromFogPro)
                return base.CheckStartable();
            else
                return true;
        }

        protected override string GetCompatibleVersion()
        {
            if (!_fromFogPro)
                return base.GetCompatibleVersion();
            else
                return base.GetCompatibleVersionOrHighestInstalledVersion();
        }
        /// <summary>
        /// If CheckStartable fails, the file name stays empty, so p.Start throws and the method
        /// returns false; any exception during the start also yields false.
        /// </summary>
        public override bool Start()
		{
			bool bRet = false;
            System.Diagnostics.Process p = new Process();

            if (_fromFogPro)
            {
                if (CheckStartable())
                {
                    p.StartInfo.FileName = PathExecutable;
                }
            }
            else
            {
                string programPath = System.IO.Path.Combine(AssemblyHelper.GetAssemblyDirectory(), Exe);
                p.StartInfo.FileName = programPath;
            }


            p.StartInfo.Arguments = GetArgs();
			try
			{
				p.Start();
                if (EditorManager.Manager.BelsaRixCustomActions != null)
                    EditorManager.Manager.BelsaRixCustomActions.OnProcessStarted(p.Id, _resultName);
				bRet = true;
			}
			catch (Exception)
			{
			}
			return bRet;
		}
	}
}
