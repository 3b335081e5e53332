/*
 * Shows and edits a list of key/value pairs of doubles stored in one property, named by
 * EvdaniaDataMember, of the current BusinessEntity of a BindingSource. SetDataBinding and Init
 * build a three-column DataTable (read-only running number, key, value), bind it to the grid and
 * fill it through SetGridElements, which also records the record the rows came from in lastEntity.
 * When the source's current record changes, the rows are first written back to lastEntity and then
 * reloaded from the new record. On validation, DoSetPropertyValue rebuilds the list from the rows
 * sorted by key and stores a new collection only if IsListValueChanged finds a difference. Custom
 * action hooks bracket each validation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;

using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls.C1Extensions;

using System.ComponentModel;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;


namespace Evdania.Gui.Forms
{
    public class EvdaniaGridKeyValuePair : C1.Win.TrueDBGrid.C1TrueDBGrid, Evdania.Gui.Forms.IEvdaniaUserControl, 
        Evdania.Gui.Forms.IUserControlWithCustomAction, Evdania.Gui.Forms.IValidatable
    {
        #region Eigenschaften
        /// <summary>
        /// Set only while OnValidating runs; OnLeave reads it so it raises the base validating only
        /// when no validation is already in progress.
        /// </summary>
        protected bool bValidating = false;

        /// <summary>
        /// Wird gebraucht, um dort Launh an der letzten Entity vorzunehmen,
        /// wenn sie nicht die aktuelle Entity ist.
        /// </summary>
        public BusinessEntity lastEntity;

        /// <summary>
        /// Assigned in SetDataBinding and passed, together with errorProvider, to HelperClass
        /// whenever SetErrorProvider refreshes the icons.
        /// </summary>
        protected ErrorProvider warningProvider;
        public ErrorProvider WarningProvider
        {
            get
            { return warningProvider; }
        }

        protected ErrorProvider errorProvider;

        public ErrorProvider ErrorProvider
        {
            get
            { return errorProvider; }
        }

        /// <summary>
        /// Tooltip und Icon für Fehler setzen
        /// </summary>
        public void SetErrorProvider()
        {
            // Without a bound source nothing happens; otherwise the entity field is also refreshed
            // to the current record as a side effect.
            if (this.MyDataSource != null)
            {
                entity = this.MyDataSource.Current as BusinessEntity;
                HelperClass.SetErrorProviderTextAndIcon(entity , m_DataMember, this, errorProvider, warningProvider);
            }
        }
        #region Interface Definitions

        public event Evdania.Gui.Forms.ShowHEDialogEventHandler ShowHEDialog;

        protected BindingSource MyDataSource;
        protected BusinessEntity entity;
        protected DataTable dataTable;

        /// <summary>
        /// Names the entity property that holds the pair list; if it is empty when Init runs, the
        /// grid is disabled and not bound.
        /// </summary>
        public string EvdaniaDataMember
        {
            get { return m_DataMember; }
            set { m_DataMember = value; }
        }
        #endregion

        protected string m_DataMember;
        protected string[] m_Captions;
        public virtual string[] EvdaniaCaptions
        {
            get { return m_Captions; }
            set { m_Captions = value;  }
        }

        /// <summary>
        /// Acts only once the table has its three columns, and reads three entries from m_Captions;
        /// only captions change, while column names keep the values they got when the columns were
        /// built.
        /// </summary>
        public void SetCaptions()
        {
            if ((dataTable != null) && (dataTable.Columns.Count == 3))
            {
                this.Columns[0].Caption = dataTable.Columns[0].Caption = m_Captions[0];
                this.Columns[1].Caption = dataTable.Columns[1].Caption = m_Captions[1];
                this.Columns[2].Caption = dataTable.Columns[2].Caption = m_Captions[2];
            }

        }

        /// <summary>
        /// Each factor step adds 15 to the caption height: Doppelt gives 2 * 15 = 30, and any
        /// unknown value falls back to 15.
        /// </summary>
        public void SetColHeaderHeight(ColumnCaptionHeightFaktor faktor)
        {
            int faktorValue = 1;
            switch (faktor) 
            {
                case ColumnCaptionHeightFaktor.Einfach:
                    faktorValue = 1;
                    break;
                case ColumnCaptionHeightFaktor.Doppelt:
                    faktorValue = 2;
                    break;
                case ColumnCaptionHeightFaktor.Dreifach:
                    faktorValue = 3;
                    break;
                default:
                    faktorValue = 1;
                    break;
            }
            this.Splits[0].ColumnCaptionHeight = faktorValue * 15;
        }
        #endregion

        /// <summary>
        /// Löscht die internen Referenzenetwerte 
        /// auf das BindingTarget aus. 
        /// Daten auf das Grid bindung wird gelöscht.
        /// </summary>
        public void SetNull()
        {
            // Unbinds the grid and drops the source reference; entity, lastEntity and the table
            // rows keep their values.
            this.DataSource = null;
            this.MyDataSource = null;
        }

        public EvdaniaGridKeyValuePair()
            : base()
        {
            // The table starts without columns; Init adds them on its first call and reuses them
            // on every later binding.
            dataTable = new DataTable();
            // C1TrueDBGrid
            InitializeComponent();
        }

        public EvdaniaGridKeyValuePair(System.ComponentModel.IContainer container)
            : this()
        {
            // Registers the grid with the container so it is disposed together with it.
            container.Add(this);
        }

        public virtual void SetDataBinding(BindingSource dataSource,
        System.Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
        {
            errorProvider = errorProv;
            warningProvider = warningProv;
            // Verbindungs-Eigenschaft des Source für den Treffer -> neues BusinessObjekt
            // direkt im Code bei dem Interface und den Objekten festlegen ....
            entity = dataSource.Current as BusinessEntity;
            if (entity == null)
            {
                // Without a current record, an instance of t is created, so Init still builds the
                // columns. It is kept only if t derives from EvdaniaObjektDO, and otherwise
                // entity stays null.
                entity = Activator.CreateInstance(t) as EvdaniaObjektDO;
            }

            // Captions are used only when at least three are set; otherwise empty strings are
            // passed and become the column names.
            if ((m_Captions != null) && (m_Captions.Length >= 3))
            {
                Init(dataSource, m_Captions[0], m_Captions[1], m_Captions[2]);
            }
            else
            {
                Init(dataSource, "", "", "");
            }
        }

        public virtual void Init(BindingSource dataSource, string captionNr, 
            string captionKey, string captionValue)
        { 
            MyDataSource = dataSource;
            // Each call adds another CurrentChanged handler to the given source.
            dataSource.CurrentChanged += new System.EventHandler(this.dataSource_PositionChanged);

            m_captionKey = captionKey;
            m_captionNr = captionNr;
            m_captionValue = captionValue;

            // Columns are created only on the first Init, so captions passed later are stored in
            // the fields but do not rename existing columns.
            if (dataTable.Columns.Count == 0)
                InitDataColumns();
            // navigierbare Datasource
            if ((this.entity != null) && (!String.IsNullOrEmpty(this.m_DataMember)))
            {
                // A missing list is replaced by an empty collection, so the grid starts empty and
                // later writes have a list to compare against.
                if (this.entity.GetPropertyValue(m_DataMember) == null)
                {
                    this.entity.SetPropertyValue(m_DataMember, new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>());
                }
                // Datasource mit Tabelle an das Grid binden
                this.DataSource = dataTable;
                // Griddefinition
                InitGridProperties();
                // Inhalte darstellen
                SetGridElements();
            }
            else
            {
                // With no entity or no data member, the grid is neither bound nor filled and stays
                // disabled.
                this.Enabled = false;
            }
            // Translation Extension
            this.Adapt();
        }

        protected virtual void InitGridProperties()
        {
            this.Enabled = true;
            this.AllowAddNew = true;
            this.AllowArrows = true;
            this.AllowDelete = true;
            
            // Each display column is matched to its table column by data field; read-only ones,
            // here the running number, are drawn in gray.
            foreach (C1.Win.TrueDBGrid.C1DisplayColumn dispCol in this.Splits[0].DisplayColumns)
            {
                if (dataTable.Columns[dispCol.DataColumn.DataField].ReadOnly)
                {
                    dispCol.Style.ForeColor = Color.Gray;
                }
            }

            this.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;

        }

        /// <summary>
        /// Column 0 holds the read-only Int32 running number, columns 1 and 2 the double key and
        /// value. Captions also serve as column names, so they must differ from each other or the
        /// DataTable refuses the column.
        /// </summary>
        protected virtual void InitDataColumns()
        {
            DataColumn column = new DataColumn();
            column.DataType = Type.GetType("System.Int32");
            column.Caption = m_captionNr;
            column.ColumnName = m_captionNr;
            column.ReadOnly = true;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Double");
            column.Caption = m_captionKey;
            column.ColumnName = m_captionKey;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Double");
            column.Caption = m_captionValue;
            column.ColumnName = m_captionValue; ;
            dataTable.Columns.Add(column);
        }

        /// <summary>
        /// Runs on CurrentChanged of the bound source, not only on position changes.
        /// </summary>
        private void dataSource_PositionChanged(Object sender, EventArgs e)
        {
            DataBindingPositionChanged();
        }

        /// <summary>
        /// Flushes the rows to the record they were loaded from before switching; lastEntity still
        /// equals that record, so DoSetPropertyValue writes rather than reloads, and its cancel
        /// result is ignored.
        /// </summary>
        protected void DataBindingPositionChanged()
        {
            if (lastEntity != null)
            {
                CancelEventArgs c = new CancelEventArgs();
                this.DoSetPropertyValue(ref c, lastEntity);
            }
            this.entity = this.MyDataSource?.Current as BusinessEntity;
            // Initialisierung wenn eine Entity vorhanden ist, und noch keine Liste moderiert wird. 
            if (this.entity != null)
            {
                if (this.entity.GetPropertyValue(this.m_DataMember) == null)
                {
                    this.entity.SetPropertyValue(m_DataMember, new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>());
                }
                SetGridElements();
            }
        }

        /// <summary>
        /// Existing rows are reused by index, missing ones appended with number i + 1, and surplus
        /// rows removed from the end. Example: a list of 2 pairs with 4 rows shown updates rows 0
        /// and 1, then removes rows 3 and 2.
        /// </summary>
        protected virtual void SetGridElements()
        {
            if (this.entity != null)
            {
                // The number column is made writable only for the duration of the fill so the
                // running number can be stored in new rows.
                this.dataTable.Columns[0].ReadOnly = false;
                
                IList<EvdaniaKeyValuePair<double, double>> list
                                = (entity.GetPropertyValue(m_DataMember)) as IList<EvdaniaKeyValuePair<double, double>>;
                if (list != null)
                {
                    // Grid refreshes are held back while rows change and resume once the table
                    // matches the list.
                    this.SuspendBinding();
                    for (int i = 0; i < list.Count; i++)
                    {
                        EvdaniaKeyValuePair<double, double> item = list[i];
                        DataRow row = null;
                        // Grid erstmals erstellen
                        if (i >= dataTable.Rows.Count)
                        {
                            row = dataTable.NewRow();
                            row[0] = (i+1);
                            dataTable.Rows.Add(row);
                        }
                        else
                        {
                            row = dataTable.Rows[i];
                            // EditModus des Rows muss beendet werden, da sonst beim 
                            // Löschen der nachfolgenden Rows ein Fehler auftritt
                            row.EndEdit();
                        }
                        row[1] = item.Key;
                        row[2] = item.Value;
                    }
                    // Tabelle von evtl. überflüssigen Werten leeren
                    // das löschen nachfolgender Elemente muss 
                    // von Ende aus gemacht werden.
                    for (int i = dataTable.Rows.Count - 1; i >= list.Count; i--)
                    {
                        dataTable.Rows.RemoveAt(i);
                    }
                    this.ResumeBinding();
                }
                this.dataTable.Columns[0].ReadOnly = true;
                // Spaltenbreite anpassen
                foreach (C1.Win.TrueDBGrid.C1DisplayColumn dispCol in this.Splits[0].DisplayColumns)
                {
                    dispCol.AutoSize();
                }
                // Marks which record the rows now belong to; DoSetPropertyValue and
                // IsListValueChanged depend on this.
                lastEntity = entity;
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // When custom actions are set and the dialog is closed, validation is skipped
            // entirely, including the hooks.
            if (CustomActions != null)
            {
                if (CustomActions != null && this.DialogIsClosed)
                {
                    return;
                }
                CustomActions?.UserInteractionStarted(this.MyDataSource?.Current, m_DataMember);
            }
            
            bValidating = true;
            base.OnValidating(e);
            this.InternalValidating(e);
            bValidating = false;

            if (CustomActions != null)
            {
                // The end hook receives a description built after validation, so it reflects the
                // record current at that time.
                string action = GetActionDescription();
                CustomActions?.UserInteractionEnded(this.MyDataSource?.Current, m_DataMember, action);
            }
        }

        /// <summary>
        /// Falls back to the data member name alone; for an EvdaniaObjektDO it joins the class
        /// display name, the entity's Name and the data member with spaces.
        /// </summary>
        private string GetActionDescription()
        {
            string action = m_DataMember;

            Evdania.Extran.Data.DataObjects.EvdaniaObjektDO entity = this.MyDataSource?.Current as 
                Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
            if (entity != null)
            {
                string className = entity.GetDisplayName(entity.GetType().Name + "_ClassName");
                action = $"{className} {entity.Name} {m_DataMember}";
            }
            return action;
        }

        protected void InternalValidating(CancelEventArgs e)
        {
            if (this.MyDataSource == null)
            {
                return;
            }
            BusinessEntity entity = this.MyDataSource.Current as BusinessEntity;
            if (entity == null)
            {
                return;
            }
            // die letzte, falls DataBindingPositionChanged() gerufen wurde,
            // bevor der Wert der alten Entity gesetzt wird
            if (lastEntity != entity)
            {
                CancelEventArgs c = new CancelEventArgs();
                this.DoSetPropertyValue(ref c, lastEntity);
            }
            // Property des Bindingtargets setzen
            DoSetPropertyValue(ref e, entity);

            // Edits on the binding source are ended only after the list is written, then the error
            // and warning icons are refreshed.
            this.MyDataSource.EndEdit();
            SetErrorProvider();
        }

        /// <summary>
        /// Writes the rows into the entity only if they were loaded from it; for any other record
        /// the grid is reloaded from that record and the record is validated instead.
        /// </summary>
        protected virtual void DoSetPropertyValue(ref CancelEventArgs e, BusinessEntity entity)
        {
            if (entity != lastEntity)
            {
                SetGridElements();
                entity.Validate();
                return;
            }
            // Properties des BindingTargets aktualisieren
            DataRow[] rows = dataTable.Select("", dataTable.Columns[1].ColumnName);
            List<EvdaniaKeyValuePair<double, double>> valueList
                 = new List<EvdaniaKeyValuePair<double, double>>();
            try
            {
                // KeyValueListe zusammenstellen
                foreach (DataRow row in rows)
                {
                    object key = row[1];
                    object value = row[2];
                    if ((key == null) || (key == System.DBNull.Value))
                    {
                        key = 0.0;
                    }
                    if ((value == null) || (value == System.DBNull.Value))
                    {
                        value = 0.0;
                    }
                    EvdaniaKeyValuePair<double, double> newItem
                            = new EvdaniaKeyValuePair<double, double>((double)key, (double)value);
                    valueList.Add(newItem);
                }

            }
            catch (Exception)
            {
                // The cast fails if a cell does not hold a double. Nothing is written then.
                e.Cancel = true;
                return;
            }
            // Only a real change marks the entity modified and stores a new collection; the grid
            // is then reloaded so row order and numbers match the sorted list.
            if (IsListValueChanged(valueList))
            {
                entity.SetModified();
                entity.SetPropertyValue(m_DataMember, new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>(valueList));
                SetGridElements();
                entity.Validate();
            }
        }

        protected virtual bool IsListValueChanged(List<EvdaniaKeyValuePair<double, double>> listCurrentValues)
        {
            return IsListValueChanged(listCurrentValues, this.m_DataMember);
        }

        /// <summary>
        /// Compares pairs by index; a different count counts as a change. If either list is
        /// missing, it reports no change, so nothing is written.
        /// </summary>
        protected virtual bool IsListValueChanged(List<EvdaniaKeyValuePair<double, double>> listCurrentValues, string propertyName)
        {
            // The comparison is against lastEntity, the record the grid rows belong to.
            BusinessEntity entity = this.lastEntity;
            if (entity == null)
            {
                return false;
            }
            bool ret = false;
            // Property Wert laden
            IList<EvdaniaKeyValuePair<double, double>> listOldValues = null;
            object bindValue = entity.GetPropertyValue(propertyName);
            if (bindValue is IList<EvdaniaKeyValuePair<double, double>>)
            {
                listOldValues = (bindValue as IList<EvdaniaKeyValuePair<double, double>>);
            }
            if ((listCurrentValues != null) && (listOldValues != null))
            {

                if (listCurrentValues.Count != listOldValues.Count)
                {
                    ret = true;
                }
                else
                {
                    for (int i = 0; i < listCurrentValues.Count; i++)
                    {
                        if ((listCurrentValues[i].Key != listOldValues[i].Key)
                            || (listCurrentValues[i].Value != listOldValues[i].Value))
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }
            return ret;
        }

        protected override void On_AddNew(EventArgs e)
        {
            base.On_AddNew(e);
        }

        /// <summary>
        /// Calls the base validating directly, so Validating subscribers run, but this class's
        /// OnValidating and its write-back do not.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (!this.bValidating)
            {
                CancelEventArgs cea = new CancelEventArgs();
                base.OnValidating(cea);
            }
        }

        /// <summary>
        /// Interner Aufruf für das OK-Button
        /// </summary>
        public void ResetGridValues()
        {
            // Reloads the rows from the current entity field, replacing edits that were not yet
            // written back.
            SetGridElements();
        }
        /// <summary>
        /// Set by Init and used as column names when the columns are first built.
        /// </summary>
        protected string m_captionNr;
        protected string m_captionKey;
        protected string m_captionValue;



        /// <summary>
        /// Disables the filter bar, sets anchored cell tips (InitGridProperties later switches them
        /// to floating) and a default column width of 40.
        /// </summary>
        protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                    = new System.ComponentModel.ComponentResourceManager(typeof(EvdaniaGrid));
            this.AllowFilter = false;
            this.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.Images.Add(((System.Drawing.Image)(resources.GetObject("$this.Images"))));
            this.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.PreviewInfo.ZoomFactor = 75D;
            this.ResumeLayout(false);
            this.DefColWidth = 40;
        }

        /// <summary>
        /// When null, validation runs without the interaction start and end hooks.
        /// </summary>
        public IObjektDialogCustomActions CustomActions
        {
            get;
            set;
        }

        /// <summary>
        /// Consulted only when CustomActions is set; true makes OnValidating return at once.
        /// </summary>
        public bool DialogIsClosed
        {
            get;
            set;
        }

        /// <summary>
        /// Runs the full validation path with fresh arguments; any cancel it sets is discarded.
        /// </summary>
        public void Validate()
        {
            CancelEventArgs cea = new CancelEventArgs();
            OnValidating(cea);
        }
    }
}
