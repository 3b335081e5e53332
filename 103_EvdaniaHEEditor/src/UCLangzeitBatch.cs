/*
 * Drives a panel that generates and runs the batch file of a bound LangzeitParametersatzDO.
 * EntityChanged stores the entity, subscribes to its PropertyChanged and calls InitAusfuehren.
 * InitAusfuehren enables the two buttons from the batch file name, whether the file exists and the
 * entity's Error, and shows a hint when the warning concerns the batch file count. Running clears
 * selected events' result databases, recreates LZSimulationLog.txt, starts the batch and asks the
 * parent form to initialise the result display.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using System.IO;

namespace Evdania.HE_Editor
{
  public partial class UCLangzeitBatch : EvdaniaControlContainer
  {
    private LangzeitParametersatzDO lzpar;

    /// <summary>
    /// Exposes InitAusfuehren as an EntityValidated delegate, built in the constructor, so other
    /// code can refresh button and hint state.
    /// </summary>
    internal EntityValidated ValidateBatchfiles
    {
      get { return validateBatchfiles; }
    }

    public UCLangzeitBatch()
    {
      InitializeComponent();
      validateBatchfiles = new EntityValidated(InitAusfuehren);
    }

    private EntityValidated validateBatchfiles;

    private void btnBatchErzeugen_Click(object sender, EventArgs e)
    {
      if (lzpar != null)
      {
        // Writes nothing when the parent form's entity-name check fails; ParentForm must implement
        // IFrmLangzeitParametersatz.
        if(!(ParentForm as IFrmLangzeitParametersatz).CheckEntityName()) return;

        lzpar.ErzeugeBatchdatei();
        MessageBox.Show(Properties.Resources.BatchdateiErzeugt);
        // Running is enabled only if the file now exists and the entity reports no error.
        btnBatchAusfuehren.Enabled = lzpar.BatchdateiExistiert() && String.IsNullOrEmpty(lzpar.Error);
      }
    }

    private void btnBatchAusfuehren_Click(object sender, EventArgs e)
    {
      if (lzpar == null || !HelperClassDialog.SimulationAusfuehren())
        return;

      var je = lzpar.ListRefs.Where(refs => refs is LangzeitEreignisseDO);
      foreach (LangzeitEreignisseDO l in je)
      {
        // Only events marked for calculation that already have results lose their result database;
        // a failed deletion is ignored so the loop and batch start continue.
        if (l.IstErgebnisVorhanden() && l.Berechnen)
        {
          try
          {
            l.LoescheErgebnisdatenbank();
          }
          catch
          {
          }
        }
      }

      #region LZSimulationLog.txt löschen und neu erstellen

      // The log sits beside the model database and is reset only if that database file exists; IO
      // errors are swallowed.
      if (File.Exists(lzpar.EvdaniaSystem.ModelDatabaseName))
      {
        try
        {
          var di = new DirectoryInfo(Path.GetDirectoryName(lzpar.EvdaniaSystem.ModelDatabaseName));
          String fLog = Path.Combine(di.FullName, "LZSimulationLog.txt");
          if (File.Exists(fLog))
            File.Delete(fLog);
          File.Create(fLog).Dispose();
        }
        catch (Exception)
        {
        }
      }

      #endregion

      lzpar.BatchStarten();
      (ParentForm as IFrmLangzeitParametersatz).InitErgebnisanzeige();
    }

    private void InitAusfuehren()
    {
      if (lzpar != null)
      {
        // Buttoneinstellungen
        btnBatchErzeugen.Enabled = !String.IsNullOrEmpty(lzpar.Batchdatei) && String.IsNullOrEmpty(lzpar.Error);
        btnBatchAusfuehren.Enabled = lzpar.BatchdateiExistiert() && String.IsNullOrEmpty(lzpar.Error);

        // Hinweis auf SER Datei soll erscheinen, wenn mehr als ein Batchdatei ausgeführt werden soll.
        bool hinweisSERDatei = lzpar.Warning.StartsWith("Anzahl Batchdateien: Seriensimulation-Ausgabedatei");
        // Detection relies on the warning's text prefix; for Art ZebevSerie the text names "Zebev"
        // and the Zebev output file, otherwise "Extran", with an empty name when unset.
        if (hinweisSERDatei)
        {
          bool zebev = lzpar.Art == ELangzeitArt.ZebevSerie;
          String ergebnisdatenModell = zebev ? "Zebev" : "Extran";
          String serDateiname = "";
          if (zebev && !String.IsNullOrEmpty(lzpar.ZebevRef.SeriensimulationAusgabedatei))
            serDateiname = lzpar.ZebevRef.SeriensimulationAusgabedatei;
          else if (!zebev && !String.IsNullOrEmpty(lzpar.ExtranRef.SeriensimulationAusgabedatei))
            serDateiname = lzpar.ExtranRef.SeriensimulationAusgabedatei;
          
          lbInfotext.Text = String.Format(Properties.Resources.LZBatchesSERDatei, serDateiname, ergebnisdatenModell);
        }
        else
        {
          lbInfotext.Text = "";
        }
        lbInfotext.Visible = hinweisSERDatei;
      }
    }

    public void EntityChanged(BusinessEntity be)
    {
      if (be != null)
        be.PropertyChanged -= currentEntity_PropertyChanged;

      lzpar = be as LangzeitParametersatzDO;
      if (lzpar != null)
      {
        lzpar.PropertyChanged += currentEntity_PropertyChanged;
        InitAusfuehren();
      }
    }

    private void currentEntity_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only these properties affect button and hint state, so other changes skip the refresh.
      if (e.PropertyName.Equals("Batchdatei") || e.PropertyName.Equals("AnzahlBatchdateien") ||
        e.PropertyName.Equals("Hystem") || e.PropertyName.Equals("Extran") || e.PropertyName.Equals("Zebev") || e.PropertyName.Equals("KostraDatensatz"))
        InitAusfuehren();
    }
  }
}
