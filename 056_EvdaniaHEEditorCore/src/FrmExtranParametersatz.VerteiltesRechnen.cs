/*
 * Submits the current parameter set as a distributed Extran job once the user confirms in a
 * dialog. It first exports the model database when the manager's IsFogPro flag is set, or saves it
 * otherwise. It then prepares the job admin, opens the model database by name and creates the job.
 * Any failure resets the cursor and is shown in a message box.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.VerteiltesRechnen.Client;

namespace Evdania.HE_Editor.Core;

/// <inheritdoc />
public partial class FrmExtranParametersatz : ObjectExtranParameter
{
    private async void btnCalculate_Click(object sender, EventArgs e)
    {
        // With no current entity there is nothing to submit, so the click does nothing.
        if (currentEntity is null) return;

        var extranParametersatzDO = currentEntity;
        try
        {
            Cursor = Cursors.WaitCursor;

            if (HelperClassDialog.SimulationAusfuehren())
            {
                if (EditorManager.Manager.IsFogPro)
                {
                    await ExportModelDatabaseFromFogPro();
                }
                else
                {
                    EditorManager.Manager.SaveDB();
                }

                // Installation search follows the same flag that chose export over save.
                JobAdmin.Instance.SearchExtranInstallation = EditorManager.Manager.IsFogPro;
                JobAdmin.Instance.CheckLocalRunning();

                var hsdName = extranParametersatzDO!.EvdaniaSystem.ModelDatabaseName;
                var newModelDB = new Modelldatenbank(hsdName);
                newModelDB.Open();

                var jobName = extranParametersatzDO.Name;

                string? ojbectNr = null;

                var jobId = Guid.Empty;
                var returnMessage = new CreateNewJob().Create(VerteiltesRechnen.Core.EParameterTyp.Extran, newModelDB,
                    hsdName,
                    jobName, ojbectNr, 5, out jobId);

                // An empty job id means creation failed, so the returned message becomes the
                // exception text shown by the catch block.
                if (jobId == Guid.Empty)
                {
                    throw new Exception(returnMessage);
                }

                var meldung = Resources.ExtranNachJobliste;

                Cursor = Cursors.Default;
                MessageBox.Show(meldung);
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }
        catch (Exception ex)
        {
            Cursor = Cursors.Default;
            // An unreachable service endpoint gets a fixed connection message instead of the raw
            // exception text.
            if (ex is System.ServiceModel.EndpointNotFoundException)
                MessageBox.Show(Resources.KeineVerbindung);
            else
                MessageBox.Show(ex.Message);
        }
    }
}
