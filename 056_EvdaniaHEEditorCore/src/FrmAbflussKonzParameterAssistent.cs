/*
 * Lets the user tick areas (FlaecheDO) or pipes (RohrDO) in a grid and then computes runoff
 * concentration parameters for the ticked rows by one of three methods. The method combo decides
 * which list bindingSource1 feeds to the grid, which option panel is shown, and which of two
 * selection sets the check column reads and writes. Ticks live only in the two HashSets: the
 * unbound check column is filled from them on fetch and written back on update, and the
 * All/None/Invert buttons change them directly. A group change reloads both lists and clears both
 * sets, and a calculation hands the sets to an empirical or a geometric assistant object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System.ComponentModel;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Klasse für Form FrmAbflussKonzParameterAssistent
    /// </summary>
    public partial class FrmAbflussKonzParameterAssistent : FrmBasis
    {
        /// <summary>
        /// System passed to the constructor; it supplies groups, lists and lookups by name, and it
        /// is passed on to both calculation assistants.
        /// </summary>
        private EvdaniaSystem extranSystem = null;
        /// <summary>
        /// Area list bound in the area methods; it is replaced on Shown and on every group change,
        /// so it always holds the current group's areas or all areas.
        /// </summary>
        private BindingList<FlaecheDO> m_FlaechenListe;
        private BindingList<RohrDO> m_HaltungListe;
        /// <summary>
        /// Ticked areas. As a set, a second tick of the same entity has no effect; membership
        /// depends on FlaecheDO's Equals and GetHashCode. Ticks survive a method switch and are
        /// cleared only on a group change.
        /// </summary>
        private readonly HashSet<FlaecheDO> selectedAreaRows = new HashSet<FlaecheDO>();
        private readonly HashSet<RohrDO> selectedPipeRows = new HashSet<RohrDO>();

        /// <summary>
        /// Set once a calculation branch has run, even if that calculation showed an error message;
        /// btnClose_Click maps it to the dialog result.
        /// </summary>
        private bool m_hasCalculated;

        /// <summary>
        /// Zu verwendende Methode bei der Berechnung (Dropdown)
        /// </summary>
        private EMethode Methode
        {
            get
            {
                // Falls back to EinzelflaecheEmpirisch when no MethodeCbmEntry is selected, e.g.
                // while the combo is still empty.
                var methode = EMethode.EinzelflaecheEmpirisch;

                if (this.cmbMethode.SelectedItem is MethodeCbmEntry)
                {
                    methode = ((MethodeCbmEntry)cmbMethode.SelectedItem).Wert;
                }
                return methode;
            }
        }


        /// <summary>
        /// Konstruktor
        /// </summary>
        public FrmAbflussKonzParameterAssistent(EvdaniaSystem evdaniaSystem)
        {
            this.InitializeComponent();

            // Default velocities for the geometric method; nmFactor gets no default here.
            nmFlowVelocityOnSurface.DecimalValue = 0.1m;
            nmFlowVelocityInPipe.DecimalValue = 0.7m;
                              
            extranSystem = evdaniaSystem;
            grid.Filterbedingung = string.Empty;

            // Empty lists exist so the SetDatasource call triggered inside InitCombos has
            // something to bind before Shown loads real data.
            m_FlaechenListe = new BindingList<FlaecheDO>();
            m_HaltungListe = new BindingList<RohrDO>();

            // Must come after the lists are created, because selecting the first method fires
            // cmbMethode_SelectedIndexChanged, which calls SetDatasource.
            InitCombos();

            // Length and width default to 1, giving a product of 1, which passes the minimum check
            // in CalculateMethodeEmpirisch.
            ntxtBreite.DecimalValue = 1m;
            ntxtLaenge.DecimalValue = 1m;

            // The designer size becomes the lower bound for resizing.
            MinimumSize = Size;

            // Anordnung der Eingabekomponenten:
            this.pnlEmpirisch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The geometric panel sits exactly on top of the empirical one with the same anchor;
            // UpdateMethodeVisibility shows only one of them at a time.
            this.pnlGeometrisch.Location = this.pnlEmpirisch.Location;
            this.pnlGeometrisch.Anchor = this.pnlEmpirisch.Anchor;

            grid.ContextMenuStrip = new ContextMenuStrip();
            grid.ContextMenuStrip.Items.Add(Properties.Resources.Elementdialog).Click += OnShowElementDialogClick;
        }

		/// <summary>
		/// Dialogwerte für Zeile anzeigen und ggf. bearbeiten
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="eventArgs"></param>
		void OnShowElementDialogClick(object sender, EventArgs eventArgs)
		{
			// Acts on the row under the grid cursor (bindingSource1.Current), not on the ticked
			// rows; if the current item is not a BusinessEntity, e.g. an empty list, nothing
			// happens.
			if (bindingSource1.Current is BusinessEntity be)
			{
                grid.EndInit();
				be.Accept();
				be.ShowDialog();
			}
		}

		private void btnClose_Click( object sender, EventArgs e )
        {
            // A caller checking DialogResult sees OK only after at least one calculation in this
            // dialog.
            this.DialogResult = m_hasCalculated ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// FillGruppenControl
        /// </summary>
        private void FillGruppenControl()
        {
            // The "(Alle)" entry is added only when groups exist. Selecting index 0 fires
            // cmbGruppe_SelectedIndexChanged, which loads the lists. With no groups the combo
            // stays empty and disabled, no handler fires, and the lists come from Shown alone.
            this.cmbGruppe.Items.Clear();
            List<GruppeDO> lServer = this.extranSystem.GetList<GruppeDO>();

            if (lServer.Count > 0)
            {
                this.cmbGruppe.Items.Add("(" + Properties.Resources.Alle + ")");
            }

            foreach (GruppeDO oServer in lServer)
            {
                this.cmbGruppe.Items.Add(oServer.Name);
            }

            if (this.cmbGruppe.Items.Count > 0)
            {
                this.cmbGruppe.SelectedIndex = 0;
            }

            if (lServer.Count == 0)
            {
                this.cmbGruppe.Enabled = false;
                this.lblGruppen.Enabled = false;
            }
        }

        private void SetDatasource()
        {
            // The grid is unbound first, then rebound to bindingSource1 after its data source and
            // DefaultEntity are switched to the type the method works on.
            grid.DataSource = null;

            if (Methode == EMethode.HaltungsflaecheEmpirisch)
            {
                grid.DefaultEntity = BaseEntity.CreateEntity<RohrDO>();
                bindingSource1.DataSource = m_HaltungListe;
            }
            else
            {
                grid.DefaultEntity = BaseEntity.CreateEntity<FlaecheDO>();
                bindingSource1.DataSource = m_FlaechenListe;
            }
            grid.DataSource = bindingSource1;
            
            // die erste Spalte jeden Splits wird mit einem Hakerl gesperrt (die Auswahlfilter)
            var dc = new C1.Win.TrueDBGrid.C1DataColumn(Properties.Resources.CheckColumn, typeof(bool));
            grid.Columns.Insert(0, dc);
            dc.FilterText = "";
            // --> diese Spalte auch bei Sortieren ganz links platzieren (geht nicht über Code das zu ändern)
            C1.Win.TrueDBGrid.C1DisplayColumn dcHak = grid.Splits[0].DisplayColumns[Properties.Resources.CheckColumn];
            grid.Splits[0].DisplayColumns.RemoveAt(grid.Splits[0].DisplayColumns.IndexOf(dcHak));
            grid.Splits[0].DisplayColumns.Insert(0, dcHak);
            dcHak.Visible = true;

            // bereinigen um NichtBrauchbareSpalten
            if (Methode == EMethode.HaltungsflaecheEmpirisch)
            {
                // Pipe mode hides every column except these five fields and the check column; a
                // field such as one not listed here is set invisible.
                string[] visible = { "Name", "Kommentar", "Gesamtflaeche", "BefestigteFlaeche", "UnbefestigteFlaeche" };

                foreach (C1.Win.TrueDBGrid.C1DisplayColumn col in grid.Splits[0].DisplayColumns)
                {
                    // The check column has no field name in the array, so it is skipped to keep it
                    // visible.
                    if (col.DataColumn == dc) continue;
                    
                    string field = col.DataColumn.DataField;
                    if (!visible.Contains(field))
                    {
                        col.Visible = false;
                    }
                }

                // Anzahl Flächen-Spalte wird ergänzt
                var dcFAnzahl = new C1.Win.TrueDBGrid.C1DataColumn(Properties.Resources.AnzahlFlaechen, typeof(int));
                grid.Columns.Add(dcFAnzahl);
                C1.Win.TrueDBGrid.C1DisplayColumn dcAnzahl = grid.Splits[0].DisplayColumns[Properties.Resources.AnzahlFlaechen];
                grid.Splits[0].DisplayColumns.RemoveAt(grid.Splits[0].DisplayColumns.IndexOf(dcAnzahl));
                grid.Splits[0].DisplayColumns.Insert(3, dcAnzahl);
                dcAnzahl.Visible = true;
                dcFAnzahl.DataField = "AnzahlFlaechen";
            }
            else
            {
                // The area methods show all columns except these three technical fields.
                string[] nichtVisible = { "ColorIndex", "DisplayColor", "LastModified" };

                foreach (C1.Win.TrueDBGrid.C1DisplayColumn col in grid.Splits[0].DisplayColumns)
                {
                    string field = col.DataColumn.DataField;
                    if (nichtVisible.Contains(field))
                    {
                        col.Visible = false;
                    }
                }
            }
          
        }

        /// <summary>
        /// Loads the full system lists for both types once the form is visible, replacing lists set
        /// during construction, then rebinds. The wait cursor covers the load.
        /// </summary>
        private void FrmAbflussKonzParameterAssistent_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            m_FlaechenListe = extranSystem.GetBindingList<FlaecheDO>();
            m_HaltungListe = extranSystem.GetBindingList<RohrDO>();
            SetDatasource();

            this.Cursor = Cursors.Default;
        }

        private void InitCombos()
        {
            // Member names refer to the properties of MethodeCbmEntry.
            this.cmbMethode.DisplayMember = "DisplayName";
            this.cmbMethode.ValueMember = "Wert";

            // Liste der Methoden
            cmbMethode.Items.Clear();

            // Combo order is the order added here, not the enum's numeric order:
            // EinzelflaecheGeometrisch (1) ends up third.
            MethodeCbmEntry mtE = new MethodeCbmEntry();
            mtE.DisplayName = Properties.Resources.EinzelflaecheEmpirisch;
            mtE.Wert = EMethode.EinzelflaecheEmpirisch;
            cmbMethode.Items.Add(mtE);

            mtE = new MethodeCbmEntry();
            mtE.DisplayName = Properties.Resources.HaltungsflaecheEmpirisch;
            mtE.Wert = EMethode.HaltungsflaecheEmpirisch;
            cmbMethode.Items.Add(mtE);

            mtE = new MethodeCbmEntry();
            mtE.DisplayName = Properties.Resources.EinzelflaecheGeometrisch;
            mtE.Wert = EMethode.EinzelflaecheGeometrisch;
            cmbMethode.Items.Add(mtE);

            // Fires cmbMethode_SelectedIndexChanged, which already runs UpdateMethodeVisibility
            // and SetDatasource on the still-empty lists; the call below repeats the visibility
            // step.
            cmbMethode.SelectedIndex = 0;

            this.UpdateMethodeVisibility();

            // Passing true keeps the Fliesszeiten approach, matching the initially selected
            // EinzelflaecheEmpirisch method; this refill also resets the approach to the first
            // entry.
            this.FillAbflusskonzentrationCombo(true);
            this.FillGruppenControl();
        }

        /// <summary>
        /// FillAbflusskonzentrationCombo
        /// </summary>
        private void FillAbflusskonzentrationCombo(bool includeFliesszeit)
        {
            // Entries come from the catalog enum named EBerechnungSpeicherkonstante, one
            // ComboObject per value/display pair. If the catalog lacks that enum, the combo stays
            // empty. With includeFliesszeit false, only the Fliesszeiten value is skipped.
            this.cmbAbflusskonzentration.DisplayMember = "DisplayName";
            this.cmbAbflusskonzentration.ValueMember = "Wert";

            this.cmbAbflusskonzentration.Items.Clear();

            TypEnum eBerechnung = EditorManager.Manager.Katalog.Enum.Find(beb => beb.Name.Equals("EBerechnungSpeicherkonstante"));
            if (eBerechnung != null)
            {
                foreach (TypEnumWertepaar twp in eBerechnung.Wertepaar)
                {
                    if (includeFliesszeit || twp.Wert != (int)EBerechnungSpeicherkonstante.Fliesszeiten)
                        this.cmbAbflusskonzentration.Items.Add(new ComboObject(twp.Wert, twp.DisplayName));
                }
            }

            // Selecting the first entry fires cmbAbflusskonzentration_SelectedIndexChanged, which
            // enables the matching inputs.
            if( cmbAbflusskonzentration.Items.Count > 0 )
                cmbAbflusskonzentration.SelectedIndex = 0;
        }

        private void btnHelp_Click( object sender, EventArgs e )
        {
            EvdaniaHelp.ShowHelp( EvdaniaHelpTopicId_HystemExtran.AssistentAbflussKonzentrationsParameter );
        }


        private void cmdKeine_Click( object sender, EventArgs e )
        {
            this.Cursor = Cursors.WaitCursor;

            // Only the set for the active method's type is emptied, and only of entries in the
            // loaded list; ticks of the other type stay. grid.Refresh makes the check column
            // refetch from the sets.
            switch (Methode)
            {
                case EMethode.HaltungsflaecheEmpirisch:
                    foreach (RohrDO rohr in m_HaltungListe)
                    {
                        selectedPipeRows.Remove(rohr);
                    }
                    break;
                default:
                    foreach( FlaecheDO fD in this.m_FlaechenListe )
                    {
                        this.selectedAreaRows.Remove(fD);
                    }
                    break;
            }

            this.grid.Refresh();

            this.Cursor = Cursors.Default;

            SetTabellenfussInfo();
        }


        private void cmdAlle_Click( object sender, EventArgs e )
        {
            this.Cursor = Cursors.WaitCursor;

            // Adds every entry the current list holds. Being a set, already ticked rows are
            // unaffected.
            switch (Methode)
            {
                case EMethode.HaltungsflaecheEmpirisch:
                    foreach (RohrDO rohr in m_HaltungListe)
                    {
                        selectedPipeRows.Add(rohr);
                    }
                    break;
                default:
                    foreach (FlaecheDO fD in this.m_FlaechenListe)
                    {
                        this.selectedAreaRows.Add(fD);
                    }
                    break;
            }

            this.grid.Refresh();

            this.Cursor = Cursors.Default;

            SetTabellenfussInfo();
        }
        
        private void cmdInvert_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            // Toggles each entry of the current list; e.g. with A, B, C loaded and A ticked,
            // afterwards B and C are ticked.
            switch (Methode)
            {
                case EMethode.HaltungsflaecheEmpirisch:
                    foreach (RohrDO rohr in m_HaltungListe)
                    {
                        if (this.selectedPipeRows.Contains(rohr))
                        {
                            selectedPipeRows.Remove(rohr);
                        }
                        else
                        {
                            selectedPipeRows.Add(rohr);
                        }
                    }
                    break;
                default:
                    foreach (FlaecheDO fD in m_FlaechenListe)
                    {
                        if (this.selectedAreaRows.Contains(fD))
                        {
                            this.selectedAreaRows.Remove(fD);
                        }
                        else
                        {
                            this.selectedAreaRows.Add(fD);
                        }
                    }
                    break;
            }

            this.grid.Refresh();

            this.Cursor = Cursors.Default;

            SetTabellenfussInfo();
        }

        private void btnCalculate_Click( object sender, EventArgs e )
        {
            // Each method needs at least one tick in its own set: pipe ticks for
            // HaltungsflaecheEmpirisch, area ticks for the other two methods.
            if (Methode == EMethode.HaltungsflaecheEmpirisch && selectedPipeRows.Count < 1 )
            {
                MessageBox.Show(this, Properties.Resources.HaltungenAuswaehlen, string.Empty);
                return;
            }
            
            if (Methode != EMethode.HaltungsflaecheEmpirisch && selectedAreaRows.Count < 1)
            {
                MessageBox.Show(this, Properties.Resources.FlaechenAuswaehlen, string.Empty);
                return;
            }

            // m_hasCalculated is set after each branch returns, whatever message the calculation
            // showed.
            switch (this.Methode)
            {
                case EMethode.EinzelflaecheEmpirisch:
                    this.CalculateMethodeEmpirisch(false);
                    m_hasCalculated = true;
                    break;
                case EMethode.HaltungsflaecheEmpirisch:
                    this.CalculateMethodeEmpirisch(true);
                    m_hasCalculated = true;
                    break;
                case EMethode.EinzelflaecheGeometrisch:
                    this.CalculateMethodeEinzelflaechenGeometrisch();
                    m_hasCalculated = true;
                    break;
            }
        }

        private void CalculateMethodeEmpirisch(bool HaltungsflaechenAnsatz)
        {            
            try
            {
                double? fliesszeitpunkt = null;
                // The approach is read from the combo. If nothing is selected, the cast yields
                // null, the access throws, and the catch below shows the exception message.
                EBerechnungSpeicherkonstante ansatz = (EBerechnungSpeicherkonstante)((ComboObject)this.cmbAbflusskonzentration.SelectedItem).Wert;
                if (ansatz == EBerechnungSpeicherkonstante.Fliesszeiten)
                {
                    // Only the Fliesszeiten approach needs a flow time. It is parsed with
                    // double.Parse under the current culture, so invalid text throws and lands in
                    // the catch.
                    if (string.IsNullOrEmpty(this.txtFließzeit.Text))
                    {
                        MessageBox.Show(this, Properties.Resources.FliesszeitAngeben, string.Empty);
                        return;
                    }
                    fliesszeitpunkt = double.Parse(this.txtFließzeit.Text);
                }

                // Length times width must be at least 1: 0.5 × 1.5 = 0.75 is rejected, while 1 × 1
                // passes. The check also runs for Fliesszeiten, where these fields are disabled
                // but keep their values. The thrown message is shown by the catch.
                if( this.ntxtLaenge.DecimalValue * this.ntxtBreite.DecimalValue < 1m )
                {
                    throw new Exception( Properties.Resources.ProduktAusLaengeBreite );
                }

                double geoX = (double)this.ntxtLaenge.DecimalValue;
                double geoY = (double)this.ntxtBreite.DecimalValue;

                // Both selection sets are passed as lists; HaltungsFlaechenAnsatz tells the
                // assistant which approach applies.
                AbflusskonzParameterEmpirischAssistent pEa = new AbflusskonzParameterEmpirischAssistent(extranSystem, selectedAreaRows.ToList(), selectedPipeRows.ToList());
                pEa.FliesszeitKanal = fliesszeitpunkt;
                pEa.GeometrieX = geoX;
                pEa.GeometrieY = geoY;
                pEa.BerechnungSpeicherkonstante = ansatz;
                pEa.HaltungsFlaechenAnsatz = HaltungsflaechenAnsatz;

                // Calculate returns a count that is compared with the number of ticked areas; e.g.
                // 10 ticked and 8 returned shows the warning, 10 returned shows success.
                var bearb = pEa.Calculate();
                // Repaints the form so the grid shows the values written by the calculation.
                this.Refresh();

                if (bearb < selectedAreaRows.Count)
                {
                    MessageBox.Show(Properties.Resources.MeldungFlaecheCalcAbflusskonzentrationParameter, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(this, Properties.Resources.AktionErfolgreich, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void CalculateMethodeEinzelflaechenGeometrisch()
        {
            // The three inputs are converted from decimal to double for the assistant.
            double velosurf = (double)this.nmFlowVelocityOnSurface.DecimalValue;
            double velopipe = (double)this.nmFlowVelocityInPipe.DecimalValue;
            double factor = (double)this.nmFactor.DecimalValue;

            AbflusskonzParameterGeometrischAssistent pG = new AbflusskonzParameterGeometrischAssistent(extranSystem, selectedAreaRows.ToList<FlaecheDO>());
            // An empty or null result means success and is replaced by the success text; any other
            // text is shown as the message, with the Information icon in both cases.
            string errmsg = pG.Calculate(velosurf, velopipe, factor);
            if (string.IsNullOrEmpty(errmsg))
            {
                errmsg = Properties.Resources.AktionErfolgreich;
            }
            MessageBox.Show(this, errmsg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void cmbAbflusskonzentration_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flow time input is enabled only for Fliesszeiten, and length and width only for
            // the other approaches, so exactly one group is active.
            EBerechnungSpeicherkonstante ansatz = (EBerechnungSpeicherkonstante)((ComboObject)this.cmbAbflusskonzentration.SelectedItem).Wert;
            this.lblTf.Enabled = this.txtFließzeit.Enabled = this.lblMin.Enabled = ansatz == EBerechnungSpeicherkonstante.Fliesszeiten;
            this.lblLaenge.Enabled = this.ntxtBreite.Enabled = this.lblBreite.Enabled = this.ntxtLaenge.Enabled = (ansatz != EBerechnungSpeicherkonstante.Fliesszeiten);
        }

        /// <summary>
        /// Last handled group text; selecting the same text again returns early and keeps the lists
        /// and ticks.
        /// </summary>
        private string gruppeAuswahl;

        private void cmbGruppe_SelectedIndexChanged( object sender, EventArgs e )
        {
            string auswahl = this.cmbGruppe.SelectedItem.ToString();
            if (auswahl == gruppeAuswahl)
            { return; }

            gruppeAuswahl = auswahl;

            // A null result takes the else branch, which loads the full system lists.
            GruppeDO grp = this.extranSystem.GetByName<GruppeDO>(auswahl);

            // Binding is suspended while the lists are swapped and the columns rebuilt. Both sets
            // are cleared so no ticks from the previous group remain.
            this.grid.SuspendBinding();
            this.selectedPipeRows.Clear();
            this.selectedAreaRows.Clear();
            if( grp != null )
            {
                try
                {
                    // Group lists are wrapped in EvdaniaBindingList, which Grid_FilterChange and
                    // SetTabellenfussInfo rely on for OriginalList.
                    this.m_FlaechenListe = new EvdaniaBindingList<FlaecheDO>( grp.GetList<FlaecheDO>(), extranSystem );
                    this.m_HaltungListe = new EvdaniaBindingList<RohrDO>(grp.GetList<RohrDO>(), extranSystem);                    
                    SetDatasource();
                }

                catch( Exception ex )
                {
                    MessageBox.Show( ex.Message );
                }
            }
            else
            {
                // The system's own binding lists are used here rather than new wrappers.
                this.m_FlaechenListe = extranSystem.GetBindingList<FlaecheDO>();
                this.m_HaltungListe = extranSystem.GetBindingList<RohrDO>();
                SetDatasource();
            }
            this.grid.ResumeBinding();
        }

        private void grid_UnboundColumnFetch( object sender, C1.Win.TrueDBGrid.UnboundColumnFetchEventArgs e )
        {
            if (Methode == EMethode.HaltungsflaecheEmpirisch)
            {
                // e.Row is used directly as an index into the active list, so grid rows and list
                // positions must line up. The value is the text "True" or "False", which the bool
                // column shows as a checkbox.
                var rohr = m_HaltungListe[e.Row];
                if (this.selectedPipeRows.Contains(rohr))
                {
                    e.Value = "True";
                }
                else
                {
                    e.Value = "False";
                }
            }
            else
            {
                var zelle = this.m_FlaechenListe[e.Row];
                if (this.selectedAreaRows.Contains(zelle))
                {
                    e.Value = "True";
                }
                else
                {
                    e.Value = "False";
                }
            }
        }

        private void grid_UnboundColumnUpdated( object sender, C1.Win.TrueDBGrid.UnboundColumnFetchEventArgs e )
        {
            if (Methode == EMethode.HaltungsflaecheEmpirisch)
            {
                var rohr = m_HaltungListe[e.Row];
                // Only the exact text "True" ticks the row; any other value, null included,
                // removes the tick.
                if (Convert.ToString(e.Value) == "True")
                {
                    selectedPipeRows.Add(rohr);
                }
                else
                {
                    selectedPipeRows.Remove(rohr);
                }
            }
            else
            {
                var zelle = m_FlaechenListe[e.Row];
                if (Convert.ToString(e.Value) == "True")
                {
                    selectedAreaRows.Add(zelle);
                }
                else
                {
                    selectedAreaRows.Remove(zelle);
                }
            }

        }

        private void cmbMethode_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Visibility runs first so the approach combo is refilled before the grid is rebound.
            // Ticks are kept across method switches.
            UpdateMethodeVisibility();
            SetDatasource();
        }

        private void UpdateMethodeVisibility()
        {
            // For the empirical methods, the approach combo is refilled and the previous approach
            // is kept if it is still offered. For the geometric method, the combo is left as is.
            if (Methode != EMethode.EinzelflaecheGeometrisch)
            {
                int? oldSel = null;
                if (this.cmbAbflusskonzentration.SelectedItem != null)
                {
                    oldSel = ((ComboObject)this.cmbAbflusskonzentration.SelectedItem).Wert;
                }

                FillAbflusskonzentrationCombo(Methode == EMethode.EinzelflaecheEmpirisch);

                if (oldSel.HasValue)
                {
                    // Fliesszeiten is not offered for HaltungsflaecheEmpirisch, so the search is
                    // skipped and the first entry, selected by the refill, remains.
                    if (Methode == EMethode.EinzelflaecheEmpirisch || oldSel.Value != (int)EBerechnungSpeicherkonstante.Fliesszeiten)
                    {
                        // Looks up the entry whose value equals the previous selection; if none
                        // matches, index 0 stays.
                        for (int i = 0; i < cmbAbflusskonzentration.Items.Count; i++)
                        {
                            if (((ComboObject)cmbAbflusskonzentration.Items[i]).Wert == oldSel.Value)
                            {
                                cmbAbflusskonzentration.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
            }
            
            this.pnlGeometrisch.Visible = Methode == EMethode.EinzelflaecheGeometrisch;
            this.pnlEmpirisch.Visible = !this.pnlGeometrisch.Visible;

        }

        /// <summary>
        /// Filter am Grid geändert
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_FilterChange(object sender, EventArgs e)
        {
            // Turns a filter typed on the check column into a name filter on the Name column:
            // "true" keeps ticked rows, other non-blank text keeps unticked rows, and a blank
            // filter clears the name filter.
            try
            {
                // A throwaway entity of the current type supplies the display caption of its Name
                // column, which is the key for the display column.
                var dummy = Methode == EMethode.HaltungsflaecheEmpirisch ? (BaseEntity)(new RohrDO()) : (BaseEntity)(new FlaecheDO());
                var datafield = dummy.GetDisplayName(nameof(EvdaniaObjektDO.Name));
                C1.Win.TrueDBGrid.C1DataColumn nc = grid.Splits[0].DisplayColumns[datafield].DataColumn;
                C1.Win.TrueDBGrid.C1DataColumn hc = grid.Splits[0].DisplayColumns[Properties.Resources.CheckColumn].DataColumn;

                // den Grid-Filter sperren, nur auf .NET Ebene komplett filtern und anzeigen
                bool? bSel = null;
                string kc = hc.FilterText;
                if (!string.IsNullOrWhiteSpace(kc))
                {
                    // Comparison ignores case; any non-blank text other than "true" counts as
                    // false.
                    bSel = (kc.ToLower() == "true");
                }
                List<string> sel = null;
                List<string> names = null;
                sel = Methode == EMethode.HaltungsflaecheEmpirisch ?
                    selectedPipeRows.ToList().Select(ent => ent.Name).ToList()
                    : selectedAreaRows.ToList().Select(ent => ent.Name).ToList();
               
                if (bSel == true)
                {
                    names = sel;
                }
                else if (bSel == false)
                {
                    // For "not selected", names start from the full list of the loaded group or
                    // system and the selected names are then removed. This needs the list to be a
                    // EvdaniaBindingList, because only that type exposes OriginalList.
                    names = Methode == EMethode.HaltungsflaecheEmpirisch ? ((m_HaltungListe as EvdaniaBindingList<RohrDO>).OriginalList.Select(ent => ent.Name).ToList())
                        : ((m_FlaechenListe as EvdaniaBindingList<FlaecheDO>).OriginalList.Select(ent => ent.Name).ToList());
                    // List.Remove deletes only the first match, so if two rows share a name, one
                    // copy stays.
                    sel.ForEach(ent => names.Remove(ent));
                }


                var filter = "";
                // Builds "=Liste(" plus the names joined by ";" plus ")"; e.g. names A and B give
                // "=Liste(A;B)". With 10000 or more names, or no check filter, the name filter is
                // cleared to "".
                if (names != null && names.Count < 10000) // zuviele Auswahlzieler verträgt der Filter nicht mehr, wenn alle nicht gewünscht sind
                {
                    filter = "=Liste(";
                    names.ForEach(name => { filter = filter + name + ";"; });
                    if (filter.EndsWith(";"))
                    {
                        filter = filter.Substring(0, filter.Length - 1);
                    }
                    filter = filter + ")";
                }

                // ungefilterte Auswahlen/Selektionen zurücklegen
                this.grid.FilterChange -= this.Grid_FilterChange;

                // im .NET schroff filtern, im Grid Namenszeile ausblenden
                hc.FilterText = kc;
                // The handler is detached around these two assignments and reattached afterwards,
                // so changes made here don't re-enter it.
                nc.FilterText = filter;

                // jetzt wieder spüren bitte
                this.grid.FilterChange += this.Grid_FilterChange;
            }
            catch(Exception ex)
            {
                // Errors are only logged, and the footer below is updated even then.
                Evdania.IO.Logger.Log.Message(ex);
            }
            SetTabellenfussInfo();
        }

        /// <summary>
        /// Edits may change the list, so the footer counts are refreshed.
        /// </summary>
        private void grid_AfterUpdate(object sender, EventArgs e)
        {
            SetTabellenfussInfo();
        }

        private void SetTabellenfussInfo()
        {
            int anzahlImSystemInsgesamt = 0;
            int gefiltert = 0;
            int ausgewaehlt = 0;
            
            // Counts are read only when the bound list is an EvdaniaBindingList: Count gives the
            // filtered rows and OriginalList.Count the total. For any other list type, all three
            // counts stay 0.
            var blHaltung = (grid.DataSource as BindingSource).DataSource as EvdaniaBindingList<RohrDO>;
            if( blHaltung != null)
            {
                gefiltert = blHaltung.Count;
                anzahlImSystemInsgesamt = blHaltung.OriginalList.Count;
                ausgewaehlt = this.selectedPipeRows.Count;
            }

            var blFlaeche = (grid.DataSource as BindingSource).DataSource as EvdaniaBindingList<FlaecheDO>;
            if (blFlaeche != null)
            {
                gefiltert = blFlaeche.Count;
                anzahlImSystemInsgesamt = blFlaeche.OriginalList.Count;
                ausgewaehlt = this.selectedAreaRows.Count;
            }
            // TabellenfussInfos builds the three texts; the filtered text is appended only when it
            // is non-empty.
            TabellenfussInfos.Set(out string imSystem, out string gefilteret, out string ausgewae, anzahlImSystemInsgesamt, gefiltert, ausgewaehlt);

            this.lblDatensaetzeGefiltertAusgewaehlt.Text = imSystem;
            if (gefilteret.Length > 0) { this.lblDatensaetzeGefiltertAusgewaehlt.Text += " " + gefilteret; }
            this.lblDatensaetzeGefiltertAusgewaehlt.Text += " " + ausgewae;
        }

        /// <summary>
        /// The numeric values do not follow the order of the entries in cmbMethode.
        /// </summary>
        private enum EMethode
        {
            EinzelflaecheEmpirisch = 0,
            EinzelflaecheGeometrisch = 1,
            HaltungsflaecheEmpirisch = 2,
        }

        /// <summary>
        /// One cmbMethode entry, pairing a caption (DisplayMember) with the method it selects
        /// (ValueMember).
        /// </summary>
        private class MethodeCbmEntry
        {
            public string DisplayName { get; set; }
            public EMethode Wert { get; set; }
        }
    }
}
