/*
 * Starts the licence assistant executable registered under this class's program name and waits for
 * it. It passes the licence file's key, the config file and the current language. The version
 * subkey comes from the licence file's VersionFogPro rather than the assembly. No file argument is
 * needed, so CanOpened is always true.
 */
using Evdania.ProgramManagement;
using System;
using System.IO;
using Evdania.Basestructures;
using System.Runtime.CompilerServices;

namespace Evdania.ProgramManagement
{
    public class StarterLizenzAssistent : StarterEvdaniaProgramm
    {
        const String regProgramName = "FOG Pro";
        const String exeName = "FenbeFen.exe";
        LizenzDateiFogPro m_LicFile = null;

        public StarterLizenzAssistent(LizenzDateiFogPro lizenzDateiFogPro) : base(regProgramName, exeName)
        {
            m_LicFile = lizenzDateiFogPro;
        }

        string GetArgs(string path)
        {
            // The config file path is resolved against the assistant's folder. The key and config
            // path are quoted; the language is not.
            return $@"""{m_LicFile.PKey}"" ""{Path.Combine(path, m_LicFile.LizenzAssiConfigFile)}"" {HelperClassBase.CurrentLanguage}";
        }

        protected override bool CheckFileName()
        {
            return true;
        }

        /// <summary>
        /// Uses the licence file's VersionFogPro Major.Minor, e.g. 4.1, so m_LicFile must be
        /// non-null whenever IsStartable is read.
        /// </summary>
        protected override String GetCompatibleVersion()
        {
            return $@"{m_LicFile.VersionFogPro.Major}.{m_LicFile.VersionFogPro.Minor}";
        }

        /// <summary>
        /// Waits for the assistant but reports only whether it started, not its exit code.
        /// </summary>
        public override bool Start()
        {
            if (
                !IsStartable ||
                !CanOpened) return false;
            bool result = false;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = PathExecutable;
            process.StartInfo.Arguments = GetArgs(Path.GetDirectoryName(PathExecutable));
            try
            {
                process.Start();
                process.WaitForExit();
                result = true;
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// Returns -1 when the assistant is not registered or fails to start; otherwise its exit
        /// code after waiting. LizenzManager treats only 0 as success.
        /// </summary>
        public int StartWithReturnValue()
        {
            if (
                !IsStartable ||
                !CanOpened) return -1;

            int iReturnValue = -1;

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = PathExecutable;
            process.StartInfo.Arguments = GetArgs(Path.GetDirectoryName(PathExecutable));
            try
            {
                process.Start();
                process.WaitForExit();
                iReturnValue = process.ExitCode;
            }
            catch (Exception) { }

            return iReturnValue;
        }
    }
}
