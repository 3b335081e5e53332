/*
 * Shows the Zebev and KostraDatensatz fields of a LangzeitParametersatzDO and hands the current
 * entity to the embedded batch control. Init passes the entity to that control, and
 * EntityValidated exposes its batch file check. Each time the control becomes visible, an entity
 * without a batch file name gets the default one, and both fields get the mandatory background
 * color.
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
	public partial class UCLzParamSimVorbZebev:EvdaniaControlContainer
	{
		# region Felder

		#endregion
		
		
		# region Konstruktoren

		public UCLzParamSimVorbZebev()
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
			if (!this.Visible) return;
			
			if (this.CurrentEntity != null)
			{
                var selectedLzParSize = this.CurrentEntity as LangzeitParametersatzDO;
				
				// The default name is set only when the name is null or empty, so a name already
				// entered is kept.
				if (string.IsNullOrEmpty(selectedLzParSize.Batchdatei))
					selectedLzParSize.SetDefaultNameBatchdatei();

                // Farbe der Pflichtfelder durch Setzen von BackColor auf Nachbar-Usercontrol vorbelegen
				ucZebev.BackColor = EvdaniaUserControl.NotOptionalColor;
				ucKostraZebev.BackColor = EvdaniaUserControl.NotOptionalColor;
			}
		}
		#endregion		
	}
}
