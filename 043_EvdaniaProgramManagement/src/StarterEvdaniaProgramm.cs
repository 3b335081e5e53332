/*
 * Launches an installed program found through the local-machine registry. The program's key under
 * the company key holds one subkey per Major.Minor version, and that subkey's Directory value plus
 * ExeName gives the executable. CheckStartable looks this up for the version GetCompatibleVersion
 * returns, which defaults to this assembly's Major.Minor. PathExecutable repeats the lookup on
 * every read and returns null when it fails. Start needs an existing FileName and passes it quoted
 * to StartWithArguments, which starts the process without waiting and records its id.
 */
using Evdania.ProgramManagement;
using Evdania.Basestructures;
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using MSResources = Evdania.ProgramManagement.Properties.Resources;
using System.Reflection;
using System.Linq;

namespace Evdania.ProgramManagement
{
    /// <summary>
    /// Subclasses adjust the version lookup and the file check by overriding GetCompatibleVersion
    /// and CheckFileName.
    /// </summary>
    public abstract class StarterEvdaniaProgramm
    {
        protected String RegProgramName { get; set; }
        protected string RegEvdaniaGmbH = $@"SOFTWARE\Evdania GmbH";
        protected string RegDirectory = "Directory";
        protected string ExeName { get; }
        private string pathExecutable;

        public int ProcessId { get; private set; }


        public StarterEvdaniaProgramm(String regProgramName, String exeName)
        {
            RegProgramName = regProgramName;
            ExeName = exeName;
        }


        /// <summary>
        /// Re-reads the registry on each access; nothing is cached.
        /// </summary>
        public bool IsStartable => CheckStartable();
        public String FileName { get; set; }
        public bool CanOpened => CheckFileName();

        public String CompatibleVersion => GetCompatibleVersion();

        /// <summary>
        /// Reading this runs CheckStartable again, which refreshes the stored path before it is
        /// returned.
        /// </summary>
        protected String PathExecutable => IsStartable ? pathExecutable : null;

        /// <summary>
        /// FileName must be set, since a null name makes the FileInfo constructor throw.
        /// </summary>
        protected virtual bool CheckFileName()
        {
            var fileInfo = new FileInfo(FileName);
            if (!fileInfo.Exists) return false;
            return true;
        }

        protected virtual String GetCompatibleVersion()
        {
            var version = GetAssemblyVersion();
            return GetStringFromVersion(version);
        }

        /// <summary>
        /// True only when HKLM\SOFTWARE\Evdania GmbH\program\Major.Minor has a Directory value and
        /// Directory plus ExeName exists. Any registry error yields false.
        /// </summary>
        public virtual bool CheckStartable()
        {
            var result = false;
            try
            {
                String compatibleVersion = GetCompatibleVersion();
                using var programKey = Registry.LocalMachine.OpenSubKey(RegEvdaniaGmbH);
                var programNames = programKey.GetSubKeyNames();
                if (programNames.Contains(RegProgramName))
                {
                    using var versionKey = Registry.LocalMachine.OpenSubKey($@"{RegEvdaniaGmbH}\{RegProgramName}\{compatibleVersion}");
                    if (versionKey is { })
                    {
                        // Directory and ExeName are joined without a separator, so the Directory
                        // value has to end with a backslash for the path to point inside that
                        // folder.
                        pathExecutable = versionKey.GetValue(RegDirectory)?.ToString() + ExeName;
                        if (
                            !String.IsNullOrEmpty(pathExecutable) &&
                            new FileInfo(pathExecutable).Exists) result = true;  
                        versionKey.Close();
                    }
                }
            }
            catch (Exception) { }
            return result;
        }

        /// <summary>
        /// Picks the newer of this assembly's version and the highest installed one. Assembly 9.1
        /// with 9.0 and 9.3 installed yields 9.3. With none installed, Max returns null and the
        /// assembly version is kept.
        /// </summary>
        protected String GetCompatibleVersionOrHighestInstalledVersion()
        {
            var version = GetAssemblyVersion();

            var installedVersions = GetInstalledVersions();
            Version highestVersion = installedVersions.Max();
            if (highestVersion != null)
                if (highestVersion > version)
                {
                    version = highestVersion;
                }

            return GetStringFromVersion(version);
        }

        private List<Version> GetInstalledVersions()
        {
            List<Version> result = new List<Version>();

            // Reads the 64-bit registry view explicitly, whereas CheckStartable uses the default
            // view.
            RegistryKey environmentRoot = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);  // 64Bit
            using RegistryKey programKey = environmentRoot.OpenSubKey(RegEvdaniaGmbH + @"\" + RegProgramName);
            if (programKey != null)
            {
                string[] versions = programKey.GetSubKeyNames();

                foreach (var item in versions)
                {
                    // Each subkey name must parse as a Version; a name such as abc throws out of
                    // this method.
                    Version param = new Version(item);
                    result.Add(param);
                }
            }

            return result;
        }

        private Version GetAssemblyVersion()
        {
            Version vSpecified = Assembly.GetAssembly(GetType()).GetName().Version;
            return vSpecified;
        }

        private string GetStringFromVersion(Version version)
        {
            return string.Format("{0}.{1}", version.Major, version.Minor);
        }

        public virtual bool StartWithArguments( string arguments)
        {
            if (!IsStartable) return false;
            var result = false;

            var process = new System.Diagnostics.Process();
            process.StartInfo.FileName = PathExecutable;
            process.StartInfo.Arguments = arguments;

            try
            {
                process.Start();
                // ProcessId is updated only after a successful start; a failed start leaves the
                // previous id.
                ProcessId = process.Id;
                result = true;
            }
            catch (Exception) { }

            return result;
        }



        public virtual bool Start()
        {
            if (!CanOpened) return false;
            return StartWithArguments($@"""{FileName}""");
        }
    }
}
