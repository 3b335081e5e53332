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
    public enum ColorMethod { ByLayer = 192, ByBlock = 193, ByColor = 194, ByAci = 195, None = 200 }

    /// <summary>A colour by index (ACI) or by true colour (RGB). As in the host, a true colour's index is the nearest
    /// index colour, and an index colour's value is its RGB from the index table.</summary>
    public class Color
    {
        private static readonly string[] standardNames = { "", "red", "yellow", "green", "cyan", "blue", "magenta", "white" };

        private Color(ColorMethod method, short index) { ColorMethod = method; ColorIndex = index; }
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
        private System.Drawing.Color rgb;
        public bool IsByAci => ColorMethod == ColorMethod.ByAci;
        public bool IsByColor => ColorMethod == ColorMethod.ByColor;
        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;
        public bool IsByBlock => ColorMethod == ColorMethod.ByBlock;
        /// <summary>The true colour; an index colour (1 to 255) gives its RGB from the index table.</summary>
        public System.Drawing.Color ColorValue =>
            !IsByColor && !IsByLayer && !IsByBlock && ColorIndex >= 1 && ColorIndex <= 255 ? AciToRgb(ColorIndex) : rgb;
        public static Color FromColorIndex(ColorMethod method, short index) => new Color(method, index);
        public static Color FromColor(System.Drawing.Color value) => new Color(ColorMethod.ByColor, LookUpAci(value.R, value.G, value.B)) { rgb = value };

        /// <summary>The name the host shows: ByLayer, ByBlock, true colours as "R,G,B", the standard colours 1 to 7 by
        /// name, other indexes as their number.</summary>
        public string ColorNameForDisplay =>
            IsByLayer ? "ByLayer"
            : IsByBlock ? "ByBlock"
            : IsByColor ? rgb.R + "," + rgb.G + "," + rgb.B
            : ColorIndex >= 1 && ColorIndex <= 7 ? standardNames[ColorIndex]
            : ColorIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The RGB of an index colour: 1 to 9 the standard ones, 10 to 249 by hue (24 steps of 15°) with five
        /// brightnesses, full or half saturation, 250 to 255 greys.</summary>
        internal static System.Drawing.Color AciToRgb(short index)
        {
            switch (index)
            {
                case 1: return System.Drawing.Color.FromArgb(255, 0, 0);
                case 2: return System.Drawing.Color.FromArgb(255, 255, 0);
                case 3: return System.Drawing.Color.FromArgb(0, 255, 0);
                case 4: return System.Drawing.Color.FromArgb(0, 255, 255);
                case 5: return System.Drawing.Color.FromArgb(0, 0, 255);
                case 6: return System.Drawing.Color.FromArgb(255, 0, 255);
                case 7: return System.Drawing.Color.FromArgb(255, 255, 255);
                case 8: return System.Drawing.Color.FromArgb(128, 128, 128);
                case 9: return System.Drawing.Color.FromArgb(192, 192, 192);
            }
            if (index >= 250 && index <= 255)
            {
                int[] greys = { 51, 80, 105, 130, 190, 255 };
                int g = greys[index - 250];
                return System.Drawing.Color.FromArgb(g, g, g);
            }
            if (index < 10 || index > 249)
                throw new ArgumentOutOfRangeException(nameof(index));
            double hue = (index / 10 - 1) * 15.0;
            int sub = index % 10;
            double[] values = { 1.0, 1.0, 0.8, 0.8, 0.6, 0.6, 0.5, 0.5, 0.3, 0.3 };
            double v = values[sub], sat = sub % 2 == 0 ? 1.0 : 0.5;
            double c = v * sat, x = c * (1 - Math.Abs(hue / 60.0 % 2 - 1)), m = v - c;
            double r, gr, b;
            if (hue < 60) { r = c; gr = x; b = 0; }
            else if (hue < 120) { r = x; gr = c; b = 0; }
            else if (hue < 180) { r = 0; gr = c; b = x; }
            else if (hue < 240) { r = 0; gr = x; b = c; }
            else if (hue < 300) { r = x; gr = 0; b = c; }
            else { r = c; gr = 0; b = x; }
            return System.Drawing.Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((gr + m) * 255), (int)Math.Round((b + m) * 255));
        }

        /// <summary>The index colour nearest to an RGB colour.</summary>
        internal static short LookUpAci(byte red, byte green, byte blue)
        {
            short best = 7;
            double bestDist = double.MaxValue;
            for (short i = 1; i <= 255; i++)
            {
                System.Drawing.Color c = AciToRgb(i);
                double d = (c.R - red) * (c.R - red) + (c.G - green) * (c.G - green) + (c.B - blue) * (c.B - blue);
                if (d < bestDist)
                {
                    bestDist = d;
                    best = i;
                }
            }
            return best;
        }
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
