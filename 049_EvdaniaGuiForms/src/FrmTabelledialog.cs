// Missing from the first commit, written from its subclass FrmTabelledialogGeneric<T> (FrmTabelledialog.Generic.cs),
// the interfaces it serves (IFrmTabellendialog*) and the texts of its resources: the base form of the table
// dialogs, with the grid of the objects, the tool bar and context menus, the footer, the extension columns
// and the checks of pasted clipboard rows.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms.Properties;

namespace Evdania.Gui.Forms
{
    public abstract class FrmTabelledialog : Form, IFrmTabellendialogCopyAndPaste, IFrmTabellendialogHierarchical, IFrmTabellendialogInfo
    {
        /// <summary>Why a value of a row was not taken (pasting, batch renaming).</summary>
        public enum EReasonValueNotChanged
        {
            Others, AbbruchBenutzer, AbbruchWgFehler, MissingParentReference, ReadOnly, NullNotAllowed,
            CanNotConvertDatatype, ObjNoTFound, ChangeObjNameNotAllowed
        }

        /// <summary>A value of a row that was not taken, and why.</summary>
        public struct InfoReasonValueNotChanged
        {
            public string Objektname;
            public int Zeilennummer;
            public string Property;
            public string ClipboardValue;
            public string Kommentar;
            public EReasonValueNotChanged Reason;
        }

        /// <summary>What the clipboard holds, seen from this table.</summary>
        public struct ClipboardValidationResult
        {
            /// <summary>The rows fit the visible columns of the table.</summary>
            public bool ClipboardFitsTable;
            /// <summary>The rows carry a header row naming the columns, so they can update by name.</summary>
            public bool BatchUpdatePossible;
            public int NumberOfColumns;
        }

        /// <summary>Window size and sort of each table type, kept while the program runs.</summary>
        private static readonly Dictionary<string, (System.Drawing.Size Groesse, string Sortierung)> Fenstereinstellungen = new Dictionary<string, (System.Drawing.Size, string)>();

        protected EvdaniaGrid grid;
        protected BindingSource bindingSource1;
        protected ErrorProvider errorProvider1;
        protected ToolStrip toolStrip1;
        protected ToolStripButton btnLoeschen, btnCopyElement, btnGetClipboardData, btnCheckClipboardData, btnInfo,
            btnFilterNotizen, btnFilterNetz2Tabelle, btnAufAuswahlSelektieren, btnFilterEntfernen, btnNewGroup, btnBatch, btnVRRechnen;
        protected ToolStripDropDownButton dropDownErweiterungen;
        protected ToolStripLabel lblGruppen;
        protected ToolStripComboBox comboboxGruppe;
        protected MenuStrip menuStrip1;
        protected ToolStripMenuItem mnuBearbeiten, mnuAlleAuswählen, mnuFilterNetz2Tabelle, mnuMehrfachupdate, mnuMassenumbenennung, mnuOpenChildTable;
        protected StatusStrip statusStrip1;
        protected ToolStripStatusLabel lblAnzahl, lblGefiltert;
        protected ContextMenuStrip cmnu, cmnuRand;
        protected ToolStripItem cmnuMehrfachzuweisung;

        protected Katalogdefinition katalog;
        protected IInterfaceTabelle interfTabelle;
        protected INetzansichtOwner netzansichtOwner;
        protected EditorEinstellungen einstellg;
        protected IEntityPendingChangeEventHandling _EntityPendingChangeEventHandling;
        protected IAuswahlAktion auswahlAktion0, auswahlAktion1;
        protected Dictionary<string, string> mapExtensions;
        protected bool importLaeuft;
        protected bool bResetDatabinding = true;
        protected bool initSchonGelauf;
        protected bool hasNetzansichtMenuItem;
        protected bool _showExt;

        protected FrmTabelledialog(EvdaniaSystem extranSystem, string fenstertitel, Katalogdefinition katalog,
            IInterfaceTabelle interfaceTabelle, INetzansichtOwner netzansichtOwner, EditorEinstellungen einstellungen)
        {
            InitializeComponent();
            ExtranSystem = extranSystem;
            Text = fenstertitel ?? string.Empty;
            this.katalog = katalog ?? XmlHelper.Katalog;
            interfTabelle = interfaceTabelle;
            this.netzansichtOwner = netzansichtOwner;
            einstellg = einstellungen ?? new EditorEinstellungen();
            InsertAllowed = true;
            MehrfachUpdateAllowed = true;
        }

        private void InitializeComponent()
        {
            grid = new EvdaniaGrid { Dock = DockStyle.Fill, Name = "grid" };
            bindingSource1 = new BindingSource();
            errorProvider1 = new ErrorProvider();
            ToolStripButton Knopf(string text, EventHandler klick)
            {
                var knopf = new ToolStripButton(text) { DisplayStyle = ToolStripItemDisplayStyle.Text };
                knopf.Click += klick;
                return knopf;
            }
            btnLoeschen = Knopf(Resources.Loeschen, btnLoeschen_Click);
            btnCopyElement = Knopf(Resources.Kopieren, (s, e) => btnCopyElement_Click(s, e));
            btnGetClipboardData = Knopf(Resources.TabelleEinfuegen, (s, e) => btnGetClipboardData_Click(s, e));
            btnCheckClipboardData = Knopf(Resources.DatenInClipboard, btnCheckClipboardData_Click);
            btnInfo = Knopf(Resources.Information, (s, e) => btnInfo_Click(s, e));
            btnFilterNotizen = Knopf(Resources.Kategorie, (s, e) => btnFilterNotizen_Click(s, e));
            btnFilterNetz2Tabelle = Knopf(Resources.NetzansichtSelektieren, (s, e) => btnFilterNetz2Tabelle_Click(s, e));
            btnAufAuswahlSelektieren = Knopf(Resources.AufAuswahlFiltern, btnAufAuswahlSelektieren_Click);
            btnFilterEntfernen = Knopf(Resources.FilterEntfernen, btnFilterEntfernen_Click);
            btnNewGroup = Knopf(Resources.GruppeAusMeldungen, (s, e) => btnNewGroup_Click(s, e));
            btnBatch = Knopf(Resources.NachJobliste, (s, e) => auswahlAktion0?.Execute(GetSelektierteObjekte().Select(o => o.Name).ToList()));
            btnVRRechnen = Knopf(Resources.Sim, (s, e) => auswahlAktion1?.Execute(GetSelektierteObjekte().Select(o => o.Name).ToList()));
            btnBatch.Visible = btnVRRechnen.Visible = false;
            dropDownErweiterungen = new ToolStripDropDownButton("Erweiterungen");
            lblGruppen = new ToolStripLabel("Gruppe");
            comboboxGruppe = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            toolStrip1 = new ToolStrip();
            toolStrip1.Items.AddRange(new ToolStripItem[] { btnLoeschen, btnCopyElement, btnGetClipboardData, btnCheckClipboardData,
                btnAufAuswahlSelektieren, btnFilterEntfernen, btnFilterNetz2Tabelle, btnFilterNotizen, dropDownErweiterungen,
                lblGruppen, comboboxGruppe, btnNewGroup, btnBatch, btnVRRechnen, btnInfo });
            mnuAlleAuswählen = new ToolStripMenuItem(Resources.Ausgewaehlt, null, (s, e) => grid.SelectAll());
            mnuFilterNetz2Tabelle = new ToolStripMenuItem(Resources.NetzansichtSelektieren, null, (s, e) => btnFilterNetz2Tabelle_Click(s, e));
            mnuMehrfachupdate = new ToolStripMenuItem(Resources.Mehrfachupdate, null, (s, e) => mnuMehrfachupdate_Click(s, e));
            mnuMassenumbenennung = new ToolStripMenuItem("Massenumbenennung", null, (s, e) => mnuMassenumbenennung_Click(s, e));
            mnuOpenChildTable = new ToolStripMenuItem(Resources.Dialog, null, (s, e) => mnuOpenChildTable_Click(s, e));
            mnuBearbeiten = new ToolStripMenuItem(Resources.KontextMenuEdit);
            mnuBearbeiten.DropDownItems.AddRange(new ToolStripItem[] { mnuAlleAuswählen, mnuFilterNetz2Tabelle, mnuMehrfachupdate, mnuMassenumbenennung, mnuOpenChildTable });
            menuStrip1 = new MenuStrip();
            menuStrip1.Items.Add(mnuBearbeiten);
            lblAnzahl = new ToolStripStatusLabel();
            lblGefiltert = new ToolStripStatusLabel();
            statusStrip1 = new StatusStrip();
            statusStrip1.Items.AddRange(new ToolStripItem[] { lblAnzahl, lblGefiltert });
            Controls.Add(grid);
            Controls.Add(toolStrip1);
            Controls.Add(menuStrip1);
            Controls.Add(statusStrip1);
            MainMenuStrip = menuStrip1;
            Size = new System.Drawing.Size(900, 500);
            grid.MouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && grid.PointAt(e.X, e.Y) != C1.Win.TrueDBGrid.PointAtEnum.AtDataArea)
                    cmnuRand?.Show(grid, e.Location);
            };
            Load += (s, e) => FrmTabelledialog_Load(s, e);
            FormClosed += (s, e) => FrmTabelledialog_FormClosed(s, e);
        }

        public EvdaniaSystem ExtranSystem { get; protected set; }

        // IFrmTabellendialogCopyAndPaste
        public bool InsertAllowed { get; set; }
        public bool MehrfachUpdateAllowed { get; set; }

        // IFrmTabellendialogHierarchical
        public EvdaniaObjektDO DefaultEntity2 { get; set; }
        public GetBindingListSourceDelegate GetBindingListSource { get; set; }
        public KatalogdefinitionTabelle KatalogdefinitionTabelle { get; set; }
        public CheckDelegate MehrfachzuweisungOk { get; set; }
        public ParentEntity ParentEntity { get; set; }

        /// <summary>Only objects of exactly the table's class are listed (the catalogue may widen it).</summary>
        public bool TypeOnlyRestriction { get; set; }

        /// <summary>Objects deleted while the dialog is open (the footer shows them).</summary>
        public int CountDeletedEntities { get; set; }

        public abstract string ObjekttypName { get; }
        public abstract List<string> SelectedGroupParts { get; }

        /// <summary>Keeps the window size and the sort of this table type for the next dialog of it.</summary>
        public void RememberTabellenfensterEinstellungen()
        {
            if (grid.DefaultEntity != null)
                Fenstereinstellungen[grid.DefaultEntity.GetType().Name] = (Size, grid.Sortierung);
        }

        /// <summary>Restores the window size and sort remembered for this table type.</summary>
        protected void TabellenFensterEinstellungen()
        {
            if (grid.DefaultEntity != null && Fenstereinstellungen.TryGetValue(grid.DefaultEntity.GetType().Name, out var einstellung))
            {
                Size = einstellung.Groesse;
                if (!string.IsNullOrEmpty(einstellung.Sortierung))
                    grid.SetSort(einstellung.Sortierung);
            }
        }

        /// <summary>The catalogue table of this dialog: the one handed in, else the catalogue's table of the class.</summary>
        protected KatalogdefinitionTabelle GetKatalogdefinitionTabelle()
        {
            return KatalogdefinitionTabelle ?? GetKatalogdefinitionTabelle(grid.DefaultEntity?.GetType().Name ?? ObjekttypName);
        }

        protected KatalogdefinitionTabelle GetKatalogdefinitionTabelle(string name)
        {
            return string.IsNullOrEmpty(name) ? null : katalog?.Tabelle.Find(t => t.Name == name);
        }

        /// <summary>Shows or hides the columns of an extension (their fields are named "Extension.Property").</summary>
        protected void ShowExtension(string extension, bool show, bool showExtensionsversion)
        {
            foreach (C1.Win.TrueDBGrid.C1DisplayColumn column in grid.Splits[0].DisplayColumns)
            {
                string field = column.DataColumn.DataField ?? string.Empty;
                if (field.StartsWith(extension + ".", StringComparison.Ordinal) || field == extension)
                    column.Visible = show && (showExtensionsversion || !field.EndsWith(".Version", StringComparison.Ordinal));
            }
        }

        /// <summary>The extension columns follow the check marks of the extension menu.</summary>
        protected void ShowHideExtensions()
        {
            foreach (ToolStripMenuItem item in dropDownErweiterungen.DropDownItems.OfType<ToolStripMenuItem>())
                ShowExtension(item.Tag.ToString(), item.Checked, showExtensionsversion: false);
            dropDownErweiterungen.Visible = dropDownErweiterungen.DropDownItems.Count > 0;
        }

        protected void btnErweiterung_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem item)
                ShowExtension(item.Tag.ToString(), item.Checked, showExtensionsversion: false);
        }

        protected void SetFunctionsEnable()
        {
            btnGetClipboardData.Enabled = InsertAllowed;
            btnCopyElement.Enabled = InsertAllowed;
            grid.AllowAddNew = false;
            mnuMehrfachupdate.Enabled = MehrfachUpdateAllowed;
            mnuMassenumbenennung.Enabled = MehrfachUpdateAllowed;
            mnuOpenChildTable.Visible = !string.IsNullOrEmpty(GetKatalogdefinitionTabelle()?.Detail);
        }

        /// <summary>A table opened from the network view with a selection shows that selection only.</summary>
        protected void SetIdFilter()
        {
            if (interfTabelle != null && interfTabelle.SaveSelection && interfTabelle.ExistsSelection && grid.DefaultEntity != null
                && interfTabelle.CanFilter(grid.DefaultEntity.GetType().Name))
            {
                grid.Filterbedingung = interfTabelle.SelectionAsFilter(grid.DefaultEntity.GetType().Name);
                FilterAnwenden();
            }
        }

        protected void SetMenueItemsGruppeVisible(bool visible)
        {
            lblGruppen.Visible = visible;
            comboboxGruppe.Visible = visible;
            btnNewGroup.Visible = visible;
        }

        protected void SetFilterNetz2TabelleEnabled(bool enabled)
        {
            btnFilterNetz2Tabelle.Enabled = enabled && btnFilterNetz2Tabelle.Visible;
            mnuFilterNetz2Tabelle.Enabled = enabled && mnuFilterNetz2Tabelle.Visible;
        }

        /// <summary>Applies the grid's filter condition and column filters again.</summary>
        private void FilterAnwenden()
        {
            if (grid.Columns.Count > 0)
                grid.Columns[0].FilterText = grid.Columns[0].FilterText;
        }

        protected void ExtranSystem_ImportStartet(object sender)
        {
            importLaeuft = true;
        }

        protected void ExtranSystem_ImportBeendet(object sender, bool valueCanged = false)
        {
            importLaeuft = false;
            ResetDatabinding();
            SetTabellenfussInfos();
        }

        protected void ExtranSystem_PasteBeendet(object sender, bool valueCanged = false)
        {
            ExtranSystem_ImportBeendet(sender, valueCanged);
        }

        protected void ResetGridLayout()
        {
            Init(useShowExtGlobal: false);
        }

        private List<EvdaniaObjektDO> GetSelektierteObjekte()
        {
            var liste = new List<EvdaniaObjektDO>();
            foreach (int row in grid.SelectedRows)
                if (grid.Rows[row].DataBoundItem is EvdaniaObjektDO objekt)
                    liste.Add(objekt);
            if (liste.Count == 0 && bindingSource1.Current is EvdaniaObjektDO aktuell)
                liste.Add(aktuell);
            return liste;
        }

        protected void ShowNetzansicht(object sender, EventArgs e)
        {
            List<ModellObjektDO> objekte = GetSelektierteObjekte().OfType<ModellObjektDO>().ToList();
            if (objekte.Count > 0)
                interfTabelle?.SelectElements(objekte, true);
        }

        protected void cmnu_Popup(object sender, CancelEventArgs e)
        {
            cmnuMehrfachzuweisung.Enabled = grid.Col >= 0 && bindingSource1.Count > 0;
        }

        protected void cmnuElementdialog_Click(object sender, EventArgs e)
        {
            if (bindingSource1.Current is BusinessEntity entity)
                entity.ShowDialog();
        }

        protected void btnLoeschen_Click(object sender, EventArgs e)
        {
            DeleteSelectedRows(meldungAnzeigen: true);
        }

        protected void btnFilterEntfernen_Click(object sender, EventArgs e)
        {
            grid.Filterbedingung = string.Empty;
            grid.ClearFilter();
            FilterAnwenden();
        }

        /// <summary>Filters the table to the selected rows.</summary>
        protected void btnAufAuswahlSelektieren_Click(object sender, EventArgs e)
        {
            List<EvdaniaObjektDO> objekte = GetSelektierteObjekte();
            if (objekte.Count == 0)
            {
                MessageBox.Show(Resources.KeineObjekteMarkiert, Text);
                return;
            }
            grid.Filterbedingung = "Name IN (" + string.Join(",", objekte.Select(o => "'" + o.Name.Replace("'", "''") + "'")) + ")";
            FilterAnwenden();
        }

        private void btnCheckClipboardData_Click(object sender, EventArgs e)
        {
            if (CheckClipboardMayHaveData().ClipboardFitsTable)
                MessageBox.Show(Resources.FehlerZwischenablage_AllesOK, Resources.FehlerZwischenablage_MsgBoxTitel, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>The captions of the visible columns, as the copy writes them.</summary>
        private List<string> SichtbareSpalten()
        {
            return grid.Splits[0].DisplayColumns.Where(c => c.Visible && c.DataColumn.Level == 0)
                .Select(c => HelperClass.PrepareCaption(c.DataColumn.Caption)).ToList();
        }

        /// <summary>The header row of a copy names the columns after the table title.</summary>
        protected bool CheckIsRowADataRow(string[] row)
        {
            if (row == null || row.Length == 0 || row.All(string.IsNullOrWhiteSpace))
                return false;
            List<string> spalten = SichtbareSpalten();
            return !(row.Length > 1 && spalten.Contains(row[1].Trim()) && (row.Length < 3 || spalten.Contains(row[2].Trim())));
        }

        /// <summary>
        /// Checks the clipboard text against this table and tells the user what does not fit: it must
        /// hold rows of tab-separated cells, no more cells than the visible columns (and the title).
        /// </summary>
        protected ClipboardValidationResult CheckClipboardMayHaveData()
        {
            var result = new ClipboardValidationResult();
            string text = Clipboard.ContainsText() ? Clipboard.GetText(TextDataFormat.Text) : string.Empty;
            string fehler = null;
            List<string> spalten = SichtbareSpalten();
            if (string.IsNullOrEmpty(text))
                fehler = Resources.FehlerZwischenablage_ZwischenablageIstLeer;
            else if (spalten.Count == 0)
                fehler = Resources.FehlerZwischenablage_TabelleEnthaeltKeineSpalten;
            else
            {
                string[] zeilen = HelperClass.PrepareClipboardText();
                if (zeilen.Length == 0)
                    fehler = Resources.FehlerZwischenablage_KonnteKeineZeilenAusZwischenablageGenerieren;
                else
                {
                    string[] kopf = zeilen[0].TrimEnd('\r').Split('\t');
                    result.NumberOfColumns = kopf.Length;
                    int maxZellen = zeilen.Max(z => z.TrimEnd('\r').Split('\t').Length);
                    bool mitTitel = kopf[0].Trim() == Text;
                    if (mitTitel && kopf[0].Trim() != Text)
                        fehler = Resources.FehlerZwischenablage_FalscheTabelle;
                    else if (maxZellen > spalten.Count + 1)
                        fehler = Resources.FehlerZwischenablage_SpaltenAnzahlStimmtNichtMitGesamtanzahlUeberein;
                    else
                    {
                        result.ClipboardFitsTable = true;
                        result.BatchUpdatePossible = !CheckIsRowADataRow(kopf) && zeilen.Length > 1;
                    }
                }
            }
            if (fehler != null)
                MessageBox.Show(fehler, Resources.FehlerZwischenablage_MsgBoxTitel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return result;
        }

        /// <summary>A pasted cell without its surrounding quotes and line end.</summary>
        public static void PrepareRowValue(ref string rowValue)
        {
            rowValue = (rowValue ?? string.Empty).Trim('\r', '\n');
            if (rowValue.Length >= 2 && rowValue[0] == '"' && rowValue[rowValue.Length - 1] == '"')
                rowValue = rowValue.Substring(1, rowValue.Length - 2).Replace("\"\"", "\"");
        }

        /// <summary>Accepts the words for true and false of the program's language.</summary>
        protected static bool TryParseBool(string value, out bool result)
        {
            result = false;
            if (string.Equals(value, Resources.Wahr, StringComparison.OrdinalIgnoreCase) || string.Equals(value, Resources.Ja, StringComparison.OrdinalIgnoreCase))
                return result = true;
            return string.Equals(value, Resources.Falsch, StringComparison.OrdinalIgnoreCase) || string.Equals(value, Resources.Nein, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Appends the entries of one reason to the message, one line each.</summary>
        public static void CreateTeilFehlermeldung(StringBuilder meldung, List<InfoReasonValueNotChanged> fehler)
        {
            if (fehler.Count == 0)
                return;
            foreach (InfoReasonValueNotChanged f in fehler)
            {
                string zeile = f.Zeilennummer > 0 ? f.Zeilennummer + ": " : string.Empty;
                switch (f.Reason)
                {
                    case EReasonValueNotChanged.MissingParentReference:
                        meldung.AppendLine(zeile + string.Format(Resources.EReasonValueNotChanged_MissingParentReference, f.Objektname, f.Property));
                        break;
                    case EReasonValueNotChanged.ReadOnly:
                        meldung.AppendLine(zeile + string.Format(Resources.EReasonValueNotChanged_ReadOnlyProperty, f.Objektname, f.Property));
                        break;
                    case EReasonValueNotChanged.NullNotAllowed:
                        meldung.AppendLine(zeile + string.Format(Resources.EReasonValueNotChanged_NullNotAllowed, f.Objektname, f.Property));
                        break;
                    case EReasonValueNotChanged.CanNotConvertDatatype:
                        meldung.AppendLine(zeile + string.Format(Resources.EReasonValueNotChanged_CanNotConvertDatatypeSing, f.Objektname, f.Property, f.ClipboardValue));
                        break;
                    case EReasonValueNotChanged.ObjNoTFound:
                        meldung.AppendLine(zeile + string.Format(Resources.EReasonValueNotChanged_ObjNoTFoundSing, f.Objektname));
                        break;
                    case EReasonValueNotChanged.ChangeObjNameNotAllowed:
                        meldung.AppendLine(zeile + string.Format(Resources.EReasonValueNotChanged_ChangeObjNameNotAllowed1, f.Objektname, f.ClipboardValue));
                        break;
                    default:
                        meldung.AppendLine(zeile + f.Kommentar);
                        break;
                }
            }
            meldung.AppendLine();
        }

        /// <summary>Tells the result of a paste or renaming: the values not taken, else that all went well.</summary>
        protected void InformUserAboutResult(List<InfoReasonValueNotChanged> listeFehler, string fehlerText, string okText)
        {
            if (listeFehler.Count == 0)
            {
                MessageBox.Show(okText, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            var meldung = new StringBuilder(fehlerText).Append("\n\n");
            foreach (EReasonValueNotChanged reason in Enum.GetValues(typeof(EReasonValueNotChanged)))
                CreateTeilFehlermeldung(meldung, listeFehler.FindAll(f => f.Reason == reason));
            ShowMessageBoxWithScrollbar(meldung.ToString(), Resources.Warnung, listeFehler);
        }

        /// <summary>A long message in a scrolling text box.</summary>
        protected void ShowMessageBoxWithScrollbar(string meldung, string titel, List<InfoReasonValueNotChanged> listeFehler)
        {
            using (var form = new Form { Text = titel, Size = new System.Drawing.Size(600, 400), StartPosition = FormStartPosition.CenterParent })
            {
                var box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = meldung.Replace("\r\n", "\n").Replace("\n", Environment.NewLine) };
                var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(box);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                form.ShowDialog(this);
            }
        }

        public abstract void SetNetzansichtOwner(INetzansichtOwner owner);
        public abstract void Init(bool useShowExtGlobal);
        protected abstract void CreateNetzansichtMenuItem();
        protected abstract void extranSystem_DeletedEntity(object sender, int id);
        protected abstract void extranSystem_AddingEntity(object sender, int id);
        protected abstract void AddRemovePropertyChangedEventHandler(bool add);
        protected abstract void ResetDatabinding();
        protected abstract void FrmTabelledialog_Load(object sender, EventArgs e);
        protected abstract void FrmTabelledialog_FormClosed(object sender, FormClosedEventArgs e);
        protected abstract void SetTabellenfussInfos();
        protected abstract void DeleteSelectedRows(bool meldungAnzeigen);
        protected abstract void UpdateGridInhalt();
        protected abstract bool TryConvertString2PropertyDatatype(string val, string property, out object valObj);
        protected abstract void btnFilterNetz2Tabelle_Click(object sender, EventArgs e);
        protected abstract void btnFilterNotizen_Click(object sender, EventArgs e);
        protected abstract void btnCopyElement_Click(object sender, EventArgs e);
        protected abstract void btnGetClipboardData_Click(object sender, EventArgs e);
        protected abstract void mnuMehrfachupdate_Click(object sender, EventArgs e);
        protected abstract void btnNewGroup_Click(object sender, EventArgs e);
        protected abstract void btnInfo_Click(object sender, EventArgs e);
        protected abstract void mnuOpenChildTable_Click(object sender, EventArgs e);
        protected abstract void mnuMassenumbenennung_Click(object sender, EventArgs e);
    }
}
