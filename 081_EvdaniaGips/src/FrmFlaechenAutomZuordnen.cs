using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
	/// <summary>
	/// Dieser Dialog steuert die automatische Zuordnung von (Xdata-)Flächen zu Haltungen (Mischwasser, Schmutzwasser, Regenwasser).
	/// </summary>
	public partial class FrmFlaechenAutomZuordnen : Form
	{
		#region private Member
		/// <summary>
		/// Speicherung des zugehörigen Projekts (siehe Konstruktor)
		/// </summary>
		GipsProject _projekt;
		#endregion private Member
		#region public Member
		/// <summary>
		/// Speicherung des möglichen Dialog - Typs (siehe Konstruktor)
		/// </summary>
		public EFlaechenZuweisenTyp? dialogTyp;
		#endregion public Member
        #region Eigenschaften
        /// <summary>
        /// Element des Dialogs "Routing der Flächenzuweisung" : Wird für "Distanz" gewählt, so wird bei der Flächenzuweisung aufgrund des geringsten Abstandes der
        /// Flächenzenterpunkte zu den Transportwegen zugewiesen (Esri-Verfahren).
        /// </summary>
        /// <returns>
        /// true| "Routing der Flächenzuweisung" : "Distanz wird gewählt, so wird bei der Flächenzuweisung aufgrund des geringsten Abstandes der
        ///             Flächenzenterpunkte zu den Transportwegen zugewiesen (Esri-Verfahren)."
        /// false| "Routing der Flächenzuweisung" : "Grenze" wird gewählt, so werden die Fläche entlang der geringsten Distanz zu den Transportwegen zugewiesen.
        ///             Kriterium für die Flächengrenze ist der Flächenumring"
        /// </returns>
        public bool DistanceBasedAssignment { get; private set; }
        /// <summary>
        /// Element des Dialogs "Routing der Flächenzuweisung" : Auswahlgrenze , je nach Flächenzuweisung (siehe DistanceBasedAssignment) erfolgt eine Zuweisung nach "Distanz" (Esri) oder "Grenze" (Distanzen von Flächengrenze zu Haltungen).
        /// </summary>
        public double AssignmentDistance { get; private set; }
        #endregion Eigenschaften
        #region Wrapper fuer die Eigenschaften der Checkboxen im Dialog
        /// <summary>
        /// Experte
        /// </summary>
        public bool MischwasserZuweisen
        {
            get { return chkMW.Checked; }
        }

        /// <summary>
        /// Experte
        /// </summary>
        public bool SchmutzwasserZuweisen
        {
            get { return chkSW.Checked; }
        }

        /// <summary>
        /// Experte
        /// </summary>
        public bool RegenwasserZuweisen
        {
            get { return chkRW.Checked; }
        }



        /// <summary>
        /// Experte
        /// </summary>
        public bool GebaeudeZuweisen
        {
            get { return chkGebaeudeflaechen.Checked; }
        }

        /// <summary>
        /// Experte
        /// </summary>
        public bool GewaesserZuweisen
        {
            get { return chkGewaesserflächen.Checked; }
        }

        /// <summary>
        /// Experte
        /// </summary>
        public bool GruenflaechenZuweisen
        {
            get { return chkGruenflächen.Checked; }
        }

        /// <summary>
        /// Experte
        /// </summary>
        public bool StrassenZuweisen
        {
            get { return chkStrassenflaechen.Checked; }
        }

        /// <summary>
        /// Experte
        /// </summary>
        public bool FlurstueckeZuweisen
        {
            get { return chkFlurstuecke.Checked; }
        }

        /// <summary>
        /// Experte
        /// </summary>
        public bool FlaechenBefgradZuweisen
        {
            get { return chkFlaechenBefGrad.Checked; }
        }

        /// <summary>
        /// Experte
        /// </summary>
        public bool TransportHaltungenIgnorieren
        {
            get { return chkTransport.Checked; }
        }

        /// <summary>
        /// Experte
        /// </summary>
        public bool NurUnzugeordnete
        {
            get { return chkNurUnzugeordnete.Checked; }
        }
        #endregion Wrapper fuer die Eigenschaften der Checkboxen im Dialog
        #region Neue Attribute aus Erweiterung GruppenId
        /// <summary>
        /// Zuweisung Gruppe des neuen XDAta-Flächenobjekts
        /// </summary>
        public Evdania.Extran.Data.DataObjects.GruppeDO Gruppenzugehoerigkeit
        {
            get
            {
                // Index -1 means nothing is selected; the caller then gets null, the same as for
                // the blank first entry.
                if (cmbGruppen.SelectedIndex == -1) return null;

                // The items are WPF ComboBoxItem objects and not strings, so a cast is needed. Any
                // other item type yields null instead of throwing.
                var gruppeComboboxItem = cmbGruppen.Items[cmbGruppen.SelectedIndex] as System.Windows.Controls.ComboBoxItem;

                if (gruppeComboboxItem == null) return null;

                // The Tag holds the GruppeDO itself. The leading blank entry carries a null Tag,
                // so choosing it also returns null.
                return ((Evdania.Extran.Data.DataObjects.GruppeDO)gruppeComboboxItem.Tag);
            }
        }
        #endregion
        #region public methods
		/// <summary>
		/// Konstruktor des Dialogs zur Automatischen Flächenzuweisung (einmaliger Aufruf)
		/// </summary>
        /// <param name="projekt">aktuelles GipsProject</param>
		public FrmFlaechenAutomZuordnen(GipsProject projekt, EFlaechenZuweisenTyp? eDialogTyp = null)
		{
			_projekt = projekt;
			// These defaults match the designer state: radioButton2 starts checked
			// (distance-based) and numericUpDown1 starts at 10. The value-changed handlers do not
			// fire on startup, so both properties must be seeded here.
			this.DistanceBasedAssignment = true;
			this.AssignmentDistance = 10;
			InitializeComponent();
            // Minimum 0 and an unbounded Maximum allow any non-negative search distance. The cast
            // to double in the value handler does not overflow even at decimal.MaxValue.
            numericUpDown1.Minimum = 0;
            numericUpDown1.Maximum = decimal.MaxValue;
			this.dialogTyp = eDialogTyp;

            // DisplayMember "Content" makes the WinForms combo show the Content of each WPF
            // ComboBoxItem.
            cmbGruppen.DisplayMember = "Content";
            // The blank entry is added and selected before the groups are filled. It therefore
            // always sits at index 0, and "no group" is the default choice.
            cmbGruppen.SelectedIndex = cmbGruppen.Items.Add(
                            new System.Windows.Controls.ComboBoxItem
                            {
                                Content = "",
                                Tag = null
                            });
            FillGroupCombo();
		}

        /// <summary>
        /// Methode zur Unterstützung des Dialogs cmbGruppen (Combobox für die Zuweisung Gruppe im erweiterten XDAta-Flächenobjekt)
        /// </summary>
        private void FillGroupCombo()
        {
            // An empty group list leaves only the blank entry in the combo.
            var groups = _projekt.Daten.GetList<Evdania.Extran.Data.DataObjects.GruppeDO>();
            foreach (Evdania.Extran.Data.DataObjects.GruppeDO gruppe in groups)
            {
                var gruppeComboboxItem = new System.Windows.Controls.ComboBoxItem
                 {
                     Content = gruppe.Name,
                     Tag = gruppe
                 };

                cmbGruppen.Items.Add(gruppeComboboxItem);
            }
        }
		#endregion public methods
		#region private methods
		/// <summary>
		/// Button - Methode zum Schließen des Dialogs (einmaliger Aufruf)
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult on a modal form already closes it. Close() additionally covers
			// the case where the form is shown modelessly.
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
		/// Help-Button - Methode zum Öffnen der Hilfe je nach Dialog-Typ
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
            EFlaechenZuweisenTyp? typ=this.dialogTyp; // nur für die ReSharper-Warnungen
            if (typ.HasValue)
			{
                // Only the two listed types have a help topic. Any other value silently shows
                // nothing.
                switch (typ.GetValueOrDefault())
                {
                    case global::Evdania.Gips.EFlaechenZuweisenTyp.Flaeche:
                        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsAutoEinzelflaechenzuweisung);
                        break;
                    case global::Evdania.Gips.EFlaechenZuweisenTyp.FlaecheFlurstueck:
                        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsAutoFlurstueckZuweisung);
                        break;
                }
			}
		}

		/// <summary>
		/// Methode nach Änderung der Parameter (bei Start des Dialogs kein Aufruf)
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			// Runs only on user changes, so AssignmentDistance keeps the constructor value of 10
			// until the control is edited.
			this.AssignmentDistance = (double)numericUpDown1.Value;
		}

		/// <summary>
		/// Methode nach Ändern des Verfahrens (bei Start des Dialogs kein Aufruf)
		/// </summary>
		private void rbBoundary_CheckedChanged(object sender, EventArgs e)
		{
			// rbBoundary is not created in the designer code of this form, so this handler may
			// never be wired. radioButton2_CheckedChanged alone drives the flag.
			if ((sender as RadioButton).Checked)
				this.DistanceBasedAssignment = false;
			else this.DistanceBasedAssignment = true;
		}

        /// <summary>
        /// Methode nach Ändern des Verfahrens (bei Start des Dialogs kein Aufruf)
        /// </summary>
		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			if ((sender as RadioButton).Checked)
				this.DistanceBasedAssignment = true;
			else this.DistanceBasedAssignment = false;
		}

        /// <summary>
        /// Initial :
        /// - Bearbeiten des Dialogs je nach Typ (FL/FLFG) .
        /// </summary>
		private void FrmFlaechenAutomZuordnen_Load(object sender, EventArgs e)
		{
			// Without a dialog type, every checkbox keeps its designer visibility and checked
			// state.
			if (!this.dialogTyp.HasValue)
                return;
			EFlaechenZuweisenTyp? typ=this.dialogTyp; // nur für die ReSharper-Warnungen
            if (typ.HasValue)
			{
                switch (typ.GetValueOrDefault())
                {
                    case global::Evdania.Gips.EFlaechenZuweisenTyp.Flaeche:
                        // Einzelflächenzuweisung,FLKT/BfGr und Flurstuecke nicht unterstützt
                        chkFlaechenBefGrad.Visible = chkFlaechenBefGrad.Checked = false;
                        chkFlurstuecke.Visible = chkFlurstuecke.Checked = false;
                        break;
                    case global::Evdania.Gips.EFlaechenZuweisenTyp.FlaecheFlurstueck:
                        // FLZ an FLURST.-> alle Angabe können auf unsichtbar geschaltet werden
                        foreach (object control in grpEingabe.Controls)
                        {
                            // Only checkboxes in grpEingabe are hidden. grpZuweisung (sewer
                            // systems, transport, unassigned-only, group) stays usable.
                            var checkBox = control as CheckBox;
                            if (checkBox != null)
                                checkBox.Visible = checkBox.Checked = false;
                        }
                        // The two checkboxes are re-enabled after the blanket hide; swapping the
                        // order would leave them hidden.
                        chkFlurstuecke.Visible = chkFlurstuecke.Checked = true;
                        chkFlaechenBefGrad.Visible = chkFlaechenBefGrad.Checked = true;
                        // ... nur die Flurstücke und Flächen/Bef.Grad verbleiben
                        chkFlurstuecke.Location = chkGebaeudeflaechen.Location;
                        chkFlaechenBefGrad.Location = chkGruenflächen.Location;
                        this.Text = Resources.FlaecheFlurstueckAutomZuweisen;
                        break;
                }
			}
		}
		#endregion private methods
	}
}
