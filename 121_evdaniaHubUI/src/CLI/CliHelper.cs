/*
 * Reports whether the current Windows identity is in the built-in Administrators role.
 */
using System.Security.Principal;

namespace evdania.Hub.UI.CLI;

public static class CliHelper
{
    public static bool IsAdministrator()
    {
        using (var identity = WindowsIdentity.GetCurrent())
        {
            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
