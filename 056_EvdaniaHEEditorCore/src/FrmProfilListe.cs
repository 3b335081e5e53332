/*
 * Edits a profile list entity with two grids: gridDIN shows the standard profiles from a binding
 * list, minus those the entity already holds, and gridListe shows the entity's heights per profile
 * type in a DataTable. Copy moves selected standard profiles into the table. Delete takes rows out
 * of the table and puts them back into the standard list in height order. When the record position
 * changes, the previous entity's table is written back and the table is rebuilt for the new
 * entity; closing saves the current entity. The table and the binding list are shared by all
 * handlers and must stay complementary.
 */
using System.Linq;

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  /// Form bound to ProfilListeDO records through the generic object dialog base declared below.
  /// </summary>
  public class FrmProfilListe : ObjectProfilListeDO
  {
    /// <summary>
    /// Set by copy and delete, cleared after each position change; SaveListe marks the entity
    /// modified only while it is true.
    /// </summary>
    private bool _bListeChanged = false;
    /// <summary>
    /// Rows of the current entity with columns Art, Hoehe and Breite; SaveListe reads them by index
    /// 0 and 1.
    /// </summary>
    System.Data.DataTable tabelle = null;
    System.Data.DataTable tabelleDIN = null;
    /// <summary>
    /// Standard profiles still available for copying; rebuilt by each LoadDIN call.
    /// </summary>
    System.ComponentModel.BindingList<Evdania.Extran.Data.DataObjects.ProfilDIN> blist = null;

    public FrmProfilListe()
    {
      InitializeComponent();
      // These names replace the field defaults below, because field initializers run before the
      // constructor body.
      kreis = Extran.Data.DataObjects.ProfilListeDO.ProfilArtNameZeb(Extran.Simulation.EProfiltyp.Kreis);
      maul = Extran.Data.DataObjects.ProfilListeDO.ProfilArtNameZeb(Extran.Simulation.EProfiltyp.Maul);
      ei = Extran.Data.DataObjects.ProfilListeDO.ProfilArtNameZeb(Extran.Simulation.EProfiltyp.Ei);
    }

    string kreis = "kreis";
    string ei = "ei";
    string maul = "maul";

    private void FrmProfilListe_Load(object sender, System.EventArgs e)
    {
      SetColCaptions();
      // Maps the int stored in the Art column to the type name, so the grid displays names while
      // the table keeps numbers.
      gridListe.Columns[0].ValueItems.Values.Clear();
      gridListe.Columns[0].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem(((int)Extran.Simulation.EProfiltyp.Kreis).ToString(), kreis));
      gridListe.Columns[0].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem(((int)Extran.Simulation.EProfiltyp.Ei).ToString(), ei));
      gridListe.Columns[0].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem(((int)Extran.Simulation.EProfiltyp.Maul).ToString(), maul));
      gridListe.Columns[0].ValueItems.Translate = true;
    }

    protected override void Init()
    {
      base.Init();
      LoadListe();
      // Copy needs a target entity, so it stays disabled while no record is selected.
      btnCopy.Enabled = (currentEntity != null);
    }

    private void SetColCaptions()
    {
      // Column 1 is height and column 2 is width in both grids. A failure is only logged, so the
      // form still opens.
      try
      {
        gridDIN.Splits[0].DisplayColumns[0].DataColumn.Caption = Properties.Resources.ProfilListeArtColumn;
        gridDIN.Splits[0].DisplayColumns[2].DataColumn.Caption = Properties.Resources.ProfilListeBreiteColumn;
        gridDIN.Splits[0].DisplayColumns[1].DataColumn.Caption = Properties.Resources.ProfilListeHoeheColumn;
        gridListe.Splits[0].DisplayColumns[0].DataColumn.Caption = Properties.Resources.ProfilListeArtColumn;
        gridListe.Splits[0].DisplayColumns[2].DataColumn.Caption = Properties.Resources.ProfilListeBreiteColumn;
        gridListe.Splits[0].DisplayColumns[1].DataColumn.Caption = Properties.Resources.ProfilListeHoeheColumn;
      }
      catch (System.Exception ex)
      {
        IO.Logger.Log.Message("FrmProfiListe::SetColCaptions() : " + ex.Message);
      }
    }

    private void LoadDIN()
    {
      // A fresh list each time, so profiles removed for a previous entity show up again.
      blist = Extran.Data.DataObjects.ProfilListeDO.CreateBindingList();
      gridDIN.SetDataBinding(blist, "", true);
    }

    protected override void EnableUserControls(bool bEnable)
    {
      base.EnableUserControls(bEnable);
      if (bEnable)
      {
        // Reloads when controls are enabled, so the grids reflect the entity after a mode change.
        LoadListe();
      }
      btnCopy.Enabled = (currentEntity != null);
    }

    private void LoadListe()
    {
      // init DIN
      LoadDIN();

      // Without an entity, tabelle keeps its previous contents and binding.
      if (currentEntity != null)
      {
        var pl = currentEntity as Extran.Data.DataObjects.ProfilListeDO;

        tabelle = new System.Data.DataTable();
        tabelle.Columns.Add("Art", typeof(int));
        tabelle.Columns.Add("Hoehe", typeof(int));
        tabelle.Columns.Add("Breite", typeof(int));

        foreach(int h in pl.DurchmesserKreis)
        {
          var r = tabelle.NewRow();
          r["Art"] = (int)Extran.Simulation.EProfiltyp.Kreis;
          r["Hoehe"] = h;
          // Only the height is stored in the entity; the width is recomputed here on every load
          // and never saved.
          r["Breite"] = Extran.Data.DataObjects.ProfilListeDO.CalcBreite(Extran.Simulation.EProfiltyp.Kreis, h);
          // Removes this profile from the standard list so it cannot be copied twice.
          RemoveFromBlist(Extran.Data.DataObjects.ProfilDIN.GetProfilTypByName(kreis), h);
          tabelle.Rows.Add(r);
        }
        foreach(int h in pl.DurchmesserEi)
        {
          var r = tabelle.NewRow();
          r["Art"] = (int)Extran.Simulation.EProfiltyp.Ei;
          r["Hoehe"] = h;
          r["Breite"] = Extran.Data.DataObjects.ProfilListeDO.CalcBreite(Extran.Simulation.EProfiltyp.Ei, h);
          RemoveFromBlist(Extran.Data.DataObjects.ProfilDIN.GetProfilTypByName(ei), h);
          tabelle.Rows.Add(r);
        }
        foreach(int h in pl.DurchmesserMaul)
        {
          var r = tabelle.NewRow();
          r["Art"] = (int)Extran.Simulation.EProfiltyp.Maul;
          r["Hoehe"] = h;
          r["Breite"] = Extran.Data.DataObjects.ProfilListeDO.CalcBreite(Extran.Simulation.EProfiltyp.Maul, h);
          RemoveFromBlist(Extran.Data.DataObjects.ProfilDIN.GetProfilTypByName(maul), h);
          tabelle.Rows.Add(r);
        }

        gridListe.SetDataBinding(tabelle, "", true);
        gridListe.Splits[0].DisplayColumns[0].DataColumn.Caption = Properties.Resources.ProfilListeArtColumn;
        gridListe.Splits[0].DisplayColumns[2].DataColumn.Caption = Properties.Resources.ProfilListeBreiteColumn;
        gridListe.Splits[0].DisplayColumns[1].DataColumn.Caption = Properties.Resources.ProfilListeHoeheColumn;
      }
    }

    private void SaveListe(Business.Framework.BusinessEntity entity)
    {
      if (entity != null)
      {
        var pl = (Extran.Data.DataObjects.ProfilListeDO) entity;

        var ei = new System.Collections.Generic.List<int>();
        var kr = new System.Collections.Generic.List<int>();
        var ma = new System.Collections.Generic.List<int>();

        // Rows are read in storage order; the view sort does not matter, because each list is
        // sorted below.
        for (int a=0; a < tabelle.Rows.Count; a++)
        {
          int typ = (int)tabelle.Rows[a][0];

          // Rows with an empty height, such as a freshly added grid row, are skipped and so are
          // dropped on save.
          if (tabelle.Rows[a][1] != System.DBNull.Value)
          {
            if (typ == (int)Extran.Simulation.EProfiltyp.Kreis) kr.Add((int)tabelle.Rows[a][1]);
            if (typ == (int)Extran.Simulation.EProfiltyp.Ei) ei.Add((int)tabelle.Rows[a][1]);
            if (typ == (int)Extran.Simulation.EProfiltyp.Maul) ma.Add((int)tabelle.Rows[a][1]);
          }
        }

        kr.Sort();
        ei.Sort();
        ma.Sort();

        pl.DurchmesserKreis = kr;
        pl.DurchmesserEi = ei;
        pl.DurchmesserMaul = ma;

        // The heights are written back in every case; only the modified flag depends on the copy
        // or delete flag.
        if (_bListeChanged) entity.SetModified();
      }
    }

    protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
    {
      base.OnDataSourcePositionChanged(ref bSetLastPosition);

      // This has to run before LoadListe: tabelle still holds the previous entity's rows, and
      // LoadListe replaces it.
      SaveListe(lastEntity);
      LoadListe();
      _bListeChanged = false;
      btnCopy.Enabled = (currentEntity != null);
    }

    protected override void OnCloseClicked()
    {
      base.OnCloseClicked();

      // Saves after the base close handling; the entity is flagged modified only if copy or delete
      // ran since the last position change.
      SaveListe(currentEntity);
    }

    private void gridListe_UnboundColumnFetch(object sender, C1.Win.TrueDBGrid.UnboundColumnFetchEventArgs e)
    {
    }

    private void btnCopy_Click(object sender, System.EventArgs e)
    {
      if (gridDIN.SelectedRows.Count > 0 && currentEntity != null)
      {
        var list = new System.Collections.Generic.List<Extran.Data.DataObjects.ProfilDIN>();
        // SelectedRows holds row indexes into blist. The profiles are collected first, because
        // removing them while iterating would shift the later indexes.
        foreach (int o in gridDIN.SelectedRows)
        {
          list.Add(blist[o]);
        }

        foreach(var profil in list)
        { 
          var r = tabelle.NewRow();
          r["Art"] = (int)profil.EPTyp;
          r["Hoehe"] = profil.Hoehe;
          r["Breite"] = profil.Breite;
          tabelle.Rows.Add(r);
          
          // Keeps the two grids complementary, so the same profile cannot be copied again.
          blist.Remove(profil);
        }

        _bListeChanged = true;

        // Orders the visible rows by type and then height, so new rows appear in place rather than
        // at the end.
        tabelle.DefaultView.Sort = "Art, Hoehe ASC";

        gridDIN.SelectedRows.Clear();
      }
    }

    public override void ShowHelp()
    {
      Gui.Controls.EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_HystemExtran.ProfillistenDefinieren);
    }

    /// <summary>
    /// Edits made directly in the grid mark the entity modified at once, separately from
    /// _bListeChanged.
    /// </summary>
    private void gridListe_Change(object sender, System.EventArgs e)
    {
      if (currentEntity == null) return;
      currentEntity.SetModified();
    }

    void RemoveFromBlist(Extran.Simulation.EProfiltyp typ, int height)
    {
      // ToList materialises the matches before removing them, and every duplicate with that type
      // and height is removed.
      var list = blist.Where(y => y.Hoehe == height && y.EPTyp == typ).ToList();
      foreach (var p in list)
        blist.Remove(p);
    }

    /// <summary>
    /// Inserts the profile before the first entry of the same type with a greater height, or
    /// appends it when there is none. Example: with Kreis heights 300 and 500 in blist, inserting
    /// 400 finds 500's index and lands between them.
    /// </summary>
    void InsertInBlist(Extran.Data.DataObjects.ProfilDIN profil)
    {
      try
      {
        int index = -1;

        foreach (var pr in blist)
        {
          // The index == -1 test keeps the first larger entry found, not a later one.
          if (pr.EPTyp == profil.EPTyp && pr.Hoehe > profil.Hoehe && index == -1)
          {
            index = blist.IndexOf(pr);
          }
        }

        if (index == -1)
          blist.Add(profil);
        else
          blist.Insert(index, profil);
      }
      catch
      {
        // If the search throws, the profile is placed at the top instead of being lost.
        blist.Insert(0, profil);
      }
    }

    private void btnDel_Click(object sender, System.EventArgs e)
    {
      try
      {
        if (gridListe.SelectedRows.Count > 0 && currentEntity != null)
        {
          var list = new System.Collections.Generic.List<Extran.Data.DataObjects.ProfilDIN>();
          var slist = new System.Collections.Generic.List<System.Data.DataRowView>();

          foreach (int o in gridListe.SelectedRows)
          {
            // Selected indexes refer to the sorted DefaultView, not to tabelle.Rows, so the row is
            // looked up through the view.
            var row = tabelle.DefaultView[o];
            slist.Add(row);
            int typ; 
            int hoehe;

            var v = row["Art"];
            // Rows whose type or height is not an int are still deleted from the table but are not
            // returned to the standard list.
            if (v is int)
            {
              typ = (int)v;
              v = row["Hoehe"];
              if (v is int)
              {
                hoehe = (int)v;
                list.Add(new Extran.Data.DataObjects.ProfilDIN(typ, hoehe));
              }
            }
          }

          _bListeChanged = true;

          // Rows are removed only after all selected indexes are read, because removing earlier
          // would shift the view indexes.
          foreach (var row in slist)
          {
            try
            {
              tabelle.Rows.Remove(row.Row);
            }
            catch
            { }
          }

          // Each type is reinserted separately, in ascending height, so every InsertInBlist call
          // finds the correct neighbour.
          foreach(var pr in list.OrderBy(s => s.Hoehe))
          {
            if (pr.EPTyp == Extran.Simulation.EProfiltyp.Kreis)
              InsertInBlist(pr);
          }

          foreach (var pr in list.OrderBy(s => s.Hoehe))
          {
            if (pr.EPTyp == Extran.Simulation.EProfiltyp.Ei)
              InsertInBlist(pr);
          }

          foreach (var pr in list.OrderBy(s => s.Hoehe))
          {
            if (pr.EPTyp == Extran.Simulation.EProfiltyp.Maul)
              InsertInBlist(pr);
          }

          gridListe.SelectedRows.Clear();
        }
      }
      catch(System.Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(ex.Message);
      }
    }

    private void FrmProfilListe_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // The form sees this before the grids because KeyPreview is set. Ctrl+A selects every row of
      // whichever grid has focus.
      if (e.Control && e.KeyCode == System.Windows.Forms.Keys.A)
      {
        if (ActiveControl == gridDIN)
        {
          for (int i = 0; gridDIN.RowCount > i; i++)
          {
            gridDIN.SelectedRows.Add(i);
          }
        }
        else if (ActiveControl == gridListe)
        {
          for (int i = 0; gridListe.RowCount > i; i++)
          {
            gridListe.SelectedRows.Add(i);
          }
        }
      }
    }

    #region Windows-Formular-Code
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Bereinigen, alle verwendeten Ressourcen freigeben.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Disposes designer components only on explicit disposal, then lets the base release its own
      // resources.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProfilListe));
      this.ucNameKommentar1 = new UCNameKommentar();
      this.gridListe = new C1.Win.TrueDBGrid.C1TrueDBGrid();
      this.gridDIN = new C1.Win.TrueDBGrid.C1TrueDBGrid();
      this.label1 = new System.Windows.Forms.Label();
      this.btnCopy = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.btnDel = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridListe)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridDIN)).BeginInit();
      this.SuspendLayout();
      // 
      // bindingNavigator1
      // 
      resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
      this.ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // gridListe
      // 
      this.gridListe.Images.Add(((System.Drawing.Image)(resources.GetObject("gridListe.Images"))));
      resources.ApplyResources(this.gridListe, "gridListe");
      this.gridListe.Name = "gridListe";
      // 
      // gridListe.PreviewInfo
      // 
      this.gridListe.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.gridListe.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.gridListe.PreviewInfo.ZoomFactor = 75;
      this.gridListe.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.HostPrinter;
      this.gridListe.PrintInfo.MeasurementPrinterName = null;
      this.gridListe.PropBag = resources.GetString("gridListe.PropBag");
      this.gridListe.Change += new System.EventHandler(this.gridListe_Change);
      this.gridListe.UnboundColumnFetch += new C1.Win.TrueDBGrid.UnboundColumnFetchEventHandler(this.gridListe_UnboundColumnFetch);
      // 
      // gridDIN
      // 
      this.gridDIN.Images.Add(((System.Drawing.Image)(resources.GetObject("gridDIN.Images"))));
      resources.ApplyResources(this.gridDIN, "gridDIN");
      this.gridDIN.Name = "gridDIN";
      // 
      // gridDIN.PreviewInfo
      // 
      this.gridDIN.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.gridDIN.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.gridDIN.PreviewInfo.ZoomFactor = 75;
      this.gridDIN.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.HostPrinter;
      this.gridDIN.PrintInfo.MeasurementPrinterName = null;
      this.gridDIN.PropBag = resources.GetString("gridDIN.PropBag");
      this.gridDIN.UnboundColumnFetch += new C1.Win.TrueDBGrid.UnboundColumnFetchEventHandler(this.gridListe_UnboundColumnFetch);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // btnCopy
      // 
      resources.ApplyResources(this.btnCopy, "btnCopy");
      this.btnCopy.Name = "btnCopy";
      this.btnCopy.UseVisualStyleBackColor = true;
      this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // btnDel
      // 
      resources.ApplyResources(this.btnDel, "btnDel");
      this.btnDel.Name = "btnDel";
      this.btnDel.Tag = "DoSetEnable";
      this.toolTip1.SetToolTip(this.btnDel, resources.GetString("btnDel.ToolTip"));
      this.btnDel.UseVisualStyleBackColor = true;
      this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
      // 
      // FrmProfilListe
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.btnDel);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.btnCopy);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.gridDIN);
      this.Controls.Add(this.gridListe);
      this.Controls.Add(this.ucNameKommentar1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.KeyPreview = true;
      this.Name = "FrmProfilListe";
      this.Load += new System.EventHandler(this.FrmProfilListe_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmProfilListe_KeyDown);
      this.Controls.SetChildIndex(this.bindingNavigator1, 0);
      this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
      this.Controls.SetChildIndex(this.gridListe, 0);
      this.Controls.SetChildIndex(this.gridDIN, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.btnCopy, 0);
      this.Controls.SetChildIndex(this.label2, 0);
      this.Controls.SetChildIndex(this.btnDel, 0);
      ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridListe)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridDIN)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private UCNameKommentar ucNameKommentar1;
    /// <summary>
    /// Right grid, bound to tabelle by LoadListe.
    /// </summary>
    private C1.Win.TrueDBGrid.C1TrueDBGrid gridListe;
    /// <summary>
    /// Left grid, bound to blist by LoadDIN; its selection drives btnCopy_Click.
    /// </summary>
    private C1.Win.TrueDBGrid.C1TrueDBGrid gridDIN;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnCopy;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnDel;
    #endregion
  }

  /// <summary>
  /// Supplies the entity type to the generic dialog, which provides currentEntity, lastEntity and
  /// the record navigation used above.
  /// </summary>
  public class ObjectProfilListeDO : Gui.Forms.FrmObjektdialog<Evdania.Extran.Data.DataObjects.ProfilListeDO>
  {
  }
}
