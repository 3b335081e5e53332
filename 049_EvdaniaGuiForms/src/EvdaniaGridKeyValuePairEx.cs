/*
 * A generic grid control for editing a list of key/value pairs that is held in one property of a
 * business entity. It mirrors that list in a three-column DataTable: a row number, the key and the
 * value. SetDataBinding and Init attach the grid to a BindingSource, build the columns, make sure
 * the property holds a collection and fill the table. Each CurrentChanged event refills the table
 * for the new record. On Validating or Leave, the rows are read back sorted by key and compared
 * with the entity's list. If they differ, they are stored as a new collection of the property's
 * own type, then the table is refilled and the entity validated.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;

namespace Evdania.Gui.Forms
{
  public class EvdaniaGridKeyValuePairEx<TKey, TValue> : C1TrueDBGrid, IEvdaniaUserControl
  {
    public event ShowHEDialogEventHandler ShowHEDialog;

    /// <summary>
    /// Set while OnValidating runs, so that OnLeave does not start a second validation pass in the
    /// middle of one.
    /// </summary>
    protected bool bValidating;

    /// <summary>
    /// The entity whose list was last copied into the table by SetGridElements. DoSetPropertyValue
    /// writes rows back only when the current record is this same object.
    /// </summary>
    public BusinessEntity lastEntity;

    protected ErrorProvider warningProvider;

    protected ErrorProvider errorProvider;

    public ErrorProvider WarningProvider
    {
      get { return warningProvider; }
    }

    public ErrorProvider ErrorProvider
    {
      get { return errorProvider; }
    }

    /// <summary>
    /// Re-reads the current record from the binding source and lets HelperClass set the error and
    /// warning text and icons for the bound property on this grid.
    /// </summary>
    public void SetErrorProvider()
    {
      entity = MyDataSource.Current as BusinessEntity;
      HelperClass.SetErrorProviderTextAndIcon(entity, m_DataMember, this, errorProvider, warningProvider);
    }

    /// <summary>
    /// Null until Init runs and again after SetNull; while it is null, InternalValidating returns
    /// at once.
    /// </summary>
    protected BindingSource MyDataSource;

    protected BusinessEntity entity;

    /// <summary>
    /// Column 0 is the one-based Int32 row number and is read-only, column 1 is the TKey key, and
    /// column 2 is the TValue value.
    /// </summary>
    protected DataTable dataTable;

    /// <summary>
    /// Name of the entity property that holds the pair list; Sammlung also uses it to look up the
    /// property's declared type.
    /// </summary>
    protected string m_DataMember;

    public string EvdaniaDataMember
    {
      get { return m_DataMember; }
      set { m_DataMember = value; }
    }

    protected string[] m_Captions;

    public virtual string[] EvdaniaCaptions
    {
      get { return m_Captions; }
      set { m_Captions = value; }
    }

    public void SetCaptions()
    {
      // Captions are copied only once the table has its three columns; m_Captions must then hold
      // at least three entries.
      if (dataTable != null && dataTable.Columns.Count == 3)
      {
        Columns[0].Caption = dataTable.Columns[0].Caption = m_Captions[0];
        Columns[1].Caption = dataTable.Columns[1].Caption = m_Captions[1];
        Columns[2].Caption = dataTable.Columns[2].Caption = m_Captions[2];
      }
      ResizeCols();
    }

    private void ResizeCols()
    {
      if (IsDisposed)
        return;
      foreach (C1DisplayColumn col in Splits[0].DisplayColumns)
      {
        if (col.Visible)
          col.AutoSize();
      }
    }

    public void SetNull()
    {
      // With both sources cleared, later validation passes return early and write nothing.
      DataSource = null;
      MyDataSource = null;
    }

    public EvdaniaGridKeyValuePairEx()
    {
      // The table is created before InitializeComponent, so that Init can test its column count on
      // the first call.
      dataTable = new DataTable();
      InitializeComponent();
    }

    public EvdaniaGridKeyValuePairEx(System.ComponentModel.IContainer container)
      : this()
    {
      container.Add(this);
    }

    public virtual void SetDataBinding(BindingSource dataSource, Type t, System.Windows.Forms.ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv)
    {
      errorProvider = errorProv;
      warningProvider = warningProv;
      // When no record is current, a fresh instance of t is used instead (see the comment below).
      entity = dataSource.Current as BusinessEntity;
      if (entity == null)
      {
        // With no current record, a fresh instance of t supplies the property metadata; if t is
        // not of the EvdaniaObjektDO type, entity stays null and the grid is disabled.
        entity = Activator.CreateInstance(t) as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO;
      }

      if (m_Captions != null && m_Captions.Length >= 3)
      {
        // Only the first three captions are used; with fewer than three, every column name starts
        // out empty.
        Init(dataSource, m_Captions[0], m_Captions[1], m_Captions[2]);
      }
      else
      {
        Init(dataSource, "", "", "");
      }
    }

    /// <summary>
    /// Stores the captions, subscribes to record changes, builds the columns on the first call
    /// only, and fills the grid for the current entity. Because InitDataColumns runs only while the
    /// table has no columns, captions passed to later calls do not rename the columns.
    /// </summary>
    public virtual void Init(BindingSource dataSource, string captionNr, string captionKey, string captionValue)
    {
      MyDataSource = dataSource;
      // Moving the binding source to another record calls DataBindingPositionChanged, which
      // refills the table from that record.
      dataSource.CurrentChanged += new System.EventHandler(dataSource_PositionChanged);
      m_captionKey = captionKey;
      m_captionNr = captionNr;
      m_captionValue = captionValue;

      if (dataTable.Columns.Count == 0)
        InitDataColumns();
      if (entity != null)
      {
        // A null property gets an empty collection. This lets SetGridElements find a list and
        // remove leftover rows; otherwise the old rows would stay visible.
        if (entity.GetPropertyValue(m_DataMember) == null)
        {
          entity.SetPropertyValue(m_DataMember, Sammlung(entity, new List<EvdaniaKeyValuePair<TKey, TValue>>()));
        }

        DataSource = dataTable;
        InitGridProperties();
        SetGridElements();
      }
      else
      {
        Enabled = false;
      }
    }

    protected virtual void InitGridProperties()
    {
      // The row-number column is read-only, so the loop below greys it out.
      Enabled = true;
      AllowAddNew = true;
      AllowArrows = true;
      AllowDelete = true;
      foreach (C1DisplayColumn col in Splits[0].DisplayColumns)
      {
        if (dataTable.Columns[col.DataColumn.DataField].ReadOnly == true)
        {
          col.Style.ForeColor = System.Drawing.Color.Gray;
        }
      }
      CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
    }

    protected string m_captionNr;

    protected string m_captionKey;

    protected string m_captionValue;

    /// <summary>
    /// Column 0 is always Int32. The key and value columns take the generic argument types, for
    /// example TimeSpan and double in the TimeSpan subclass.
    /// </summary>
    protected virtual void InitDataColumns()
    {
      DataColumn col = new DataColumn();
      col.DataType = System.Type.GetType("System.Int32");
      col.Caption = m_captionNr;
      col.ColumnName = m_captionNr;
      col.ReadOnly = true;
      dataTable.Columns.Add(col);

      col = new DataColumn();
      col.DataType = typeof(TKey);
      col.Caption = m_captionKey;
      col.ColumnName = m_captionKey;
      dataTable.Columns.Add(col);

      col = new DataColumn();
      col.DataType = typeof(TValue);
      col.Caption = m_captionValue;
      col.ColumnName = m_captionValue;
      dataTable.Columns.Add(col);
    }

    private void dataSource_PositionChanged(object sender, EventArgs e)
    {
      DataBindingPositionChanged();
    }

    protected void DataBindingPositionChanged()
    {
      // If the new current item is not a BusinessEntity, entity becomes null and the table keeps
      // its old rows.
      entity = MyDataSource?.Current as BusinessEntity;

      if (entity != null)
      {
        if (entity.GetPropertyValue(m_DataMember) == null)
        {
          entity.SetPropertyValue(m_DataMember, Sammlung(entity, new List<EvdaniaKeyValuePair<TKey, TValue>>()));
        }
        SetGridElements();
      }
    }

    /// <summary>
    /// Fills the table in place from the entity's list. Rows are reused by index, missing rows are
    /// appended, and extra rows are removed from the end. Example: with 5 rows and 3 pairs, rows 0
    /// to 2 are overwritten and rows 4 and 3 are removed. With 2 rows and 4 pairs, rows 0 and 1 are
    /// overwritten and rows numbered 3 and 4 are added.
    /// </summary>
    protected virtual void SetGridElements()
    {
      if (entity != null)
      {
        // The row-number column is unlocked here so that new rows can receive their number; it is
        // locked again after the loop.
        dataTable.Columns[0].ReadOnly = false;
        var list = entity.GetPropertyValue(m_DataMember) as IList<EvdaniaKeyValuePair<TKey, TValue>>;
        if (list != null)
        {
          SuspendBinding();
          for (int nr = 0; nr < list.Count; nr++)
          {
            EvdaniaKeyValuePair<TKey, TValue> s = list[nr];
            DataRow row = null;
            if (nr >= dataTable.Rows.Count)
            {
              row = dataTable.NewRow();
              row[0] = nr + 1;
              dataTable.Rows.Add(row);
            }
            else
            {
              row = dataTable.Rows[nr];
              // Commits any pending edit on the reused row before its key and value are
              // overwritten.
              row.EndEdit();
            }
            row[1] = s.Key;
            row[2] = s.Value;
          }

          // The loop counts downwards, so each RemoveAt index stays valid while rows are removed.
          for (int i = dataTable.Rows.Count - 1; i >= (list.Count); i--)
          {
            dataTable.Rows.RemoveAt(i);
          }
          ResumeBinding();
        }
        dataTable.Columns[0].ReadOnly = true;

        foreach (C1DisplayColumn col in Splits[0].DisplayColumns)
        {
          col.AutoSize();
        }

        lastEntity = entity;
      }
    }

    protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
    {
      // The flag is raised before the base call, so a Leave that occurs while handlers run does
      // not validate again.
      bValidating = true;
      base.OnValidating(e);
      InternalValidating(e);

      bValidating = false;
    }

    protected void InternalValidating(System.ComponentModel.CancelEventArgs e)
    {
      if (MyDataSource == null)
        return;

      var entity = MyDataSource.Current as BusinessEntity;
      if (entity == null)
        return;

      // DoSetPropertyValue may set e.Cancel. EndEdit and the error-provider refresh run in either
      // case.
      DoSetPropertyValue(ref e, entity);
      MyDataSource.EndEdit();

      SetErrorProvider();
    }

    /// <summary>
    /// Copies the table back into the entity. If the current record is not the one the table was
    /// filled from, the table is refilled from that record and nothing is written. Null or DBNull
    /// cells become default(TKey) or default(TValue), so an empty TimeSpan value becomes 0.0. A
    /// cell that cannot be cast cancels validation.
    /// </summary>
    protected virtual void DoSetPropertyValue(ref System.ComponentModel.CancelEventArgs e, BusinessEntity entity)
    {
      if (entity != lastEntity)
      {
        SetGridElements();
        entity.Validate();
        return;
      }

      // An empty filter with the key column as the sort order returns every row ordered by key.
      // Example: table keys 02:00 and 01:00 give the list 01:00, 02:00. An entity that holds
      // 02:00, 01:00 then counts as changed and is stored in sorted order.
      DataRow[] rows = dataTable.Select("", dataTable.Columns[1].ColumnName);
      List<EvdaniaKeyValuePair<TKey, TValue>> listKeyValuePair = new List<EvdaniaKeyValuePair<TKey, TValue>>();
      try
      {
        foreach (DataRow row in rows)
        {
          object key = row[1];
          object val = row[2];
          if (key == null || key == System.DBNull.Value)
          {
            key = default(TKey);
          }
          if (val == null || val == System.DBNull.Value)
          {
            val = default(TValue);
          }
          EvdaniaKeyValuePair<TKey, TValue> kvp = new EvdaniaKeyValuePair<TKey, TValue>((TKey)key, (TValue)val);

          listKeyValuePair.Add(kvp);
        }
      }
      catch (Exception)
      {
        // Cancelling the WinForms validation keeps focus in the grid, and the entity is left
        // unchanged.
        e.Cancel = true;
        return;
      }

      if (IsListValueChanged(listKeyValuePair))
      {
        entity.SetModified();
        entity.SetPropertyValue(m_DataMember, Sammlung(entity, listKeyValuePair));
        // Refilling the table renumbers the rows in their new key order.
        SetGridElements();
        entity.Validate();
      }
    }

    /// <summary>
    /// The pairs in the collection type of the entity's property (List or FullyObservableCollection).
    /// </summary>
    private object Sammlung(BusinessEntity be, List<EvdaniaKeyValuePair<TKey, TValue>> paare)
    {
      // Creates an instance of the property's declared type through its constructor that takes the
      // list. The property type must therefore be concrete and offer such a constructor.
      return Activator.CreateInstance(be.GetType().GetProperty(m_DataMember).PropertyType, paare);
    }

    protected virtual bool IsListValueChanged(List<EvdaniaKeyValuePair<TKey, TValue>> listCurrentValues)
    {
      return IsListValueChanged(listCurrentValues, m_DataMember);
    }

    /// <summary>
    /// Compares the rows by position. The result is true only if the counts differ or some pair
    /// differs by object.Equals in key or value. If the entity value is not an IList of pairs, or
    /// there is no current entity, the result is false, so nothing is written.
    /// </summary>
    protected virtual bool IsListValueChanged(List<EvdaniaKeyValuePair<TKey, TValue>> listCurrentValues, string propertyName)
    {
      BusinessEntity be = MyDataSource.Current as BusinessEntity;
      if (be == null)
        return false;

      bool isChanged = false;
      IList<EvdaniaKeyValuePair<TKey, TValue>> lkvpBeValue = null;
      object val = be.GetPropertyValue(propertyName);
      if (val is IList<EvdaniaKeyValuePair<TKey, TValue>>)
      {
        lkvpBeValue = val as IList<EvdaniaKeyValuePair<TKey, TValue>>;
      }

      if (listCurrentValues != null && lkvpBeValue != null)
      {
        if (listCurrentValues.Count != lkvpBeValue.Count)
        {
          isChanged = true;
        }
        else
        {
          for (int i = 0; i < listCurrentValues.Count; i++)
          {
            if (object.Equals(listCurrentValues[i].Key, lkvpBeValue[i].Key))
            {
              if (object.Equals(listCurrentValues[i].Value, lkvpBeValue[i].Value))
              {
                //OK ist gleich
              }
              else
              {
                //nicht gleich
                isChanged = true;
                break;
              }
            }
            else
            {
              //nicht gleich
              isChanged = true;
              break;
            }
          }
        }
      }
      return isChanged;
    }

    protected override void OnLeave(EventArgs e)
    {
      base.OnLeave(e);
      // Leaving the grid validates it unless a validation pass is already running. The throwaway
      // CancelEventArgs means a cancel result cannot keep focus here.
      if (bValidating == false)
      {
        CancelEventArgs ev = new CancelEventArgs();
        OnValidating(ev);
      }
    }

    public void ResetGridValues()
    {
      // Discards unsaved grid edits by refilling the table from the current entity.
      SetGridElements();
    }

    protected void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EvdaniaGrid));
      AllowFilter = false;
      CellTips = CellTipEnum.Anchored;
      Images.Add(((System.Drawing.Image)(resources.GetObject("$this.Images"))));
      PreviewInfo.Location = new System.Drawing.Point(0, 0);
      PreviewInfo.Size = new System.Drawing.Size(0, 0);
      PreviewInfo.ZoomFactor = 75D;
      ResumeLayout(false);
      DefColWidth = 40;
    }
  }
}
