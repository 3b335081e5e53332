/*
 * Keeps four radio buttons and the Art of the current LangzeitParametersatzDO in step. InitArt
 * copies Art into the buttons at start. rb_CheckedChanged writes the checked button back into Art.
 * Both then pass the checked button's text, read through CurrentLzParameterArtToString, to the
 * parent form, which is addressed as IFrmLangzeitParametersatz.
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
	public partial class UCLzParamSimArt:EvdaniaControlContainer
	{
		# region Konstruktoren

		public UCLzParamSimArt()
		{
			InitializeComponent();
		}

		#endregion Konstruktoren
		
		# region <Eigener Code> Konstruktoren
		
		# endregion
		
		// <Initialisierungs-Methoden>
		
		// wird beim Start aufgerufen
		public void InitArt()
		{
            // Setting Checked raises rb_CheckedChanged, which stores the same Art again and
            // updates the label. The label is still set after the switch for cases where no button
            // changes: no entity, a button that is already checked, or an Art outside the four
            // cases.
            if (this.CurrentEntity != null)
            {
                switch ((this.CurrentEntity as LangzeitParametersatzDO).Art)
                {
                    case ELangzeitArt.HESerie:
                        rbHEserie.Checked = true;
                        break;
                    case ELangzeitArt.HEEinzelereignis:
                        rbHEeinzel.Checked = true;
                        break;
                    case ELangzeitArt.ZebevSerie:
                        rbZebev.Checked = true;
                        break;
                    case ELangzeitArt.TrockenwetterSerie:
                        rbTrockenwetterserie.Checked = true;
                        break;
                }
            }

            // Infobereich "Simulationsart = ..." setzen
			(this.ParentForm as IFrmLangzeitParametersatz).SetInfoLabelSimulationsart(CurrentLzParameterArtToString);
		}
		
		/// <summary>
		/// übernimmt die gewählte Simulationsart in den Langzeitparametersatz
		/// </summary>
		public void rb_CheckedChanged(object sender, EventArgs e)
		{
            // The chain reads every button's state rather than the sender. So whichever event
            // fires, from the button losing the check or the one gaining it, the same Art is
            // stored. If no button is checked, Art is left unchanged.
            if (this.CurrentEntity != null)
            {
                var selectedLzParSize = this.CurrentEntity as LangzeitParametersatzDO;
                if ( rbHEserie.Checked )
                    selectedLzParSize.Art = ELangzeitArt.HESerie;

                else if ( rbHEeinzel.Checked )
                    selectedLzParSize.Art = ELangzeitArt.HEEinzelereignis;
                
                else if ( rbZebev.Checked )
                    selectedLzParSize.Art = ELangzeitArt.ZebevSerie;

                else if ( rbTrockenwetterserie.Checked )
                    selectedLzParSize.Art = ELangzeitArt.TrockenwetterSerie;
            }

            // Infobereich "Simulationsart = ..." setzen
			(this.ParentForm as IFrmLangzeitParametersatz).SetInfoLabelSimulationsart(CurrentLzParameterArtToString);
		}

		#region <Eigene Methoden>
		
		#endregion 
		
		#region <Properties>
		
		internal string CurrentLzParameterArtToString
		{
			get
			{
				string currentLzParameterArtToString = string.Empty;
                // Yields the Text of the checked button, which comes from the resources, so the
                // label shows the button's own wording. With no entity or no checked button, the
                // result stays the empty string.
                if (this.CurrentEntity != null)
				{
					if ( rbHEserie.Checked )
						currentLzParameterArtToString = rbHEserie.Text;

					else if ( rbHEeinzel.Checked )
						currentLzParameterArtToString = rbHEeinzel.Text;

					else if ( rbZebev.Checked )
						currentLzParameterArtToString = rbZebev.Text;

					else if ( rbTrockenwetterserie.Checked )
						currentLzParameterArtToString = rbTrockenwetterserie.Text;
					
					return currentLzParameterArtToString;
				}				
				
				return currentLzParameterArtToString;
			}
		}
		

		#endregion
		
	}
}
