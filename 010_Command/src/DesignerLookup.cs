/*
 * Finds the design-time designer of a C1DockingTab, cast to the requested type, through the
 * designer host service of the tab's site.
 */
using System.Windows.Forms.Design;

internal static class DesignerLookup
{
    public static TDesigner GetDesigner<TDesigner>(this C1.Win.Command.C1DockingTab tab) where TDesigner : class
    {
        System.ComponentModel.Design.IDesignerHost host = (System.ComponentModel.Design.IDesignerHost)tab.Site.GetService(typeof(System.ComponentModel.Design.IDesignerHost));
        // Gives null while there is no host or it is still loading, and the cast also gives null
        // on a type mismatch.
        if (host == null || host.Loading)
            return default;
        return (host.GetDesigner(tab) as TDesigner);
    }
}
