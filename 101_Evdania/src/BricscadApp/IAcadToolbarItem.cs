/*
 * COM interop view of a toolbar item in the host CAD application. It lets managed code read and
 * set the item's name and help text, and assign its small and large icons by name. Each member is
 * reached through its dispatch ID, and strings cross the boundary as BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace BricscadApp // BricscadApp // AutoCAD/BricsCad/IntelliCAD
{
    /// <summary>
    /// ComImport binds calls to the COM interface with this Guid, so the Guid must match the one
    /// the host exposes.
    /// </summary>
    [ComImport, CompilerGenerated, Guid("EBCED992-0BB7-4165-B4D6-44261F377565"), TypeIdentifier]
    public interface IAcadToolbarItem
    {
        // Properties
        [DispId(1610743810)]
        string Name { [DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1610743810), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1610743819)]
        string HelpString { [DispId(1610743819), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1610743819), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        // Methods
        [DispId(1610743822)]
        void SetBitmaps([In, MarshalAs(UnmanagedType.BStr)] string SmallIconName, [In, MarshalAs(UnmanagedType.BStr)] string LargeIconName);
    }
}
