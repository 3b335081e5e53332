/*
 * Holds a component name and a viewer description as constants, hidden from editor listings and
 * property browsers.
 */
using System.ComponentModel;

[EditorBrowsable(EditorBrowsableState.Never)]
[Browsable(false)]
internal static class ViewerInfo
{
    public const string ComponentName = "C1.Win.Preview";
    public const string ViewerDescription = "Document Viewer for .NET";
}
