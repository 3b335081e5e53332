/*
 * Provides the edit form for a RandbedingungDO, built on the generic object dialog through
 * ObjectRandbedingungDO. The constructor builds a name/comment control and a segment class field
 * shown as a combobox. ShowHelp opens a fixed help topic, and Dispose releases any designer
 * container before the base dialog cleans up.
 */
using System.ComponentModel;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Basestructures;
using Evdania.HE_Editor;

namespace Evdania.HE_Editor.Core
{
	/// <summary>
	/// Bildschirmmaske zum Editieren der Randbedingung.
	/// </summary>
	public partial class FrmRandbedingung :
		ObjectRandbedingungDO
	{
		/// <summary>
		/// Standardkonstructor.
		/// </summary>
        public FrmRandbedingung()
        {
            // Adds both controls and applies their resources. The base dialog's bindingSource1,
            // errorProvider1 and warningProvider are wrapped in BeginInit/EndInit while this
            // happens.
            InitializeComponent();
        }

        /// <summary>
        /// Hilfeseite anzeigen im Browser.
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.RandbedingungDefinieren);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent in this class creates no container, so components can still be
            // null here.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


		#region Windows Form Designer generated code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRandbedingung));
			this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
			this.ucSegmentklasse = new Evdania.Gui.Forms.EvdaniaUserControl();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// ucNameKommentar1
			// 
			resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
			this.ucNameKommentar1.Name = "ucNameKommentar1";
			// 
			// ucSegmentklasse
			// 
			this.ucSegmentklasse.ControlPosition = 165;
			this.ucSegmentklasse.DataClass = "Modellgrenze2DDO";
			this.ucSegmentklasse.DataMember = "Segmentklasse";
			resources.ApplyResources(this.ucSegmentklasse, "ucSegmentklasse");
			this.ucSegmentklasse.DisplayNameLabel = "Segmentklasse";
			this.ucSegmentklasse.FillComboWithChild = true;
			this.ucSegmentklasse.GesamteBreite = false;
			this.ucSegmentklasse.IndexDataControl = 1;
			this.ucSegmentklasse.IstDateinameExport = false;
			this.ucSegmentklasse.IstDateinameImport = false;
			this.ucSegmentklasse.Isy_DisplayMember = "WertBedeutung";
			this.ucSegmentklasse.Isy_Nullable = true;
			this.ucSegmentklasse.Isy_TypeName = null;
			this.ucSegmentklasse.Isy_ValueMember = null;
			this.ucSegmentklasse.KeineEinheit = false;
			this.ucSegmentklasse.Multiline = false;
			this.ucSegmentklasse.Name = "ucSegmentklasse";
			this.ucSegmentklasse.RefCombo_EntityInListCondition = null;
			this.ucSegmentklasse.ReferenzAlsCombobox = true;
			this.ucSegmentklasse.ReferenzAlsComboboxNullable = false;
			this.ucSegmentklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucSegmentklasse.StringAlsCombobox = false;
			this.ucSegmentklasse.UseCompatibleTextRendering = false;
			// 
			// FrmRandbedingung
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ucNameKommentar1);
			this.Controls.Add(this.ucSegmentklasse);
			this.Name = "FrmRandbedingung";
			this.Controls.SetChildIndex(this.ucSegmentklasse, 0);
			this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Field for the shared name and comment input block.
		/// </summary>
		private Evdania.HE_Editor.Core.UCNameKommentar ucNameKommentar1;
		/// <summary>
		/// Field for the combobox editor bound to member Segmentklasse, which may be left empty.
		/// </summary>
		private Evdania.Gui.Forms.EvdaniaUserControl ucSegmentklasse;
    }
}
