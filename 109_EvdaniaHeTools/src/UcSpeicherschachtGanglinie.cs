/*
 * Opens a model database and, for each shaft whose Ueberstauflaeche is above 5000, turns it into a
 * SpeicherschachtDO. It takes depth as Gelaendehoehe minus Sohlhoehe and sets a two-point table
 * from 0 and from that depth to the same value, area times the entered factor divided by depth.
 * The database is saved once, after all shafts are handled.
 */
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HeTools
{
  public partial class UcSpeicherschachtGanglinie : System.Windows.Forms.UserControl
  {
    #region private members

    /// <summary>
    /// Replaced by a new instance on every run.
    /// </summary>
    private Datenbank m_Datenbank;

    #endregion private members

    /// <summary>
    /// Konstruktor;
    /// </summary>
    public UcSpeicherschachtGanglinie()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Öffnet den Dialog zur Auswahl der Modelldatenbank
    /// </summary>
    private void cmdSelectIdbf_Click(object sender, System.EventArgs e)
    {
      using (var ofd = new OpenFileDialog())
      {
        ofd.Filter = "*.idbm|*.idbm";
        ofd.CheckFileExists = true;
        ofd.FilterIndex = 0;
        ofd.Multiselect = false;
        ofd.RestoreDirectory = true;

        if (ofd.ShowDialog(this) == DialogResult.OK)
        {
          txtDateiIdbf.Text = ofd.FileName;
        }
      }
    }

    /// <summary>
    /// Ausführung starten...
    /// </summary>
    private void cmdDoWork_Click(object sender, System.EventArgs e)
    {
      if (string.IsNullOrEmpty(txtDateiIdbf.Text))
      {
        System.Windows.Forms.MessageBox.Show("Bitte eine Modelldatenbank angeben.");
        return;
      }
      double dFaktor;
      // double.TryParse without a culture argument follows the current culture's decimal
      // separator.
      if (!double.TryParse(txtMaxLaenge.Text, out dFaktor))
      {
        System.Windows.Forms.MessageBox.Show("Bitte eine Zahl als Faktor angeben.");
        return;
      }

      try
      {
        m_Datenbank = new Datenbank();
        m_Datenbank.Open(txtDateiIdbf.Text, true);

        // A null Ueberstauflaeche makes the lifted comparison false, so such shafts are excluded.
        var listSchaechte = m_Datenbank.System.GetList<SchachtDO>(s => s.Ueberstauflaeche > 5000d);
        foreach (var oSchacht in listSchaechte)
        {
          var dTiefe = oSchacht.Gelaendehoehe - oSchacht.Sohlhoehe;
          // A zero or negative depth is skipped, which also keeps the division below from dividing
          // by zero.
          if (dTiefe <= 0)
          {
            continue;
          }
          // Example: an area of 6000, a factor of 0.5 and a depth of 3 give 6000 * 0.5 / 3 = 1000,
          // so the table becomes (0, 1000) and (3, 1000).
          var dQ = oSchacht.Ueberstauflaeche.GetValueOrDefault() * dFaktor / dTiefe;
          var oSpeicherschacht = oSchacht.Convert<SpeicherschachtDO>();
          oSpeicherschacht.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>
          {
            new EvdaniaKeyValuePair<double, double>(0, dQ),
            new EvdaniaKeyValuePair<double, double>(dTiefe, dQ)
          };
        }
        // An exception anywhere above skips this save, and the error is logged and shown.
        m_Datenbank.SaveIdbf();
        System.Windows.Forms.MessageBox.Show("Fertig");
      }
      catch (System.Exception ex)
      {
				Evdania.IO.Logger.Log.Message(ex);
        System.Windows.Forms.MessageBox.Show(ex.Message);
      }
    }
  }
}
