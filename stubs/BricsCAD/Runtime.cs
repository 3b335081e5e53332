// Plain stand-in for the BricsCAD host's runtime types (Teigha.Runtime, Colors,
// GraphicsInterface), written for this project's code: only the members it calls. BricsCAD itself is
// not rebuilt.
using System;

namespace Teigha.Runtime
{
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
}

namespace Teigha.Colors
{
    public enum ColorMethod { ByLayer = 192, ByColor = 194, ByAci = 195, None = 200 }

    /// <summary>A colour by index (ACI) or by true colour (RGB).</summary>
    public class Color
    {
        private Color(ColorMethod method, short index) { ColorMethod = method; ColorIndex = index; }
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
        private System.Drawing.Color rgb;
        public bool IsByAci => ColorMethod == ColorMethod.ByAci;
        public bool IsByColor => ColorMethod == ColorMethod.ByColor;
        /// <summary>The true colour; a colour by index gives no RGB value here (the host's palette is not in the stand-in).</summary>
        public System.Drawing.Color ColorValue => rgb;
        public static Color FromColorIndex(ColorMethod method, short index) => new Color(method, index);
        public static Color FromColor(System.Drawing.Color value) => new Color(ColorMethod.ByColor, 0) { rgb = value };
    }
}

namespace Teigha.GraphicsInterface
{
    /// <summary>Anything the host can draw; its box in drawing units, none when it has no extent.</summary>
    public abstract class Drawable
    {
        public virtual Teigha.Geometry.Extents3d? Bounds => null;
        /// <summary>The drawable's object in the drawing (none for a transient).</summary>
        public virtual Teigha.DatabaseServices.ObjectId Id => Teigha.DatabaseServices.ObjectId.Null;
        public virtual bool IsPersistent => false;

        protected virtual int SubSetAttributes(DrawableTraits traits) => 0;
        protected virtual bool SubWorldDraw(WorldDraw wd) => true;
        protected virtual void SubViewportDraw(ViewportDraw vd) { }
        protected virtual int SubViewportDrawLogicalFlags(ViewportDraw vd) => 0;

        /// <summary>Draws the drawable as the display does: attributes first, then the world draw (the viewport
        /// draw when the world draw asks for it by returning false); what was drawn is in the WorldDraw's Primitives.</summary>
        public WorldDraw Draw()
        {
            WorldDraw wd = new WorldDraw();
            SubSetAttributes(new DrawableTraits());
            if (!SubWorldDraw(wd))
                SubViewportDraw(new ViewportDraw(wd));
            return wd;
        }
    }
}
