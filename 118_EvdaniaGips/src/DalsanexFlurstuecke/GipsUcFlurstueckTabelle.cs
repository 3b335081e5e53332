/*
 * Shows a list of FlaecheDO area objects in an EvdaniaGrid that is bound through a BindingSource,
 * and applies bulk edits and filters to it. Init must run first: it stores the list, the optional
 * change handler and the system object, binds the grid, and shows, hides and reorders columns
 * according to zusatzspalten. The bulk methods walk the stored list and attach the handler to
 * every item while they write. They detach it afterwards, even when a write throws, and then
 * repaint the grid. Filters are set on the BindingSource as expression strings, either given
 * directly or built from the names in the selected rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;
using Evdania.Gui.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Interface;
using Evdania.Gui.Controls;

namespace Evdania.Gips.DalsanexFlurstuecke
{
  public delegate void FilterChangedDelegate();

  /// <summary>
  /// Members a table control offers for bulk assignment: record counts before and after filtering,
  /// the display columns with their captions, column highlighting, three kinds of bulk assignment,
  /// and filtering by expression or by selection.
  /// </summary>
  public interface IEvdaniaUcTabelleMehrfachzuweisung
  {
    int AnzahlDatensaetze { get; }

    int AnzahlDatensaetzeGefiltert { get; }

    Dictionary<C1DisplayColumn, string> ListeDisplayColumns { get; }

    void InitGridInhalt(MouseEventHandler mouseEventHandler);

    void SetColumnAsSelected(C1DisplayColumn displayColumn);

    void SetMehrfachzuweisung(string property, object value);

    void SetMehrfachzuweisungMitMathOperation(string property, double value, char mathOperationszeichen);

    void SetMehrfachzuweisungWertAusAndererProperty(string zielProperty, string quellProperty);

    void SetFilter(string filterExpression);

    void ExecuteFilterAufGridAuswahl();

    int GetCountSelectedRows();
  }

  /// <summary>
  /// Die GipsUcFlurstueckTabelle ist eine Tabelle in der alle Flächenobjekte
  /// angezeigt werden.
  /// </summary>
  internal class GipsUcFlurstueckTabelle
    : UserControl
  {
    /// <summary>
    /// The list bound to the grid; every bulk assignment iterates it, so Init must set it before
    /// those methods run.
    /// </summary>
    private EvdaniaBindingList<FlaecheDO> liste;
    private Evdania.Business.Framework.EvdaniaSystem ExtranSystem;

    private KatalogdefinitionTabelle tabelleKatalog;

    private bool typeOnlyRestriction;
    /// <summary>
    /// Position of the display column whose data field is Name, taken after Init has reordered the
    /// columns; stays 0 when there is no such column.
    /// </summary>
    private int idxColName = 0;
    FilterChangedDelegate notifyFilterChanged = null;

    // Contextmenu for grid rows
    private ContextMenuStrip cmnu;

    /// <summary>
    /// Anmeldung im Aggregate - auf die Änderung jeweils einer Teilfläche reagieren.
    /// </summary>
    private PropertyChangedEventHandler handlePropertyChanged;
    public EventHandler AfterRowUpdate;

    /// <summary>
    /// Maps each display column to its caption; Init rebuilds it in the final display order, and it
    /// stays empty when no system object was passed.
    /// </summary>
    private Dictionary<C1DisplayColumn, string> listeDisplayColumns;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.BindingSource bindingSource1;
    private Evdania.Gui.Forms.EvdaniaGrid evdaniaGrid1;

    public GipsUcFlurstueckTabelle()
      : base()
    {
      // The grid is created here, so this must run before the context menu is built and the mouse
      // handler is hooked to the grid.
      InitializeComponent();

      // Init contextmenu
      InitContextMenu();

      // Register mouse handler for contextmenu handling
      this.evdaniaGrid1.MouseDown += new MouseEventHandler(grid_MouseDown);
    }

    // Contextmenu
    private void InitContextMenu()
    {
      this.cmnu = new ContextMenuStrip();
      ToolStripMenuItem menuItemElementdialog = new ToolStripMenuItem("Elementdialog");
      menuItemElementdialog.Click += new EventHandler(cmnuElementdialog_Click);

      this.cmnu.Items.Add(menuItemElementdialog);
    }

    private void cmnuElementdialog_Click(object sender, EventArgs e)
    {
      // The current item of the binding source is the grid's current row; rows that are not
      // business entities get no dialog.
      System.Object o = this.bindingSource1.Current;
      BusinessEntity entity = o as BusinessEntity;

      if (null == entity)
      {
        return;
      }

      // End C1 editing
      this.evdaniaGrid1.EndInit();

      // Override Business.Forwork behaviour
      entity.Accept();

      // Show entity edit dialog
      entity.ShowDialog();
    }

    // Handle only right mouse clicks
    private void grid_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right)
      {
        return;
      }

      // Editing should not be interupted by contextmenu
      if (this.evdaniaGrid1.EditActive)
      {
        this.evdaniaGrid1.ContextMenu = null;
      }
      else
      {
        // Assing contextmenu
        this.evdaniaGrid1.ContextMenuStrip = this.cmnu;
      }
    }

    /// <summary>
    /// Initialisierung
    /// </summary>
    public void Init(EvdaniaSystem extranSystem, EvdaniaBindingList<FlaecheDO> flaechen, Dictionary<string, int> zusatzspalten, KatalogdefinitionTabelle tabelleKatalog, PropertyChangedEventHandler propertyChangedEventHandler)
    {
      this.evdaniaGrid1.AllowUpdate = true;

      ExtranSystem = extranSystem;
      this.tabelleKatalog = tabelleKatalog;

      listeDisplayColumns = new Dictionary<C1DisplayColumn, string>();

      if ((Activator.CreateInstance(typeof(FlaecheDO)) is FlaecheDO))
      {
        this.handlePropertyChanged = propertyChangedEventHandler;
      }

      this.liste = flaechen;

      // The old data source is dropped before the binding source gets the new list and the grid is
      // bound to it.
      this.evdaniaGrid1.DataSource = null;

      idxColName = 0;
      Dictionary<int, C1DisplayColumn> neueSpalten = new Dictionary<int, C1DisplayColumn>();

      // Without a system object the grid stays unbound and no columns are listed or rearranged.
      if (this.ExtranSystem != null)
      {

        this.bindingSource1.DataSource = liste;
        this.evdaniaGrid1.DefaultEntity = BaseEntity.CreateEntity<FlaecheDO>();

        evdaniaGrid1.SetDataBinding(this.bindingSource1, "", false);

        // First pass: zaehler is a column's current position. Columns whose data field is a key of
        // zusatzspalten become visible and are noted with that position; all others are hidden.
        int zaehler = 0;
        foreach (C1DisplayColumn column in evdaniaGrid1.Splits[0].DisplayColumns)
        {
          if (zusatzspalten.Keys.ToList().Contains(column.DataColumn.DataField))
          {
            column.Visible = true;
            neueSpalten.Add(zaehler, column);
          }
          else
          {
            column.Visible = false;
          }
          // Die Spalten können beliebig umgeordnet werden
          column.Locked = false;
          zaehler++;
        }

        // Second pass: each noted column is taken out at its noted position and inserted at the
        // position stored as its value in zusatzspalten. For example, a Name column at position 3
        // with value 0 moves to the front.
        foreach (KeyValuePair<int, C1DisplayColumn> spalte in neueSpalten)
        {
          C1DisplayColumn c1displayColumn = evdaniaGrid1.Splits[0].DisplayColumns[spalte.Key];
          evdaniaGrid1.Splits[0].DisplayColumns.RemoveAt(spalte.Key);
          evdaniaGrid1.Splits[0].DisplayColumns.Insert(zusatzspalten[c1displayColumn.DataColumn.DataField], c1displayColumn);
        }

        // Third pass, over the final order: records the captions and finds the index of the Name
        // column.
        listeDisplayColumns.Clear();
        int zaehlerIDX = 0;
        foreach (C1DisplayColumn column in evdaniaGrid1.Splits[0].DisplayColumns)
        {
          listeDisplayColumns.Add(column, column.DataColumn.Caption);

          if (column.DataColumn.DataField.Equals("Name"))
          {
            idxColName = zaehlerIDX;
          }
          zaehlerIDX++;
          // Die Spalten können beliebig umgeordnet werden
          column.Locked = false;
        }
      }

    }

    // Das Filterungsergebnis an das UcFlurstueck pushen
    // um das Spinnnerl "Anzeige aktualisieren" anzuzeigen
    // wenn eine Filterung durchgeführt wurde.
    private void evdaniaGrid1_FilterChange(object sender, EventArgs e)
    {
      if (this.notifyFilterChanged != null)
      {
        notifyFilterChanged();
      }
    }

    public Dictionary<C1DisplayColumn, string> ListeDisplayColumns 
    { 
      get 
      { 
        return listeDisplayColumns; 
      } 
    }



    /// <summary>
    /// Rückgabe der Anzahl der Datensätze
    /// </summary>
    public int AnzahlDatensaetze
    {
      get
      {
        // Reads OriginalList of the bound list, while AnzahlDatensaetzeGefiltert reads the list's
        // own Count.
        return (this.bindingSource1.DataSource as EvdaniaBindingList<FlaecheDO>).OriginalList.Count;
      }
    }

    /// <summary>
    /// Rückgabe der Anzahl der Datensätze aus dem Usercontrol (Das sind die, die auch gefiltert angezeigt werden.)
    /// </summary>
    public int AnzahlDatensaetzeGefiltert
    {
      get
      {
        return (this.bindingSource1.DataSource as EvdaniaBindingList<FlaecheDO>).Count;
      }
    }

    /// <summary>
    /// Rahmt die displayColumn in hellblau ein.
    /// </summary>
    public void SetColumnAsSelected(C1DisplayColumn displayColumn)
    {
      // Walks the columns of the second split: the matching column gets a light blue background
      // and all others lose theirs. borderWith sums the widths of the visible columns before the
      // match, and the split is scrolled so that the match starts 250 from the left edge. For
      // example, preceding widths of 100, 200 and 150 give 450 and an offset of 200; a sum of 250
      // or less gives an offset of 0.
      int borderWith = 0;

      foreach (C1DisplayColumn column in evdaniaGrid1.Splits[1].DisplayColumns)
      {
        if (column.DataColumn.DataField.Equals(displayColumn.DataColumn.DataField))
        {
          column.Style.BackColor = Color.LightBlue;

          if (borderWith > 250)
          {
            this.evdaniaGrid1.Splits[1].HorizontalOffset = borderWith - 250;
          }
          else
          {
            this.evdaniaGrid1.Splits[1].HorizontalOffset = 0;
          }
        }
        else
        {
          column.Style.ResetBackColor();
        }

        if (column.Visible)
        {
          borderWith = borderWith + column.Width;
        }
      }

    }


    /// <summary>
    /// Writes the same value into the named property of every item in liste. The change handler is
    /// attached only for these writes; on an exception it is detached before the exception is
    /// passed on, so a failed write does not leave it attached.
    /// </summary>
    public void SetMehrfachzuweisung(string property, object value)
    {
      this.AddRemovePropertyChangedEventHandler(true);
      try
      {
        foreach (FlaecheDO item in liste)
        {
          item.SetPropertyValue(property, value);
        }
      }
      catch (Exception e)
      {
        this.AddRemovePropertyChangedEventHandler(false);
        throw e;
      }

      this.AddRemovePropertyChangedEventHandler(false);

      evdaniaGrid1.Invalidate();
    }

    /// <summary>
    /// Does nothing when Init was given no handler. Calls must come in add/remove pairs, because a
    /// second add without a remove would attach the handler twice to each item.
    /// </summary>
    private void AddRemovePropertyChangedEventHandler(bool add)
    {
      if (this.handlePropertyChanged == null)
      {
        return;
      }

      if (add)
      {
        foreach (FlaecheDO item in liste)
        {
          item.PropertyChanged += this.handlePropertyChanged;
        }
      }
      else
      {
        foreach (FlaecheDO item in liste)
        {
          item.PropertyChanged -= this.handlePropertyChanged;
        }
      }

    }

    // Rechenoperation in der GipsUcFlurstueckTabelle anwenden
    public void SetMehrfachzuweisungMitMathOperation(string property, double value, char mathOperationszeichen)
    {
      // Applies +, -, * or / with value to the named property of every item whose current value
      // parses as a double. A null in a Nullable property counts as 0.0; a null in any other
      // property, or text that does not parse, leaves the item untouched.
      this.AddRemovePropertyChangedEventHandler(true);
      try
      {
        foreach (FlaecheDO item in liste)
        {
          double vonEntity = 0.0;
          double zuweisung;

          bool entityIstLeer = false;

          // Prüfen ob der aktuelle Wert null ist
          if (item.GetPropertyValue(property) == null)
          {
            if (item.GetType().GetProperty(property).PropertyType.ToString().Contains("Nullable"))
            {
              vonEntity = 0.0;
              entityIstLeer = true;
            }
          }


          bool divisionByZero = false;

          // von Entity ablesen
          if ((item.GetPropertyValue(property) != null && double.TryParse(item.GetPropertyValue(property).ToString(), out vonEntity)) || entityIstLeer)
          {
            // rechnen
            switch (mathOperationszeichen)
            {
              case '+':
                zuweisung = vonEntity + value;
                break;
              case '-':
                zuweisung = vonEntity - value;
                break;
              case '*':
                zuweisung = vonEntity * value;
                break;
              case '/':
                // value is the same for every item, so a zero divisor stops the run at the first
                // item that passes the read check, before any item has been written; the handler
                // is detached but the grid is not repainted.
                if (value == 0.0)
                {
                  divisionByZero = true;
                  zuweisung = vonEntity;
                }
                else
                {
                  zuweisung = vonEntity / value;
                }
                break;
              default:
                zuweisung = vonEntity;
                break;
            }

            // Bei einer Division durch Null wird der Vorgang abgebrochen
            // Dabei bleibt die Meldung unverändert.
            if (divisionByZero)
            {
              this.AddRemovePropertyChangedEventHandler(false);
              return;
            }

            // Bei Nullfeldern wird 0.0 nicht zugewiesen.
            if (!entityIstLeer || zuweisung != 0.0)
            {
              // For example, '*' on an empty Nullable field gives 0.0 and the field stays null,
              // while '+' with 5 sets it to 5.
              item.SetPropertyValue(property, zuweisung);
            }
          }
        }
      }
      catch (Exception e)
      {
        this.AddRemovePropertyChangedEventHandler(false);
        throw e;
      }

      this.AddRemovePropertyChangedEventHandler(false);

      evdaniaGrid1.Invalidate();
    }


    // Übertragen von Werten aus anderen Properties
    public void SetMehrfachzuweisungWertAusAndererProperty(string zielProperty, string quellProperty)
    {
      // Collects the names of items that were skipped because the source was null and the
      // non-Nullable target is double, int or bool. Each earlier name gets a trailing comma, so
      // the entries read "A, " then "B".
      List<string> typprobleme = new List<string>();

      this.AddRemovePropertyChangedEventHandler(true);
      try
      {
        foreach (FlaecheDO item in liste)
        {
          // Überprüfen, ob die Typen zusammenpassen
          // (Siehe evdaniaBusinessEntity.cs TypeObject set)

          // Property-Typen ermitteln
          Type zielPropertyType = item.GetType().GetProperty(zielProperty).PropertyType;
          Type quellPropertyType = item.GetType().GetProperty(quellProperty).PropertyType;


          // Displaynamen der Ziel-Property zum Einlesen holen
          string sZielDisplayName = item.GetDisplayName(zielProperty);

          // Wert aus der Quell-Property ermitteln
          object value = item.GetPropertyValue(quellProperty);

          bool istValueLeer = false;
          // A null source counts as empty only for targets whose type name lacks Nullable. Such
          // items are never written, and only the double, int and bool cases are collected by
          // name.
          if (value == null)
          {
            if (!zielPropertyType.ToString().Contains("Nullable"))
            {
              istValueLeer = true;
            }
          }

          if (istValueLeer)
          {
            // Namen der Objekte sammeln, deren Typen nicht zugewiesen werden können.
            if ((quellPropertyType.FullName.Contains("Double") && zielPropertyType == typeof(double)) ||
                (quellPropertyType.FullName.Contains("Int32") && zielPropertyType == typeof(int)) ||
                (quellPropertyType.FullName.Contains("Boolean") && zielPropertyType == typeof(bool)))
            {

              if (typprobleme.Count > 0)
              {
                typprobleme[typprobleme.Count - 1] = typprobleme[typprobleme.Count - 1] + ", ";
              }
              typprobleme.Add(item.Name);
            }
          }
          else
          {
            // A string target only gets here with a non-null value, since string is not Nullable,
            // so ToString on other source types always has a value to work on.
            if (zielPropertyType == typeof(System.String))
            {
              if (quellPropertyType == typeof(System.String))
              {
                item.SetPropertyValue(zielProperty, value);
              }
              else
              {
                item.SetPropertyValue(zielProperty, value.ToString());
              }
            }
            else
            {
              item.SetPropertyValue(zielProperty, value);
            }
          }
        }

        if (typprobleme.Count > 0 && typprobleme.Count != 1)
        {
          StringBuilder strnames = new StringBuilder();
          strnames.Append("\n");

          foreach (string str in typprobleme)
          {
            strnames.Append(str);
          }

        }
      }
      catch (Exception e)
      {
        this.AddRemovePropertyChangedEventHandler(false);
        throw e;
      }

      this.AddRemovePropertyChangedEventHandler(false);

      evdaniaGrid1.Invalidate();
    }

    public void SetFilter(string filterExpression)
    {
      // The expression goes both to the binding source, which filters the rows, and to the grid's
      // Filterbedingung.
      bindingSource1.Filter = filterExpression;
      this.evdaniaGrid1.Filterbedingung = filterExpression;

      // An empty or null expression also clears the filter text of every column that has one, so
      // the grid's filter row matches the unfiltered list.
      if (string.IsNullOrEmpty(filterExpression))
      {
        foreach (C1DisplayColumn column in this.evdaniaGrid1.Splits[0].DisplayColumns)
        {
          if (column.DataColumn.FilterText.Length > 0)
          {
            this.evdaniaGrid1.Columns[column.DataColumn.DataField].FilterText = "";
          }
        }
      }
    }

    public void ExecuteFilterAufGridAuswahl()
    {
      if (this.evdaniaGrid1.SelectedRows.Count == 0)
      {
        return;
      }

      // Builds an expression of the form Name in ('A','B') from the Name cell of each selected
      // row, doubling single quotes, so a row named O'Hara becomes 'O''Hara'.
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      string filter_before = "";
      foreach (int rowNo in this.evdaniaGrid1.SelectedRows)
      {
        if (sb.Length == 0)
        {
          sb.Append("Name in (");
        }
        else
        {
          sb.Append(",");
        }
        sb.Append("'");
        string nameDesFlurstuecks = this.evdaniaGrid1.Splits[0].DisplayColumns["Name"].DataColumn.CellText(rowNo);
        if (nameDesFlurstuecks != null)
        {
          nameDesFlurstuecks = nameDesFlurstuecks.Replace("'", "''");
        }
        sb.Append(nameDesFlurstuecks);
        sb.Append("'");
      }

      sb.Append(")");

      // The previous filter is kept so it can be restored if the new expression is rejected; the
      // selection is cleared only after the filter was accepted.
      filter_before = (this.evdaniaGrid1.DataSource as System.Windows.Forms.BindingSource).Filter;

      try
      {
        (this.evdaniaGrid1.DataSource as System.Windows.Forms.BindingSource).Filter = sb.ToString();
        this.evdaniaGrid1.SelectedRows.Clear();
      }
      catch (Exception)
      {
        (this.evdaniaGrid1.DataSource as System.Windows.Forms.BindingSource).Filter = filter_before;
      }
    }

    // Gibt die Anzahl der markierten Zeilen wieder
    public int GetCountSelectedRows()
    {
      return this.evdaniaGrid1.SelectedRows.Count;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: resources are loaded for the EvdaniaUcTabelle type, the grid's FilterChange
    /// event is wired to the handler above, and the control is named EvdaniaUcTabelle.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evdania.Gui.Forms.EvdaniaUcTabelle));
      this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
      this.evdaniaGrid1 = new Evdania.Gui.Forms.EvdaniaGrid();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.evdaniaGrid1)).BeginInit();
      this.SuspendLayout();
      // 
      // evdaniaGrid1
      // 
      resources.ApplyResources(this.evdaniaGrid1, "evdaniaGrid1");
      this.evdaniaGrid1.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
      this.evdaniaGrid1.DefaultEntity = null;
      this.evdaniaGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaGrid1.Images"))));
      this.evdaniaGrid1.Name = "evdaniaGrid1";
      this.evdaniaGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.evdaniaGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.evdaniaGrid1.PreviewInfo.ZoomFactor = 75D;
      this.evdaniaGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaGrid1.PrintInfo.PageSettings")));
      this.evdaniaGrid1.ShowObjectType = false;
      this.evdaniaGrid1.ShowState = false;
      this.evdaniaGrid1.FilterChange += new System.EventHandler(this.evdaniaGrid1_FilterChange);
      this.evdaniaGrid1.PropBag = resources.GetString("evdaniaGrid1.PropBag");
      // 
      // GipsUcFlurstueckTabelle
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.evdaniaGrid1);
      this.Name = "EvdaniaUcTabelle";
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.evdaniaGrid1)).EndInit();
      this.ResumeLayout(false);
    }

  }
}
