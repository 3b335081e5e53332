/*
 * Reads identity and version details of an assembly, by default the entry assembly, from the file
 * version resource at its location, and returns each one as a string. Composite properties join
 * the numeric parts, and SpecialPath uses ProductName, ProgramName and MajorMinor to build
 * directory and file names.
 */
using System;
using System.Reflection;

namespace Evdania.Util.Core
{
    public static class ProgramInfo
    {
        /// <summary>
        /// Settable, so a host can point every lookup at another assembly; each property reads it
        /// on every access, so a change takes effect at once.
        /// </summary>
        public static System.Reflection.Assembly Assembly { get; set; }

        static ProgramInfo()
        {
            Assembly = System.Reflection.Assembly.GetEntryAssembly();
        }

        public static System.Diagnostics.FileVersionInfo FileVersion
        {
            get
            {
                // Calls GetVersionInfo again on every access; nothing is cached.
                return System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.Location);
            }
        }

        public static string CompanyName
        {
            get
            {
                // Formatting with {0} turns a null value into an empty string, so these properties
                // return an empty string instead of null.
                return String.Format("{0}", FileVersion.CompanyName);
            }
        }

        public static string ProgramName
        {
            get
            {
                return String.Format("{0}", System.IO.Path.GetFileNameWithoutExtension(Assembly.Location));
            }
        }

        public static string ProductName
        {
            get
            {
                return String.Format("{0}", FileVersion.ProductName);
            }
        }

        public static string Major
        {
            get
            {
                return String.Format("{0}", FileVersion.FileMajorPart);
            }
        }

        public static string Minor
        {
            get
            {
                return String.Format("{0}", FileVersion.FileMinorPart);
            }
        }

        public static string Patch
        {
            get
            {
                // Patch is the third version field (build part) and Build the fourth (private
                // part).
                return String.Format("{0}", FileVersion.FileBuildPart);
            }
        }

        public static string Build
        {
            get
            {
                return String.Format("{0}", FileVersion.FilePrivatePart);
            }
        }

        public static string MajorMinor
        {
            get
            {
                return String.Format("{0}.{1}", Major, Minor);
            }
        }

        public static string MajorMinorPatch
        {
            get
            {
                return String.Format("{0}.{1}.{2}", Major, Minor, Patch);
            }
        }
    }
}
