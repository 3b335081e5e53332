/*
 * Shows a modal dialog that maps each distinct value of one feature set column onto members of an
 * enumeration. The members are shown by their display names from the editor catalog, not by the
 * enum's own names. The constructor reads the column values, looks up the catalog definition of
 * the property's enum type, builds a display-name-to-value dictionary and fills a two-column grid,
 * presetting any mapping already stored in the UebernahmeZuordnung. Only btnOK_Click writes back:
 * it rebuilds the mapping dictionary from the grid, or drops the mapping when the checkbox is off,
 * while Cancel leaves the UebernahmeZuordnung untouched.
 */
namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Resources;
    using System.Windows.Forms;
    using DotSpatial.Data;
    using Evdania.Gui.Controls;
    using Evdania.HE_Editor.Core.Properties;

    public partial class FrmEnumMapping : Form
    {
        /// <summary>
        /// A column with 31 distinct values makes the constructor throw
        /// TooManyDistinctValuesException; 30 values are still accepted.
        /// </summary>
        public const int MAX_COUNT_VALUES_FROM_DATASOURCE = 30;

        private readonly UebernahmeZuordnung _zuordnung;
        private readonly Type _enumType;
        private readonly TypEnum _enumKatalogdefinition;
        private readonly string _dataSourceColumn;
        private readonly IFeatureSet _featureSet;

        private readonly List<object> _distinctValues;
        /// <summary>
        /// Reverse lookup used on OK to turn the display name chosen in a combo box back into the
        /// enum member's integer value.
        /// </summary>
        private readonly Dictionary<string, int> _enumMemberNamesToValues;
        private IContainer components;
        private Button btnHelp;
        private DataGridView dataGridView1;
        private Button btnOK;
        private Panel panel1;
        private Button btnReset;
        private Button btnCancel;
        private CheckBox chkZuordnungVerwenden;

        /// <summary>
        /// The order of steps matters. The column name and feature set must be stored before
        /// GetDistinctValues, and the enum type before the catalog lookup. The catalog definition
        /// must exist before the Fill and Init calls, which all resolve display names through it,
        /// and columns must exist before rows are added. Exceptions thrown by GetDistinctValues
        /// leave the constructor, so the caller has to catch them.
        /// </summary>
        public FrmEnumMapping(UebernahmeZuordnung zuordnung, IFeatureSet featureSet)
        {
            InitializeComponent();

            _zuordnung = zuordnung;
            _dataSourceColumn = zuordnung.ColumnNameInFeatureSet;
            _featureSet = featureSet;
            _enumMemberNamesToValues = new Dictionary<string, int>();
            _distinctValues = GetDistinctValues();
            _enumType = zuordnung.ForPropertyInfo.PropertyType;
            _enumKatalogdefinition = GetEnumKatalogDefinition();

            FillEnumDictionary();
            InitColumns();
            InitRows();

            if (_zuordnung.HasEnumMapping)
            {
                chkZuordnungVerwenden.Checked = true;
            }
        }

        private void FillEnumDictionary()
        {
            // The (int) unboxing assumes an int-based enum. Members without a catalog display name
            // are left out, and two members sharing one display name would make Add throw.
            foreach (var enumValue in Enum.GetValues(_enumType))
            {
                string enumName = GetEnumMemberDisplayName((int)enumValue);

                if (!string.IsNullOrEmpty(enumName))
                {
                    _enumMemberNamesToValues.Add(enumName, (int)enumValue);
                }
            }
        }

        private TypEnum GetEnumKatalogDefinition()
        {
            return EditorManager.Manager.Katalog.Enum.Find(e => e.Name == _enumType.Name);
        }

        private void InitRows()
        {
            // Keys in the stored mapping are the ToString form of the column value, the same form
            // btnOK_Click writes, so a saved assignment is found again when the dialog is
            // reopened.
            foreach (object value in _distinctValues)
            {
                //Default-Wert setzen
                int presetEnumValue = -9999;
                if (_zuordnung.HasEnumMapping && _zuordnung.EnumMapping.ValuesToEnumerationMembers.ContainsKey(value.ToString()))
                {                    
                    presetEnumValue = _zuordnung.EnumMapping.ValuesToEnumerationMembers[value.ToString()];
                }

                string presetEnumDisplayName = String.Empty;
                // -9999 marks a value with no stored assignment. Such a row shows the empty combo
                // entry, as does a stored value whose member has no display name.
                if (presetEnumValue != -9999)
                {
                    presetEnumDisplayName = GetEnumMemberDisplayName(presetEnumValue) ?? String.Empty;
                }                

                dataGridView1.Rows.Add(new object[] { value, presetEnumDisplayName });
            }
        }

        private void InitColumns()
        {
            //DatenquellenWert
            DataGridViewTextBoxColumn columnZuordnen = new DataGridViewTextBoxColumn
                                                         {
                                                             HeaderText = Resources.WertInDatenquelle,
                                                             ValueType = typeof(string),
                                                             ReadOnly = true //column values cannot be changed
                                                         };

            dataGridView1.Columns.Add(columnZuordnen);

            //AufzaehlungsModell
            DataGridViewComboBoxColumn columnAufzaehlung = new DataGridViewComboBoxColumn
                                                             {
                                                                 HeaderText = string.Format(Resources.AufzaehlungsModell, _enumKatalogdefinition.DisplayName)
                                                             };

            // The empty first item stands for "not assigned"; btnOK_Click skips rows that hold it.
            columnAufzaehlung.Items.Add(String.Empty);

            foreach (var enumValue in Enum.GetValues(_enumType))
            {
                string enumDisplayName = GetEnumMemberDisplayName((int)enumValue);

                if (!string.IsNullOrEmpty(enumDisplayName))
                {
                    columnAufzaehlung.Items.Add(enumDisplayName);
                }
            }

            dataGridView1.Columns.Add(columnAufzaehlung);
        }

        private string GetEnumMemberDisplayName(int enumMemberValue)
        {
            //Namen werden mit Resources nicht ermittelt, da diese für einige Katalogmembern auf Serverseite ergänzt wurden.
            var enumMember = _enumKatalogdefinition.Wertepaar.Find(wp => wp.Wert == enumMemberValue);

            return enumMember?.DisplayName;
        }

        /// <summary>
        /// Holt die unterschiedlichen Werte der Spalte aus dem FeatureSet
        /// </summary>
        /// <returns>Liste aus eindeutigen Werten.</returns>
        /// <exception cref="TooManyDistinctValuesException">Wird geworfen, wenn mehr als <see cref="MAX_COUNT_VALUES_FROM_DATASOURCE"/> Zuordnungsänderungen gefunden wurden.</exception>
        /// <exception cref="NoValuesException">Wird geworfen, wenn keine Werte gefunden wurden.</exception>
        private List<object> GetDistinctValues()
        {
            // Equality is decided by the boxed values' Equals, so equal numbers or strings from
            // different rows collapse into one entry. All DBNull cells also collapse into one
            // entry, since DBNull.Value is a single instance.
            HashSet<object> distinctValues = new HashSet<object>();

            foreach (var feature in _featureSet.Features)
            {
                distinctValues.Add(feature.DataRow[_dataSourceColumn]);
            }

            if (distinctValues.Count > MAX_COUNT_VALUES_FROM_DATASOURCE)
            {
                throw new TooManyDistinctValuesException();
            }

            // With an empty feature set no row is read, so this check throws NoValuesException.
            if (distinctValues.Count == 0)
            {
                throw new NoValuesException();
            }

            return distinctValues.ToList();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Existing entries are cleared first so that rows cleared in the grid drop out of the
            // mapping. Unchecked means the mapping is discarded, which happens only here on OK.
            _zuordnung.EnumMapping?.ValuesToEnumerationMembers?.Clear();

            if (chkZuordnungVerwenden.Checked)
            {
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // Cells[1] holds a combo item string, and both the empty item and an untouched
                    // cell with a null Value are skipped. Every non-empty item came from the same
                    // catalog filter that filled _enumMemberNamesToValues, so the lookup below
                    // finds it.
                    string displayname = (string)row.Cells[1].Value;

                    if (!string.IsNullOrEmpty(displayname))
                    {
                        // A new mapping object is created only when an assigned row is met and
                        // HasEnumMapping is false. So when no row is assigned, no new object is
                        // made here, and an existing one keeps the dictionary that was emptied
                        // above.
                        if (!_zuordnung.HasEnumMapping)
                        {
                            _zuordnung.EnumMapping = new UebernahmeAufzaehlungMapping();
                        }

                        _zuordnung.EnumMapping.ValuesToEnumerationMembers.Add(row.Cells[0].Value.ToString(), _enumMemberNamesToValues[displayname]);
                    }
                }
            }
            else
            {
                _zuordnung.EnumMapping = null;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Setzt alle Zeilen auf "nicht zugeordnet" zurück.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                // String.Empty is the first combo item, so every row then shows as unassigned;
                // nothing is written back until OK.
                row.Cells[1].Value = String.Empty;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.ShapeImportEnumMapping);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void chkZuordnungVerwenden_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking only disables the grid; the mapping is discarded on OK, so Cancel keeps
            // it.
            panel1.Enabled = chkZuordnungVerwenden.Checked;
            dataGridView1.Enabled = chkZuordnungVerwenden.Checked;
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
        /// The user can neither add nor delete grid rows, so the grid holds exactly the values
        /// added in InitRows. The grid sits inside panel1, so disabling the panel also disables the
        /// grid. btnOK is the AcceptButton, so pressing Enter runs btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FrmEnumMapping));
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.btnHelp = new Button();
            this.dataGridView1 = new DataGridView();
            this.btnOK = new Button();
            this.panel1 = new Panel();
            this.btnReset = new Button();
            this.btnCancel = new Button();
            this.chkZuordnungVerwenden = new CheckBox();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.GridColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle2;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.dataGridView1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnReset
            // 
            resources.ApplyResources(this.btnReset, "btnReset");
            this.btnReset.Name = "btnReset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkZuordnungVerwenden
            // 
            resources.ApplyResources(this.chkZuordnungVerwenden, "chkZuordnungVerwenden");
            this.chkZuordnungVerwenden.Name = "chkZuordnungVerwenden";
            this.chkZuordnungVerwenden.UseVisualStyleBackColor = true;
            this.chkZuordnungVerwenden.CheckedChanged += new System.EventHandler(this.chkZuordnungVerwenden_CheckedChanged);
            // 
            // FrmEnumMapping
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.chkZuordnungVerwenden);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEnumMapping";
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
