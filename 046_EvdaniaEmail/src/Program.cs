using Evdania.Util.Core.Enums;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Email
{
    static class Program
    {
        /// <summary>
        /// Arguments as the programs start it: mail address, program name, version, product number,
        /// customer, user (empty), language, then the log files to attach.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new FrmEMailReport(args[0], args[1], args[2], (E_Produkt)int.Parse(args[3]), args[4], args.Skip(7).ToArray()));
        }
    }
}
