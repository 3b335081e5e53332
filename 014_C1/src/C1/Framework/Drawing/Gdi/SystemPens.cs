using System;
using System.Drawing;

namespace C1.Framework.Drawing.Gdi
{
    /// <summary>
    /// Provides the a system color pen.
    /// </summary>
    public static class SystemPens
    {
        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the system's active window border color.
        /// </summary>
        public static Pen ActiveBorder
        {
            get { return new ColorPen(SystemColors.ActiveBorder); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the system's active window title bar color.  This refers
        /// to the color of the title bar of the active window.
        /// </summary>
        public static Pen ActiveCaption
        {
            get { return new ColorPen(SystemColors.ActiveCaption); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/> that 
        /// corresponds to the system's color of the text in an active window's title bar.
        /// </summary>
        public static Pen ActiveCaptionText
        {
            get { return new ColorPen(SystemColors.ActiveCaptionText); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color of an application's background in the
        /// Multiple Document Interface (MDI).
        /// </summary>
        public static Pen AppWorkspace
        {
            get { return new ColorPen(SystemColors.AppWorkspace); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the system's face shading color for pushbuttons.
        /// </summary>
        public static Pen ButtonFace
        {
            get { return new ColorPen(SystemColors.ButtonFace); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the system's highlight color for pushbuttons.
        /// </summary>
        public static Pen ButtonHighlight
        {
            get { return new ColorPen(SystemColors.ButtonHighlight); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the shadow color of pushbuttons.
        /// </summary>
        public static Pen ButtonShadow
        {
            get { return new ColorPen(SystemColors.ButtonShadow); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the system's face color of a 3-D element.
        /// </summary>
        public static Pen Control
        {
            get { return new ColorPen(SystemColors.Control); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the shadow color of a 3-D element. The shadow
        /// color is applied to the parts of a 3-D element that face away from the light source.
        /// </summary>
        public static Pen ControlDark
        {
            get { return new ColorPen(SystemColors.ControlDark); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the system's dark shadow color of a 3-D element.  The
        /// dark shadow color is applied to the parts of a 3-D element that are the darkest color.
        /// </summary>
        public static Pen ControlDarkDark
        {
            get { return new ColorPen(SystemColors.ControlDarkDark); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the highlight color of a 3-D element.  The highlight
        /// color is applied to the parts of a 3-D element that face the light source.
        /// </summary>
        public static Pen ControlLight
        {
            get { return new ColorPen(SystemColors.ControlLight); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the highlight color of a 3-D element.  The highlight
        /// color is applied to the parts of a 3-D element that face the light source.
        /// </summary>
        public static Pen ControlLightLight
        {
            get { return new ColorPen(SystemColors.ControlLightLight); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color of text in a 3-D element.
        /// </summary>
        public static Pen ControlText
        {
            get { return new ColorPen(SystemColors.ControlText); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the desktop color.
        /// </summary>
        public static Pen Desktop
        {
            get { return new ColorPen(SystemColors.Desktop); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the gradient's active color when the
        /// gradient effect is enabled.
        /// </summary>
        public static Pen GradientActiveCaption
        {
            get { return new ColorPen(SystemColors.GradientActiveCaption); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the gradient's inactive color when the
        /// gradient effect is enabled.
        /// </summary>
        public static Pen GradientInactiveCaption
        {
            get { return new ColorPen(SystemColors.GradientInactiveCaption); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the system's color for disabled text.
        /// This value will be the <see cref="Color.Empty"/> color if disabled
        /// text is drawn with a dithered pattern.
        /// </summary>
        public static Pen GrayText
        {
            get { return new ColorPen(SystemColors.GrayText); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color of selected items in a control.
        /// </summary>
        public static Pen Highlight
        {
            get { return new ColorPen(SystemColors.Highlight); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color of text of selected items in a control.
        /// </summary>
        public static Pen HighlightText
        {
            get { return new ColorPen(SystemColors.HighlightText); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the system's color used to designate a hot-tracked item.
        /// Single-clicking a hot-tracked item executes the item.
        /// </summary>
        public static Pen HotTrack
        {
            get { return new ColorPen(SystemColors.HotTrack); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color of an inactive window's border.
        /// </summary>
        public static Pen InactiveBorder
        {
            get { return new ColorPen(SystemColors.InactiveBorder); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color of an inactive window's title bar caption.
        /// </summary>
        public static Pen InactiveCaption
        {
            get { return new ColorPen(SystemColors.InactiveCaption); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color of text in an inactive window's caption.
        /// </summary>
        public static Pen InactiveCaptionText
        {
            get { return new ColorPen(SystemColors.InactiveCaptionText); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the background color for <see cref="System.Windows.Forms.ToolTip"/> 
        /// controls.
        /// </summary>
        public static Pen Info
        {
            get { return new ColorPen(SystemColors.Info); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the text color for <see cref="System.Windows.Forms.ToolTip"/> controls.
        /// </summary>
        public static Pen InfoText
        {
            get { return new ColorPen(SystemColors.InfoText); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the menu background color.
        /// </summary>
        public static Pen Menu
        {
            get { return new ColorPen(SystemColors.Menu); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the background color of the menu bar.
        /// </summary>
        public static Pen MenuBar
        {
            get { return new ColorPen(SystemColors.MenuBar); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color used to highlight menu items when the menu appears as a flat menu.
        /// </summary>
        public static Pen MenuHighlight
        {
            get { return new ColorPen(SystemColors.MenuHighlight); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the text color on menu items.
        /// </summary>
        public static Pen MenuText
        {
            get { return new ColorPen(SystemColors.MenuText); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the background color
        /// of the scroll bar.
        /// </summary>
        public static Pen ScrollBar
        {
            get { return new ColorPen(SystemColors.ScrollBar); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the background color in the client area of a window.
        /// </summary>
        public static Pen Window
        {
            get { return new ColorPen(SystemColors.Window); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color of a window frame.
        /// </summary>
        public static Pen WindowFrame
        {
            get { return new ColorPen(SystemColors.WindowFrame); }
        }

        /// <summary>
        /// Gets a <see cref="Pen"/> which is set to a <see cref="Pen.Color"/>
        /// that corresponds to the color of text in the client area of a window.
        /// </summary>
        public static Pen WindowText
        {
            get { return new ColorPen(SystemColors.WindowText); }
        }
    }
}
