/*
 * Edits the two counts per 100 m in EditorEinst.HaltungVerlust on a settings page. The Load
 * handler copies both counts into the numeric boxes and sets m_bWasLoaded. Save later writes the
 * box values back and stores the settings under the local application data path.
 */
using System;
using System.Windows.Forms;

using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
  /// <summary>
  /// Zeigt die Einstellungen für das Individualkonzept (Anzahl Haus- und
  /// Straßenanschlüsse auf 100 m).
  /// </summary>
  public partial class UCEinstellungenIndividualkonzept : UserControl, ISettingsUserControl
  {
    public EditorEinstellungen EditorEinst { get; set; }

    public UCEinstellungenIndividualkonzept()
    {
      InitializeComponent();
    }

    public string GetProgName() { return Core.Properties.Resources.EinstIndividualKonzept; }

    /// <summary>
    /// true, wenn Speichern erfolgreich war
    /// </summary>
    public bool Save()
    {
      // Only a page that was shown has filled its boxes, so this check keeps a page that was never
      // opened from writing unset box values over the stored counts. Either way the result is
      // true.
      if (m_bWasLoaded)
      {
        EditorEinst.HaltungVerlust.AnzahlHausAnschluesse = txtHausanschluessePro100m.IntValue;
        EditorEinst.HaltungVerlust.AnzahlStrassenAnschluesse = txtStrassenEinlaufPro100m.IntValue;

        EditorEinst.Save(EditorManager.Manager.LocalAppDataPath);
      }
      return true;
    }

    public bool Check()
    {
      return true;
    }

    bool m_bWasLoaded;
    private void UCEinstellungenIndividualkonzept_Load(object sender, EventArgs e)
    {
      m_bWasLoaded = true;
      // EditorEinst must be assigned before Load fires, because it is dereferenced here without a
      // check.
      txtHausanschluessePro100m.IntValue = EditorEinst.HaltungVerlust.AnzahlHausAnschluesse;
      txtStrassenEinlaufPro100m.IntValue = EditorEinst.HaltungVerlust.AnzahlStrassenAnschluesse;
    }
  }
}
