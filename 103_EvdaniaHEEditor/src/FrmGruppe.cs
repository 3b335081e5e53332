/*
 * Edits a group entity and its member elements. Elements can be added from the network view's
 * current selection, filtered by the checked element-type checkboxes, or from the per-table
 * selections the main window holds. Marked group assignments can be removed, optionally together
 * with attached areas. A statistics grid shows counts per element type, and the group's elements
 * can be selected in the network or coloured. The statistics are rebuilt on Init, on position
 * change, after adding, and on each ListRefs change; doWaitRefresh suppresses that last trigger
 * during batch deletes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
  public partial class FrmGruppe : ObjectGruppeDO
  {
    /// <summary>
    /// Reused between refreshes: its columns are built once and only its rows are cleared
    /// afterwards. It is set to null when no entity is current, so the columns are rebuilt next
    /// time.
    /// </summary>
    DataTable tableStatistik;
    /// <summary>
    /// Set while btnRemove_Click deletes every assignment except the last, so those deletes do not
    /// each rebind the list and rebuild the statistics.
    /// </summary>
    bool doWaitRefresh = false;

    #region Erzeugen des Elementtyp-Strings aus Checkboxen

    /// <summary>
    /// Returns the Tag strings of tagged checkboxes in the type panel; a checkbox with a null or
    /// empty Tag is skipped. With nurChecked true only checked ones count; with false every tagged
    /// box counts, plus the two area types.
    /// </summary>
    private List<string> listElementtypen(bool nurChecked)
    {
      List<string> lst = new List<string>();

      foreach (Control ctrl in pnlCheckboxesElemtyps.Controls)
      {
        if (ctrl is CheckBox &&
            (ctrl as CheckBox).Tag != null &&
            (ctrl as CheckBox).Tag.ToString().Length > 0)
        {
          if (nurChecked && (ctrl as CheckBox).Checked)
            lst.Add((ctrl as CheckBox).Tag.ToString());
          else if (!nurChecked)
            lst.Add((ctrl as CheckBox).Tag.ToString());
        }
      }
      
      // Flächen und Aussengebiete immer noch dazu falls nicht nur Checked
      if (!nurChecked)
      {
        // These two types have no checkbox, so they are appended here so that the statistics also
        // list them.
        lst.Add(typeof(FlaecheDO).Name);
        lst.Add(typeof(AussengebietDO).Name);
      }
      return lst;
    }

    #endregion

    #region Funktionen, Events

    public FrmGruppe()
    {
      InitializeComponent();
    }

    private void FrmGruppe_Load(object sender, EventArgs e)
    {
      // The remove button follows the grid's marked rows through this handler.
      ucNetzelementListe1.GridSelChangedEventHandler = new EventHandler(SetBtnRemoveEnable);
      
      // Fires cboxEditTypAlle_CheckedChanged, which checks every type checkbox, so the form starts
      // with all types selected.
      cboxTypAlle.Checked = true;
    }
    
    protected override void Init()
    {
      base.Init();

      // The element list is bound to the form's binding source before the statistics are built,
      // matching the order used after adding elements.
      ucNetzelementListe1.SetDataBinding(bindingSource1, null, null, errorProvider1, warningProvider);

      // stats updaten
      if (currentEntity != null)
        RefreshListeStatistik();
    }


    protected override void EnableUserControls(bool bEnable)
    {
      base.EnableUserControls(bEnable);

      // Without a current entity every edit and list control is disabled, whatever bEnable is.
      bool bOK = !(currentEntity == null);
      bool bAuf = bEnable && bOK;

      // edit
      gboxEditTyp.Enabled = bAuf && rbEditSelNetz.Checked;
      label1.Enabled = bAuf;
      btnAddElems.Enabled = bAuf;
      cboxMitAngschlElementen.Enabled = bAuf;
      gboxEditQuelle.Enabled = bAuf;

      // Liste
      lblStatistik.Enabled = bAuf;
      gridStatistik.Enabled = bAuf;
    }


    protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A name change only re-evaluates enabling and returns before the ListRefs check.
      if (e.PropertyName.Equals("Name"))
      {
        EnableUserControls(true);
        return;
      }
      // Liste der Referenzen hat sich geändert
      if (!doWaitRefresh && e.PropertyName.Equals("ListRefs"))
      {
        // This runs only when doWaitRefresh is false, so during a batch delete only the final
        // deletion reaches here.
        ucNetzelementListe1.SetDataBinding(bindingSource1, null, null, errorProvider1, warningProvider);
        RefreshListeStatistik();
      }
    }


    protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
    {
      // The base runs first so that currentEntity already refers to the new position when enabling
      // and statistics are evaluated.
      base.OnDataSourcePositionChanged(ref bSetLastPosition);

      // Buttons enablen / disablen
      EnableUserControls(true);

      // stats updaten
      if (currentEntity != null)
        RefreshListeStatistik();
      else
        tableStatistik = null;
    }

    #endregion

    #region Edit

    private void cboxEditTypAlle_CheckedChanged(object sender, EventArgs e)
    {
      // Acts only on checking. Unchecking "Alle" leaves the type boxes as they are, so the
      // re-entry caused by cboxElemTyp_CheckedChanged clearing "Alle" does nothing.
      if (cboxTypAlle.Checked)
        foreach (Control ctrl in pnlCheckboxesElemtyps.Controls)
          if (ctrl is CheckBox)
            (ctrl as CheckBox).Checked = true;
    }


    /// <summary>
    /// Precondition for every edit action: a current entity with a non-empty name; otherwise the
    /// user is told and false is returned.
    /// </summary>
    private bool CheckName()
    {
      if (!(currentEntity == null) && (currentEntity as GruppeDO).Name.Length > 0)
        return true;

      MessageBox.Show(HE_Editor.Properties.Resources.NameEingeben);
      return false;
    }


    /// <summary>
    /// Uses one of two sources, chosen by the radio buttons, then refreshes the binding and
    /// statistics once after all tables.
    /// </summary>
    private void btnAddElems_Click(object sender, EventArgs e)
    {
      if (!CheckName())
        return;

      this.Cursor = Cursors.WaitCursor;

      if (rbEditSelNetz.Checked)
      {
        // alle gewünschten Tabellen, die Ergebnisse dierkt zu GruppenElementen adden
        foreach (string strObjektart in listElementtypen(true))
        {
          try
          {
            // Each type runs in its own try, so a failure in one table shows its message and the
            // loop continues with the next type.
            BindingList<IBusinessEntity> lst = ExtranSystem.GetBindingList(strObjektart, false);
            if (lst.Count == 0)
              continue;
            
            BindingSource src = new BindingSource(lst, string.Empty);
            // The filter comes from the network view's selection for this type; an empty filter
            // means nothing is selected there, and the table is not added.
            src.Filter = (netzansichtOwner as INetzansichtGruppe).SelectionAsFilter(strObjektart);
            if (src.Filter.Length > 0)
              (currentEntity as GruppeDO).ExecuteAddElementsAusListe(lst, new VorgabenAddElemTypenToGruppe { MitFlaechen = cboxMitAngschlFlaechen.Checked, MitAngeschlElementen = cboxMitAngschlElementen.Checked, MitAussengebieten = cboxMitAussengebieten.Checked });
          }
          catch (Exception ex)
          {
            MessageBox.Show(ex.Message);
          }
        }
      }
      else if (rbEditSelTabellen.Checked)
      {
        // Maps a table name to the ids selected for it in the main window.
        Dictionary<string, List<string>> dict = EditorManager.MainWindow.DictionarySelectedGroupPartsTabellen;

        foreach (string key in dict.Keys)
        {
          try
          {
            BindingList<IBusinessEntity> lst = ExtranSystem.GetBindingList(key, false);
            if (lst.Count == 0)
              continue;
            
            BindingSource src = new BindingSource(lst, string.Empty);
            string filter = string.Empty;
            List<string> ids;
            if (dict.TryGetValue(key, out ids))
              filter = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(ids);
            
            src.Filter = filter;
            if (src.Filter.Length > 0)
              (currentEntity as GruppeDO).ExecuteAddElementsAusListe(lst, new VorgabenAddElemTypenToGruppe { MitFlaechen = cboxMitAngschlFlaechen.Checked, MitAngeschlElementen = cboxMitAngschlElementen.Checked, MitAussengebieten = cboxMitAussengebieten.Checked });
          }
          catch (Exception ex)
          {
            MessageBox.Show(ex.Message);
          }
        }
      }

      //refresh: binding + stats
      ucNetzelementListe1.SetDataBinding(bindingSource1, null, null, errorProvider1, warningProvider);
      // Runs even when every table was skipped, so the grid always reflects the current
      // assignments.
      RefreshListeStatistik();
      this.Cursor = Cursors.Default;
    }


    /// <summary>
    /// Only tagged boxes in the type panel are unchecked; "Alle" and "Keiner" lie outside it. Each
    /// uncheck fires cboxElemTyp_CheckedChanged, which clears "Alle".
    /// </summary>
    private void btnAlleAbwählen_Click(object sender, EventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;
      foreach (Control ctrl in pnlCheckboxesElemtyps.Controls)
        if (ctrl is CheckBox && (ctrl as CheckBox).Checked &&
            (ctrl as CheckBox).Tag != null && (ctrl as CheckBox).Tag.ToString().Length > 0)
          (ctrl as CheckBox).Checked = false;

      this.Cursor = Cursors.Default;
    }


    private void cboxKeiner_CheckedChanged(object sender, EventArgs e)
    {
      // Only checking "Keiner" acts; unchecking it leaves the type boxes unchanged.
      if (!cboxKeiner.Checked)
        return;

      // alle Elementtyps-Checkboxen de-checken
      foreach (Control ctrl in pnlCheckboxesElemtyps.Controls)
        if (ctrl is CheckBox && (ctrl as CheckBox).Checked &&
            (ctrl as CheckBox).Tag != null && (ctrl as CheckBox).Tag.ToString().Length > 0)
          (ctrl as CheckBox).Checked = false;

    }

    #endregion

    #region Statistik

    private void RefreshListeStatistik()
    {
      // The grid is detached while the table's rows are cleared and rebuilt, and reattached at the
      // end.
      gridStatistik.DataSource = null;

      if (tableStatistik == null)
      {
        tableStatistik = new DataTable();

        DataColumn col;

        // Anzahl
        col = new DataColumn();
        // Both columns are read-only because the table only displays computed counts.
        col.DataType = System.Type.GetType("System.Int32");
        col.ColumnName = "Anzahl";
        col.Caption = HE_Editor.Properties.Resources.Anzahl;
        col.ReadOnly = true;
        tableStatistik.Columns.Add(col);

        // Elementtyp
        col = new DataColumn();
        col.DataType = System.Type.GetType("System.String");
        col.ColumnName = "Elementtyp";
        col.Caption = HE_Editor.Properties.Resources.Elementtyp;
        col.ReadOnly = true;
        tableStatistik.Columns.Add(col);
      }
      else
        tableStatistik.Rows.Clear();


      int iGesamtAnzahl = 0;


      #region Anzahlen je Tabelle


      // Only the assignments whose GruppeRef is the current group.
      BindingList<GruppenzuordnungDO> lst =
        ExtranSystem.GetBindingList<GruppenzuordnungDO>(gz => gz.GruppeRef == (currentEntity as GruppeDO));
      
      if (lst.Count > 0)
      {
        BindingSource src = new BindingSource(lst, string.Empty);
        foreach (string strObjektart in listElementtypen(false))
        {
          src.Filter = " Elementtyp in ('" + strObjektart + "')";

          if (lst.Count > 0)
          {
            iGesamtAnzahl += lst.Count;
            DataRow row = tableStatistik.NewRow();
            row["Anzahl"] = lst.Count;
            // The row shows the Objektart of an entity created from the type name, not the raw
            // type name.
            row["Elementtyp"] = BaseEntity.CreateEntity(strObjektart).Objektart;
            tableStatistik.Rows.Add(row);
          }
        }

        // Spalte mit Gesamtanzahl
        if (iGesamtAnzahl > 0)
        {
          // A total row is added only when the sum is positive, so an empty group shows an empty
          // grid.
          DataRow row = tableStatistik.NewRow();
          row["Anzahl"] = iGesamtAnzahl;
          row["Elementtyp"] = HE_Editor.Properties.Resources.Gesamt;
          tableStatistik.Rows.Add(row);
        }
      }

      #endregion


      gridStatistik.DataSource = tableStatistik;
      // Columns are sized after binding, because the grid only has display columns for the bound
      // table at that point.
      foreach (C1.Win.TrueDBGrid.C1DisplayColumn dc in gridStatistik.Splits[0].DisplayColumns)
        dc.AutoSize();

      // The select and colour buttons depend on the element count, so they are updated with every
      // statistics rebuild.
      SetButtonsEnable();
    }

    private void cboxElemTyp_CheckedChanged(object sender, EventArgs e)
    {
      // Keeps "Alle" and "Keiner" consistent: unchecking a type clears "Alle", and checking one
      // clears "Keiner".
      if (sender is CheckBox)
      {
        CheckBox cb = sender as CheckBox;

        // "Alle" de-checken wenn was de-checked wird
        if (!cb.Checked && cboxTypAlle.Checked)
          cboxTypAlle.Checked = false;

        // sonst "keiner" de-checken
        else if (cb.Checked && cboxKeiner.Checked)
          cboxKeiner.Checked = false;
      }
    }


    private void SetBtnRemoveEnable(object sender, EventArgs e_)
    {
      btnRemove.Enabled = ucNetzelementListe1.IsGruppenzuordMarkiert; 
    }


    private void btnRemove_Click(object sender, EventArgs e)
    {
      if (!CheckName())
        return;

      // The assignments currently marked in the element list.
      List<GruppenzuordnungDO> lst = ucNetzelementListe1.ListeMarkierteGruppenzuordnungen;

      // alle angeschlossenen F+Aussengebiete suchen und ggf. auch löschen
      // wenn die markierten Elemente Kanten sind
      if (GruppenzuordnungDO.AlleReferenzenVomElement<KanteDO>(lst))
      {
        // Only when every marked assignment refers to an edge are the attached-area assignments
        // looked up. The user confirms before they are added, with a singular message or a plural
        // one that includes the count.
        List<GruppenzuordnungDO> lstAgg = (currentEntity as GruppeDO).GetZugeordnungenMitFlaechen(lst);
        
        // MessageBox
        if (lstAgg.Count > 0)
        {
          string msg = null;
          if (lstAgg.Count == 1)
            msg = HE_Editor.Properties.Resources.GZAngeschlosseneFlaecheLoeschen;
          else
            msg = string.Format(HE_Editor.Properties.Resources.GZAngeschlosseneFlaechenLoeschen, lstAgg.Count);

          // nach entsprechender Wahl auch die Flächen zufügen
          if (MessageBox.Show(msg, HE_Editor.Properties.Resources.GZLoeschenZuordnung,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            lst.AddRange(lstAgg);
        }
      }

      // Example with three items: indexes 0 and 1 are deleted with the flag set, and it is cleared
      // before index 2. The last deletion's ListRefs change then triggers exactly one rebinding
      // and statistics refresh.
      doWaitRefresh = true;
      for (int i = 0; i < lst.Count; i++)
      {
        if (i == lst.Count - 1)
          doWaitRefresh = false;

        ExtranSystem.Delete(lst[i]);
      }
      // Called directly because the deleted rows no longer count as marked.
      SetBtnRemoveEnable(null, null);
    }


    private void SetButtonsEnable()
    {
      // enablen, je nachdem ob Elemente vorhanden
      bool b = !(currentEntity == null) && (currentEntity as GruppeDO).AnzahlElems > 0;
      // Both need at least one element; with none, select and colour have nothing to act on.
      btnSelectInNetz.Enabled = b;
      btnEinfaerben.Enabled = b;
    }


    private void btnSelectInNetz_Click(object sender, EventArgs e)
    {
      if (!CheckName())
        return;

      // The element list is copied into a ModellObjektDO list, the type SelectElements takes.
      List<ElementDO> list = (currentEntity as GruppeDO).GetElementListe();
      (netzansichtOwner as INetzansichtGruppe).SelectElements(new List<ModellObjektDO>(list));
    }


    private void rbEditSelNetz_CheckedChanged(object sender, EventArgs e)
    {
      // Mirrors the enabling rule in EnableUserControls, but without checking for a current
      // entity.
      gboxEditTyp.Enabled = rbEditSelNetz.Checked;
    }


    private void btnEinfaerben_Click(object sender, EventArgs e)
    {
      if (!CheckName())
        return;

      // Opens the colouring dialog for the current group, after the name check.
      FrmEinfaerben.Show(currentEntity as GruppeDO, ExtranSystem);
    }

    #endregion


    /// <summary>
    /// Hilfe anzeigen
    /// </summary>
    public override void ShowHelp()
    {
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, HE_Editor.Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.GruppenDefinieren);
    }

  }
}
