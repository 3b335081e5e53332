/*
 * Builds one row of an import dialog that links one target model property to a source: a column of
 * the imported data, a reference from the model, a fixed yes/no value, or an automatic value. The
 * constructor fills the unit label and the conversion list, then builds and sorts the SourceItem
 * list, preselects the best matching column and blocks wheel scrolling. Each change of the source
 * selection replaces Zuordnung with a fresh UebernahmeZuordnung and shows only the extra control
 * that fits the property type. Conversions, enum mappings, text operations and the create flag are
 * written onto that current Zuordnung, so they must be set after the source is chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DotSpatial.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO;

namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    /// <summary>
    /// One row per target property; the parent reads the result from Zuordnung after the user or
    /// code has chosen a source.
    /// </summary>
    public class UcAttributZuordnung : UserControl
    {
        public UcAttributZuordnung(UebernahmeZuordnungMoeglichkeit uebernahmeZuordnungMoeglichkeit, IFeatureSet featureSet)
        {
            // Runs first because it wires the SelectedIndexChanged handlers, and those handlers
            // read the properties set just below.
            InitializeComponent();
            FeatureSet = featureSet;
            ForPropertyInfo = uebernahmeZuordnungMoeglichkeit.TargetPropertyInfo;
            UebernahmeZuordnungMoeglichkeit = uebernahmeZuordnungMoeglichkeit;
            // Starts as an empty mapping for the property; it is replaced again whenever the
            // source selection changes.
            Zuordnung = new UebernahmeZuordnung(ForPropertyInfo);
            
            // Conversions are loaded before the sources so that the source selection handler
            // already sees the final conversion count when it decides whether to show
            // cmbConversions.
            InitAndFillConversions();

            InitAndFillSourceAttributes();
            DisableScrollingForCombos();
        }

        /// <summary>
        /// Binds the sorted SourceItem list to the grouped combo, showing ColumnName as text and
        /// Grouping as the group header, then preselects a match by name.
        /// </summary>
        private void InitAndFillSourceAttributes()
        {
            cmbSourceAttributes.DisplayMember = "ColumnName";
            cmbSourceAttributes.GroupMember = "Grouping";

            var sources = PrepareSources(UebernahmeZuordnungMoeglichkeit.AttributeAusDatenquelle,
                                         UebernahmeZuordnungMoeglichkeit.TypeConstraint,
                                         UebernahmeZuordnungMoeglichkeit.ReferenzenAusModell);
            cmbSourceAttributes.DataSource = sources;

            // Returns the matching SourceItem itself, not a position, so it is assigned to
            // SelectedItem.
            var attributIndex = FindMatchingAttributeIndex(ForPropertyInfo.Name, UebernahmeZuordnungMoeglichkeit.AttributInModelDisplayName, sources);

            if (attributIndex != null)
                cmbSourceAttributes.SelectedItem = attributIndex;
            else
                cmbSourceAttributes.SelectedIndex = 0;

            // When the list has no entries, a fixed placeholder text is shown and the combo is
            // disabled.
            if (cmbSourceAttributes.Items.Count == 0)
            {
                cmbSourceAttributes.Items.Add(Resources.DatenimportQuelleKeinAttributPassendenTyps);
                cmbSourceAttributes.SelectedIndex = 0;
                cmbSourceAttributes.Enabled = false;
            }

            // Widens the drop-down after the items are in place, since the width is measured from
            // them.
            DropDownWidthAnpassen(cmbSourceAttributes);
        }

        private void DisableScrollingForCombos()
        {
            //Deaktiviert das scrollen mit dem Mausrad, da es sich einfach zu leicht versehentlich ändert beim scrollen durch die Liste
            cmbSourceAttributes.DisableScrolling = true;
            // WinForms delivers MouseWheel as HandledMouseEventArgs, so marking it handled stops
            // the wheel from changing the conversion.
            cmbConversions.MouseWheel += (s, e) => ((HandledMouseEventArgs)e).Handled = true;
        }

        private void InitAndFillConversions()
        {
            // A null display name leaves the label empty instead of failing.
            lblModelAttributeName.Text = UebernahmeZuordnungMoeglichkeit.AttributInModelDisplayName ?? "";
            
            if (UebernahmeZuordnungMoeglichkeit.HasUnit)
            {
                // Appends the unit in brackets, for example "Flaeche" with unit "ha" becomes
                // "Flaeche [ha]".
                lblModelAttributeName.Text += " [" + UebernahmeZuordnungMoeglichkeit.Unit.DataModelUnitDisplayName + "]";
                cmbConversions.DataSource = UebernahmeZuordnungMoeglichkeit.Unit.Conversions;
                // A single conversion means there is nothing to choose, so the combo stays hidden.
                if (cmbConversions.Items.Count > 1)
                {
                    cmbConversions.Visible = true;
                    cmbConversions.SelectedIndex = 0;
                }
            }
        }

        public PropertyInfo ForPropertyInfo { get; }

        /// <summary>
        /// Enum targets get the value mapping button instead of a direct assignment.
        /// </summary>
        public bool ForEnumType => ForPropertyInfo.PropertyType.IsEnum;

        public bool ForStringType => ForPropertyInfo.PropertyType == typeof(string);

        private IFeatureSet FeatureSet { get; }

        public UebernahmeZuordnung Zuordnung { get; private set; }

        /// <summary>
        /// An empty conversion counts as no conversion, so Zuordnung.Conversion becomes null for
        /// it.
        /// </summary>
        private Conversion SelectedConversion => cmbConversions.SelectedItem is Conversion conversion && !conversion.IsEmpty ? 
                                                     conversion : 
                                                     null;

        private UebernahmeZuordnungMoeglichkeit UebernahmeZuordnungMoeglichkeit { get; set; }

        /// <summary>
        /// Trägt den spaltennamen in die combo ein (per code)
        /// </summary>
        public bool SetSourceAttributeName(string columnNameFeatureSet)
        {
            // Walks the items in display order and stops at the first one whose ColumnName equals
            // the given name; on no match the selection stays unchanged and false is returned.
            int index = 0;
            bool found = false;
            foreach (var item in cmbSourceAttributes.Items)
            {
                if (((SourceItem)item).ColumnName == columnNameFeatureSet)
                {
                    found = true;
                    break;
                }
                index++;
            }
            if (found)
            {
                // Changing the index runs the selection handler, which replaces Zuordnung, so
                // conversions and mappings must be applied after this call.
                cmbSourceAttributes.SelectedIndex = index;
            }
            return found;
        }

        public bool SetSourceNumericValue(int numericValue)
        {
            int index = 0;
            bool found = false;
            foreach (var item in cmbSourceAttributes.Items)
            {
                // Only items whose Value is a boxed int match, so column items and the yes/no
                // items are never picked here.
                if (((SourceItem)item).Value is int val && val == numericValue)
                {
                    found = true;
                    break;
                }

                index++;
            }

            if (found)
                cmbSourceAttributes.SelectedIndex = index;

            return found;
        }

        public bool SetSourceBoolValue(bool value)
        {
            int index = 0;
            bool found = false;
            foreach (var item in cmbSourceAttributes.Items)
            {
                // Matches only the yes/no items, whose Value holds false or true.
                if (((SourceItem)item).Value is bool val && val == value)
                {
                    found = true;
                    break;
                }

                index++;
            }

            if (found)
                cmbSourceAttributes.SelectedIndex = index;

            return found;
        }

        /// <summary>
        /// Compares the text each Conversion produces with the given string; unlike the other
        /// setters it returns nothing, and an unmatched text leaves the current conversion in
        /// place.
        /// </summary>
        public void SetConversion(string conversion)
        {
            int index = 0;
            bool found = false;
            foreach (var item in cmbConversions.Items)
            {
                if (((Conversion)item).ToString() == conversion)
                {
                    found = true;
                    break;
                }
                index++;
            }
            if (found)
            {
                cmbConversions.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Tries exact name, exact display name, then column starting with either, then either
        /// starting with the column, and returns the first hit. For "Flaeche" a column "FlaecheGes"
        /// matches in the prefix step; a column "Fl" matches only in the last two. Only columns
        /// from the data source qualify, never model references or fixed values. A null display
        /// name skips the alternate-name prefix steps.
        /// </summary>
        private SourceItem FindMatchingAttributeIndex(string attribName, string alternateName, 
                                                List<SourceItem> sources)
        {
            var result = sources.Find(s => s.ColumnName == attribName && s.IsZuweisungAusDatenquelle);
            if (result != null) return result;

            result = sources.Find(s => s.ColumnName == alternateName && s.IsZuweisungAusDatenquelle);
            if (result != null) return result;

            result = sources.Find(s => s.ColumnName.StartsWith(attribName) && s.IsZuweisungAusDatenquelle);
            if (result != null) return result;

            result = sources.Find(s => alternateName != null && s.ColumnName.StartsWith(alternateName) && s.IsZuweisungAusDatenquelle);
            if (result != null) return result;
            
            result = sources.Find(s => attribName.StartsWith(s.ColumnName) && s.IsZuweisungAusDatenquelle);
            if (result != null) return result;

            result = sources.Find(s => alternateName != null && alternateName.StartsWith(s.ColumnName) && s.IsZuweisungAusDatenquelle);
            return result;
        }

        /// <summary>
        /// Erstellt eine Liste für die Zuordnung.
        /// </summary>
        /// <param name="attributesFromSource">Spalten aus dem DataSource, z.B. des Shape-File</param>
        /// <param name="typeAssignmentConstraint">Datentyp, der zugeordnet werden muss</param>
        private List<SourceItem> PrepareSources(System.Data.DataColumnCollection attributesFromSource, 
                                                TypeAssignmentConstraint typeAssignmentConstraint,
                                                List<ZuordnungReferenz> referenzenAusModell)
        {
            // The first entry is either an automatic item or an empty item with no value, which
            // lets the user leave the property unassigned.
            var result = new List<SourceItem>();
            if (ForPropertyInfo.Name == "Name") // Wird von Regen etc genutzt, um Namen im HE-Modell zu vergeben
                result.Add(new SourceItem(Resources.Automatisch, string.Empty, false, true));
            else
                result.Add(new SourceItem(string.Empty, string.Empty, false, false));

            // Each source is optional; a null collection or list simply adds no entries of that
            // kind.
            if (attributesFromSource != null)
            {
                CreateAttributesFromSource(attributesFromSource, result, typeAssignmentConstraint);
            }

            if(referenzenAusModell != null)
            {
                CreateReferenzAusModell(referenzenAusModell, result);
            }
            
            // Only bool targets get the fixed Nein and Ja entries.
            if (ForPropertyInfo.PropertyType == typeof(bool))
            {
                CreateValueTrueFalse(result);
            }

            // Sorting by text puts the empty first item at the top, since an empty string orders
            // before every other name; the automatic item is kept at the top ahead of the rest.
            // The stable sort keeps the Nein-before-Ja order only if both texts are
            // equal.
            result = result.OrderBy(r => r.IsAuto ? 0 : 1).ThenBy(r => r.ColumnName).ToList();
            return result;
        }

        private void CreateValueTrueFalse(List<SourceItem> result)
        {
            // Both fixed values share one group header taken from the resources.
            var type = Resources.Wert ?? "";

            // Value false for Nein and true for Ja is what SetSourceBoolValue and the selection
            // handler read.
            var newSource = new SourceItem(Resources.Nein, type, false, false, false);
            result.Add(newSource);

            newSource = new SourceItem(Resources.Ja, type, false, false, true);
            result.Add(newSource);
        }

        private void CreateAttributesFromSource(System.Data.DataColumnCollection attributesFromSource, 
                                                List<SourceItem> result,
                                                TypeAssignmentConstraint typeAssignmentConstraint)
        {
            foreach (DataColumn column in attributesFromSource)
            {
                // Only columns whose data type the constraint accepts are offered, so a column of
                // an unsuitable type never appears.
                if (typeAssignmentConstraint.IsAssignableFrom(column.DataType))
                {
                    // These are the only items marked as data source assignments, which makes them
                    // the only ones the name matching and ColumnNameInFeatureSet use.
                    var newSource = new SourceItem(column.ColumnName ?? "", Resources.FromShapefile, true, false);
                    result.Add(newSource);
                }
            }
        }

        private void CreateReferenzAusModell(List<ZuordnungReferenz> referenzenAusModell,
                                                List<SourceItem> result)
        {
            foreach (var item in referenzenAusModell)
            {
                // Groups references by their type name, so references of different types appear
                // under separate headers.
                var grouping = item.RefTypeDisplayName + " " + Resources.AusModell;
                // The reference's Value travels along; if it is null the item has no value and
                // choosing it leaves the mapping empty.
                var newSource = new SourceItem(item.RefName, grouping, false, false, item.Value);
                result.Add(newSource);
            }
        }

        private void cmbSourceAttributes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection starts from a fresh mapping, so an earlier enum mapping, text
            // operation, conversion or create flag is dropped.
            Zuordnung = new UebernahmeZuordnung(ForPropertyInfo);

            //enums werden per mapping abgebildet, andere typen einfach zugewiesen
            cbErzeugen.Visible = false;
            // Unchecking may raise cbErzeugen_CheckedChanged on the new mapping; the next line
            // clears the flag either way.
            cbErzeugen.Checked = false;
            Zuordnung.RefErzeugen = false;

            btnMapping.Visible = false;
            btnStringModification.Visible = false;
            cmbConversions.Visible = false;

            // Resetting to the first conversion goes through cmbConversions_SelectedIndexChanged
            // only when the index actually changes.
            if (cmbConversions.Items.Count > 0)
            {
                cmbConversions.SelectedIndex = 0;
            }

            // Exactly one of four cases applies: automatic, data source column, fixed value, or
            // nothing for the empty item.
            if (cmbSourceAttributes.SelectedItem is SourceItem si)
            {
                if (si.IsAuto)
                {
                    Zuordnung.UseAutomaticValue = true;
                }
                else if (si.IsZuweisungAusDatenquelle)
                {
                    Zuordnung.ColumnNameInFeatureSet = si.ColumnName; //spalten name aus featureset
                    // The type checks run in order enum, unit, string, so an enum with a unit
                    // still gets only the mapping button.
                    if (ForEnumType)
                    {
                        btnMapping.Visible = true;
                    }
                    else if (UebernahmeZuordnungMoeglichkeit.HasUnit)
                    {
                        if (cmbConversions.Items.Count > 1)
                        {
                            cmbConversions.Visible = true;
                        }
                    }
                    else if (ForStringType)
                    {
                        btnStringModification.Visible = true;

                        //Ein Sonderfall für die Flächenerzeugung bei der Kreierung von Modellregen für Ereignisse.
                        //Erlaubt das Überschreiben vorhandener Flächen und das Neuzuordnen von Regenschreibern.
                        if (((ForPropertyInfo.DeclaringType.Name == nameof(FlaecheDO)) && (ForPropertyInfo.Name == nameof(FlaecheDO.Parametersatz))) ||
                            ((ForPropertyInfo.DeclaringType.Name == nameof(FlaecheDO)) && (ForPropertyInfo.Name == nameof(FlaecheDO.Regenschreiber))))
                        {
                            cbErzeugen.Visible = true;
                        }
                    }
                }
                else if (si.HasValue)
                {
                    // A string value and a bool value go to their own fields; any other value is
                    // taken as an int.
                    if (si.Value is string sValue)
                        Zuordnung.StringValue = sValue;
                    else if (si.Value is bool bValue)
                        Zuordnung.BoolValue = bValue;
                    else
                        Zuordnung.NumericValue = (int) si.Value;
                }
            }
        }

        private void btnMapping_Click(object sender, EventArgs e)
        {
            try
            {
                using FrmEnumMapping fmapping = new FrmEnumMapping(Zuordnung, FeatureSet);
                // Takes the parent form's icon if the control sits on a form.
                fmapping.Icon = ParentForm?.Icon;
                fmapping.StartPosition = FormStartPosition.CenterParent;
                fmapping.ShowDialog();
            }
            catch (TooManyDistinctValuesException)
            {
                // The number is passed as the format argument of the resource text.
                MessageBox.Show(String.Format(Resources.MappingNotSupportedTooManyDistinctValues, 30));
            }
            catch (NoValuesException)
            {
                MessageBox.Show(Resources.ShapeImportDataSourceNoValues);
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                // Unexpected errors are logged and passed on to the caller.
                throw;
            }
        }

        private void cmbConversions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the current mapping's conversion in step with the combo, null for no
            // conversion.
            Zuordnung.Conversion = SelectedConversion;
        }

        internal void SetEnumMappings(UebernahmeAufzaehlungMapping enumMapping)
        {
            // Writes onto the current mapping, so a later change of source discards it.
            Zuordnung.EnumMapping = enumMapping;
        }

        internal void SetTextOp(IUebernahmeTextOp textOp)
        {
            Zuordnung.TextOp = textOp;
        }

        private void DropDownWidthAnpassen(Gui.Controls.GroupedComboBox cmb)
        {
            try
            {
                // Measures with the control's own Font so the width matches the text as drawn.
                Graphics g = CreateGraphics();
                float width;
                float maxWidth = 0;
                List<String> allreadyLookedUpGroups = new List<string>();

                // Items that are not SourceItem yield null text and are skipped.
                foreach (var item in cmb.Items)
                {
                    string itemText = (item as SourceItem)?.ColumnName;
                    if (!String.IsNullOrEmpty(itemText))
                    {
                        width = g.MeasureString(itemText, Font).Width;
                        if (width > maxWidth) maxWidth = width;
                    }
                    string groupText = (item as SourceItem)?.Grouping;
                    // Each group header is measured only once, however many items share it.
                    if (!String.IsNullOrEmpty(groupText) && !allreadyLookedUpGroups.Contains(groupText))
                    {
                        width = g.MeasureString(groupText, Font).Width;
                        if (width > maxWidth) maxWidth = width;
                        allreadyLookedUpGroups.Add(groupText);
                    }
                }
                g.Dispose();
                // Adds 40 pixels of room to the widest text, for example 160.4 becomes 200.
                cmb.DropDownWidth = (int)maxWidth + 40;
            }
            catch (Exception)
            {
            }
        }

        private void btnStringModification_Click(object sender, EventArgs e)
        {
            // The text operation dialog edits the current mapping passed to it.
            using (FrmStringOperation fmapping = new FrmStringOperation(Zuordnung))
            {
                fmapping.Icon = ParentForm?.Icon;
                fmapping.StartPosition = FormStartPosition.CenterParent;
                fmapping.ShowDialog();
            }
        }

        private void cbErzeugen_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox state onto the current mapping; the selection handler clears it
            // on every source change.
            Zuordnung.RefErzeugen = cbErzeugen.Checked;
        }

        /// <summary>
        /// Designer fields; components owns toolTip1 and is released in Dispose.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel2;
        private Gui.Controls.GroupedComboBox cmbSourceAttributes;
        private Panel panel3;
        private Panel panel1;
        private Label lblModelAttributeName;
        private ComboBox cmbConversions;
        private Button btnMapping;
        private ToolTip toolTip1;
        private Button btnStringModification;
        private CheckBox cbErzeugen;

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only when disposing explicitly.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three columns of 40, 22 and 38 percent: the model label, the source combo and a
        /// panel with the conversion combo and the extra buttons, which all start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            tableLayoutPanel1 = new TableLayoutPanel();
            panel2 = new Panel();
            panel3 = new Panel();
            btnStringModification = new Button();
            btnMapping = new Button();
            cmbConversions = new ComboBox();
            panel1 = new Panel();
            lblModelAttributeName = new Label();
            toolTip1 = new ToolTip(components);
            cbErzeugen = new CheckBox();
            cmbSourceAttributes = new Gui.Controls.GroupedComboBox();
            tableLayoutPanel1.SuspendLayout();
            panel2.SuspendLayout();
            panel3.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 38F));
            tableLayoutPanel1.Controls.Add(panel2, 1, 0);
            tableLayoutPanel1.Controls.Add(panel3, 2, 0);
            tableLayoutPanel1.Controls.Add(panel1, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(365, 29);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.BackColor = Color.Transparent;
            panel2.Controls.Add(cmbSourceAttributes);
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(149, 3);
            panel2.Name = "panel2";
            panel2.Size = new Size(74, 23);
            panel2.TabIndex = 1;
            // 
            // panel3
            // 
            panel3.BackColor = Color.Transparent;
            panel3.Controls.Add(cbErzeugen);
            panel3.Controls.Add(btnStringModification);
            panel3.Controls.Add(btnMapping);
            panel3.Controls.Add(cmbConversions);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(229, 3);
            panel3.Name = "panel3";
            panel3.Size = new Size(133, 23);
            panel3.TabIndex = 2;
            // 
            // btnStringModification
            // 
            btnStringModification.Dock = DockStyle.Left;
            btnStringModification.Location = new Point(44, 0);
            btnStringModification.Name = "btnStringModification";
            btnStringModification.Size = new Size(44, 23);
            btnStringModification.TabIndex = 2;
            btnStringModification.Text = "Aa";
            toolTip1.SetToolTip(btnStringModification, "Textwerte bei der Übernahme verändern");
            btnStringModification.UseVisualStyleBackColor = true;
            btnStringModification.Visible = false;
            btnStringModification.Click += btnStringModification_Click;
            // 
            // btnMapping
            // 
            btnMapping.Dock = DockStyle.Left;
            btnMapping.Location = new Point(0, 0);
            btnMapping.Name = "btnMapping";
            btnMapping.Size = new Size(44, 23);
            btnMapping.TabIndex = 1;
            btnMapping.Text = "A->B";
            toolTip1.SetToolTip(btnMapping, "Bildet Werte aus der Datenquelle auf Aufzählungswerte im HE-Modell ab.");
            btnMapping.UseVisualStyleBackColor = true;
            btnMapping.Visible = false;
            btnMapping.Click += btnMapping_Click;
            // 
            // cmbConversions
            // 
            cmbConversions.Dock = DockStyle.Fill;
            cmbConversions.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbConversions.FormattingEnabled = true;
            cmbConversions.Location = new Point(0, 0);
            cmbConversions.Name = "cmbConversions";
            cmbConversions.Size = new Size(133, 21);
            cmbConversions.TabIndex = 0;
            cmbConversions.Visible = false;
            cmbConversions.SelectedIndexChanged += cmbConversions_SelectedIndexChanged;
            // 
            // panel1
            // 
            panel1.BackColor = Color.Transparent;
            panel1.Controls.Add(lblModelAttributeName);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new Size(140, 23);
            panel1.TabIndex = 3;
            // 
            // lblModelAttributeName
            // 
            lblModelAttributeName.AutoSize = true;
            lblModelAttributeName.Location = new Point(14, 4);
            lblModelAttributeName.Name = "lblModelAttributeName";
            lblModelAttributeName.Size = new Size(35, 13);
            lblModelAttributeName.TabIndex = 0;
            lblModelAttributeName.Text = "label1";
            // 
            // cbErzeugen
            // 
            cbErzeugen.AutoSize = true;
            cbErzeugen.Dock = DockStyle.Fill;
            cbErzeugen.Location = new Point(88, 0);
            cbErzeugen.Name = "cbErzeugen";
            cbErzeugen.Size = new Size(45, 23);
            cbErzeugen.TabIndex = 3;
            cbErzeugen.Text = "erzeugen";
            toolTip1.SetToolTip(cbErzeugen, "Fehlende Objekte erzeugen");
            cbErzeugen.UseVisualStyleBackColor = true;
            cbErzeugen.Visible = false;
            cbErzeugen.CheckedChanged += cbErzeugen_CheckedChanged;
            // 
            // cmbSourceAttributes
            // 
            cmbSourceAttributes.DataSource = null;
            cmbSourceAttributes.Dock = DockStyle.Fill;
            cmbSourceAttributes.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSourceAttributes.FormattingEnabled = true;
            cmbSourceAttributes.Location = new Point(0, 0);
            cmbSourceAttributes.Name = "cmbSourceAttributes";
            cmbSourceAttributes.Size = new Size(74, 21);
            cmbSourceAttributes.TabIndex = 0;
            cmbSourceAttributes.SelectedIndexChanged += cmbSourceAttributes_SelectedIndexChanged;
            // 
            // UcAttributZuordnung
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(0);
            Name = "UcAttributZuordnung";
            Size = new Size(365, 29);
            tableLayoutPanel1.ResumeLayout(false);
            panel2.ResumeLayout(false);
            panel3.ResumeLayout(false);
            panel3.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
        }
    }

    /// <summary>
    /// One entry of the source combo; the flags and Value tell which of the four kinds it is and
    /// how the selection handler fills the mapping.
    /// </summary>
    internal class SourceItem
    {
        public SourceItem(string columnName, string grouping, bool isZuweisungAusDatenquelle, bool isAuto, object value = null)
        {
            ColumnName = columnName;
            Grouping = grouping;
            IsZuweisungAusDatenquelle = isZuweisungAusDatenquelle;
            IsAuto = isAuto;
            Value = value;
        }

        public string ColumnName { get; }

        public string Grouping { get; }

        public bool IsZuweisungAusDatenquelle { get; }

        public bool IsAuto { get; }

        /// <summary>
        /// Derived from Value, so a model reference without a value counts as having none.
        /// </summary>
        public bool HasValue => Value != null;

        public object Value { get; }
    }
}
