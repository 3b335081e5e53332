/*
 * Collects the inputs for an ISYBAU XML master data import: the source file, the target database,
 * the norm format and the options held by ucOptionen. The format combo is bound to the IsyBauNorm
 * values, and each change of it is passed on to ucOptionen. A chosen file is handed to
 * ucOptionen.PreReadFile under the current norm. OK closes the dialog only once a file, a database
 * and a master data collective are set, after which the caller reads the results through the
 * public properties.
 */
using System;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Extran.IsybauXML.Properties;

namespace Evdania.Extran.Gui
{
   public partial class FrmImportIsybauXmlStammdaten : FrmBasis
   {
      public FrmImportIsybauXmlStammdaten()
      {
         InitializeComponent();
         // Binding to the enum values makes SelectedValue an IsyBauNorm itself, which the casts in
         // Norm, cmdDatei_Click and cmbFormat_SelectedIndexChanged rely on.
         cmbFormat.DataSource = Enum.GetValues(typeof(IsyBauNorm));
         cmbFormat.SelectedIndex = 0;
      }

      public string Datenbank
      {
         get { return txtDatenbank.Text; }
         set { txtDatenbank.Text = value; }
      }

      public IsyBauNorm Norm
      {
         // If no item is selected, SelectedValue is null and the unboxing cast throws.
         get { return (IsyBauNorm)cmbFormat.SelectedValue; }
      }

      private void cmdDatei_Click(object sender, EventArgs e)
      {
         OpenFileDialog dlg = new OpenFileDialog();
         dlg.Multiselect = false;
         dlg.CheckFileExists = true;
         dlg.Filter = Resources.DateiFilterXML;

         if (dlg.ShowDialog() == DialogResult.OK)
         {
            Cursor = Cursors.WaitCursor;
            try
            {
               txtDateiname.Text = dlg.FileName;
               // The norm is set before the pre-read so that ucOptionen works with the format
               // shown in the combo at that moment.
               ucOptionen.Norm = (IsyBauNorm)cmbFormat.SelectedValue;
               ucOptionen.PreReadFile(dlg.FileName);
            }
            catch (EvdaniaUserCanceledException)
            {
            }
            catch (Exception ex)
            {
               Cursor = Cursors.Default;
               // Any error other than a user cancel clears the file name, so cmdOK_Click rejects
               // the dialog until a file has been pre-read without error; after a cancel the name
               // stays set.
               txtDateiname.Text = string.Empty;
               MessageBox.Show(this, ex.Message, string.Empty);
            }
            // This reset runs after the success, cancel and error paths alike.
            Cursor = Cursors.Default;
         }
      }
   
      /// <summary>
      /// This and the following properties only pass on the current state of ucOptionen, so they
      /// are meaningful after the dialog has closed with OK.
      /// </summary>
      public string StammdatenKollektiv
      {
         get { return ucOptionen.StammdatenKollektiv; }
      }

      public string HydraulikdatenKollektiv
      {
         get { return ucOptionen.HydraulikdatenKollektiv; }
      }

      public bool ProfilNrBeibehalten
      {
         get { return ucOptionen.ProfilNrBeibehalten; }
      }

      public bool ApAlsSchachtWennAnHaltung
      {
         get { return ucOptionen.ApAlsSchachtWennAnHaltung; }
      }

      public bool HmGImportEinzeflflaechenInAg
      {
         get { return ucOptionen.HmGImportEinzeflflaechenInAg; }
      }
      public bool HmGImportSammelflaechenInAg
      {
         get { return ucOptionen.HmGImportSammelflaechenInAg; }
      }
      public bool HoGImportEinzelflflaechen
      {
         get { return ucOptionen.HoGImportEinzelflflaechen; }
      }
      public bool AbflussparameterErzeugen
      {
         get { return ucOptionen.AbflussparameterErzeugen; }
      }
      public bool RealeProfilgeometrien
      {
         get { return ucOptionen.RealeProfilgeometrien; }
      }
     
     public bool HoGImportSammelflaechen
      {
         get { return ucOptionen.HoGImportSammelflaechen; }
      }

      private void cmdOK_Click(object sender, EventArgs e)
      {
         // The checks run in this order and stop at the first failure, showing its message and
         // leaving the dialog open; a file name made only of whitespace counts as missing.
         if (string.IsNullOrEmpty(txtDateiname.Text.Trim()))
         {
            MessageBox.Show(this, Resources.KeineDatei, "");
            return;
         }

         if (string.IsNullOrEmpty(txtDatenbank.Text))
         {
            MessageBox.Show(this, Resources.KeineZielDatei, "");
            return;
         }

         if (string.IsNullOrEmpty(ucOptionen.StammdatenKollektiv))
         {
            MessageBox.Show(this, Resources.KeinStammkollektiv, "");
            return;
         }

         DialogResult = DialogResult.OK;
         Close();
      }

      private void cmdCancel_Click(object sender, EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
         Close();
      }

      private void cmdHelp_Click(object sender, EventArgs e)
      {
         EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.ISYBAU2006DatenImportieren);
      }

      public string DateiName
      {
         get { return txtDateiname.Text; }
      }

      private void cmdSelectDatenbank_Click(object sender, EventArgs e)
      {
         SaveFileDialog dlg = new SaveFileDialog();
         dlg.CheckFileExists = false;
         // CheckFileExists is off so a new, not yet existing database can be named as the target.
         dlg.Filter = EvdaniaInfo.ResultDatabaseFilter;

         if (dlg.ShowDialog() == DialogResult.OK)
         {
            txtDatenbank.Text = dlg.FileName;
         }
      }

      private void ucOptionen_Load(object sender, EventArgs e)
      {
      }

      private void cmbFormat_SelectedIndexChanged(object sender, EventArgs e)
      {
        // Keeps ucOptionen on the same norm as the combo, so a file chosen later is pre-read in
        // that format.
        ucOptionen.Norm = (IsyBauNorm)cmbFormat.SelectedValue;
      }
   }
}
