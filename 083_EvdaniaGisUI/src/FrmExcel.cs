/*
 * Dialog that joins columns from an Excel worksheet into the attribute table of a feature set by
 * matching a key column. The caller sets FeatureSet and LayerName before showing it. On load the
 * table's string columns are listed as local keys; choosing a file opens the workbook and lists
 * its usable sheets, and choosing a sheet lists its header names as Excel keys. OK is enabled once
 * both keys are chosen. On OK the header row defines new typed columns, data rows are gathered by
 * key, and matching table rows receive the values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Evdania.Gui.Controls;
using Evdania.IO;

using Syncfusion.XlsIO;

using DotSpatial.Data;

namespace Evdania.Gis.UI
{
	public partial class FrmExcel : FrmBasis
	{
        private IWorkbook workbook;
        private ExcelEngine excelengine;
        private string layerName;
        /// <summary>
        /// Static, so it outlives each dialog: for each layer name it holds the columns that
        /// existed before the first import, which lets later imports tell their own earlier columns
        /// apart from the original ones.
        /// </summary>
        private static Dictionary<string, List<string>> dictOriginalFeatureNames;
        /// <summary>
        /// Maps a sheet column index to the table column name created for it in this run.
        /// </summary>
        private Dictionary<Int32, string> colListe;
        
        public IFeatureSet FeatureSet
        {
            get;
            set;
        }
        
        public string LayerName
        {
            // Null or empty values are ignored; each accepted value is appended to the title
            // again, so setting it twice shows two suffixes.
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    layerName = value;
                    Text += " - " + value;
                }
            }
        }

        public FrmExcel()
		{
			InitializeComponent();
            excelengine = new ExcelEngine();
        }

        /// <summary>
        /// Records the current column names only the first time a layer name is seen. LayerName
        /// must be set non-empty before OK, because a null key makes the dictionary lookups throw.
        /// </summary>
        private void InitOriginalFeatureNames()
        {
            if (dictOriginalFeatureNames == null)
            {
                dictOriginalFeatureNames = new Dictionary<string, List<string>>();
            }
            if (dictOriginalFeatureNames.ContainsKey(layerName))
            {
                return;
            }

            List<string> names = new List<string>();
            foreach (DataColumn col in FeatureSet.GetColumns())
            {
                names.Add(col.ColumnName);
            }
            dictOriginalFeatureNames.Add(layerName, names);
        }

        private string PrepareColName(string colName)
        {
            // Replaces brackets, braces and spaces with underscores and drops apostrophes, so Max
            // Wert [m] becomes Max_Wert__m_; null or empty is returned unchanged.
            if (!String.IsNullOrEmpty(colName))
            {
                colName = colName.Replace('[', '_').Replace(']','_').Replace('{','_').Replace('}','_').Replace(' ','_').Replace("'","");
            }
            return colName;
        }

        /// <summary>
        /// Picks a column type from the data rows: string if the first data value or any later
        /// value is a string, otherwise the type of the first data value, and string when that
        /// value is null. For example, a first value 3 with a text cell further down gives string.
        /// </summary>
        private Type GetColumnType(IWorksheet sheet, int col, int startIdx)
        {
            Type currentType = null;

            object firstVal = sheet.Rows[startIdx].Columns[col].Value;
            if (firstVal != null && firstVal.GetType() == typeof(string))
            {
                return typeof(string);
            }

            // Scans bottom up, so a string anywhere ends the search early; non-string values below
            // the first data row are only checked for being strings.
            for (int j = sheet.Rows.Count() - 1; j >= startIdx; j--)
            {
                object val = sheet.Rows[j].Columns[col].Value;
                if(val != null)
                {
                    if (val.GetType() == typeof(string) || j == startIdx)
                    {
                        return val.GetType();
                    }
                }
            }
            if (currentType == null)
            {
                return typeof(string);
            }
            return currentType;
        }

		private void btnOk_Click(object sender, EventArgs e)
		{
            InitOriginalFeatureNames();

            Cursor.Current = Cursors.WaitCursor;
         
            IWorksheet sheet = workbook.Worksheets[cbTabelle.Text];
            colListe = new Dictionary<Int32, string>();
            Int32 idx = -1;
            String idExcel = PrepareColName(cbSpalteExcel.Text);
            List<String> colNamesOrg = dictOriginalFeatureNames[layerName];
            IRange values = sheet.Rows[0];

            // First pass: each cleaned header that is already in the table but not among the
            // original columns may be dropped by the user so it is recreated, and the Excel key
            // column is exempt. Answering no keeps that column, and the second pass then neither
            // recreates nor fills it.
            for (int i = 0; i < sheet.Columns.Count(); i++)
            {
                String colName = values.Columns[i].Text;
                
                if (!String.IsNullOrEmpty(colName) && colName != cbSpalteExcel.Text)
                {
                    colName = PrepareColName(colName);
                    if (FeatureSet.DataTable.Columns.Contains(colName) && !colNamesOrg.Contains(colName))
                    {
                        if (MessageBox.Show(string.Format(Properties.Resources.FrageExcelAnbindungVorhandeneSpalte, colName), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            FeatureSet.DataTable.Columns.Remove(colName);
                        }
                    }
                }
            }

            // Second pass: every header missing from the table gets a new column, typed from the
            // data starting at row 1, including the key column when the table lacks it. idx marks
            // the key column's sheet index.
            for (int i = 0; i < sheet.Columns.Count(); i++)
            {
                String colName = values.Columns[i].Text;
                if (String.IsNullOrEmpty(colName))
                {
                    continue;
                }

                colName = PrepareColName(colName);

                if (!FeatureSet.DataTable.Columns.Contains(colName))
                {
                    Type type = GetColumnType(sheet, i, 1);
                    if (type != null)
                    {
                        FeatureSet.DataTable.Columns.Add(new DataColumn(colName, type));
                        colListe.Add(i, colName);
                    }
                }
                
                if (colName == idExcel)
                {
                    idx = i;
                }
            }

            // Alle Werte aus Excel einlesen
            
            var valDict = new Dictionary<String, Dictionary<String, Object>>();
            // Row 0 is the header. Rows are indexed by the text of their key value; when a key
            // repeats only its first row is kept, and empty keys are skipped.
            for (int j = 1; j < sheet.Rows.Count(); j++)
            {
                object idVal = sheet.Rows[j].Columns[idx].Value;
                if (idVal != null)
                {
                    String idStr = idVal.ToString();
                    if (!valDict.ContainsKey(idStr))
                    {
                        valDict[idStr] = new Dictionary<String, Object>();
                        foreach (var col in colListe)
                        {
                            valDict[idStr][col.Value] = sheet.Rows[j].Columns[col.Key].Value;
                        }
                    }
                }
            }

            // Nun die Attribute neu setzen 
            
            try
            {
                // Each table row whose local key text matches an Excel key gets every new column
                // set, and unmatched rows keep their values. An exception stops the loop with
                // earlier rows already updated, and it is logged and shown.
                foreach (DataRow row in FeatureSet.DataTable.Select())
                {
                    String geh = row[cbSpalteLokal.Text].ToString();
            
                    if (valDict.ContainsKey(geh))
                    {
                        foreach (var col in colListe)
                        {
                            row[col.Value] = valDict[geh][col.Value];
                        }
                    }
                }    
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
            
            // The dialog closes whether or not the update failed.
            Close();
            Cursor.Current = Cursors.Default;
		}

		private void btnExcel_Click(object sender, EventArgs e)
		{
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				txtExcelFile.Text = openFileDialog1.FileName;
			}
		}

		private void txtEcelFile_TextChanged(object sender, EventArgs e)
		{
            cbTabelle.Enabled = false;
            cbSpalteExcel.Enabled = false;
            cbSpalteLokal.Enabled = false;
            btnOk.Enabled = false;

            // All selectors stay disabled unless the path names an existing file. The workbook
            // opened here replaces the previous one and is read by the later handlers.
            if (!String.IsNullOrEmpty(txtExcelFile.Text) && File.Exists(txtExcelFile.Text))
            {
                cbTabelle.Items.Clear();
                
                IApplication app = excelengine.Excel;
                app.DefaultVersion = ExcelVersion.Excel97to2003;
                workbook = app.Workbooks.Open(txtExcelFile.Text);
                foreach (IWorksheet sheet in workbook.Worksheets)
                {
                    // A sheet is listed only if it has a header row plus at least one data row.
                    if (sheet.Rows.Count() > 1)
                    {
                        cbTabelle.Items.Add(sheet.Name);
                    }
                }
                    
                if (cbTabelle.Items.Count == 0)
                {
                    MessageBox.Show(Properties.Resources.NoSheets);
                    return;
                }

                cbTabelle.Enabled = true;             
            }
		}

		private void cbTabelle_SelectedIndexChanged(object sender, EventArgs e)
		{
            cbSpalteExcel.Items.Clear();
            // Clearing the Excel key list leaves no selection, so this disables OK until a key is
            // picked again.
            CheckOk();
            
            IWorksheet sheet = workbook.Worksheets[cbTabelle.Text];
            
            for (int i = 0; i < sheet.Columns.Count(); i++)
            {
                // Header names come from row 0, and blank headers are not offered.
                String colname = sheet.Columns[i].Rows[0].Text;
                if (!String.IsNullOrEmpty(colname))
                {
                    cbSpalteExcel.Items.Add(colname);
                }
            }      

            if (cbSpalteExcel.Items.Count == 0)
            {
                MessageBox.Show(Properties.Resources.NoColumns);
                return;
            }

            cbSpalteExcel.Enabled = true;
            cbSpalteLokal.Enabled = true;
		}

        private void FrmExcel_Load(object sender, EventArgs e)
        {
            if (FeatureSet != null)
            {
                cbSpalteLokal.Items.Clear();
                foreach (DataColumn col in FeatureSet.DataTable.Columns)
                {
                    // Only string columns are offered as the local key, matching the text
                    // comparison used on OK.
                    if (col.DataType == typeof(String))
                    {
                        cbSpalteLokal.Items.Add(col.ColumnName);
                    }
                }
            }
        }

        private void CheckOk()
        {
            // Ok is enabled only while both key columns are selected.
            btnOk.Enabled = cbSpalteExcel.SelectedIndex >= 0 && cbSpalteLokal.SelectedIndex >= 0;
        }


        private void cbSpalteExcel_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckOk();
        }

        private void cbSpalteLokal_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckOk();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.ExcelAnbindung);
        }
    }
}
