/*
 * Shows the GipsLaengsschnittDO definitions linked in a GipsProject as a checked list and exports
 * the chosen ones to a folder. The constructor fills the list once from the project data. Each row
 * shows the definition's name and a shortened edge path, and every row starts checked. The three
 * selection buttons only change the check marks. On OK, the names stored in the checked rows' tags
 * and the folder from the read-only path box go to the project's export, and then the dialog
 * closes.
 */
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    /// <summary>
    /// Export von Längsschnitten
    /// </summary>
    public class FrmGipsLaengsschnittExport : Form
    {
        /// <summary>
        /// Project that supplies the definitions, the default export folder and the export itself;
        /// it is read in the constructor before the list is filled.
        /// </summary>
        private GipsProject _projekt;
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private ListView listView1;
        private ColumnHeader colLSName;
        private ColumnHeader colLSPath;
        private Button btnChoosePath;
        private Button btnHelp;
        private TextBox tbExportPath;
        private Label label1;
        private Button button1;
        private Button button2;
        private Button button3;
        /// <summary>
        /// Folder used by OK; the text box is read-only, so it changes only through the constructor
        /// default or the folder dialog.
        /// </summary>
        private string ExportPath { get { return tbExportPath.Text; } }

        /// <summary>Erstellt ein neues FrmGipsLaengsschnittExport.</summary>
        public FrmGipsLaengsschnittExport(GipsProject projekt)
        {
            _projekt = projekt;
            InitializeComponent();

            // Initialisieren des Exportpfades
            tbExportPath.Text = Path.Combine(_projekt.Daten.ModelDatabase.DatabaseDirectory, "Längsschnitte");

            // Subscribed after InitializeComponent, so listView1 and its two columns exist
            // whenever the handler runs.
            SizeChanged += FrmGipsLaengsschnittExport_SizeChanged;

            var laengssschnittDefinitionen = GetLaengsschnittdefinitionen();

            AddLaengsschnittDefinitionenToList(laengssschnittDefinitionen);

        }

        private void FrmGipsLaengsschnittExport_SizeChanged(object sender, EventArgs e)
        {
            // The second column takes what remains after the first column and a 10-pixel margin,
            // e.g. 500 - 150 - 10 = 340; Math.Max keeps it at least 1 when the list is narrower.
            int breite = listView1.Width - listView1.Columns[0].Width - 10;
            listView1.Columns[1].Width = Math.Max(1, breite);
        }

        private void FrmGipsLaengsschnittExport_Load(object sender, EventArgs e)
        {

        }

        private void AddLaengsschnittDefinitionenToList(List<GipsLaengsschnittDO> defs)
        {
            foreach (GipsLaengsschnittDO def in defs)
            {
                AddLaengsschnittDefToList(def);
            }
        }

        private void AddLaengsschnittDefToList(GipsLaengsschnittDO def)
        {
            if (def == null)
            {
                return;
            }

            string kantenpfadPresentation = PrettifyKantenPfad(def);

            // Tag holds the name that GetLaengsschnitteForExport passes to the export; since every
            // row starts checked, OK without changes exports all of them.
            var itm = new ListViewItem(new[] { def.Name, kantenpfadPresentation })
            {
                Checked = true,
                Tag = def.Name
            };
            listView1.Items.Add(itm);
        }

        private List<GipsLaengsschnittDO> GetLaengsschnittdefinitionen()
        {
            if (_projekt == null)
            {
                Log.Message("Es ist ein Fehler aufgetreten.");
                return null;
            }


            return _projekt.Daten.GetLinkedList<GipsLaengsschnittDO>().ToList();
        }

        private string PrettifyKantenPfad(GipsLaengsschnittDO def)
        {
            // A missing path or an empty edge list shows an empty cell.
            if (def.Pfad == null || !def.Pfad.Kantenliste.Any())
            {
                return "";
            }

            string pfad = "";

            // Short paths list every edge: for A, B, C the aggregate builds "A -> B -> C -> ", and
            // Substring drops the trailing four-character separator, giving "A -> B -> C".
            if (def.Pfad.Kantenliste.Count < 5)
            {
                pfad = def.Pfad.Kantenliste.Aggregate(pfad, (current, kante) => current + kante + " -> ");

                return pfad.Substring(0, pfad.Length - 4);
            }

            // Five or more edges keep the first two and the last two around an ellipsis, e.g. six
            // edges K1..K6 give "K1 -> K2 -> ... -> K5 -> K6".
            pfad = def.Pfad.Kantenliste.ElementAt(0) + " -> ";
            pfad = pfad + def.Pfad.Kantenliste.ElementAt(1) + " -> ";
            pfad = pfad + "... -> ";
            pfad = pfad + def.Pfad.Kantenliste.ElementAt(def.Pfad.Kantenliste.Count - 2) + " -> ";
            pfad = pfad + def.Pfad.Kantenliste.ElementAt(def.Pfad.Kantenliste.Count - 1);

            return pfad;
        }

        private IEnumerable<string> GetLaengsschnitteForExport()
        {
            // Lazy query over the current check marks; btnOK_Click materializes it with ToList at
            // the moment of export.
            return listView1.Items.Cast<ListViewItem>().Where(item => item.Checked).Select(item => item.Tag.ToString());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Pfad prüfen
            if (Directory.Exists(ExportPath) == false)
            {
                // A missing folder is created only after confirmation; Cancel returns and leaves
                // the dialog open, so another folder can be chosen.
                DialogResult dialogResult =
                    MessageBox.Show(string.Format(Properties.Resources.FrmGipsLaengsschnittExport_VerzeichnisWirdNeuErstellt, ExportPath), "",
                        MessageBoxButtons.OKCancel);

                if (dialogResult == DialogResult.Cancel) return;

                Directory.CreateDirectory(ExportPath);
            }

            // Disabled before the export starts; the form closes afterwards whether the export
            // returned true or false.
            btnOK.Enabled = false;
            MessageBox.Show(_projekt.ExportLaengsschnitte(GetLaengsschnitteForExport().ToList(), ExportPath) ? Properties.Resources.LsExportErfolgreich : Properties.Resources.LsExportFehler);
            Close();
        }

        private void btnChoosePath_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog
            {
                ShowNewFolderButton = true,
                Description = Properties.Resources.LaengsschnittAusgabeordnerWaehlen
            };

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                tbExportPath.Text = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Checks every row.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                item.Checked = true;
            }
        }

        /// <summary>
        /// Clears every check mark.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Inverts each row's check mark.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listView1.Items)
            {
                item.Checked = !item.Checked;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsLaengsschnittExport);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton makes Enter trigger btnOK_Click, and CancelButton together with btnCancel's
        /// DialogResult.Cancel lets Escape close the form without exporting.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FrmGipsLaengsschnittExport));
            btnOK = new Button();
            btnCancel = new Button();
            listView1 = new ListView();
            colLSName = new ColumnHeader();
            colLSPath = new ColumnHeader();
            btnChoosePath = new Button();
            btnHelp = new Button();
            tbExportPath = new TextBox();
            label1 = new Label();
            button1 = new Button();
            button2 = new Button();
            button3 = new Button();
            SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            resources.ApplyResources(listView1, "listView1");
            listView1.CheckBoxes = true;
            listView1.Columns.AddRange(new[] { colLSName, colLSPath });
            listView1.FullRowSelect = true;
            listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView1.HideSelection = false;
            listView1.MultiSelect = false;
            listView1.Name = "listView1";
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            // 
            // colLSName
            // 
            resources.ApplyResources(colLSName, "colLSName");
            // 
            // colLSPath
            // 
            resources.ApplyResources(colLSPath, "colLSPath");
            // 
            // btnChoosePath
            // 
            resources.ApplyResources(btnChoosePath, "btnChoosePath");
            btnChoosePath.Name = "btnChoosePath";
            btnChoosePath.UseVisualStyleBackColor = true;
            btnChoosePath.Click += btnChoosePath_Click;
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // tbExportPath
            // 
            resources.ApplyResources(tbExportPath, "tbExportPath");
            tbExportPath.Name = "tbExportPath";
            tbExportPath.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // button2
            // 
            resources.ApplyResources(button2, "button2");
            button2.Name = "button2";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // button3
            // 
            resources.ApplyResources(button3, "button3");
            button3.Name = "button3";
            button3.UseVisualStyleBackColor = true;
            button3.Click += button3_Click;
            // 
            // FrmGipsLaengsschnittExport
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(button3);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(label1);
            Controls.Add(tbExportPath);
            Controls.Add(btnHelp);
            Controls.Add(btnChoosePath);
            Controls.Add(listView1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmGipsLaengsschnittExport";
            Load += FrmGipsLaengsschnittExport_Load;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
