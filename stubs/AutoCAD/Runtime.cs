// Plain stand-in for the AutoCAD host's runtime types (Autodesk.AutoCAD.Runtime, Colors, Internal,
// Windows.Data), written for this project's code: only the members it calls. AutoCAD itself is
// not rebuilt.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>Implemented by a plug-in; the host calls Initialize when it loads the assembly.</summary>
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    /// <summary>The host's system objects; the stand-in's host runs in the process's UI language.</summary>
    public static class SystemObjects
    {
        public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
    }

    public class DynamicLinker
    {
        /// <summary>The language id of the host product: the UI culture's.</summary>
        public int ProductLcid => System.Globalization.CultureInfo.CurrentUICulture.LCID;
    }

    [Flags]
    public enum CommandFlags { Modal = 0, UsePickSet = 2, Redraw = 4, Interruptible = 0x100000, Session = 0x200000 }

    /// <summary>Marks a method as a command the user types by name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public CommandMethodAttribute(string globalName, CommandFlags flags) { GlobalName = globalName; Flags = flags; }
        /// <summary>The full form the GIPS plug-in (118/119) uses: group, name, localized name id, flags, context menu
        /// type, help file and topic.</summary>
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags,
            Type contextMenuExtensionType, string helpFileName, string helpTopic)
        {
            GroupName = groupName; GlobalName = globalName; LocalizedNameId = localizedNameId; Flags = flags;
            ContextMenuExtensionType = contextMenuExtensionType; HelpFileName = helpFileName; HelpTopic = helpTopic;
        }
        public string GroupName { get; }
        public string GlobalName { get; }
        public string LocalizedNameId { get; }
        public CommandFlags Flags { get; }
        public Type ContextMenuExtensionType { get; }
        public string HelpFileName { get; }
        public string HelpTopic { get; }
    }

    /// <summary>Marks a method as a function AutoLISP calls by name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class LispFunctionAttribute : Attribute
    {
        public LispFunctionAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }

    public enum LispDataType { None = 5000, Double = 5001, Int16 = 5003, Text = 5005, Int32 = 5010, Nil = 5019 }
}

namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod { ByLayer = 192, ByBlock = 193, ByColor = 194, ByAci = 195, None = 200 }

    /// <summary>A colour by index (ACI) or by true colour (RGB).</summary>
    public partial class Color
    {
        private Color(ColorMethod method, short index) { ColorMethod = method; ColorIndex = index; }
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
        private System.Drawing.Color rgb;
        public bool IsByAci => ColorMethod == ColorMethod.ByAci;
        public bool IsByColor => ColorMethod == ColorMethod.ByColor;
        /// <summary>The true colour; a colour by index gives its RGB from the index table (EntityColor.AciToRgb).</summary>
        public System.Drawing.Color ColorValue => IsByAci && ColorIndex >= 1 && ColorIndex <= 255 ? EntityColor.AciToRgb(ColorIndex) : rgb;
        public static Color FromColorIndex(ColorMethod method, short index) => new Color(method, index);
        public static Color FromColor(System.Drawing.Color value) => new Color(ColorMethod.ByColor, 0) { rgb = value };
    }
}

namespace Autodesk.AutoCAD.Internal
{
    public static class Utils
    {
        /// <summary>The drawing window takes the focus; here no drawing window exists.</summary>
        public static void SetFocusToDwgView() { }
    }
}

namespace Autodesk.AutoCAD.Windows.Data
{
    /// <summary>The hatch pattern names the host ships; the stand-in knows the plain solid one.</summary>
    public class HatchPatterns
    {
        public static HatchPatterns Instance { get; } = new HatchPatterns();
        public List<string> PredefinedPatterns { get; } = new List<string> { "SOLID" };
    }
}

namespace Autodesk.AutoCAD.Colors
{
    public partial class Color
    {
        private static readonly string[] standardNames = { "", "red", "yellow", "green", "cyan", "blue", "magenta", "white" };

        public static Color FromRgb(byte red, byte green, byte blue) => FromColor(System.Drawing.Color.FromArgb(red, green, blue));

        public byte Red => rgb.R;
        public byte Green => rgb.G;
        public byte Blue => rgb.B;
        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;
        public bool IsByBlock => ColorMethod == ColorMethod.ByBlock;

        /// <summary>The name the host shows: ByLayer, ByBlock, the standard colours 1 to 7 by name, other indexes as
        /// their number, true colours as "R,G,B".</summary>
        public string ColorNameForDisplay =>
            IsByLayer ? "ByLayer"
            : IsByBlock ? "ByBlock"
            : IsByColor ? rgb.R + "," + rgb.G + "," + rgb.B
            : ColorIndex >= 1 && ColorIndex <= 7 ? standardNames[ColorIndex]
            : ColorIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);

        public override string ToString() => ColorNameForDisplay;
    }
}
