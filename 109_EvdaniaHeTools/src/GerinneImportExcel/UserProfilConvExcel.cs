/*
 * Lets the user choose an Excel workbook and an idbf file, then imports with them. The import
 * button passes both paths, read from the text boxes, to ExcelProfilReader. It then hands the
 * reader's alleQuellProfile to ProfilConverter, which writes into the same idbf path. Because the
 * paths come from the text boxes, a path typed by hand works as well as one picked with a browse
 * button.
 */
using System;
using System.Windows.Forms;
using Extran.Data;

namespace Evdania.HeTools.GerinneImportExcel
{
    public partial class UserProfilConvExcel : UserControl
    {
        public UserProfilConvExcel()
        {
            InitializeComponent();
        }     

        private void cmdSelExcel_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "*.xlsx|*.xlsx";
                dlg.CheckFileExists = true;
                dlg.FilterIndex = 0;
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;

                // Only a confirmed choice replaces the path, so cancelling keeps the previous
                // path.
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtExcelDatei.Text = dlg.FileName;
                }
            }
        }

        private void cmdSelectIdbf_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = "*.idbf|*.idbf";
                dlg.CheckFileExists = true;
                dlg.FilterIndex = 0;
                dlg.Multiselect = false;
                dlg.RestoreDirectory = true;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtDateiIdbf.Text = dlg.FileName;
                }
            }
        }

        private void cmdImport_Click(object sender, EventArgs e)
        {
            var reader = new ExcelProfilReader(txtExcelDatei.Text, txtDateiIdbf.Text);
            try
            {
                // The checkbox state goes to Read unchanged, and the reader decides what it does.
                reader.Read(chkStripNames.Checked);
                var converter = new ProfilConverter(reader.alleQuellProfile);
                converter.DoConvert(txtDateiIdbf.Text);
            }
            catch (Exception e3)
            {
                // The error is only shown, so the user can correct the paths and import again.
                MessageBox.Show(string.Format("Konvertierung fehlgeschlagen\n Meldung:\n{0}", e3.Message));
            }
        }
    }
}
