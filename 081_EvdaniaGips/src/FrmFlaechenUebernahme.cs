using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;

namespace Evdania.Gips
{
	/// <summary>
	/// Dialog für die Übernahme von XData- Flächen-Informationen aus DWG (Teil 2 Analog FrmFlaechenUebernahme.Designer.cs)
	/// </summary>
	public partial class FrmFlaechenUebernahme : Form
	{
		#region public properties
		/// <summary>
		/// Die gewählte Layerauswahl
		/// </summary>
		public string ChosenLayer
		{
			// SelectedItem is null when the layer list is empty, and ToString() would then throw.
			// Callers should only read this after OK with a layer selected.
			get { return this.layerComboBox.SelectedItem.ToString(); }
		}

		/// <summary>
		/// nur Übernahme gültiger XData-Flächen
		/// </summary>
		public bool NurValideFlaechen
		{
			get { return chkNurValideFlaechen.Checked; }
		}

		/// <summary>
		/// der ausgewählte Zusatzflächentyp
		/// </summary>
		public global::Gips.Interface.EAlleFlaechen? Typ
		{
			get
			{
				// The indices must match the insertion order in FrmFlaechenUebernahme_Load.
				// Inserting, removing or reordering items there shifts every mapping here. Index
				// -1 (nothing selected) returns null.
				switch (comboTyp.SelectedIndex)
				{
					case 0:
						return global::Gips.Interface.EAlleFlaechen.Gebaeudeflaeche;
					case 1:
						return global::Gips.Interface.EAlleFlaechen.Strassenflaeche;
					case 2:
						return global::Gips.Interface.EAlleFlaechen.Gruenflaeche;
					case 3:
						return global::Gips.Interface.EAlleFlaechen.Gewaesserflaeche;
					case 4:
						return global::Gips.Interface.EAlleFlaechen.Trockenwetteraufkommen_HF;
					case 5:
						return global::Gips.Interface.EAlleFlaechen.Trockenwetteraufkommen_EF;
					case 6:
						return global::Gips.Interface.EAlleFlaechen.Trockenwetteraufkommen_TwEF;
					case 7:
						return global::Gips.Interface.EAlleFlaechen.FlaecheBefGrad;
					case 8:
						return global::Gips.Interface.EAlleFlaechen.FlaecheFlurstueck;
					case 9:
						// The last entry is labelled Pauschalflaeche but maps to Unbekannt.
						return global::Gips.Interface.EAlleFlaechen.Unbekannt;
					default:
						return null;
				}
			}
		}
		#endregion public properties
		#region public methods
		/// <summary>
		/// Konstruktor
		/// </summary>
		public FrmFlaechenUebernahme()
		{
			InitializeComponent();
			// ReiheFolge "Flächenmuster" muG extra einsortiert werden
			this.comboTyp.Sorted = false;
		}
		#endregion public methods
		#region private Methods
		/// <summary>
		/// Button - Methode zum Schließen des Dialogs (einmaliger Aufruf)
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Cancel-Button - Methode zum Schließen des Dialogs (einmaliger Aufruf)
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Help-Button - Methode zum Öffnen der Hilfe (einmaliger Aufruf)
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsFlaechenuebernahme);
		}

		/// <summary>
		/// Methode zum Befüllen der Flächentyp-Auswahl beim Laden des Dialogs
		/// </summary>
		private void FrmFlaechenUebernahme_Load(object sender, EventArgs e)
		{
			this.comboTyp.Items.Add(Resources.Gebaeudeflaeche);
			this.comboTyp.Items.Add(Resources.Strassenflaeche);
			this.comboTyp.Items.Add(Resources.Gruenflaeche);
			this.comboTyp.Items.Add(Resources.Gewaesserflaeche);
			this.comboTyp.Items.Add(Resources.Einzugsflaeche_HF);
			this.comboTyp.Items.Add(Resources.Einzugsflaeche_EF);
			this.comboTyp.Items.Add(Resources.Einzugsflaeche_TwEF);
			this.comboTyp.Items.Add(Resources.FlaecheBefGrad);
			this.comboTyp.Items.Add(Resources.FlaecheFlurstueck);
			this.comboTyp.Items.Add(Resources.Pauschalflaeche);
			// The first entry (Gebaeudeflaeche) is preselected, so Typ is never null unless the
			// user clears the selection.
			this.comboTyp.SelectedIndex = 0;
		}
		#endregion private methods
	}
}
