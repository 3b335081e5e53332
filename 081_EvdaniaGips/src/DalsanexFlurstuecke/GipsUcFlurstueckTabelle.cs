/*
 * Shows a list of FlaecheDO in an EvdaniaGrid through a BindingSource and writes values into all
 * of its items. Init binds the list, shows only the columns named in the dictionary it gets, moves
 * them to their target positions, and records captions and the index of the "Name" column. The
 * Mehrfachzuweisung methods set a fixed value, an arithmetic result or another property's value on
 * each item; the handler passed to Init is attached to each item's PropertyChanged only while they
 * write. Filtering goes through the binding source, either from an expression or from the selected
 * rows' names.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using C1.Win.TrueDBGrid;

namespace Evdania.Gips.DalsanexFlurstuecke
{
    /// <summary>
    /// UserControl fuer Darstellung von Eigenschaften des Extran-Objects FlaecheDO in einem Grid.
    /// </summary>
    class GipsUcFlurstueckTabelle : System.Windows.Forms.UserControl
    {
        #region privater Funktionen

        /// <summary>
        /// The list handed to Init; it is bound to the grid and is the set every Mehrfachzuweisung
        /// method walks.
        /// </summary>
        private EvdaniaBindingList<FlaecheDO> liste;

        /// <summary>
        /// When null, Init stores the list but binds nothing and builds no columns.
        /// </summary>
        private EvdaniaSystem ExtranSystem;

        private KatalogdefinitionTabelle tabelleKatalog;

        private bool typeOnlyRestriction;

        /// <summary>
        /// Position of the "Name" column among the display columns after Init's reordering; it
        /// stays 0 when no such column exists.
        /// </summary>
        private int idxColName = 0;

        /// <summary>
        /// Invoked on every grid filter change when set; while it is null, filter changes are not
        /// passed on.
        /// </summary>
        private FilterChangedDelegate notifyFilterChanged;

        /// <summary>
        /// Context menu with the single "Elementdialog" entry, built in the constructor.
        /// </summary>
        private ContextMenuStrip cmnu;

        /// <summary>
        /// Attached to the items only during a bulk write; when it is null, the attach and detach
        /// steps do nothing.
        /// </summary>
        private PropertyChangedEventHandler handlePropertyChanged;


        #endregion privater Funktionen

        #region Eventhandling
        public EventHandler AfterRowUpdate;

        /// <summary>
        /// Maps each display column to its caption in the grid's final order; Init fills it, and it
        /// is null until Init runs.
        /// </summary>
        private Dictionary<C1DisplayColumn, string> listeDisplayColumns;

        #endregion

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BindingSource bindingSource1;
        private Evdania.Gui.Forms.EvdaniaGrid evdaniaGrid1;

        #region Methoden

        #region public Methoden

        public GipsUcFlurstueckTabelle()
        {
            // InitializeComponent must run first, because the MouseDown hook needs the grid it
            // creates.
            InitializeComponent();
            this.InitContextMenu();
            this.evdaniaGrid1.MouseDown += new MouseEventHandler(grid_MouseDown);
        }

        private void InitContextMenu()
        {
            this.cmnu = new ContextMenuStrip();
            ToolStripMenuItem menu = new ToolStripMenuItem("Elementdialog", null, new EventHandler(cmnuElementdialog_Click));
            this.cmnu.Items.Add(menu);
        }

        private void cmnuElementdialog_Click(object sender, EventArgs e)
        {
            // The entity comes from the binding source's current row, not from the grid selection;
            // a row that is not a BusinessEntity does nothing.
            BusinessEntity objDO = this.bindingSource1.Current as BusinessEntity;
            if (objDO == null) return;

            this.evdaniaGrid1.EndInit();
            objDO.Accept();
            objDO.ShowDialog();
        }

        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Initialisieren der Grid-Ansicht. Nur die Zusatzspalten werden in der angegebenen Reihenfolge angezeigt.
        /// </summary>
        /// <param name="extranSystem">Das aktuelle System.</param>
        /// <param name="flaechen">Die Liste der darzustellenden Flächen.</param>
        /// <param name="zusatzspalten">Die anzuzeigenden Spalten mit ihrer Position.</param>
        /// <param name="tabelleKatalog">Die Katalogdefinition der Tabelle.</param>
        /// <param name="propertyChangedEventHandler">Handler für Eigenschaftsänderungen bei Mehrfachzuweisungen.</param>
        public void Init(
            EvdaniaSystem extranSystem,
            EvdaniaBindingList<FlaecheDO> flaechen,
            Dictionary<string, int> zusatzspalten,
            KatalogdefinitionTabelle tabelleKatalog,
            PropertyChangedEventHandler propertyChangedEventHandler)
        {
            this.evdaniaGrid1.AllowUpdate = true;

            this.ExtranSystem = extranSystem;
            this.tabelleKatalog = tabelleKatalog;
            listeDisplayColumns = new Dictionary<C1DisplayColumn, string>();

            object valInstance = Activator.CreateInstance(typeof(FlaecheDO));
            if (valInstance is FlaecheDO)
            {
                this.handlePropertyChanged = propertyChangedEventHandler;
            }

            this.liste = flaechen;


            // Grid muss vor den DataSource-Wechsel auf Grid-Datasource = null gesetzt werden!                                                        
            this.evdaniaGrid1.DataSource = null;

            // Reset before binding so that a repeated Init does not keep an old Name position.
            this.idxColName = 0;
            // Collects the columns that stay visible, keyed by their index before any reordering.
            Dictionary<int, C1DisplayColumn> displayColumnsNeu = new Dictionary<int, C1DisplayColumn>();

            if (ExtranSystem != null)
            {
                this.bindingSource1.DataSource = this.liste;
                this.evdaniaGrid1.DefaultEntity = (EvdaniaObjektDO)BaseEntity.CreateEntity<FlaecheDO>();
                this.evdaniaGrid1.SetDataBinding(this.bindingSource1, "", false);

                int index = 0;
                // Only columns whose DataField is a key of zusatzspalten stay visible; every
                // column, hidden or not, is unlocked.
                foreach (C1DisplayColumn dc in this.evdaniaGrid1.Splits[0].DisplayColumns)
                {
                    if (zusatzspalten.Keys.ToList().Contains(dc.DataColumn.DataField))
                    {
                        dc.Visible = true;
                        displayColumnsNeu.Add(index, dc);
                    }
                    else
                    {
                        dc.Visible = false;
                    }
                    dc.Locked = false;
                    index++;
                }

                // Each collected column is removed and inserted again at the position given in
                // zusatzspalten. For example, a field at index 7 with target 0 moves to the front. Each move shifts the
                // columns behind it, so a column is taken by its current index, in the order of the target positions.
                foreach (KeyValuePair<int, C1DisplayColumn> kvp in displayColumnsNeu.OrderBy(k => zusatzspalten[k.Value.DataColumn.DataField]))
                {
                    C1DisplayColumn dc = kvp.Value;
                    this.evdaniaGrid1.Splits[0].DisplayColumns.RemoveAt(this.evdaniaGrid1.Splits[0].DisplayColumns.IndexOf(dc));
                    // Target positions count every display column, hidden ones included. With
                    // targets A→0 and B→1, A at 5 moves to 0, which shifts B from 3 to 4, so
                    // IndexOf finds B at 4 and it is reinserted at 1.
                    this.evdaniaGrid1.Splits[0].DisplayColumns.Insert(zusatzspalten[dc.DataColumn.DataField], dc);
                }

                // Rebuilt after reordering so that the caption map follows the final column order
                // and the Name index is taken from that order.
                this.listeDisplayColumns.Clear();
                int idxColumn = 0;
                foreach (C1DisplayColumn dc in this.evdaniaGrid1.Splits[0].DisplayColumns)
                {
                    this.listeDisplayColumns.Add(dc, dc.DataColumn.Caption);
                    if (dc.DataColumn.DataField.Equals("Name"))
                    {
                        this.idxColName = idxColumn;
                    }
                    idxColumn++;
                    dc.Locked = false;
                }
            }
        }

        /// <summary>
        /// Wird nach jeder Änderung des Grid-Filters aufgerufen und gibt die Änderung weiter.
        /// </summary>
        private void evdaniaGrid1_FilterChange(object sender, EventArgs e)
        {
            if (this.notifyFilterChanged != null)
            {
                this.notifyFilterChanged.Invoke();
            }
        }

        public Dictionary<C1DisplayColumn, string> ListeDisplayColumns
        {
            get { return listeDisplayColumns; }
        }
        /// <summary>
        /// Anzahl angezeigter Datensätze im Grid ohne Filterung
        /// </summary>
        public int AnzahlDatensaetze
        {
            get
            {
                // Counts the unfiltered list. The binding source must hold a
                // EvdaniaBindingList<FlaecheDO>, otherwise the cast yields null.
                return
                    (this.bindingSource1.DataSource as EvdaniaBindingList<FlaecheDO>).OriginalList.Count;
            }
        }

        /// <summary>
        /// Anzahl angezeigter Datensätze im Grid nach Filterung
        /// </summary>
        public int AnzahlDatensaetzeGefiltert
        {
            get
            {
                // Counts the items left after the binding source's filter; like AnzahlDatensaetze,
                // it works only once Init has bound the list.
                return (this.bindingSource1.DataSource as EvdaniaBindingList<FlaecheDO>).Count;
            }
        }

        /// <summary>
        /// Works on Splits[1]: the column with the same DataField turns light blue and all others
        /// lose their back color. The split then scrolls so that the match starts 250 from the left
        /// edge; for example, visible widths of 100, 120 and 80 before it give position 300 and
        /// offset 50, while a position of 200 gives offset 0.
        /// </summary>
        public void SetColumnAsSelected(C1DisplayColumn displayColumn)
        {
            int position = 0;
            foreach (C1DisplayColumn dc in this.evdaniaGrid1.Splits[1].DisplayColumns)
            {
                if (dc.DataColumn.DataField.Equals(displayColumn.DataColumn.DataField))
                {
                    dc.Style.BackColor = System.Drawing.Color.LightBlue;
                    if (position > 250)
                    {
                        this.evdaniaGrid1.Splits[1].HorizontalOffset = position - 250;
                    }
                    else
                    {
                        this.evdaniaGrid1.Splits[1].HorizontalOffset = 0;
                    }
                }
                else
                {
                    dc.Style.ResetBackColor();
                }

                // The width is added after the comparison, so position is the left edge of the
                // current column; hidden columns add nothing.
                if (dc.Visible)
                {
                    position = position + dc.Width;
                }
            }
        }

        public void SetMehrfachzuweisung(string property, object value)
        {
            // The handler is attached, each item's value is set, and the handler is detached
            // again; on an exception it is detached and the exception is rethrown, and the grid is
            // repainted only after success.
            this.AddRemovePropertyChangedEventHandler(true);
            try
            {

                foreach (FlaecheDO fl in this.liste)
                {
                    fl.SetPropertyValue(property, value);
                }
            }
            catch (Exception ex)
            {
                AddRemovePropertyChangedEventHandler(false);
                throw ex;
            }

            AddRemovePropertyChangedEventHandler(false);
            this.evdaniaGrid1.Invalidate();
        }

        private void AddRemovePropertyChangedEventHandler(bool add)
        {
            // Calls come in pairs around a write; an attach without its detach leaves the handler
            // on every item.
            if (this.handlePropertyChanged == null)
            {
                return;
            }
            if (add)
            {
                foreach (FlaecheDO fl in this.liste)
                {
                    fl.PropertyChanged += this.handlePropertyChanged;
                }
            }
            else
            {
                foreach (FlaecheDO fl in this.liste)
                {
                    fl.PropertyChanged -= this.handlePropertyChanged;
                }
            }
        }

        /// <summary>
        /// Applies '+', '-', '*' or '/' with value to the property of each item; any other sign
        /// writes the current value back unchanged.
        /// </summary>
        public void SetMehrfachzuweisungMitMathOperation(string property, double value, char mathOperationszeichen)
        {
            this.AddRemovePropertyChangedEventHandler(true);
            try
            {
                foreach (FlaecheDO fl in this.liste)
                {
                    double currentValue = 0;
                    double newValue;
                    bool isNullable = false;

                    // A null value counts as 0 only when the property's type name contains
                    // "Nullable"; a null of any other type, or a value whose text does not parse
                    // as a double, skips the item.
                    if (fl.GetPropertyValue(property) == null && fl.GetType().GetProperty(property).PropertyType.ToString().Contains("Nullable"))
                    {
                        currentValue = 0;
                        isNullable = true;
                    }

                    bool divByZero = false;

                    if ((fl.GetPropertyValue(property) != null && double.TryParse(fl.GetPropertyValue(property).ToString(), out currentValue)) || isNullable)
                    {
                        switch (mathOperationszeichen)
                        {
                            case '+':
                                newValue = currentValue + value;
                                break;
                            case '-':
                                newValue = currentValue - value;
                                break;
                            case '*':
                                newValue = currentValue * value;
                                break;
                            case '/':
                                // value is the same for every item, so the first item that reaches
                                // this case ends the method before anything is written; the
                                // handler is detached, but the grid is not repainted.
                                if (value == 0)
                                {
                                    divByZero = true;
                                    newValue = currentValue;
                                }
                                else
                                {
                                    newValue = currentValue / value;
                                }
                                break;
                            default:
                                newValue = currentValue;
                                break;
                        }

                        if (divByZero)           // no further execution if Divided by ZERO!
                        {
                            AddRemovePropertyChangedEventHandler(false);
                            return;
                        }

                        // A result of 0 from a null Nullable value is not written, so the property
                        // stays null. For example, null with '*' and 5 gives 0 and stays null,
                        // while null with '+' and 5 writes 5. A non-null value with result 0 is
                        // written.
                        if (!isNullable || newValue != 0)
                        {
                            fl.SetPropertyValue(property, newValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Same cleanup as in SetMehrfachzuweisung: detach the handler, then rethrow.
                AddRemovePropertyChangedEventHandler(false);
                throw ex;
            }
            AddRemovePropertyChangedEventHandler(false);
            this.evdaniaGrid1.Invalidate();
        }

        public void SetMehrfachzuweisungWertAusAndererProperty(string zielProperty, string quellProperty)
        {
            List<string> falscheEingaben = new List<string>();
            this.AddRemovePropertyChangedEventHandler(true);
            try
            {
                foreach (FlaecheDO fl in this.liste)
                {
                    // Both property types are looked up for each item; a name that is not a
                    // property of FlaecheDO throws here and ends in the catch block, which
                    // detaches the handler and rethrows.
                    Type typZiel = fl.GetType().GetProperty(zielProperty).PropertyType;
                    Type typQuelle = fl.GetType().GetProperty(quellProperty).PropertyType;
                    string zielName = fl.GetDisplayName(zielProperty);
                    object quelle = fl.GetPropertyValue(quellProperty);

                    bool quelleIstLeer = false;

                    // A null source counts as empty only for a target whose type name lacks
                    // "Nullable"; a null going into a Nullable target falls to the last branch,
                    // which writes null.
                    if (quelle == null && !typZiel.ToString().Contains("Nullable"))
                        quelleIstLeer = true;

                    if (quelleIstLeer)
                    {
                        // Empty sources are never written. Their item names are collected only for
                        // double, int and bool targets whose source type name contains the
                        // matching word, which a Nullable source such as Nullable<double> also
                        // does.
                        if (typQuelle.FullName.Contains("Double") && typZiel == typeof(double)
                            || typQuelle.FullName.Contains("Int32") && typZiel == typeof(int)
                            || typQuelle.FullName.Contains("Boolean") && typZiel == typeof(bool))
                        {
                            // Each new name first appends ", " to the previous entry, so A, B and
                            // C are stored as "A, ", "B, " and "C".
                            if (falscheEingaben.Count > 0)
                            {
                                falscheEingaben[falscheEingaben.Count - 1] += ", ";
                            }
                            falscheEingaben.Add(((FlaecheDO)fl).Name);
                        }
                    }
                    else if (typZiel == typeof(string))
                    {
                        // A non-string source reaches a string target as its ToString() text;
                        // quelle is not null here, because a null source with a string target was
                        // already counted as empty.
                        if (typQuelle != typeof(string))
                        {
                            fl.SetPropertyValue(zielProperty, quelle.ToString());
                        }
                        else
                        {
                            fl.SetPropertyValue(zielProperty, quelle);
                        }
                    }
                    else
                    {
                        // Any other target receives the source object unconverted.
                        fl.SetPropertyValue(zielProperty, quelle);
                    }
                }

                if (falscheEingaben.Count > 0)
                {
                    if (falscheEingaben.Count > 1)
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.Append("\n");
                        foreach (string r in falscheEingaben)
                            msg.Append(r);
                    }
                }
            }
            catch (Exception ex)
            {
                AddRemovePropertyChangedEventHandler(false);
                throw ex;
            }
            AddRemovePropertyChangedEventHandler(false);
            this.evdaniaGrid1.Invalidate();
        }

        public void SetFilter(string filterExpression)
        {
            // The expression goes both to the binding source and to the grid's Filterbedingung.
            this.bindingSource1.Filter = filterExpression;
            this.evdaniaGrid1.Filterbedingung = filterExpression;
            if (string.IsNullOrEmpty(filterExpression))
            {
                // For an empty or null expression, every column filter text in split 0 is also
                // cleared, through the grid column with the same DataField.
                foreach (C1DisplayColumn dc in this.evdaniaGrid1.Splits[0].DisplayColumns)
                {
                    if (dc.DataColumn.FilterText.Length > 0)
                    {
                        this.evdaniaGrid1.Columns[dc.DataColumn.DataField].FilterText = "";
                    }
                }
            }
        }

        /// <summary>
        /// Setzt den Filter so, dass nur die in der Tabelle selektierten Flächen dargestellt werden.
        /// </summary>
        public void ExecuteFilterAufGridAuswahl()
        {
            #region Filter nach selektierten Einträgen

            // Zeilen des Grids
            SelectedRowCollection rows = this.evdaniaGrid1.SelectedRows;
            // With no selected rows, the current filter stays as it is.
            if (rows.Count == 0)
            {
                return;
            }

            // Filterausdruck aufbauen
            StringBuilder filter = new StringBuilder();
            string valueArray = "";
            foreach (int index in rows)
            {
                // Two rows whose Name cells read F1 and F2 give Name in ('F1','F2'); this filter
                // replaces the old one rather than combining with it.
                if (filter.Length == 0)
                {
                    filter.Append("Name in (");
                }
                else
                {
                    filter.Append(",");
                }
                filter.Append("'");
                // Each index is a grid row, and the text is the Name column's cell text in split 0
                // for that row.
                string bezeichnung = this.evdaniaGrid1.Splits[0].DisplayColumns["Name"].DataColumn.CellText(index);
                filter.Append(bezeichnung);
                filter.Append("'");
            }
            filter.Append(")");

            // Alten Filter puffern für Wiederherstellung im Fehlerfall
            valueArray = (((BindingSource)this.evdaniaGrid1.DataSource).Filter);

            // Filter ausführen
            try
            {
                ((BindingSource)this.evdaniaGrid1.DataSource).Filter = filter.ToString();
                // Auswahl im Grid aufheben
                this.evdaniaGrid1.SelectedRows.Clear();
            }
            catch (Exception)                           // falls Fehler, dann vorherigen Filter restoren
            {
                ((BindingSource)this.evdaniaGrid1.DataSource).Filter = valueArray;
            }

            #endregion
        }

        /// <summary>
        /// Ermittelt die Anzahl der in der Tabelle selektierten Zeilen
        /// </summary>
        public int GetCountSelectedRows()
        {
            return this.evdaniaGrid1.SelectedRows.Count;
        }

        /// <summary>Die verwendeten Resourcen freigeben.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components before the base control cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Designer generierter Code

        /// <summary>Die Steuerelemente und deren Eigenschaften initialisieren.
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
            // @@localizable: manual added
            resources.ApplyResources(this.evdaniaGrid1, "evdaniaGrid1");
            this.evdaniaGrid1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.evdaniaGrid1.DefaultEntity = null;
            this.evdaniaGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaGrid1.Images"))));
            this.evdaniaGrid1.Name = "evdaniaGrid1";
            this.evdaniaGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaGrid1.PreviewInfo.ZoomFactor = 75;
            this.evdaniaGrid1.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaGrid1.PrintInfo.PageSettings")));
            this.evdaniaGrid1.ShowObjectType = false;
            this.evdaniaGrid1.ShowState = false;
            this.evdaniaGrid1.FilterChange += new System.EventHandler(evdaniaGrid1_FilterChange);
            this.evdaniaGrid1.PropBag = resources.GetString("evdaniaGrid1.PropBag");
            // 
            // EvdaniaUcTabelle
            // 
            // @@localizable: manual added
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.evdaniaGrid1);
            this.Name = "EvdaniaUcTabelle";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
        #endregion
    }
}
