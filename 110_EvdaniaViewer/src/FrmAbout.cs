using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
    /// <summary>
    /// The viewer's information window (Help > Info), which also serves as its start screen; no part held it. Written
    /// from the main form's calls: shown as a dialog, and CloseSplashScreen closes the start screen once the databases
    /// given at the start are open.
    /// </summary>
    public class FrmAbout : Form
    {
        private static FrmAbout splashScreen;

        public FrmAbout()
        {
            Text = "Info";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 140);
            var label = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = HelperClassGeneral.ProductName + Environment.NewLine
                       + (HelperClassGeneral.ProductVersion != null ? HelperClassGeneral.ProductVersion.ToString() : string.Empty) + Environment.NewLine
                       + HelperClassGeneral.CompanyName
            };
            Controls.Add(label);
        }

        /// <summary>Shows the window without frame as start screen until CloseSplashScreen.</summary>
        public static void ShowSplashScreen()
        {
            if (splashScreen != null)
                return;
            splashScreen = new FrmAbout { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false };
            splashScreen.Show();
        }

        public static void CloseSplashScreen()
        {
            if (splashScreen == null)
                return;
            splashScreen.Close();
            splashScreen = null;
        }
    }
}
