/*
 * Starts HE-Simulation.exe for a Hystem, Extran or Zebev parameter set and follows the same launch
 * rules as the BelsaRix starter. From FogPro, the installed executable is version-checked;
 * otherwise the copy beside this assembly is used. GetArgs builds the command line from the model
 * database and the type of the parameter set.
 */
using System;
using System.Diagnostics;
using System.IO;
using Evdania.Basestructures;
using Evdania.ProgramManagement;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
	public class StarterHeSimulation : StarterEvdaniaProgramm
	{
		private const string Reg = "HYSTEM-EXTRAN";
		private const string Exe = "HE-Simulation.exe";

		private RechenlaufParametersatzDO _parameter;
		private RechenlaufParametersatzDO.EStartTyp _startTyp;
		private bool _fromFogPro;

		public StarterHeSimulation(RechenlaufParametersatzDO parameter, RechenlaufParametersatzDO.EStartTyp startTyp, bool fromFogPro)
			: base(Reg, Exe)
		{
			_parameter = parameter;
			_startTyp = startTyp;
			_fromFogPro = fromFogPro;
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
        /// A failed CheckStartable leaves the file name empty, so Process.Start throws and false is
        /// returned, as it is for any other start failure.
        /// </summary>
        public override bool Start()
		{
			bool bRet = false;
            Process p = new Process();

            if (_fromFogPro)
            {
                if (CheckStartable())
                {
                    p.StartInfo.FileName = PathExecutable;
                }
            }
            else
            {
                string programPath = Path.Combine(AssemblyHelper.GetAssemblyDirectory(), Exe);
                p.StartInfo.FileName = programPath;
            }

            p.StartInfo.Arguments = GetArgs();
			try
			{
				p.Start();
				bRet = true;
			}
			catch (Exception)
			{
			}
			return bRet;
		}

		/// <summary>
		/// Hystem sets give -modeldb and -hys. Extran sets give -ext, plus -hys with the linked
		/// Hystem set when the start type is HystemExtran. Zebev sets give -zeb. Any other type
		/// returns an empty string. Only the set's own name goes through PrepareStringForBatch.
		/// </summary>
		protected string GetArgs()
		{
			string args = "";
			string parameter = CmdLineHelper.PrepareStringForBatch(_parameter.Name);
			string modelPath = _parameter.EvdaniaSystem.ModelDatabaseName;

			if (_parameter is HystemParametersatzDO)
			{
				args = string.Format("-modeldb \"{0}\" -hys \"{1}\"", modelPath, parameter);
			}
			else
			{
				ExtranParametersatzDO extranParameter = _parameter as ExtranParametersatzDO;
				if (extranParameter != null)
				{
					if (_startTyp == RechenlaufParametersatzDO.EStartTyp.HystemExtran)
					{
						args = string.Format("-modeldb \"{0}\" -hys \"{1}\" -ext \"{2}\"", modelPath, extranParameter.HystemParametersatz, parameter);
					}
					else
					{
						args = string.Format("-modeldb \"{0}\" -ext \"{1}\"", modelPath, parameter);
					}
				}
				else if (_parameter is ZebevParametersatzDO)
				{
					args = string.Format("-modeldb \"{0}\" -zeb \"{1}\"", modelPath, parameter);
				}
			}
			return args;
		}
	}
}
