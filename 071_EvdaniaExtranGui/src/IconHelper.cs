using System.Windows.Forms;
using Evdania.Viewer;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Ermöglicht die Übergabe des anwendungsspezifischen Icons an
    /// Dialoge des Ergebnis-Viewers. Der Typ object dient zur einfachen
    /// Weitergabe des Icons.
    /// </summary>
    public class IconHelper : IIconHelper
    {

        public IconHelper() { }



        /// <summary>
        /// Throws InvalidCastException if the object is not a System.Drawing.Icon; a null argument
        /// clears the icon.
        /// </summary>
        public void SetIcon(object icon)
        {
            Icon = (System.Drawing.Icon)icon;

        }
        /// <summary>
        /// Static, so one icon set through any instance applies to every dialog shown afterwards.
        /// </summary>
        internal static System.Drawing.Icon Icon { get; set; }

        /// <summary>
        /// With no icon set the form keeps its own; it is shown in the taskbar either way.
        /// </summary>
        internal static void SetDialogIconAndShowInTaskbar(Form form)
        {
            if (Icon != null)
            {
                form.Icon = Icon;
            }
            form.ShowInTaskbar = true;
        }



    }
}
