/*
 * Shows the linked rain series' year count for the current parameter set and passes the
 * generate-series click to the parent form.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core;

public partial class UcOtterKoenigerVorgabenModellregengruppen : Evdania.Gui.Forms.EvdaniaControlContainer
{
	public UcOtterKoenigerVorgabenModellregengruppen()
	{
		InitializeComponent();
	}

	public void EntityChanged()
	{
		if (CurrentEntity is OtterKoenigerParametersatzDO parsatz && parsatz.RegenreiheRef != null)
		{
			// Rounded and shown with two decimals, e.g. 7.5 displays as "7.50".
			tbJahreRegenreihe.Text = System.Math.Round(parsatz.RegenreiheRef.JahreRegenreihe, 2).ToString("N2");
		}
		else
		{
			tbJahreRegenreihe.Text = string.Empty;
		}
	}

	/// <summary>
	/// Requires the parent form to implement IFrmSerienParametersatz.
	/// </summary>
	private void btnSerieErzeugen_Click(object sender, System.EventArgs e)
	{
		(ParentForm as IFrmSerienParametersatz).DoSerieErzeugen(false);
	}
}
