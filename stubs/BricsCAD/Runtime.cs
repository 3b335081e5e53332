// Plain stand-in for the BricsCAD host's runtime types (Teigha.Runtime, Colors,
// GraphicsInterface), written for this project's code: only the members it calls. BricsCAD itself is
// not rebuilt.
using System;

namespace Teigha.Runtime
{
    [Flags]
    public enum CommandFlags { Modal = 0, UsePickSet = 2, Redraw = 4, Interruptible = 0x100000 }

    /// <summary>Marks a method as a command the user types by name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { }
        public CommandMethodAttribute(string globalName, CommandFlags flags) { }
    }
}

namespace Teigha.Colors
{
    public enum ColorMethod { ByLayer = 192, ByAci = 195, None = 200 }

    public class Color
    {
        private Color(ColorMethod method, short index) { ColorMethod = method; ColorIndex = index; }
        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
        public static Color FromColorIndex(ColorMethod method, short index) => new Color(method, index);
    }
}

namespace Teigha.GraphicsInterface
{
    /// <summary>Anything the host can draw; its box in drawing units, none when it has no extent.</summary>
    public abstract class Drawable
    {
        public virtual Teigha.Geometry.Extents3d? Bounds => null;
    }
}
