/*
 * Dialog shown during the LZHB import that asks whether to change an element's Bebauungsklasse.
 * Yes returns OK and No returns No. When the check box is ticked, the answer is also stored in
 * DoChangeAll.
 */
using System;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Data.Net
{
    public partial class ImportLZHBChangeBebauungsklasse : FrmBasis
    {
        /// <summary>
        /// Shared by all instances. It holds true or false after an answer given with the check box
        /// ticked. Any answer without the box resets it to null.
        /// </summary>
        internal static bool? DoChangeAll = null;

        public ImportLZHBChangeBebauungsklasse()
        {
            InitializeComponent();
        }

        public ImportLZHBChangeBebauungsklasse(string elementtyp, string elementName, string bebaukl_old, string bebaukl_new) : this()
        {
            // The format arguments are the element type, the element name, the old class and the
            // new class, in that order.
            lbIst.Text = string.Format(Resources.LZFrageLZHBImportIst, elementtyp, elementName, bebaukl_old, bebaukl_new);
            lbFrage.Text = Resources.LZFrageLZHBImportFrage;
        }

        private void btnJa_Click(object sender, EventArgs e)
        {
            if (cbDontAskAgain.Checked) { DoChangeAll = true; }
            else { DoChangeAll = null; }
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            if (cbDontAskAgain.Checked) { DoChangeAll = false; }
            else { DoChangeAll = null; }
            DialogResult = System.Windows.Forms.DialogResult.No;
            Close();
        }
    }
}
