/*
 * Loads the nine embedded sidebar images, pages, outline and search each in 16, 32 and 64
 * variants, once, the first time the class is used.
 */
using System.Drawing;

// encapsulates resources: images
internal static class SideBarIcons
{
    /// <summary>
    /// Each field is assigned only in the static constructor and stays null if no matching resource
    /// is found.
    /// </summary>
    internal static readonly Image PagesIcon16;
    internal static readonly Image OutlineIcon16;
    internal static readonly Image SearchIcon16;
    internal static readonly Image PagesIcon32;
    internal static readonly Image OutlineIcon32;
    internal static readonly Image SearchIcon32;
    internal static readonly Image PagesIcon64;
    internal static readonly Image OutlineIcon64;
    internal static readonly Image SearchIcon64;

    /// <summary>
    /// Scans every manifest resource name in this assembly and matches by suffix, so the namespace
    /// prefix does not matter. Each variant size has its own if/else chain. If two resources end
    /// with the same suffix, the later one in the list wins.
    /// </summary>
    static SideBarIcons()
    {
        var assembly = System.Reflection.Assembly.GetExecutingAssembly();
        var res = assembly.GetManifestResourceNames();
        foreach (var resourceName in res)
        {
            if (resourceName.EndsWith("Resources.SideBarPages.16.png"))
            {
                PagesIcon16 = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            } 
            else if (resourceName.EndsWith("Resources.SideBarOutline.16.png"))
            {
                OutlineIcon16 = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            }
            else if (resourceName.EndsWith("Resources.SideBarSearch.16.png"))
            {
                SearchIcon16 = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            }
            if (resourceName.EndsWith("Resources.SideBarPages.32.png"))
            {
                PagesIcon32 = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            }
            else if (resourceName.EndsWith("Resources.SideBarOutline.32.png"))
            {
                OutlineIcon32 = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            }
            else if (resourceName.EndsWith("Resources.SideBarSearch.32.png"))
            {
                SearchIcon32 = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            }
            if (resourceName.EndsWith("Resources.SideBarPages.64.png"))
            {
                PagesIcon64 = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            }
            else if (resourceName.EndsWith("Resources.SideBarOutline.64.png"))
            {
                OutlineIcon64 = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            }
            else if (resourceName.EndsWith("Resources.SideBarSearch.64.png"))
            {
                SearchIcon64 = new Bitmap(assembly.GetManifestResourceStream(resourceName));
            }
        }
    }
}
