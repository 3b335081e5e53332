using System;
using System.Windows.Forms;

namespace Evdania.VerteiltesRechnen.AdminClient
{
    internal static class Program
    {
        /// <summary>
        /// Start of the admin program (the part has none): runs the main form.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmMain());
        }
    }
}
