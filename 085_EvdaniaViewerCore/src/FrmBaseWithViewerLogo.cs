using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Basisformular der Viewer-Fenster: trägt das Logo (Symbol) des laufenden Viewers in der Titelleiste.
    /// </summary>
    public class FrmBaseWithViewerLogo : Form
    {
        public FrmBaseWithViewerLogo()
        {
            try
            {
                Icon logo = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
                if (logo != null)
                {
                    Icon = logo;
                }
            }
            catch (Exception)
            {
                // Without a program symbol (e.g. under a test host) the form keeps the standard symbol.
            }
        }
    }

    /// <summary>
    /// Eine Tabellenansicht des Viewers (UcShowTable).
    /// </summary>
    public interface IUcShowTable
    {
    }
}
