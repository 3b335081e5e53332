/*
 * Makes sure every existing log file of the repository's file appenders can be written by the
 * built-in Users group. For each such file it reads the access rules, both explicit and inherited,
 * as SIDs and looks for a rule that names Users and carries a Write bit. Only when none is found
 * does it add an Allow Write rule and save the changed ACL. An error on one file is logged, and
 * the loop continues with the next appender.
 */
using log4net.Appender;
using log4net.Repository.Hierarchy;
using System.Security.AccessControl;
using System.Security.Principal;
using log4net.Core;
using log4net.Layout;

namespace Evdania.VerteiltesRechnen.Core
{
    public class LogHelper
    {
        private static readonly log4net.ILog logClient = log4net.LogManager.GetLogger("VRClient");
        public static void SetFilePermissions()
        {

            foreach (FileAppender fa in
                    logClient.Logger.Repository.GetAppenders().OfType<FileAppender>())
            {
                string sFilename = fa.File;
                if (File.Exists(sFilename))
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(sFilename);

                        FileSecurity fileSecurity = fileInfo.GetAccessControl();

                        // Asking for SecurityIdentifier identities makes each rule comparable with
                        // sidUsers below.
                        var sidCollection = fileSecurity.GetAccessRules(true, true, typeof(SecurityIdentifier));
                        var sidUsers = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);


                        bool bOk = false;
                        for (int i = 0; i < sidCollection.Count; i++)
                        {
                            FileSystemAccessRule fsar = (FileSystemAccessRule)sidCollection[i];
                            // Any rule holding at least one of the bits that make up Write counts,
                            // whether it allows or denies.
                            if ((fsar.FileSystemRights & FileSystemRights.Write) != 0)
                            {
                                if (fsar.IdentityReference.Equals(sidUsers))
                                {
                                    bOk = true;
                                    break;
                                }
                            }
                        }
                        if (!bOk)
                        {
                            FileSystemAccessRule fileSystemRule = new FileSystemAccessRule(sidUsers,
                                                                                   FileSystemRights.Write,
                                                                                   AccessControlType.Allow);
                            fileSecurity.AddAccessRule(fileSystemRule);
                            // The added rule takes effect only once the modified security object
                            // is written back to the file.
                            fileInfo.SetAccessControl(fileSecurity);
                            logClient.Debug("Set LogFile permissions: " + sFilename);
                        }                        
                    }
                    catch (System.Exception ex)
                    {
                        logClient.Error(ex);
                    }
                }
            }
        }
    }
}
