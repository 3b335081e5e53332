/*
 * Shows a list of doubles stored in one property of the current BusinessEntity of a BindingSource
 * as rows of a hidden running number, a read-only meaning text and an editable value. Init builds
 * a fresh DataTable on every call, binds it and fills it from the entity; each change of the
 * source's current record reloads the rows. On validation the value cells are parsed in row-number
 * order and written back as a new list only when they differ, after which the entity is validated
 * and GridValueChanged is raised. Adding and deleting rows is disabled, so the entity or SetList
 * decides how many entries there are.
 */
using Evdania.Business.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    public class EvdaniaGridListDouble : C1.Win.TrueDBGrid.C1TrueDBGrid, IEvdaniaUserControl
    {
        /// <summary>
        /// Optional; when null, the meaning column shows the row number (index + 1).
        /// </summary>
        protected LiefereItemBedeutung getItemBedeutungHandler;

        /// <summary>
        /// Invoked with null event arguments, and only after a changed list has been written to the
        /// entity.
        /// </summary>
        private EventHandler gridValueChangedEventHandler;
        public EventHandler GridValueChanged
        {
            get { return gridValueChangedEventHandler; }
            set { gridValueChangedEventHandler = value; }
        }

        /// <summary>
        /// Set only while OnValidating runs, so OnAfterUpdate does not raise a second validation
        /// inside it.
        /// </summary>
        protected bool bValidating = false;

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
        /// Dereferences MyDataSource without a check, so it needs a bound source; it also refreshes
        /// the entity field to the current record.
        /// </summary>
        public void SetErrorProvider()
        {
            entity = this.MyDataSource.Current as BusinessEntity;
            HelperClass.SetErrorProviderTextAndIcon(entity, m_DataMember, this, errorProvider, warningProvider);
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegates compare equal by target and
        /// method, so the handler added in Init is detached.
        /// </summary>
        public void SetNull()
        {
            this.DataSource = null;
            if (this.MyDataSource != null)
            {
                this.MyDataSource.CurrentChanged -= new System.EventHandler(this.dataSource_PositionChanged);
            }
            this.MyDataSource = null;
        }

        public event Evdania.Gui.Forms.ShowHEDialogEventHandler ShowHEDialog;

        #region Interface Definitions
        protected BindingSource MyDataSource;
        protected BusinessEntity entity;
        protected DataTable dataTable;

        public string EvdaniaDataMember
        {
            get { return m_DataMember; }
            set { m_DataMember = value; }
        }
        #endregion

        /// <summary>
        /// Default number caption; Init replaces it with its captionNr argument.
        /// </summary>
        private string m_captionNr = "Nr";
        protected string m_DataMember;
        protected string[] m_Captions;
        public virtual string[] EvdaniaCaptions
        {
            get { return m_Captions; }
            set { m_Captions = value; }
        }

        protected string m_captionValue;
        /// <summary>
        /// Stores the value caption in slot 2 of m_Captions; it becomes a column name only on the
        /// next SetDataBinding or Init.
        /// </summary>
        public string ColCaptionValue
        {
            get { return m_captionValue; }
            set
            {
                m_captionValue = value;
                if (m_Captions == null)
                {
                    InitCaptions();
                }
                m_Captions[2] = m_captionValue;
            }
        }

        protected string m_captionBedeutung;
        /// <summary>
        /// Stores the meaning caption in slot 1 of m_Captions; like the value caption, it takes
        /// effect only when the table is rebuilt.
        /// </summary>
        public string ColCaptionBedeutung
        {
            get { return m_captionBedeutung; }
            set
            {
                m_captionBedeutung = value;
                if (m_Captions == null)
                {
                    InitCaptions();
                }
                m_Captions[1] = m_captionBedeutung;
            }
        }

        /// <summary>
        /// With no entity bound, a temporary ZeitmusterDO supplies the display name for the data
        /// member.
        /// </summary>
        public string DataMemberDisplayName
        {
            get
            {
                string name = "";
                if (this.entity != null)
                {
                    name = this.entity.GetDisplayName(m_DataMember);
                }
                else 
                {
                    Evdania.Extran.Data.DataObjects.ZeitmusterDO entity 
                        = new Evdania.Extran.Data.DataObjects.ZeitmusterDO();
                    if (entity != null)
                    {
                        name = entity.GetDisplayName(m_DataMember);
                        entity = null;
                    }
                }
                return name;
            }
        }

        /// <summary>
        /// True, wenn die Liste für das aktuelle BusinessEntity nicht initialisiert ist.
        /// </summary>
        public bool IsListNull
        {
            // Any property value other than a List<double>, including no entity at all, counts as
            // a null list.
            get
            {
                bool isListNull = true;
                if (this.entity != null)
                {
                    if (this.entity.GetPropertyValue(this.m_DataMember) is List<double>)
                    {
                        isListNull = false;
                    }
                }
                return isListNull;
            }
        }

        public string EntityName
        {
            get
            {
                if (this.entity != null)
                {
                    return this.entity.Name;
                }
                return "";
            }
        }

        public DataTable GridData
        {
            // Null if the grid is bound to anything other than a DataTable.
            get { return DataSource as DataTable; }
        }

        #region Value-Nummer
        private int nachkommastellen = 1;

        /// <summary>
        /// Accepts only 0 to 7 decimals and ignores an unchanged value. Example: 2 gives the format
        /// "#,0.00". The setter looks up the value column by its caption, so the columns must
        /// already exist.
        /// </summary>
        public int Nachkommastellen
        {
            get { return nachkommastellen; }
            set
            {
                if ((value != nachkommastellen) && (value >= 0) && (value < 8))
                {
                    nachkommastellen = value;
                    string decAfterPoint = string.Empty.PadRight(nachkommastellen, '0');
                    Splits[0].DisplayColumns[m_captionValue].DataColumn.NumberFormat
                            = string.Format("#,0.{0}", decAfterPoint);
                }
            }
        }
        #endregion
        public EvdaniaGridListDouble()
            : base()
        {
            // The constructor fills a default caption array so the caption setters and
            // SetDataBinding have three slots to work with.
            dataTable = new DataTable();
            // C1TrueDBGrid
            InitializeComponent();
            // captions
            InitCaptions();
        }

        public EvdaniaGridListDouble(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Slot 0 takes the current number caption; the meaning and value captions are reset to
        /// empty in both the array and their fields.
        /// </summary>
        protected virtual void InitCaptions()
        {
            m_Captions = new string[3];
            m_Captions[0] = m_captionNr;
            m_Captions[1] = m_captionBedeutung = "";
            m_Captions[2] = m_captionValue = "";
        }

        public virtual void SetDataBinding(BindingSource dataSource,
                       System.Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
        {
            errorProvider = errorProv;
            warningProvider = warningProv;
            // Captions are used only when at least three are set; otherwise empty strings become
            // the column names.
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
                                 string captionBedeutung, string captionValue)
        {
            MyDataSource = dataSource;
            // Each call adds another CurrentChanged handler; SetNull removes one.
            dataSource.CurrentChanged += new System.EventHandler(this.dataSource_PositionChanged);
            entity = this.MyDataSource.Current as BusinessEntity;

            m_captionNr = captionNr;
            m_captionBedeutung = captionBedeutung;
            m_captionValue = captionValue;

            // A new table is built on every Init, so the current captions always become the column
            // names.
            dataTable = new DataTable();
            InitDataColumns();
            // Datasource mit Tabelle an das Grid binden
            this.DataSource = dataTable;
            // Griddefinition
            InitGridProperties();
            // Inhalte darstellen
            if (entity != null)
            {
                SetGridElements();
            }
        }

        /// <summary>
        /// Hides the number column, applies the decimal format from Nachkommastellen to the value
        /// column and sizes all columns to their content.
        /// </summary>
        protected virtual void InitGridProperties()
        {
            this.AllowAddNew = false;
            this.AllowArrows = true;
            this.AllowDelete = false;

            this.Splits[0].DisplayColumns[m_captionNr].Visible = false;
            string decAfterPoint = string.Empty.PadRight(nachkommastellen, '0');
            Splits[0].DisplayColumns[m_captionValue].DataColumn.NumberFormat
                    = string.Format("#,0.{0}", decAfterPoint);
            foreach (C1.Win.TrueDBGrid.C1DisplayColumn dispCol in this.Splits[0].DisplayColumns)
            {
                dispCol.AutoSize();
            }
        }

        /// <summary>
        /// Only the double value column is editable; the Int32 number and the String meaning column
        /// are read-only. Captions double as column names and must differ from each other.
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
            column.DataType = Type.GetType("System.String");
            column.Caption = m_captionBedeutung;
            column.ColumnName = m_captionBedeutung;
            column.ReadOnly = true;
            dataTable.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Double");
            column.Caption = m_captionValue;
            column.ColumnName = m_captionValue; ;
            dataTable.Columns.Add(column);
        }

        private void dataSource_PositionChanged(Object sender, EventArgs e)
        {
            DataBindingPositionChanged();
        }

        /// <summary>
        /// Reloads the rows from the new current record; with no record, the rows from before stay
        /// shown.
        /// </summary>
        protected void DataBindingPositionChanged()
        {
            this.entity = this.MyDataSource.Current as BusinessEntity;
            if (this.entity != null)
            {
                SetGridElements();
            }
        }

        /// <summary>
        /// Dereferences entity, so callers must ensure one is set; a property that is not a
        /// List&lt;double&gt; is passed on as null.
        /// </summary>
        protected void SetGridElements()
        {
            List<double> list = (this.entity.GetPropertyValue(this.m_DataMember)) as List<double>;
            SetGridElements(list);
        }

        public void SetGridElements(List<double> list)
        {
            // Rows are cleared first, so a null entity or list leaves the grid empty. Example:
            // [2.5, 4.0] without a handler gives rows (1, "1", 2.5) and (2, "2", 4.0).
            dataTable.Rows.Clear();
            if ((entity == null) || (list == null))
            {
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                double dBedeutung = list[i];
                DataRow row = dataTable.NewRow();
                row[m_captionNr] = (i + 1);                                 // Startwert Index für Lastfaktoren 0 oder 1  

                if (getItemBedeutungHandler != null)
                {
                    // The handler gets the zero-based index while the number column stays
                    // one-based.
                    row[m_captionBedeutung] = getItemBedeutungHandler(i);
                }
                else
                {
                    row[m_captionBedeutung] = (i + 1);
                }
                row[m_captionValue] = dBedeutung;
                dataTable.Rows.Add(row);
            }
            // evtl. überflüssige Zeilen löschen
            for (int i = dataTable.Rows.Count - 1; i >= list.Count; i--)
            {
                dataTable.Rows.RemoveAt(i);
            }
        }

        /// <summary>
        /// Die Methode wird aufgerufen, wenn für einen Index der Grid-Liste die Bedeutung benötigt wird. 
        /// In der Tabelle wird die Zeilennummer mit dieser Methode gesetzt.
        /// </summary>
        public delegate string LiefereItemBedeutung(int index);

        public void SetLiefereBedeutungHandler(LiefereItemBedeutung handler)
        {
            getItemBedeutungHandler = handler;
        }

        /// <summary>
        /// Replaces the property with the given list without comparing, marks the entity modified
        /// and reloads the grid; without a current entity it does nothing.
        /// </summary>
        public void SetList(List<double> values)
        {
            if (entity == null)
            {
                return;
            }
            entity.SetModified();
            entity.SetPropertyValue(m_DataMember, values);
            this.SetGridElements();
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            bValidating = true;
            base.OnValidating(e);
            this.InternalValidating(e);
            bValidating = false;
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
            // Property des Bindingtargets setzen
            DoSetPropertyValue(ref e, entity);

            this.MyDataSource.EndEdit();
            SetErrorProvider();
        }

        /// <summary>
        /// Rows are read in number-column order, so list index i comes from row i + 1. Cells whose
        /// text does not parse as a double in the current culture become 0.0. With no rows, the
        /// list stays null and nothing is written.
        /// </summary>
        protected virtual void DoSetPropertyValue(ref CancelEventArgs e, BusinessEntity entity)
        {
            DataRow[] rows = dataTable.Select("", m_captionNr);
            List<double> valueList = null;
            if (rows.Length > 0)
            {
                valueList = new List<double>(); ;
            }
            try
            {
                foreach (DataRow row in rows)
                {
                    double value;
                    if (!Double.TryParse(row[m_captionValue].ToString(), out value))
                    {
                        value = 0.0;
                    }
                    valueList.Add(value);
                }
            }
            catch (Exception)
            {
                e.Cancel = true;
            }
            // Only a real change is stored, followed by entity validation and then the
            // GridValueChanged notification.
            if (IsListValueChanged(valueList))
            {
                entity.SetModified();
                entity.SetPropertyValue(m_DataMember, valueList);
                entity.Validate();
                if (gridValueChangedEventHandler != null)
                {
                    gridValueChangedEventHandler(this, null);
                }
            }
        }

        /// <summary>
        /// Compares against the property of the source's current record, index by index; a
        /// different count counts as a change. Example: old [1, 2] and new [1, 3] differ at index
        /// 1. A missing old or new list reports no change.
        /// </summary>
        protected virtual bool IsListValueChanged(List<double> listCurrentValues)
        {
            BusinessEntity entity = this.MyDataSource.Current as BusinessEntity;
            if (entity == null)
            {
                return false;
            }
            bool ret = false;
            // Property Wert laden
            List<double> listOldValues = null;
            object bindValue = entity.GetPropertyValue(this.m_DataMember);
            if (bindValue is List<double>)
            {
                listOldValues = (bindValue as List<double>);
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
                        if (listCurrentValues[i] != listOldValues[i])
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
        /// After each committed cell edit, the base validating raises Validating for subscribers
        /// unless validation is already running; this class's OnValidating does not run from here.
        /// </summary>
        protected override void OnAfterUpdate(EventArgs e)
        {
            base.OnAfterUpdate(e);
            if (!this.bValidating)
            {
                CancelEventArgs cea = new CancelEventArgs();
                base.OnValidating(cea);
            }
        }

        /// <summary>
        /// Applies the designer resources, including the PropBag that restores the grid layout,
        /// between BeginInit and EndInit.
        /// </summary>
        protected void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(EvdaniaGridListDouble));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // EvdaniaGridListDouble
            // 
            resources.ApplyResources(this, "$this");
            this.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.Images.Add(((System.Drawing.Image)(resources.GetObject("$this.Images"))));
            this.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.PreviewInfo.ZoomFactor = 75D;
            this.PropBag = resources.GetString("$this.PropBag");
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
