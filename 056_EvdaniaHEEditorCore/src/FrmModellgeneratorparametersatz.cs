using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Gui;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Modellgenerierung;
using Evdania.IO.Logger;

namespace Evdania.HE_Editor.Core;

/// <summary>
/// Dialog zum Bearbeiten von Modellgenerator-Parametersätzen
/// </summary>
public partial class FrmModellgeneratorparametersatz : FrmObjektdialogModellgeneratorparamtersatz
{
    /// <summary>
    /// Konstruktor
    /// </summary>
    public FrmModellgeneratorparametersatz()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Button-Click session parameter generate model
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void btnCreateModel_Click(object sender, EventArgs e)
    {
        // The null-conditional covers a missing factory instance as well as a provider that
        // returns null; both cases end in the same message.
        var taskProvider = ModelgeneratorFactory.Instance?.GetTaskProvider();
        if (taskProvider == null)
        {
            MessageBox.Show("Failed to get a model generator task");
            return;
        }
        try
        {
            // If currentEntity is not a ModellgeneratorparametersatzDO, the "as" cast passes null
            // to the task provider.
            await taskProvider.GetCreateModelTask(currentEntity);
        }
        catch (Exception ex)
        {
            // Failures are logged first and then shown to the user, so the async void handler
            // never lets an exception escape to the UI thread.
            Log.Message(ex);
            MessageBox.Show(ex.Message);
        }
    }
    /// <summary>
    /// Überschreiben des Positionswechsel zum Initialisieren der Buttons 
    /// </summary>
    /// <param name="bSetLastPosition" nein="true, wenn zum letzten Datensatz gegangen werden soll">Parameter Beschreibung</param>
    protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
    {
        base.OnDataSourcePositionChanged(ref bSetLastPosition);
        // Refresh the button state after each switch of data record, because the new record may
        // carry errors.
        InitButtons();
    }

    /// <summary>
    /// Überschreiben der Veränderung einer Eigenschaft der Entity
    /// </summary>
    /// <param name="sender">Objekt das die Entity ändert</param>
    /// <param name="e">Infos über den Property-Change</param>
    protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnEntityPropertyChanged(sender, e);
        // Re-check after every property edit, since an edit can add or clear errors.
        InitButtons();
    }


    /// <summary>
    /// Überschreiben des Enablings abhängig von Änderbar
    /// </summary>
    /// <param name="bEnable" nein="true, wenn bearbeitet werden darf">Parameter Beschreibung</param>
    protected override void EnableUserControls(bool bEnable)
    {
        base.EnableUserControls(bEnable);
        InitButtons();
    }

    /// <summary>
    /// Setzt Button Status auf erlaubt oder nicht erlaubt
    /// </summary>
    private void InitButtons()
    {
            // The button is enabled only while the current entity is a
            // ModellgeneratorparametersatzDO whose Error string is empty; any other entity type or
            // a null entity disables it.
            var isEnable =
                currentEntity is ModellgeneratorparametersatzDO paramSatz && paramSatz.Error.Length == 0;
            btnCreateModel.Enabled = isEnable;
    }

    /// <summary>
    /// Zeigt für das Editor-Fenster einen OnlineHelp-Browser an 
    /// </summary>
    public override void ShowHelp()
    {
        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_FogPro.ModellgeneratorParametersatzDefinieren);
    }
}
