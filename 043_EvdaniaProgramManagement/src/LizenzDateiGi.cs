/*
 * Sets up a Gips license file by filling the inherited key parts, program name and assistant
 * config name, derives the license file name from the version of the first Gips assembly found
 * beside the calling assembly, and places the license assistant in the startup directory.
 */
using System;
using System.IO;
using System.Reflection;
using Evdania.Basestructures;

namespace Evdania.ProgramManagement
{
    internal sealed class LizenzDateiGi : LizenzDatei
    {
        public static string ProgramName = "Gips";
        private static string LicFileTemplate = "Gips{0}{1}.lic";
        public static string LicFile
        {
            get
            {
                string paf = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
                string gipsDll = Path.Combine(paf, "Evdania.Gips.dll");
                // Candidates are tried in order; the first existing one is kept, otherwise the
                // last is used without checking.
                if (!File.Exists(gipsDll)) gipsDll = Path.Combine(paf, "Evdania.Gips_BRX.dll");
                if (!File.Exists(gipsDll)) gipsDll = Path.Combine(paf, "Evdania.Gips_NET10.dll");
                Version v = Assembly.LoadFile(Path.Combine(paf , gipsDll)).GetName().Version;
                // Major and minor are joined with no separator, so version 10.3 yields
                // "Gips103.lic".
                return String.Format(LicFileTemplate, v.Major, v.Minor);
            }
        }
        public LizenzDateiGi(string strLicFile) : base(strLicFile)
        {
            this.m_str1 = "GIPS_LICENSE_KEY_PART1_PLACEHOLDER";
            this.m_str2 = @"GIPS_LICENSE_KEY_PART2_PLACEHOLDER";
            this.m_strProgram = "Gips";
            this.m_LizenzAssiConfigFile = "gips.la.config";

        }

        public override string GetLizenzAssiPath(string strLizenzAssiName)
        {
            return Path.Combine(HelperClassBase.StartupPath, strLizenzAssiName);
        }
    }

}
