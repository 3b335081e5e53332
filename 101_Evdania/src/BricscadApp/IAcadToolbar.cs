/*
 * Declares the COM interface for one CAD toolbar: indexed access to its items, enumeration over
 * them, name, visibility, docking, and adding buttons or separators. The declaration order and the
 * placeholder gap methods fix the vtable slot of each member, so early-bound calls reach the
 * matching native entry. The DispIds serve late-bound callers. WorkspaceToolbarExtension casts
 * toolbars to this interface so it can add buttons and can enumerate the items with foreach.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;

using System.Collections;

/**************************************************************************/
/*                  BRICSCAD API Interface Definitions                    */
/**************************************************************************/
namespace BricscadApp {
    /// <summary>
    /// With ComImport and this Guid, the runtime never implements the type itself. Instances are
    /// COM objects obtained from the CAD application and cast to this interface.
    /// </summary>
    [ComImport]
    [Guid("618F1FE3-4CF9-41D4-A070-387C8560D4EC")]
    [DefaultMember("Item")]
    public interface IAcadToolbar : IEnumerable {

        /// <summary>
        /// DispId 0 marks Item as the default value member. Index is marshalled as a VARIANT, so
        /// any boxed value can be passed, and the native side interprets it.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcadToolbarItem Item(
            [MarshalAs(UnmanagedType.Struct), In] Object Index);

        /// <summary>
        /// DispId -4 is the standard enumerator id. The custom marshaler wraps the returned
        /// IEnumVARIANT as a .NET IEnumerator, which is what lets foreach over a toolbar yield
        /// AcadToolbarItem objects.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie="", MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator /* IEnumVARIANT */ GetEnumerator();

        /// <summary>
        /// Reserves native vtable slots that this interface does not expose. Removing it or
        /// changing its count would shift every later member onto the wrong native function.
        /// </summary>
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _VtblGap1_3();

        [DispId(1610743813)]
        string Name {
	        [DispId(1610743813)]
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        [return: MarshalAs(UnmanagedType.BStr)]
	        get;
	        [DispId(1610743813)]
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        [param: In]
	        [param: MarshalAs(UnmanagedType.BStr)]
	        set;
        }

        [DispId(1610743815)]
        bool Visible {
	        [DispId(1610743815)]
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        get;
	        [DispId(1610743815)]
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	        [param: In]
	        set;
        }

        /// <summary>
        /// A second slot placeholder. Every member declared after it depends on this count matching
        /// the native layout.
        /// </summary>
        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _VtblGap2_12(); // 12

        /// <summary>
        /// Index is the insertion position. AddExtensions passes a running counter, so the buttons
        /// follow the existing items. FlyoutButton is optional, and every call shown omits it.
        /// </summary>
        [DispId(1610743829)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcadToolbarItem AddToolbarButton(
            [MarshalAs(UnmanagedType.Struct), In] Object Index,
            [MarshalAs(UnmanagedType.BStr), In] string Name,
            [MarshalAs(UnmanagedType.BStr), In] string HelpString,
            [MarshalAs(UnmanagedType.BStr), In] string Macro,
            [MarshalAs(UnmanagedType.Struct), In, Optional] Object FlyoutButton);

        [DispId(1610743830)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AcadToolbarItem AddSeparator(
            [MarshalAs(UnmanagedType.Struct), In] Object Index);

        /// <summary>
        /// Side takes an AcToolbarDockStatus value. AddExtensions always docks the GIPS toolbar at
        /// the top.
        /// </summary>
        [DispId(1610743831)]
	    [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Dock(
            [In] BricscadDb.AcToolbarDockStatus Side);

        [PreserveSig]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void _VtblGap3_2(); // 2

        /// <summary>
        /// Only a getter is declared, so the tag cannot be changed through this interface.
        /// WorkspaceToolbarExtension matches toolbars by it and checks dictionary keys against it.
        /// </summary>
        [DispId(1610743834)]
        string TagString {
	        [DispId(1610743834)]
            [return: MarshalAs(UnmanagedType.BStr)]
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
	        get;
        }
    }
}
