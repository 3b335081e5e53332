using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.Front
{
  internal partial class FrmGanglinieNeu : Form, IGangLinienObserver
  {
    private GanglinienReporter m_grGanglinienReporter;
    private bool m_bComboTypLoading;
    private bool m_bComboFilterLoading;

    private FrmFront m_frmParent;

    // Instanz der Einstellungen
    private Einstellungen m_Einstellungen;

    #region public methods

    /// <summary>
    /// Konstruktor, setzt die Werte der Variablen, initialisiert die Combobox
    /// für den Ergebnistyp, gültig (Knoten/Element) und die Variablennamen und
    /// das Ganglinien-Grid.
    /// </summary>
    /// <param name="frmParent">Übergabe des übergeordneten Fensters</param>
    /// <param name="gr">Zeiger auf den GanglinienReporter</param>
    public FrmGanglinieNeu( FrmFront frmParent, GanglinienReporter gr )
    {
      InitializeComponent();
      m_Einstellungen = Einstellungen.GetInstance();
      m_bComboFilterLoading = false;
      m_bComboTypLoading = false;

      m_grGanglinienReporter = gr;
      // zuweisen des Parent-Forms
      m_frmParent = frmParent;
      // Combo-Box Typ Füllen
      FillTypCombo();
      // Filter-Combo füllen
      FillFilterCombo();
      // Einstellungen zurücksetzen
      RestoreSettings();
      // Grid belegen
      ChangeGrid();

      // am Ende das Formular als Beobachter anmelden
      m_grGanglinienReporter.AddObserver( this );
    }

    /// <summary>
    /// Set all checkboxes and comboboxes in form settings 
    /// to to the settings saved in the settings dialog box.
    /// </summary>
    private void RestoreSettings()
    {
      try
      {
        chkAutoAktualisierung.Checked = m_Einstellungen.GanglinieDlgAktualisieren;
        // A stored index outside the list throws and is ignored, so the first entry stays
        // selected. A valid index raises the change events, which refill the filter and the grid.
        cmbTyp.SelectedIndex = m_Einstellungen.GanglinieDlgTypIndex;
      }
      catch ( Exception )
      {
      }
    }
   
    /// <summary>
    /// Save checkbox and combobox settings to the settings dialog box
    /// </summary>
    private void StoreSettings()
    {
      m_Einstellungen.GanglinieDlgAktualisieren = chkAutoAktualisierung.Checked;
      m_Einstellungen.GanglinieDlgTypIndex = cmbTyp.SelectedIndex;
    }

    #endregion

    #region private methods

    /// <summary>
    /// Liest Element- oder Knoten-Ids zur in den Combobox
    /// entsprechend definierter Kriterien
    /// </summary>
    private void FillFilterCombo()
    {
      // While this flag is set, ChangeGrid ignores the SelectedIndexChanged events that rebinding
      // cmbFilter raises, so the grid is not queried with a half-bound filter.
      m_bComboFilterLoading = true;
      ObjektTyp o = (ObjektTyp) cmbTyp.SelectedValue;

      // Only elements and nodes get type-specific filters. Both lists start with Alle and
      // Parameterdatei, so index 0 always exists.
      if ( o == ObjektTyp.Element )
      {
        lblNamen.Text = Properties.Resources.Element;
      }
      else
      {
        lblNamen.Text = Properties.Resources.Knoten;
      }

      // Nullreferenz-Exception vermeiden
      cmbFilter.DataSource = null;

      // Füllen der Combobox
      List<FilterComboObject> list = new List<FilterComboObject>();
      list.Add( new FilterComboObject( GanglinienFilter.Alle, Properties.Resources.FilterAlle ) );
      list.Add( new FilterComboObject( GanglinienFilter.Parameterdatei, Properties.Resources.Parameterdatei ) );
      if ( o == ObjektTyp.Knoten )
      {
        list.Add( new FilterComboObject( GanglinienFilter.Schaechte, BaseEntity.GetDisplayName<SchachtDO>( string.Empty ) ) );
        list.Add( new FilterComboObject( GanglinienFilter.Auslaesse, BaseEntity.GetDisplayName<AuslassDO>( string.Empty ) ) );
          list.Add(new FilterComboObject(GanglinienFilter.SpSchaechte, BaseEntity.GetDisplayName<SpeicherschachtDO>(string.Empty)));
        list.Add( new FilterComboObject( GanglinienFilter.SteuerVonPumpen, Properties.Resources.SpeicherSteuerSchacht ) );
      }
      else if ( o == ObjektTyp.Element )
      {
        list.Add( new FilterComboObject( GanglinienFilter.Haltungen, BaseEntity.GetDisplayName<RohrDO>( string.Empty ) ) );
        list.Add( new FilterComboObject( GanglinienFilter.Wehre, BaseEntity.GetDisplayName<WehrDO>( string.Empty ) ) );
        list.Add( new FilterComboObject( GanglinienFilter.GsAuslaesse, BaseEntity.GetDisplayName<GrundSeitenauslassDO>( string.Empty ) ) );
        list.Add( new FilterComboObject( GanglinienFilter.Pumpen, BaseEntity.GetDisplayName<PumpeDO>( string.Empty ) ) );
          list.Add(new FilterComboObject(GanglinienFilter.Schieber, BaseEntity.GetDisplayName<SchieberDO>(string.Empty)));
      }
      cmbFilter.DataSource = list;
      cmbFilter.DisplayMember = "DisplayName";
      cmbFilter.ValueMember = "IntValue";
      m_bComboFilterLoading = false;
      // Set after the flag is cleared, so this selection reloads the grid once with the new type
      // and filter.
      cmbFilter.SelectedIndex = 0;
    }
    
    /// <summary>
    /// Belegung der Combobox für Typ (Element oder Knoten)
    /// </summary>
    private void FillTypCombo()
    {
      cmbTyp.Items.Clear();
      List<ComboObject> lis = new List<ComboObject>();
      lis.Add( new ComboObject( ObjektTyp.Element, GanglinienArt.Durchfluss, GanglinieStore.GetGanglinienArtDescr( GanglinienArt.Durchfluss ) ) );
      lis.Add( new ComboObject( ObjektTyp.Element, GanglinienArt.Geschwindigkeit, GanglinieStore.GetGanglinienArtDescr( GanglinienArt.Geschwindigkeit ) ) );
      lis.Add( new ComboObject( ObjektTyp.Element, GanglinienArt.WasserstandOben, GanglinieStore.GetGanglinienArtDescr( GanglinienArt.WasserstandOben ) ) );
      lis.Add( new ComboObject( ObjektTyp.Element, GanglinienArt.WasserstandUnten, GanglinieStore.GetGanglinienArtDescr( GanglinienArt.WasserstandUnten ) ) );
      lis.Add( new ComboObject( ObjektTyp.Knoten, GanglinienArt.Wasserstand, GanglinieStore.GetGanglinienArtDescr( GanglinienArt.Wasserstand ) ) );
      lis.Add( new ComboObject( ObjektTyp.Knoten, GanglinienArt.Zufluss, GanglinieStore.GetGanglinienArtDescr( GanglinienArt.Zufluss ) ) );
      lis.Add( new ComboObject( ObjektTyp.Knoten, GanglinienArt.Ueberstau, GanglinieStore.GetGanglinienArtDescr( GanglinienArt.Ueberstau ) ) );
      // Binding raises index events on cmbTyp. The flag stops cmbTyp_SelectedIndexChanged from
      // refilling the filter combo and stops ChangeGrid from reading a partly bound combo.
      m_bComboTypLoading = true;
      cmbTyp.DataSource = lis;
      cmbTyp.DisplayMember = "DisplayName";
      cmbTyp.ValueMember = "IntValue";
      m_bComboTypLoading = false;
      cmbTyp.SelectedIndex = 0;
    }
    
    /// <summary>
    /// Selection changed
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">event args</param>
    private void cmbTyp_SelectedValueChanged( object sender, EventArgs e )
    {
      ChangeGrid();
    }

    /// <summary>
    /// Befüllt das Grid mit den Namen der Objekte, die dem gewählten
    /// Typ und Filter entsprechen.
    /// </summary>
    private void ChangeGrid()
    {
      // Both the type and the filter combo call this, so it must be skipped while either of them
      // is being rebound.
      if ( !m_bComboTypLoading && !m_bComboFilterLoading )
      {
        // If the name table cannot be built, the error is shown and the grid is bound to an empty
        // table, because the DataSource was cleared first.
        try
        {
          // Leeren des DataSource-Objektes
          c1TrueDBGrid1.DataSource = null;
          // Laden der DataTable mit den Objektnamen
          DataTable tb = m_grGanglinienReporter.GetNamenTable( ( ObjektTyp ) cmbTyp.SelectedValue, ( GanglinienFilter ) cmbFilter.SelectedValue );
          // Belegung des Objektes
          c1TrueDBGrid1.DataSource = tb;
        }
        catch ( Exception ex )
        {
          c1TrueDBGrid1.DataSource = new DataTable();
          MessageBox.Show( this, ex.Message );
        }
      }
    }

	  /// <summary>
    /// Öffnet für die ausgewählten Objekte die Diagramm-Fenster
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">event args</param>
	  private void cmdShow_Click( object sender, EventArgs e )
    {
      // If nothing is selected but rows exist, the current row counts as the selection.
      if ( c1TrueDBGrid1.SelectedRows.Count == 0 )
      {
        if (((DataTable)c1TrueDBGrid1.DataSource).Rows.Count > 0)
        {
          c1TrueDBGrid1.SelectedRows.Add(c1TrueDBGrid1.Row);
        }
        else
        {
          MessageBox.Show( this, Properties.Resources.BitteWaehlen );
          return;
        }
      }
      DataView tab = ((DataTable)c1TrueDBGrid1.DataSource).DefaultView;
      // Type and result kind are read once, so every window opened by this click shows the same
      // kind.
      ComboObject co = (ComboObject) cmbTyp.SelectedItem;
      ObjektTyp typ = co.Typ;
      GanglinienArt glart = co.GanglArt;

      bool bAutoIsChecked = chkAutoAktualisierung.Checked;
      // SelectedRows holds row indexes into the DataView. Column 0 holds the object name.
      foreach (int index in c1TrueDBGrid1.SelectedRows)
      {
        if ( typ == ObjektTyp.Knoten )
        {
          m_grGanglinienReporter.AddKnoten(tab[index][0].ToString() );
        }
        else
        {
          m_grGanglinienReporter.AddElement(tab[index][0].ToString() );
        }

        if(! DiagrammWindowStillExists(tab[index][0].ToString(),typ, glart, bAutoIsChecked ))
        {
          // Neuer Diagramm Window starten
          FrmDiagramm a = new FrmDiagramm(m_frmParent, m_grGanglinienReporter, tab[index][0].ToString(), typ, glart, bAutoIsChecked );
          a.MdiParent = m_frmParent;
          m_frmParent.AddDiagrammWindow( a );
          a.Show();
        }
      }

	  }

    /// <summary>
    /// Methode zum Testen, ob ein Diagramm-Window, das öffnende werden soll
    /// schon eines ist. Wenn ja, wird es in den Vordergrund gebracht.
    /// </summary>
    /// <param name="strObjectName">Name des Objektes</param>
    /// <param name="typ">Typ des Objektes</param>
    /// <param name="glart">Ganglinienart</param>
    /// <param name="bAutoUpdate">automatische Aktualisierung</param>
    /// <returns>true, wenn das Fenster bereits existiert</returns>
    private bool DiagrammWindowStillExists(string strObjectName, ObjektTyp typ, GanglinienArt glart, bool bAutoUpdate)
    {
      // Windows are matched by object type, name and the result kind they show. For another
      // result kind of the same object a new window is opened.
      List<FrmDiagramm> ls = m_frmParent.ListDiagrammWindows.Where(n => n.ObjTyp == typ && n.GanglArt == glart && n.ObjectName == strObjectName).ToList();
      // Only the first match is checked. If it is disposed, a new window is opened.
      if (ls.Count > 0 && !ls[0].IsDisposed)
      {
        ls[0].BringToFront();
        // The existing window takes the current auto-update setting of this dialog.
        if (ls[0].AutoUpdate != bAutoUpdate)
        {
          ls[0].AutoUpdate = bAutoUpdate;
        }
        return true;
      }
      return false;
    }

	  /// <summary>
    /// Schließen des Dialoges
    /// </summary>
    /// <param name="sender">object</param>
    /// <param name="e">event args</param>
    private void cmdClose_Click( object sender, EventArgs e )
    {
      Close();
    }

	  #endregion

    #region IGangLinienObserver Member

    /// <summary>
    /// This dialog shows no curves, so reporter notifications need no action.
    /// </summary>
    public void CloseForm()
    {
	    // Nothing to handle here
    }

    public void ObservedObjectGanglinieUpdated(DateTime dtCurrent)
    {
	    // Nothing to handle here
    }

    /// <summary>
    /// Lets the reporter skip this observer while the form is closing.
    /// </summary>
    public bool DisposedOrDisposing()
    {
      return this.IsDisposed  || this.Disposing;
    }

    private delegate void DisableShowButtonDelegate();

    /// <summary>
    /// The reporter may call this from a non-UI thread. In that case the call is marshalled
    /// synchronously to the thread that owns cmdShow.
    /// </summary>
    public void SimulationFinished()
    {
      if ( this.cmdShow.InvokeRequired )
      {
        DisableShowButtonDelegate del = new DisableShowButtonDelegate( SimulationBeendet );
        this.cmdShow.Invoke( del );
        return;
      }
      SimulationBeendet();
    }

    private void SimulationBeendet()
    {
      // Once the simulation has ended, no further diagram windows can be opened from this dialog.
      this.cmdShow.Enabled = false;
    }


    #endregion

    private void FrmGanglinieNeu_FormClosed( object sender, FormClosedEventArgs e )
    {
      // Deregistering here stops the reporter from calling into a closed form. Settings are saved
      // on every close.
      m_grGanglinienReporter.RemoveObserver(this);
      StoreSettings();
    }

    private void cmbFilter_SelectedIndexChanged( object sender, EventArgs e )
    {
      ChangeGrid();
    }

    private void cmbTyp_SelectedIndexChanged( object sender, EventArgs e )
    {
      if ( !m_bComboTypLoading )
      {
        FillFilterCombo();
      }
    }

    private void cmdHelp_Click( object sender, EventArgs e )
    {
        Gui.Controls.EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_HystemExtran.GanglinienAuswaehlen);
  }
   }
}
