using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms.Properties;
using C1.Win.TrueDBGrid;
using DataRowState = System.Data.DataRowState;

namespace Evdania.Gui.Forms;

/// <summary>
/// Realisiert ein DBGrid ohne Datenbankbindung, welches gebundene Objekte
/// anzeigt, aber nicht verändert.
/// Was Sie angezeigt wird oder auch nicht, regeln wir über eine ShowObjekt-Methode
/// 
/// Die Einträge können von einer speziellen Liste geholt werden mittels <see cref="GetListRefs"/>. 
/// Fällt in allen Fällen aber die Referenzenliste vom Datenbindungselement.
/// </summary>
public class EvdaniaRefGrid : C1.Win.TrueDBGrid.C1TrueDBGrid, IUserControlWithCustomAction
{
  /// <summary>
  /// Delegate für Zelle editierbar
  /// </summary>
  /// <param name="e">Argumente eines ColEdit-Ereignisses</param>
  public delegate void CanColEdit(BeforeColEditEventArgs e);
  /// <summary>
  /// Delegate zur Ermittlung der anzuzeigenden Referenzen
  /// </summary>
  public delegate IEntityList<IBusinessEntity> GetListRefsDelegate();


  #region Properties

  /// <summary>
  /// Also set by Init, which additionally subscribes to its position changes; assigning only the
  /// property does not subscribe.
  /// </summary>
  private BindingSource myDataSource;
  /// <summary>
  /// Daten der Grid-Connection auf die anzuzeigenden Informationen
  /// </summary>
  public System.Windows.Forms.BindingSource GridsDataSource
  {
    get
    {
      return this.myDataSource;
    }
    set
    {
      this.myDataSource = value;
    }
  }

  /// <summary>
  /// Liefert ggf. eine andere Liste als die Referenzen des Datenbindungselementes
  /// </summary>
  public GetListRefsDelegate GetListRefs { private get; set; }

  /// <summary>
  /// Informationen zum Katalog fürs Grid
  /// </summary>
  public static Katalogdefinition Katalog
  {
    get
    {
      return XmlHelper.Katalog;
    }
  }

  #endregion

  #region private Felder

  private System.Windows.Forms.ContextMenuStrip contextMenu;
  private BusinessEntity entity;
  private System.Data.DataTable dataTable;
  /// <summary>
  /// Optional hook that can swap the double-clicked reference for another object before its dialog
  /// opens.
  /// </summary>
  public SelectRefObjectToOpen selectRefObjektToOpen;
  private ShowObjekt showObjekt;
  public ShowHEDialogEventHandler ShowHEDialog; //refObjekte editieren

  /// <summary>
  /// Holds one entry per displayed row; ShowElementDialog checks RowPosition against its count.
  /// </summary>
  private List<int> idxListRef;//Liste der ensprechenden Indices zu MyEntity.ListRefs

  private bool withName;
  private bool withObjektart;
  private List<DataColumn> zusatzspalten;
  protected C1TrueDBDropdown _dropDown = new();

  /// <summary>
  /// Darstellung der Enumerationsspalten
  /// </summary>
  public PresentationEnum EnumDisplay;

  /// <summary>
  /// wird ausgelöst, nachdem die Elemente des Grids gesetzt wurden
  /// </summary>
  public EventHandler SetGridElementsDone;

  #endregion

  #region construction

  /// <summary>
  /// default ctor
  /// </summary>
  public EvdaniaRefGrid()
  {
    this.dataTable = new System.Data.DataTable();
    this.idxListRef = new List<int>();
  }

  /// <summary>
  /// Konstruktor des Objektes, mit einem Container
  /// </summary>
  /// <param name="container">Container mit Komponenten</param>
  public EvdaniaRefGrid(System.ComponentModel.IContainer container)
  {
    // The container owns the grid so it is disposed together with the container.
    container.Add(this);
    this.dataTable = new System.Data.DataTable();
    this.idxListRef = new List<int>();
  }

  /// <summary>
  /// Initialisierung des Grids.
  /// </summary>
  /// <param name="dataSource">Daten der Grid-Connection auf die anzuzeigenden Informationen</param>
  /// <param name="aShowObjekt">Delegate um ggf. bestimmte Objekte aus der Liste nicht anzuzeigen (true = Anzeige)</param>
  /// <param name="aWithObjektart">false sollte gewählt werden, wenn für alle angezeigten Element die Objektart gleich ist</param>
  /// <param name="aWithName">false sollte gewählt werden, wenn die Namen 'unwichtig' sind für den Anwendungsfall</param>
  /// <param name="aZusatzspalten">zusätzliche Spalten zum Darstellen von dynamischen Attributen</param>
  /// <param name="allowSort">Spaltensortierung erlaubt? (nicht wählbar?)</param>
  /// <param name="getListRefs">Eine andere Liste wie die intern übergebenen Referenzen anzuzeigen. Wenn man z.B. in MyEntity.ListRefsWithSubEntities liegen möchte</param>
  public void Init(BindingSource dataSource, 
    ShowObjekt aShowObjekt, 
    bool aWithObjektart, 
    bool aWithName,
    List<DataColumn> aZusatzspalten,
    bool allowSort,
    GetListRefsDelegate getListRefs = null)
  {
    this.GetListRefs = getListRefs;
    this.zusatzspalten = aZusatzspalten;
    this.withName = aWithName;
    this.withObjektart = aWithObjektart;
    this.showObjekt = aShowObjekt;
    if (this.myDataSource != null)
      this.myDataSource.CurrentChanged -= this.dataSource_PositionChanged;
    this.myDataSource = dataSource;
    // The subscription is removed again by the next Init call and in Dispose.
    dataSource.CurrentChanged += this.dataSource_PositionChanged;
    this.entity = this.myDataSource.Current as BusinessEntity;
    // Resumed here so the new DataSource and columns are laid out, finished by the PerformLayout
    // call at the end.
    this.ResumeLayout();//zur Vermeidung von Layoutproblemen mit DataSource

    // neue DatenTable
    this.dataTable = new System.Data.DataTable();
    // Erzeugen ID-Spalte (Id des Objektes)
    DataColumn newColumn = new DataColumn();
    // The hidden ID column is always first; ShowElementDialog uses it to find the object behind a
    // row.
    newColumn.DataType = System.Type.GetType("System.Int32");
    newColumn.Caption = "ID";
    newColumn.ColumnName = "ID";
    this.dataTable.Columns.Add(newColumn);
    // Erzeugen ObjektartSpalte
    if (withObjektart)
    {
      newColumn = new DataColumn();
      newColumn.DataType = System.Type.GetType("System.String");
      newColumn.Caption = Resources.Objektart;
      newColumn.ColumnName = "Objektart";
      this.dataTable.Columns.Add(newColumn);
    }

    // Erzeuge Name des Objektes
    if (withName)
    {
      newColumn = new DataColumn();
      newColumn.DataType = System.Type.GetType("System.String");
      newColumn.Caption = Resources.Name;
      newColumn.ColumnName = "Name";
      this.dataTable.Columns.Add(newColumn);
    }

    // zusätzliche Informationen übergeben
    if (this.zusatzspalten != null) 
    {
      foreach (DataColumn column in this.zusatzspalten)
      {
        // The caller's columns are added to this table; a DataColumn can belong to only one table,
        // so the same columns cannot be passed to a second grid.
        this.dataTable.Columns.Add(column);
      }
    }
    this.DataSource = this.dataTable;
    var i = 0;
    // einzelne Spaltenbreiten anpassen
    foreach (C1DisplayColumn column in this.Splits[0].DisplayColumns)
    {
      // Display columns are matched to table columns by position, which holds because the grid was
      // just bound to this table.
      column.DataColumn.Caption = this.dataTable.Columns[i].Caption;
      if (column.DataColumn.Caption == "ID")
      {
        column.Visible = false;
      }
      Type type = this.dataTable.Columns[i].DataType;
      // handelt es sich um Enumeration: DisplayWerte und Liste "setzen"
      if (type.IsEnum)
      {
        // Enum columns show display names from the catalogue and are locked; enums missing from
        // the catalogue show raw values.
        TypEnum typEnum = Katalog.Enum.Find(
          e => e.Name == type.Name);

        if (typEnum != null)
        {
          foreach(TypEnumWertepaar wert in typEnum.Wertepaar)
          {
            ValueItem valueItem = 
              new ValueItem(wert.Wert.ToString(), wert.DisplayName);
            column.DataColumn.ValueItems.Values.Add(valueItem);
          }
          column.DataColumn.ValueItems.Translate = true;
          column.DataColumn.ValueItems.Presentation = this.EnumDisplay;
          column.Locked = true;
        }
      }
      column.AutoSize();
      i++;
    }
    
    // Without a current entity the grid stays disabled until the position changes.
    if (this.entity != null)
    {
      this.Enabled = true;
      this.SetGridElements();
    }
    else
    {
      this.Enabled = false;
    }
    
    this.AllowSort = allowSort;
    SetErrorImage();
    this.PerformLayout();
  }
  
  /// <summary>
  /// Möglichkeit being called to make cell editable.
  /// </summary>
  public event CanColEdit ColEditEvent;

  /// <summary>
  /// Lookup-Listen (DropDown) werden besetzt!
  /// </summary>
  /// <param name="col">Spaltenindex</param>
  /// <param name="liste">Liste als Liste von Attributwert, Werteliste hinzugefügt</param>
  public void CreateEnum(int col, List<string> liste)
  {
    // col indexes the display columns of the first split, the same order as the table columns.
    C1DataColumn column = this.Splits[0].DisplayColumns[col].DataColumn;
    column.ValueItems.Values.Clear();

    foreach(string value in liste)
    {
      column.ValueItems.Values.Add(new ValueItem(value, value));
    }
    // ValueItems anzeigen, igrorieren
    column.ValueItems.Translate = true;

    // Lookup anzeigen, ValueItems auswählen
    DataTable dt = GetLookupList(liste);
    _dropDown = new C1TrueDBDropdown();
    _dropDown.DataSource = dt;
    _dropDown.DisplayMember = "Name";
    _dropDown.ValueMember = "Name";
    _dropDown.ExtendRightColumn = true;
    _dropDown.Height = 200;
    _dropDown.Width = 200;


    // Each CreateEnum call creates its own dropdown, so lookup columns keep their own entries.
    column.DropDown = _dropDown;
    column.DropDown.ValueTranslate = true;
  }//CreateEnum

  /// <summary>
  /// erzeugt eine DataTable mit den Einträgen der Liste für das Lookup
  /// </summary>
  /// <param name="liste">Einträge</param>
  private DataTable GetLookupList(List<string> liste)
  {
    DataTable dataTable = new DataTable();
    DataColumn dataColumn = new DataColumn("Name", typeof(string));
    dataColumn.ReadOnly = true;
    dataTable.Columns.Add(dataColumn);
    liste.ForEach(ent => dataTable.Rows.Add(new object[] { ent }));
    return dataTable;
  }

  /// <summary>
  /// Icon bei Fehleranzeige einführen (wenn im GUI-System vorhanden)
  /// </summary>
  private void SetErrorImage()
  {
    try
    {
      // A missing resource makes FromStream throw; the catch then leaves the grid's default error
      // image.
      System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetExecutingAssembly();
      System.IO.Stream _imageStream =
        _assembly.GetManifestResourceStream("Evdania.Gui.Forms.Icons.ImageError.bmp");
      this.ErrorImage = System.Drawing.Image.FromStream(_imageStream);
    }
    catch {}
  }
  #endregion
  #region eigene Routinen

  /// <summary>
  /// Datenquelle geändert
  /// </summary>
  /// <param name="sender">Auslöser des Events</param>
  /// <param name="e">Argumente des Events</param>
  private void dataSource_PositionChanged(object sender, EventArgs e)
  {
    this.DataBindingPositionChanged();
  }

  /// <summary>
  /// Wenn man die Elemente neu setzen möchte, kann man diese Methode nutzen.
  /// </summary>
  public void RefreshGridElements()
  {
    try
    {
      // Skipped for disposed or parentless grids, since a dialog may close after the grid is gone.
      if (!this.IsDisposed && this.Parent != null && this.myDataSource != null)
      {
        this.SetGridElements();
      }
    }
    catch (Exception excp)
    {
      MessageBox.Show(excp.Message);
    }
  }

  /// <summary>
  /// wird aufgerufen bei Änderung der Datenbindung (Positionsänderung)
  /// </summary>
  private void DataBindingPositionChanged()
  {
    if (this.myDataSource == null)
      return;
    // Rebuilds only when the current object really changed, not on every position event.
    if (this.entity != (this.myDataSource.Current as BusinessEntity))
    {//DataQuelle hat geändert
      this.entity = this.myDataSource.Current as BusinessEntity;
      if (this.entity != null)
      {
        this.SetGridElements();
      }
      else
      {
        this.SuspendBinding();
        this.dataTable.Rows.Clear();
        this.idxListRef.Clear();
        this.ResumeBinding();
      }//this.entity != null
    }//this.entity != (this.myDataSource.Current as BusinessEntity)
  }//DataBindingPositionChanged

  /// <summary>
  /// alles was nötig ist um die Elemente der Referenz zu setzen
  /// </summary>
  private void SetGridElements()
  {
    //Daten vorhanden; füllen...
    this.SuspendBinding();
    // Rows and index list are cleared together so they stay the same length.
    this.dataTable.Rows.Clear();
    this.idxListRef.Clear();
    this.entity = this.myDataSource.Current as BusinessEntity;
    if (this.entity != null)
    {
      IEntityList<IBusinessEntity> refs;
      if (this.GetListRefs != null)
      {
        refs = this.GetListRefs();
      }
      else
      {
        // GetListRefs overrides the entity's references; a null result gives an empty grid.
        refs = this.entity.ListRefs;
      }

      int i = 0;
      //a) die ListRefs werden durchgelaufen
      //b) Referenzen in der ListRef können doppelt vorhanden sein und dürfen in der Anzeige nur einmal angezeigt werden
      HashSet<IBusinessEntity> includedReferences = new();

      //es wird geprüft, ob die Referenzenliste mittlerweile definiert ist
      if (refs != null)
      {
        // The foreach cast throws if a reference is not a BusinessEntity.
        foreach (BusinessEntity E in refs)
        {
          // Duplicates are skipped without advancing i, so i counts distinct references, not
          // positions in refs.
          if (!includedReferences.Contains(E))//e) existieren Referenzen mehrfach
          {
            if ((this.showObjekt == null) || (this.showObjekt(E)))
            {//vom Delegate wird ansage gemacht, um die Anzeige zu definieren
              DataRow row = dataTable.NewRow();
              row["ID"] = E.Id;
              if (this.withObjektart)
              {
                row["Objektart"] = E.Objektart;
              }
              if (this.withName)
              {
                row["Name"] = E.Name;
              }
              // zusätzliche Informationen setzen
              if (this.zusatzspalten != null)
              {
                foreach (DataColumn column in zusatzspalten)
                {
                    // bei NULL-Werten muss das DBNull-Value gesetzt werden, nur so wird die Spantenbreite richtig übernommen
                    if (E.GetPropertyValue(column.ColumnName) == null)
                    {
                      row[column.ColumnName] = System.DBNull.Value;
                    }
                    else
                    {
                      row[column.ColumnName] = E.GetPropertyValue(column.ColumnName);
                    }
                }
              }
              // RowError makes the grid show the error image for the row.
              row.RowError = E.Error;
              dataTable.Rows.Add(row);
              this.idxListRef.Add(i);//ggf. für Zuordnung des ausgewählten ListRef-Objektes
              includedReferences.Add(E);
            }
            // Hidden references still advance i, so the stored indices keep their place among the
            // distinct references.
            i++;
          }//if (!includedReferences.Contains(E))
        }//foreach
      }
    }//this.entity != null

    foreach (var column in this.Splits[0].DisplayColumns)
      ((C1DisplayColumn) column).AutoSize();
    this.ResumeBinding();
    // Raised after every rebuild, even when no entity is set.
    SetGridElementsDone?.Invoke(this, new EventArgs());
  }//SetGridElements

  /// <summary>
  /// mit diesem Ereignis-Delegate wird festgelegt, ob die betrachtete Zelle schreibbar sein darf.
  /// Im Abspann der Methode wird mittels Event.Invoke() die Überführung der Steuerung aus dem Kontext
  /// des Fremdcontrol in den Client-Control-Kontext erreicht.
  /// </summary>
  /// <param name="e">C1.Win.C1TrueDBGrid.SetEditable</param>
  protected override void OnBeforeColEdit(BeforeColEditEventArgs e)
  {
    // Without a ColEditEvent subscriber every cell edit is cancelled, keeping the grid read-only.
    if (ColEditEvent != null)
      ColEditEvent(e);
    else
      e.Cancel = true;
    base.OnBeforeColEdit(e);
  }//OnBeforeColEdit

  /// <summary>
  /// Ereignisse für die Selektion der zu erzeugenden Dialoge an den OpenHEObjektDialog, HEBaseEditor ... weitergeben
  /// </summary>
  /// <param name="e">EventArgs</param>
  protected override void OnDoubleClick(EventArgs e)
  {
    // Double-clicks on an empty grid do nothing.
    if (this.dataTable.Rows.Count == 0)
      return;
    base.OnDoubleClick(e);
    MouseEventArgs mE = e as MouseEventArgs;
    if (mE != null)
    {
      // Only double-clicks on data cells open a dialog, not on headers or scroll bars.
      if (this.PointAt(mE.Location) == PointAtEnum.AtDataArea)
      {
        this.ShowElementDialog();
      }
    }
  }//OnDoubleClick

  /// <summary>
  /// zeigt den Dialog an, den man sieht, wenn man doppel Klickt
  /// </summary>
  private void ShowElementDialog()
  {
    if (this.myDataSource != null)
    {
      this.entity = this.myDataSource.Current as BusinessEntity;
      if (this.entity != null)
        if ((this.entity.ListRefs != null)
            && (this.RowPosition != -1)
            && (this.RowPosition < this.idxListRef.Count))
        {
          //StandardDialog für das ausgewählte Objekt anzeigen
          int aId = (int)this.dataTable.DefaultView[this.RowPosition]["ID"];
          // The object is looked up in the same list that supplied the rows; an ID not found
          // there opens nothing.
          IEntityList<IBusinessEntity> refs = this.GetListRefs != null
            ? this.GetListRefs()
            : this.entity.ListRefs;
          BusinessEntity sE = (BusinessEntity)(refs?.ToList()
            .Find(r => r.Id == aId));
          if ((sE != null) && (this.selectRefObjektToOpen != null))
          {
            // neues Referenzobjekt festlegen
            sE = this.selectRefObjektToOpen(sE);
          }
          if (sE != null)
          {
            // These systems show a non-modal dialog; the grid refreshes when it closes.
            if ((sE.EvdaniaSystem.IsGips) 
                || ((sE.EvdaniaSystem.IsFogPro)
                    && !(sE is GruppeDO) && !(sE is MetagruppeDO)))
            {
              Form dialog = sE.ShowDialog() as Form;
              if (dialog != null)
                dialog.FormClosed += this.Form_FormClosed;
            }
            else
            {
              string text = string.Format(
                Resources.Objektdialog,
                sE.GetDisplayName(null) + " " + sE.Name);
              this.CustomActions?.UserInteractionStarted(sE, text);

              // Modal case: refresh straight after the dialog returns, between the custom start
              // and end actions.
              sE.ShowModalDialog();
              //Aktualisierung der GridEinträge
              this.RefreshGridElements();
              this.CustomActions?.UserInteractionEnded(sE, text, text);
            }
          }
        }
    }
  }//ShowElementDialog
  #endregion
  #region Methoden zum Einbinden des Kontextmenüs

  /// <summary>
  /// Eventhandler, der bei rechter Maustaste im Datenbereich das Kontextmenü setzt
  /// </summary>
  /// <param name="e">MouseEventArgs</param>
  protected override void OnMouseDown(MouseEventArgs e)
  {
    // die rechte Maustaste interessiert uns, ansonsten leiten wir die Events an die
    // Basisklasse weiter
    if (e.Button != System.Windows.Forms.MouseButtons.Right)
    {
      base.OnMouseDown(e);
    }
    else
    {
      // During cell editing, and outside the data area, no context menu is shown.
      if (this.EditActive)
      {
        this.ContextMenuStrip = null;
        return;
      }
      if (this.PointAt(e.X, e.Y) != PointAtEnum.AtDataArea)
      {
        this.ContextMenuStrip = null;
        return;
      }
      // Stays null when Init was used without this context-menu overload.
      this.ContextMenuStrip = this.contextMenu;
    }
  }//OnMouseDown

  /// <summary>
  /// EventHandler, um das Elementdialog-Fenster zu öffnen.
  /// </summary>
  /// <param name="sender"> Auslöser des Events </param>
  /// <param name="e"> Argumente des Events </param>
  private void contextMenuElementdialog_Click(object sender, EventArgs e)
  {
    this.ShowElementDialog();
  }

  /// <summary>
  /// KontextMenü zusammenbauen
  /// </summary>
  /// <param name="dataSource">Datenzeile</param>
  /// <param name="aShowObjekt">Objekt anzeigen (nicht bereits vorhandene!)</param>
  /// <param name="aWithObjektart">Objektart für jedes Netzobjekt (weil das im speziellen Kontexttyp egal ist)</param>
  /// <param name="aZusatzspalten">zusatzspalten mit anzeigen</param>
  public void Init(BindingSource dataSource,
    ShowObjekt aShowObjekt,
    bool aWithObjektart,
    List<DataColumn> aZusatzspalten,
    GetListRefsDelegate getListRefs = null)
  {
    // This overload always shows names and disables sorting, then adds the element-dialog menu.
    this.Init(
      dataSource, 
      aShowObjekt, 
      aWithObjektart, 
      true, 
      aZusatzspalten, 
      false,
      getListRefs);
    this.contextMenu = new System.Windows.Forms.ContextMenuStrip();
    this.contextMenu.Items.Add(Resources.Elementdialog).Click += new EventHandler(this.contextMenuElementdialog_Click);
  }

  /// <summary>
  /// Aktionen, die beim Öffnen und Schließen eines Objektdialogs ausgeführt werden
  /// </summary>
  public IObjektDialogCustomActions CustomActions { get; set; }
  #endregion
  #region Methoden zum Einbinden der GipsDialogs
  /// <summary>
  /// Methode, die erreicht wird, wenn der Dialog für gips- bzw. FogPro-Objekte geschlossen wird.
  /// </summary>
  /// <param name="sender"> Auslöser des Events </param>
  /// <param name="e"> Argumente des Events </param>
  private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
  {
    this.RefreshGridElements();
  }
  #endregion
  #region Member für den IObjektDialog
  /// <summary>
  /// gibt an, ob ein IObjektDialog für ein Unterobjekt aus dem Agdaten-, Rahmendaten-Dialog geöffnet wird
  /// </summary>
  public bool DialogIsClosed { get; set; }
  #endregion

  #region Dispose
  /// <summary>
  /// Alle nichtverwalteten Ressourcen bereinigen
  /// </summary>
  /// <param name="disposing">wahr, wenn unmanaged Ressourcen gelöscht werden sollen</param>
  protected override void Dispose(bool disposing)
  {
    if (disposing)
    {
      if (components != null)
        components.Dispose();
      if (this.myDataSource != null)
        this.myDataSource.CurrentChanged -= this.dataSource_PositionChanged;
    }
    base.Dispose(disposing);
  }
  #endregion
  #region Designer-Verwaltung
  private System.ComponentModel.IContainer components;
  #endregion
}
