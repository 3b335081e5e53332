/*
 * Grid editor for a pump's switching steps. Column 0 holds power, column 1 holds the level from
 * the entity property named by m_DataMember, and column 2 holds the level from the entity's
 * "TabelleRunter" list. SetGridElements fills the DataTable from the current PumpeDO, pairing both
 * lists by index, and sets captions and the visibility of column 2 by pump type.
 * DoSetPropertyValue and clipboard paste go the other way: they rebuild both lists from rows,
 * write them back only when changed, then refill the grid. lastEntity records which pump the table
 * was filled from.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core;

public class PumpeStufenGrid : EvdaniaGridKeyValuePair
{
   
    /// <summary>
    /// Exposes the backing DataTable itself, not a copy.
    /// </summary>
    public System.Data.DataTable Daten
    {
        get { return dataTable; }
    }

    /// <summary>
    /// The getter always returns a new one-element array of nulls, and the setter discards any
    /// value.
    /// </summary>
    public override string[] EvdaniaCaptions { get => new string[1]; set { } }

    public PumpeStufenGrid(IContainer container)
        : base(container)
    {
        InitCaptions();
        InitDataColumns();
    }

    public PumpeStufenGrid()
    {
        InitCaptions();
        InitDataColumns();
    }

    private void InitCaptions()
    {
        // Only the first three slots are filled. m_captionKey, the caption of column 1, is later
        // used as the sort column in DoSetPropertyValue.
        m_Captions = new string[5];
        m_Captions[0] = m_captionValue = Properties.Resources.PumpeStufenGridLeistung;
        m_Captions[1] = m_captionKey = Properties.Resources.PumpeStufenGridWasserstandHoch;
        m_Captions[2] = Properties.Resources.PumpeStufenGridWasserstandRunter;
        AllowColMove = false;
    }

    protected override void InitGridProperties()
    {
        base.InitGridProperties();
        DefColWidth = 90;
        // All three columns show a thousands separator and three decimals. Under an en-US culture,
        // 1234.5 displays as "1,234.500".
        Columns[1].NumberFormat = "#,0.000";
        Columns[2].NumberFormat = "#,0.000";
        Columns[0].NumberFormat = "#,0.000";
    }

    protected override void InitDataColumns()
    {
        // Runs InitCaptions again, so the constructors set the captions twice.
        InitCaptions();
        // Columns are added only to an empty table, so repeated calls do not duplicate them.
        // Column names equal the resource captions, which the sort string relies on.
        if (dataTable.Columns.Count == 0)
        {
            DataColumn column = null;
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = column.Caption = m_Captions[0];
            dataTable.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = column.Caption = m_Captions[1];
            dataTable.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = column.Caption = m_Captions[2];
            dataTable.Columns.Add(column);
            dataTable.TableName = "PumpeStufenGrid";
        }
    }

    protected override void SetGridElements()
    {
        // Reads the pump at the data source's current position. When that is not a PumpeDO, the
        // grid is left unchanged.
        entity = MyDataSource.Current as PumpeDO;
        if (entity != null)
        {
            // The up list is read from the property named by m_DataMember, and the down list from
            // "TabelleRunter".
            IList<EvdaniaKeyValuePair<double, double>> list = entity.GetPropertyValue(m_DataMember) as IList<EvdaniaKeyValuePair<double, double>>;
            IList<EvdaniaKeyValuePair<double, double>> listRunter = entity.GetPropertyValue("TabelleRunter") as IList<EvdaniaKeyValuePair<double, double>>;

            // A missing up list clears the grid but still records this pump as lastEntity, so
            // later edits target it.
            if (list == null)
            {
                SuspendBinding();
                dataTable.Rows.Clear();
                ResumeBinding();
                lastEntity = entity;
                return;
            }
            SuspendBinding();
            dataTable.Rows.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                EvdaniaKeyValuePair<double, double> pair = list[i];
                EvdaniaKeyValuePair<double, double> pair1 = null;
                // The down list may be shorter. Rows past its end keep column 2 empty.
                if (listRunter != null && i < listRunter.Count)
                {
                    pair1 = listRunter[i];
                }

                DataRow row = dataTable.NewRow();
                dataTable.Rows.Add(row);
                // Column 0 takes the pair's Value and column 1 its Key. DoSetPropertyValue and
                // ReadFromClipboard rebuild pairs in the same order.
                row[0] = pair.Value;
                row[1] = pair.Key;
                if (pair1 != null)
                {
                    // Both lists must carry the same power at each index. On a mismatch, the down
                    // entry's Value is overwritten in the entity's own list and the user is
                    // warned, once per mismatching row.
                    if (pair1.Value == pair.Value)
                    {
                        row[2] = pair1.Key;
                    }
                    else
                    {
                        pair1.Value = pair.Value;
                        row[2] = pair1.Key;
                        MessageBox.Show(Properties.Resources.ErrorAssignSwitchSteps);
                    }
                }
            }

            // Zeile nach der letzten regulären Stufe
            for (int i = list.Count; i < listRunter?.Count; i++)
            {
                // Extra rows for down entries beyond the up list. Here column 0 is 0, column 1
                // takes the entry's Value and column 2 its Key. When listRunter is null, the
                // comparison is false and the loop does not run.
                DataRow row = dataTable.NewRow();
                dataTable.Rows.Add(row);
                row[0] = 0.0;
                row[1] = listRunter[i].Value;
                row[2] = listRunter[i].Key;
            }
            ResumeBinding();
            lastEntity = entity;
            PumpeDO pumpe = entity as PumpeDO;
            // Only OnLineWasserstand and OffLine show column 2, which matches the three-column
            // count in GetNumberOfColumns. Other pump types leave captions and visibility
            // unchanged.
            switch (pumpe.Typ)
            {
                case EPumpentyp.OnLineWasserstandKontinuierlich:
                    Columns[1].Caption = string.Format(Properties.Resources.PumpeStufenGridWasserstandKontinuierlich, pumpe?.EvdaniaSystem?.Hoehenbezugssystem);
                    Splits[0].DisplayColumns[2].Visible = false;
                    break;
                case EPumpentyp.OnLineWasserstandsdifferenz:
                    Columns[1].Caption = Properties.Resources.PumpeStufenGridWasserstandDifferenz;
                    Splits[0].DisplayColumns[2].Visible = false;
                    break;
                case EPumpentyp.OnLineWasserstand:
                    Columns[1].Caption = string.Format(Properties.Resources.PumpeStufenGridWasserstandHoch, pumpe?.EvdaniaSystem?.Hoehenbezugssystem);
                    Columns[2].Caption = string.Format(Properties.Resources.PumpeStufenGridWasserstandRunter, pumpe?.EvdaniaSystem?.Hoehenbezugssystem);
                    Splits[0].DisplayColumns[2].Visible = true;
                    break;
                case EPumpentyp.OffLine:
                    Columns[1].Caption = Properties.Resources.PumpeStufenGridOfflineHoch;
                    Columns[2].Caption = Properties.Resources.PumpeStufenGridOfflineRunter;
                    Splits[0].DisplayColumns[2].Visible = true;
                    break;
            }

            foreach (C1.Win.TrueDBGrid.C1DisplayColumn column in Splits[0].DisplayColumns)
            {
                column.AutoSize();
            }
        }
    }

    protected override void DoSetPropertyValue(ref CancelEventArgs e, BusinessEntity entity)
    {
        // An edit that arrives for a different pump than the one shown does not write rows. It
        // reloads the grid from that pump and validates it.
        if (entity != lastEntity)
        {
            SetGridElements();
            entity.Validate();
            return;
        }
        // Rows are sorted ascending by the column 1 level, so both lists are written in level
        // order.
        DataRow[] rows = dataTable.Select("", m_captionKey);
        List<EvdaniaKeyValuePair<double, double>> list = new List<EvdaniaKeyValuePair<double, double>>();
        List<EvdaniaKeyValuePair<double, double>> listRunter = new List<EvdaniaKeyValuePair<double, double>>();
        try
        {
            foreach (DataRow tmpRow in rows)
            {
                object objValueKey = tmpRow[1];
                object objValue = tmpRow[0];
                // Empty cells count as 0.0. A cell holding anything other than a boxed double
                // fails the cast and lands in the catch below.
                if (objValueKey == null || objValueKey == System.DBNull.Value)
                {
                    objValueKey = 0.0;
                }

                if (objValue == null || objValue == System.DBNull.Value)
                {
                    objValue = 0.0;
                }

                EvdaniaKeyValuePair<double, double> pair = new EvdaniaKeyValuePair<double, double>((double)objValueKey, (double)objValue);
                list.Add(pair);
                object objValue2 = tmpRow[2];
                if (objValue2 == null || objValue2 == System.DBNull.Value)
                {
                    // Letzte Zeile wirklich leer
                    if (tmpRow == rows[rows.Length - 1])
                    {
                        break;
                    }

                    // Zwischenzeilen können leer sein
                    objValue2 = 0.0;
                }
                EvdaniaKeyValuePair<double, double> pair2 = new EvdaniaKeyValuePair<double, double>((double)objValue2, (double)objValue);
                listRunter.Add(pair2);
            }
        }
        catch (System.Exception)
        {
            // A failed cast cancels the edit. Nothing is written then.
            e.Cancel = true;
            return;
        }

        // Writes only when IsListValueChanged reports a difference in either list.
        if (IsListValueChanged(list) || IsListValueChanged(listRunter, "TabelleRunter"))
        {
            entity.SetModified();
            entity.SetPropertyValue(m_DataMember, new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>(list));
            // The down list is stored only if at least one entry has a non-zero power. Otherwise
            // "TabelleRunter" keeps its previous value.
            foreach (EvdaniaKeyValuePair<double, double> pair in listRunter)
            {
                if (pair.Value != 0)
                {
                    entity.SetPropertyValue("TabelleRunter", new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>(listRunter));
                    break;
                }
            }

            // Refills the grid from what was just stored, so the rows show the sorted, defaulted
            // values.
            SetGridElements();
            entity.Validate();
        }
    }

    /// <summary>
    /// Same write-back as the end of DoSetPropertyValue, used by ReadFromClipboard.
    /// </summary>
    private void SetTables(List<EvdaniaKeyValuePair<double, double>> list, List<EvdaniaKeyValuePair<double, double>> listRunter)
    {
        if (IsListValueChanged(list) || IsListValueChanged(listRunter, "TabelleRunter"))
        {
            entity.SetModified();
            entity.SetPropertyValue(m_DataMember, new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>(list));
            foreach (EvdaniaKeyValuePair<double, double> pair in listRunter)
            {
                if (pair.Value != 0)
                {
                    entity.SetPropertyValue("TabelleRunter", new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>(listRunter));
                    break;
                }
            }

            SetGridElements();
            entity.Validate();
        }
    }

    /// <summary>
    /// Public entry point to refill the grid from the current pump.
    /// </summary>
    public void ResetGridElements()
    {
        SetGridElements();
    }

    /// <summary>
    /// Copies every row as tab-separated text, with one line per row. Only the column count that
    /// GetNumberOfColumns gives for the pump type is copied, so a hidden column 2 is left out. Any
    /// failure is only written to the console.
    /// </summary>
    public void CopyToClipboard()
    {
        string delim = "\t";
        try
        {
            if (dataTable.Rows.Count == 0)
            {
                return;
            }
            StringBuilder builder = new StringBuilder();


            int columnsToCopy = GetNumberOfColumns(((PumpeDO)entity).Typ);
            foreach (DataRow dr in dataTable.Rows)
            {
                List<string> fields = new List<string>();
                for (int index = 0; index < columnsToCopy; index++)
                {
                    var item = dr.ItemArray[index];
                    fields.Add(item.ToString());
                }
                builder.AppendLine(string.Join(delim, fields));
            }
            System.Windows.Forms.Clipboard.SetText(builder.ToString());
        }
        catch (System.Exception ex)
        {
            System.Console.WriteLine(ex);
        }
    }

    public void ReadFromClipboard()
    {
        char delemiter = '\t';
        // The text is split on '\n' only. A trailing '\r' is trailing white space, which
        // double.Parse accepts by default.
        string[] rows = System.Windows.Forms.Clipboard.GetText().Split('\n');
        try
        {

            List<EvdaniaKeyValuePair<double, double>> list = new List<EvdaniaKeyValuePair<double, double>>();
            List<EvdaniaKeyValuePair<double, double>> listRunter = new List<EvdaniaKeyValuePair<double, double>>();
            foreach (string row in rows)
            {
                // The first empty line ends the input. This also covers the empty string left
                // after a final newline.
                if (row.Length == 0)
                {
                    break;
                }

                // evt. gibt es schon zuviele Einträge in der Clipboard 
                // (da evt. direkt aus AcadTabelle kopiert wurde)
                string[] splitRow = row.Split(delemiter);

                double value = 0;
                double key = 0;

                int expectedColumns = GetNumberOfColumns(((PumpeDO)entity).Typ);
                // A row whose column count differs from the one the pump type expects aborts the
                // whole paste silently, so nothing is written. Clipboard text from CopyToClipboard
                // always fits.
                if (splitRow.Length != expectedColumns)
                {
                    return;
                }

                if (splitRow.Length >= 2)
                {
                    // Numbers are parsed with the current culture. A parse error reaches the
                    // catch, which shows and logs a message.
                    value = double.Parse(splitRow[1]);
                    key = double.Parse(splitRow[0]);
                    // The column 1 value goes first and the column 0 value second, the same order
                    // DoSetPropertyValue uses.
                    list.Add(new EvdaniaKeyValuePair<double, double>(value, key));
                }

                // Two-column pump types have no column 2, so each down entry gets 0 with the row's
                // power.
                double? valRunter = 0.0;
                if (splitRow.Length >= 3)
                {
                    valRunter = double.Parse(splitRow[2]);
                }
                listRunter.Add(new EvdaniaKeyValuePair<double, double>(valRunter.Value, key));                
            }
            // An empty clipboard leaves the tables untouched.
            if (list.Count == 0)
            {
                return;
            }
            SetTables(list, listRunter);
        }
        catch (System.Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(Properties.Resources.FehlerBeimSetzenAusZwischenablage);
            Evdania.IO.Logger.Log.Message(Properties.Resources.FehlerBeimSetzenAusZwischenablage + " " + ex.Message);
        }
    }

    /// <summary>
    /// Three columns for the pump types that show column 2, two for all others.
    /// </summary>
    private int GetNumberOfColumns(EPumpentyp typ)
    {
        switch (typ)
        {
            case EPumpentyp.OnLineWasserstand:
            case EPumpentyp.OffLine:
                return 3;
            default:
                return 2;
        }
    }

    /// <summary>
    /// Ausführende Methode für <see cref="ISynchronizeInvoke.BeginInvoke"/>-Delegate. Darf nur auf dem
    /// Control aufgerufen werden, auf dem es definiert ist.
    /// </summary>
    public void DataSourcePositionChanged()
    {
        DataBindingPositionChanged();
    }
}
