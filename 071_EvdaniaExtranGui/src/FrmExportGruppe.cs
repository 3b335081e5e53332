/*
 * Runs a modal dialog where the user picks a group, or a variant in variant mode, a target file
 * and the object classes to export. The constructor fills the combo box from the system's group or
 * variant list and replaces the designer's list contents with fixed class entries in three groups.
 * Picking an entry checks that it exists, proposes a file name built from the model database name
 * and the entry name, and only then enables OK. OK checks the inputs, collects the class names of
 * the checked entries into Klassenliste and closes with DialogResult.OK, after which the caller
 * reads DateiName, Gruppe and Klassenliste.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;

using Evdania.Extran.Gui.Properties;


namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Formular für den Netz-Export Gruppen oder Varianten
    /// </summary>
    public partial class FrmExportGruppe : FrmBasis
    {
        /// <summary>
        /// Class list handed in by the caller; the constructor stores it as given and exposes it
        /// through ElementTypen.
        /// </summary>
        private List<string> m_ElementTypen;
        /// <summary>
        /// Class names taken from the checked list entries; filled only by UpdateKlassenliste when
        /// OK is accepted, so it stays empty after a cancel.
        /// </summary>
        private List<string> m_klaessenliste = new List<string>();
        /// <summary>
        /// Source of the combo entries, of name lookups and of the model database path; must be set
        /// before Init runs.
        /// </summary>
        private EvdaniaSystem m_extranSystem;

        #region Eigenschaften
        /// <summary>
        /// Übergebene Klassenliste für Teilnetz
        /// </summary>
        public List<string> ElementTypen { get { return m_ElementTypen; } }

        /// <summary>
        /// Aktuelle Klassenliste für Teilnetz
        /// </summary>
        public List<string> Klassenliste { get { return m_klaessenliste; } private set { m_klaessenliste = value; } }

        /// <summary>
        /// Dateiname
        /// </summary>
        public string DateiName { get { return txtDateiname.Text; } }

        /// <summary>
        /// Name der gewählten Gruppe oder Variante
        /// </summary>
        public string Gruppe { get { return cmbGruppe.Text; } }

        /// <summary>
        ///  Auswahl für Varianten gewählt?
        /// </summary>
        private bool IsVariante { get; set; }
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="variante"></param>
        /// <param name="extranSystem"></param>
        /// <param name="ElementTypen"></param>
        public FrmExportGruppe(bool variante, EvdaniaSystem extranSystem, List<string> ElementTypen)
        {
            // IsVariante must be set first because SetVariante, InitCombos and the later handlers
            // all branch on it.
            IsVariante = variante;

            InitializeComponent();

            if (IsVariante)
            {
                // Runs after InitializeComponent because it overwrites the title and the label
                // text that the designer resources set.
                SetVariante();
            }

            m_extranSystem = extranSystem;
            m_ElementTypen = ElementTypen;

            // The result stays Cancel unless btnOK_Click sets OK, so closing the window any other
            // way reports a cancel.
            DialogResult = DialogResult.Cancel;
            // OK stays disabled until cmbGruppe_SelectedIndexChanged has found the chosen group or
            // variant.
            btnOK.Enabled = false;

            // Needs m_extranSystem, which is assigned just above, because InitCombos reads the
            // group or variant list from it.
            Init();
        }

        /// <summary>
        /// Formular für Variante initialisieren
        /// </summary>
        private void SetVariante()
        {
            this.Text = Resources.TitelVarianteExportieren;
            // Label text comes from the variant class's own display name, called with an empty
            // key.
            lblGruppe.Text = new MetagruppeVarianteDO().GetDisplayName("");
        }

        /// <summary>
        /// Klassenliste aktualisieren
        /// </summary>
        private void UpdateKlassenliste()
        {
            try
            {
                if (m_klaessenliste == null)
                {
                    m_klaessenliste = new List<string>();
                }

                // The list is rebuilt from scratch on each call, so entries unchecked since a
                // previous call do not remain.
                m_klaessenliste.Clear();

                foreach (ListViewItem item in lstObjekte.Items)
                {
                    if (item.Checked && item.Tag != null)
                    {
                        // A Tag may hold several class names separated by semicolons; for example
                        // the checked Hystem entry adds HystemParametersatzDO,
                        // HysParParametersatzDO and RegenschreiberZuordnungDO, and names already
                        // present are skipped.
                        foreach (var s in (item.Tag as string).Split(';'))
                        {
                            if (!m_klaessenliste.Contains(s))
                            {
                                m_klaessenliste.Add(s);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and shown, but btnOK_Click still closes with OK, and the
                // list keeps only the names added before the failure.
                Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Formular initialisieren
        /// </summary>
        private void Init()
        {
            // Combos come first; the list itself needs no system data because its entries are
            // fixed.
            InitCombos();
            InitListe();
        }

        /// <summary>
        /// Liste initialisieren
        /// </summary>
        private void InitListe()
        {
            // Items, groups and columns the designer loaded from resources are removed and rebuilt
            // here with check boxes.
            lstObjekte.Items.Clear();
            lstObjekte.Groups.Clear();
            lstObjekte.Columns.Clear();
            lstObjekte.CheckBoxes = true;

            ColumnHeader firstColumn = new ColumnHeader();
            firstColumn.Text = "Name";
            firstColumn.Width = 150;
            lstObjekte.Columns.Add(firstColumn);
            lstObjekte.View = View.SmallIcon;

            lstObjekte.ShowGroups = true;

            ListViewGroup group1 = new ListViewGroup(Resources.ExportGruppeOberfaecheabfluss, HorizontalAlignment.Left);
            lstObjekte.Groups.Add(group1);

            // Tag carries the class name that UpdateKlassenliste later collects; the visible text
            // is that class's display name.
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("AbflussParameterDO"), group1) { Tag = "AbflussParameterDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("VerdunstungDO"), group1) { Tag = "VerdunstungDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("TeileinzugsgebietDO"), group1) { Tag = "TeileinzugsgebietDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("BodenklasseDO"), group1) { Tag = "BodenklasseDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("RegenschreiberDO"), group1) { Tag = "RegenschreiberDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("RegenreiheDO"), group1) { Tag = "RegenreiheDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("RegenrasterDO"), group1) { Tag = "RegenrasterDO", Checked = true });

            ListViewGroup group2 = new ListViewGroup(Resources.ExportGruppeSonstiges, HorizontalAlignment.Left);
            lstObjekte.Groups.Add(group2);

            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("SonderprofilDO"), group2) { Tag = "SonderprofilDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("OffenesSonderprofilDO"), group2) { Tag = "OffenesSonderprofilDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("ZeitmusterDO"), group2) { Tag = "ZeitmusterDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("MessdatenDO"), group2) { Tag = "MessdatenDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("StoffgroesseDO"), group2) { Tag = "StoffgroesseDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("StrasseDO"), group2) { Tag = "StrasseDO", Checked = true });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("RegelDO"), group2) { Tag = "RegelDO", Checked = true });
            // These two entries start unchecked, unlike the rest of this group.
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("ProfilListeDO"), group2) { Tag = "ProfilListeDO", Checked = false });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("KostraDO"), group2) { Tag = "KostraDO", Checked = false});

            ListViewGroup group3 = new ListViewGroup(Resources.ExportGruppeParameter, HorizontalAlignment.Left);
            lstObjekte.Groups.Add(group3);

            // Parameter set entries set no Checked value, so they start unchecked and are not
            // shown in bold; each Tag lists the related classes exported along with it.
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("HystemParametersatzDO"), group3) { Tag = "HystemParametersatzDO;HysParParametersatzDO;RegenschreiberZuordnungDO" });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("ExtranParametersatzDO"), group3) { Tag = "ExtranParametersatzDO;Diagrammausgabe;LaufendeAusgabe" });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("ZebevParametersatzDO"), group3) { Tag = "ZebevParametersatzDO" });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("LangzeitParametersatzDO"), group3) { Tag = "LangzeitParametersatzDO;LangzeitEreignisseDO;LangzeitWkzpElementDO" });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("OtterKoenigerParametersatzDO"), group3) { Tag = "OtterKoenigerParametersatzDO;OtterKoenigerEreignisDO" });
            lstObjekte.Items.Add(new ListViewItem(GetDisplayName("Extran2DParametersatzDO"), group3) { Tag = "Extran2DParametersatzDO" });

            // markierte Einträge fett formatieren
            foreach (ListViewItem item in lstObjekte.Items)
            {
                // Bold marks only the entries checked at start; the font does not follow later
                // check changes.
                if (item.Checked)
                {
                    item.Font = new Font(item.Font, FontStyle.Bold);
                }
            }
        }

        /// <summary>
        /// Creates an instance of the named class through ExtranSystem and asks it for the display
        /// name stored under the key of the class name plus "_ClassName".
        /// </summary>
        private string GetDisplayName(string KlassName)
        {
            return (ExtranSystem.CreateEntityRaw(KlassName) as EvdaniaObjektDO).GetDisplayName(KlassName + "_ClassName");
        }

        /// <summary>
        /// Kombos initialisieren
        /// </summary>
        private void InitCombos()
        {
            // The member names refer to the Name and Tag properties of ComboBoxItemGruppe;
            // cmbGruppe.Text therefore yields the group or variant name.
            cmbGruppe.DisplayMember = "Name";
            cmbGruppe.ValueMember = "Tag";

            // Removes the placeholder entry from the designer resources; since the combo is
            // sorted, entries appear in alphabetical order.
            cmbGruppe.Items.Clear();

            // Both lists are cast to the common EvdaniaObjektDO so one loop can wrap either kind
            // with its Name.
            foreach (var item in IsVariante ? m_extranSystem.GetList<MetagruppeVarianteDO>().ToList<EvdaniaObjektDO>() : m_extranSystem.GetList<GruppeDO>().ToList<EvdaniaObjektDO>())
            {
                cmbGruppe.Items.Add(new ComboBoxItemGruppe(item.Name, item));
            }
        }

        /// <summary>
        /// Kontext-Hilfe für dieses Fenster anzeigen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Variant mode and group mode open different help topics.
            EvdaniaHelp.ShowHelp(IsVariante ? EvdaniaHelpTopicId_HEViewer.ExportVariante : EvdaniaHelpTopicId_HEViewer.ExportGruppeIdbf);
        }

        /// <summary>
        /// Daten zum Export an aufrufende Funktion übertragen und gewähltes Formular schließen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtDateiname.Text))
            {
                MessageBox.Show(Resources.DateinameFehlt);
                return;
            }
            if (string.IsNullOrEmpty(cmbGruppe.Text))
            {
                MessageBox.Show(Resources.GruppenExportSelectGruppe);
                return;
            }

            // The dialog returns only the name, so a name shared by several groups would be
            // ambiguous; this lookup runs on GruppeDO in both modes.
            if (m_extranSystem.GetList<GruppeDO>(g => cmbGruppe.Text == g.Name).Count > 1)
            {
                MessageBox.Show(Resources.GruppenNameNichtEindeutig, Text);
                return;
            }

            // An existing file is accepted only after a Yes on the overwrite warning; No keeps the
            // dialog open.
            if (File.Exists(txtDateiname.Text) && MessageBox.Show(String.Format(Resources.TeilnetzExportDateiVorhanden, txtDateiname.Text), String.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }

            // Class names are collected only now, just before closing, so the caller sees the
            // final check state.
            UpdateKlassenliste();

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Abbruch des Formulares
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void mnuMarkAll_Click(object sender, EventArgs e)
        {
            // Context menu and buttons share SelectAll, InvertSelection and RemoveSelection, so
            // both act alike.
            SelectAll();
        }

        private void SelectAll()
        {
            foreach (ListViewItem item in lstObjekte.Items)
            {
                item.Checked = true;
            }
        }

        private void mnuInvertSelect_Click(object sender, EventArgs e)
        {
            InvertSelection();
        }

        private void InvertSelection()
        {
            foreach (ListViewItem item in lstObjekte.Items)
            {
                // Flips each entry on its own, so an entry checked before is unchecked afterward
                // and the reverse.
                item.Checked = !item.Checked;
            }
        }

        private void mnuRemoveSel_Click(object sender, EventArgs e)
        {
            RemoveSelection();
        }

        private void RemoveSelection()
        {
            foreach (ListViewItem item in lstObjekte.Items)
            {
                item.Checked = false;
            }
        }

        private void cmdAlle_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void cmdKeine_Click(object sender, EventArgs e)
        {
            RemoveSelection();
        }

        private void cmdInvert_Click(object sender, EventArgs e)
        {
            InvertSelection();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = EvdaniaInfo.ModelDatabaseFilter;

            try
            {
                // A bare file name such as the suggested one has no folder, so the dialog then
                // opens in the model database folder.
                if (!string.IsNullOrEmpty(Path.GetDirectoryName(txtDateiname.Text)))
                {
                    saveDialog.InitialDirectory = Path.GetDirectoryName(txtDateiname.Text);
                }
                else
                {
                    saveDialog.InitialDirectory = Path.GetDirectoryName(m_extranSystem.ModelDatabaseName);
                }
            }
            catch { }

            // A chosen name longer than 255 characters is dropped without a message and the old
            // text stays.
            if (saveDialog.ShowDialog() == DialogResult.OK && saveDialog.FileName.Length <= 255)
            {
                txtDateiname.Text = saveDialog.FileName;
            }
        }

        private void cmbGruppe_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clears the previous error and disables OK so that only a successful check below
                // enables it again.
                errorProvider1.SetError(cmbGruppe, string.Empty);
                btnOK.Enabled = false;

                if (IsVariante)
                {
                    MetagruppeVarianteDO Metagruppe = m_extranSystem.GetByName<MetagruppeVarianteDO>(cmbGruppe.Text);
                    if (Metagruppe == null)
                    {
                        errorProvider1.SetError(cmbGruppe, String.Format(Resources.GruppeNichtGefunden, cmbGruppe.Text));
                        return;
                    }
                    // A variant that exists but fails its file check also keeps OK disabled.
                    if (!Metagruppe.CheckFilesExists())
                    {
                        errorProvider1.SetError(cmbGruppe, Resources.VarianteDateiNichtGefunden);
                        return;
                    }
                }
                else
                {
                    GruppeDO Gruppe = m_extranSystem.GetByName<GruppeDO>(cmbGruppe.Text);
                    if (Gruppe == null)
                    {
                        errorProvider1.SetError(cmbGruppe, String.Format(Resources.GruppeNichtGefunden, cmbGruppe.Text));
                        return;
                    }
                }

                // Overwrites any file name typed or chosen earlier with the suggestion for the new
                // entry.
                txtDateiname.Text = GetVorschlagDateiname();
                btnOK.Enabled = true;
            }
            catch { }
        }

        private string GetVorschlagDateiname()
        {
            string name = cmbGruppe.Text;
            char replacement = '_';

            foreach (var c in Path.GetInvalidFileNameChars())
            {
                // Every character not allowed in file names becomes an underscore, e.g. the name
                // "A/B" turns into "A_B".
                name = name.Replace(c, replacement);
            }

            // The suggestion has no folder: for a model database "C:\x\Modell.db" and group "A_B"
            // it is "Modell_A_B.db".
            string dateiname = Path.GetFileNameWithoutExtension(m_extranSystem.ModelDatabaseName) + "_" + name + Path.GetExtension(m_extranSystem.ModelDatabaseName);

            if (dateiname.Length > 255)
            { 
                // For names over 255 characters: if the model base name still lies within the
                // first 247 characters, the name is cut to 255, which can drop the extension;
                // otherwise the suggestion becomes empty.
                if (dateiname.Substring(0, 247).Contains(Path.GetFileNameWithoutExtension(m_extranSystem.ModelDatabaseName)))
                {
                    dateiname = dateiname.Substring(0, 255);
                }
                else
                {
                    dateiname = "";
                }
            }

            return dateiname;
        }
    }

    /// <summary>
    /// Combo entry pairing a display name with the group or variant object; InitCombos binds Name
    /// for display and Tag as value.
    /// </summary>
    public class ComboBoxItemGruppe
    {
        private string m_strName;
        private object m_Tag;

        public ComboBoxItemGruppe(string strName, object Tag)
        {
            m_strName = strName;
            m_Tag = Tag;
        }

        public object Tag
        {
            get { return m_Tag; }
        }

        public string Name
        {
            get { return m_strName; }
        }
    }
}
