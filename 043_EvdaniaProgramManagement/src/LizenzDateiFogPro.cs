using System;
using System.IO;
using System.Reflection;
using Evdania.Basestructures;

namespace Evdania.ProgramManagement
{
    /// <summary>
    /// Lizenzdatei Klasse für FogPro mit FOG Lizenz
    /// </summary>
    public sealed class LizenzDateiFogPro : LizenzDatei
    {
        /// <summary>
        /// Version des FogPro Modules
        /// </summary>
        private Version _versionFogPro = null;
        /// <summary>
        /// Version des FogPro Modules wird ermittelt
        /// </summary>
        public static Version VersionFogModule {
            get {
                // The DLL is looked up next to the calling assembly, not the executing one. A
                // missing file makes GetAssemblyName throw.
                return AssemblyName.GetAssemblyName(Path.Combine(Path.GetDirectoryName(Assembly.GetCallingAssembly().Location), FOGMODULE)).Version;
            }
        }
        /// <summary>
        /// string der an die Lizenzdatei angehangen wird di Lizenz getestet 
        /// </summary>
        public static string  ProgramName = "FOG Pro";
        /// <summary>
        /// string zum überprüfen der Lizenzdatei
        /// </summary>
        public static string LicFileTemplate = "FogPro{0}{1}.lic";
        /// <summary>
        /// string des LizenzDateiName 
        /// </summary>
        public static string LicFile {
            get {
                Version v = VersionFogModule;
                // FogPro10.3.lic
                return String.Format(LicFileTemplate, v.Major, v.Minor);
            }
        }
        private static string FOGMODULE = "FogProModule.dll";

        /// <summary>
        /// Konstruktor für den LizenzDateiTyp LizenzDateiFogPro
        /// In diesem WErk werden benötigte variable für die Lizenzverwaltung instanziert
        /// </summary>
        /// <param name="strLicFile">Pfad zu der Lizenzdatei</param>

        public LizenzDateiFogPro(string strLicFile)
            : base(strLicFile)
        {
            string str1 = @"FOGPRO_LICENSE_KEY_PART1_PLACEHOLDER";
            string str2 = "FOGPRO_LICENSE_KEY_PART2_PLACEHOLDER";
            
            // The module version is read once, when the object is built; a missing
            // FogProModule.dll makes the constructor throw.
            this._versionFogPro = VersionFogModule;
            this.m_str1 = str1;
            this.m_str2 = str2;
            this.m_strProgram = "FogPro";
            this.m_LizenzAssiConfigFile = "fogpro.la.config";
        }
        /// <summary>
        /// Accessor für die Version des angezeigten Programmes / der Lizenzdatei
        /// </summary>
        public Version VersionFogPro
        {
            get
            {
                return this._versionFogPro;
            }
        }
        /// <summary>
        /// Pfad zum Lizenzassistenten, für FogPro nicht unterstützt
        /// </summary>
        public override string GetLizenzAssiPath(string strLizenzAssiName)
        {
            // Callers must not ask this subclass for the assistant path; it always throws.
            throw new NotSupportedException();
        }
    }
}
