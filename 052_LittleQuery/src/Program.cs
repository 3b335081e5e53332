using System;
using System.Windows.Forms;

namespace LittleQuery
{
    static class Program
    {
        /// <summary>
        /// The database named on the command line, opened by FrmMain at start; empty for none.
        /// </summary>
        public static string Datenbank = "";

        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                Datenbank = args[0];
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
