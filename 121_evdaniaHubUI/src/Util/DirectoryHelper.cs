using System.Security.AccessControl;
using System.Security.Principal;

namespace evdania.Hub.UI.Util;

/// <summary>
/// The hub's cache folder is shared by all users: these helpers give the users group full access
/// to a folder and check that they have it.
/// </summary>
public static class DirectoryHelper
{
    private static readonly SecurityIdentifier Users = new(WellKnownSidType.BuiltinUsersSid, null);

    public static void SetDirectoryAccessRights(string path)
    {
        var directory = Directory.CreateDirectory(path);
        var security = directory.GetAccessControl();
        security.AddAccessRule(new FileSystemAccessRule(Users, FileSystemRights.FullControl,
            InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None,
            AccessControlType.Allow));
        directory.SetAccessControl(security);
    }

    public static bool CheckAccessRights(string path)
    {
        if (!Directory.Exists(path))
            return false;
        var rules = new DirectoryInfo(path).GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
        return rules.OfType<FileSystemAccessRule>().Any(rule => rule.IdentityReference == Users
            && rule.AccessControlType == AccessControlType.Allow
            && (rule.FileSystemRights & FileSystemRights.FullControl) == FileSystemRights.FullControl);
    }
}
