using System;
using System.IO;
using System.Management;

namespace Evdania.VerteiltesRechnen.Core
{
    public class NetworkPath
    {
        public static string ResolveToUNC(string pPath)
        {
            //If the path is already a UNC ... simply return it
            if (pPath.StartsWith(@"\\")) return pPath;

            string strDriveRoot = ResolveToRootUNC(pPath);

            //If we have something that does not have a unc root(for example c:\) and has the same root 
            // as the string we are trying to resolve simply return that
            if (pPath.StartsWith(strDriveRoot)) return pPath;

            //Now replace the drive root (Such as "K:\") with (Such as "\\domain.com\Public") and return
            return pPath.Replace(GetDriveLetter(pPath), strDriveRoot);
        }

        private static string ResolveToRootUNC(string pPath)
        {
            ManagementObject olMo = new ManagementObject();

            //If the path is already a UNC path ... Return the root of the UNC path
            if (pPath.StartsWith(@"\\"))
            {
                return Directory.GetDirectoryRoot(pPath);
            }


            string strDriveLetter = GetDriveLetter(pPath);

            olMo.Path = new ManagementPath(string.Format("Win32_LogicalDisk='{0}'", strDriveLetter));

            uint uiDriveType = Convert.ToUInt32(olMo["DriveType"]);
            string strShareName = Convert.ToString(olMo["ProviderName"]);

            olMo = null;

            //If the DriveType is of network shared return its share name
            if (uiDriveType == 4)
            {
                return strShareName;
            }
            else
            {
                //If it is not a network share, return the logical root: Such as "C:\"
                return strDriveLetter + Path.DirectorySeparatorChar;
            }
        }

        public static bool IsNetworkDrive(string pPath)
        {
            ManagementObject olMo = new ManagementObject();

            //If the path is already a UNC path ... it is on the network
            if (pPath.StartsWith(@"\\"))
            {
                return true;
            }

            string strDriveLetter = GetDriveLetter(pPath);

            olMo.Path = new ManagementPath(string.Format("Win32_LogicalDisk='{0}'", strDriveLetter));

            uint uiDriveType = Convert.ToUInt32(olMo["DriveType"]);

            olMo = null;

            //If the DriveType is of network shared return true
            return (uiDriveType == 4);
        }


        private static string GetDriveLetter(string pPath)
        {
            if (pPath.StartsWith(@"\\"))
            {
                throw new ArgumentException("A UNC path was passed to GetDriveLetter");
            }

            return Directory.GetDirectoryRoot(pPath).Replace(Path.DirectorySeparatorChar.ToString(), "");
        }
    }
}
