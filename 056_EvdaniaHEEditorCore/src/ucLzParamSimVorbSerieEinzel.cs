/*
 * Shows the run settings of a series or single-event parameter set and hands the current entity to
 * the embedded batch control. Init passes the entity to that control, and EntityValidated exposes
 * its batch file check. Each time the control becomes visible, an entity without a batch file name
 * gets the default one, and three fields are shown or hidden according to Art.
 */
using System;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{	
	/// <summary>
	/// usercontrol für die Langzeitparametersatz-Vorbelegung
	/// </summary>
	public partial class UCLzParamSimVorbSerieEinzel:EvdaniaControlContainer
	{
		# region Felder

		#endregion
		
		
		# region Konstruktoren

		public UCLzParamSimVorbSerieEinzel()
		{
			InitializeComponent();
		}

		#endregion Konstruktoren
		
		# region <Eigener Code> Konstruktoren
		
		# endregion
		
		// <Initialisierungs-Methoden>		
		
		#region <Eigene Methoden>

		#endregion <Eigene Methoden>
		
		#region <Properties>
		
		public EntityValidated EntityValidated
		{
			get {return ucLangzeitBatch1.ValidateBatchfiles; }
		}
		
		#endregion
		
		#region EventHandler

		public void Init()
		{
			ucLangzeitBatch1.EntityChanged(this.CurrentEntity);
		}
		
		private void UC_VisibleChanged(object sender, EventArgs e)
		{
			// The work runs only when the control is shown, so the layout follows Art as it stands
			// at that moment.
			if (!this.Visible) return;

            if (this.CurrentEntity != null)
            {
                var selectedLzParSize = this.CurrentEntity as SerienParametersatzDO;

                if (string.IsNullOrEmpty(selectedLzParSize.Batchdatei))
                    selectedLzParSize.SetDefaultNameBatchdatei();

                // Entities that are not LangzeitParametersatzDO keep all three fields. For a
                // LangzeitParametersatzDO, Art = HESerie leaves Nachlaufzeit, Extran and Hystem
                // visible, while TrockenwetterSerie hides them.
                bool serie_einzel = true;
                if (selectedLzParSize is LangzeitParametersatzDO)
                    serie_einzel = (selectedLzParSize as LangzeitParametersatzDO).Art != ELangzeitArt.TrockenwetterSerie;

                ucLeerlaufzeitHEserie.Visible = serie_einzel;
                ucExtranSerie.Visible = serie_einzel;
                ucHystemSerie.Visible = serie_einzel;

                // Farbe der Pflichtfelder durch Setzen von BackColor auf Nachbar-Usercontrol vorbelegen
                ucHystemSerie.BackColor = EvdaniaUserControl.NotOptionalColor;
                ucExtranSerie.BackColor = EvdaniaUserControl.NotOptionalColor;
            }
		}
		
		#endregion
		
	}
}
