/*
 * Lets the user tick return periods from a fixed list and pick an existing folder for their
 * export. The constructor keeps the database base path, builds the controls and then fills the
 * list. The folder button writes the chosen path into a read-only text box. The export button
 * closes the dialog with OK only when the input is usable, and the caller then reads
 * `ExportDirectoryPath` and `WiederkehrzeitenExportieren`.
 */
using Ookii.Dialogs.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    public class FrmExportWiederkehrzeit : Form
    {
        #region Verwaltung der Wertelisten

        /// <summary>
        /// Wertelisten für die Listenfelder. Statische Listen werden einmalig ins Forms Designer Code geschrieben.
        /// Dynamische Listen werden nachträglich gefüllt um etwaige Änderungen berücksichtigen zu können.
        /// </summary>
        private class ListBoxItem
        {
            public string DisplayName { get; }
            public int Value { get; }

            internal ListBoxItem(string displayName, int value)
            {
                DisplayName = displayName;
                Value = value;
            }

            /// <summary>
            /// `CheckedListBox` shows each item's `ToString()`, so this override makes the list
            /// show `DisplayName`.
            /// </summary>
            public override string ToString() => DisplayName;
        }

        #endregion Verwaltung der Wertelisten

        private string _dbBasePath;
        public string ExportDirectoryPath => tbFilePath.Text;
        /// <summary>
        /// Casts the checked items back to `ListBoxItem` and builds a list of their values in list
        /// order. For example, ticking "5 a" and "100 a" gives [100, 5].
        /// </summary>
        public IEnumerable<int> WiederkehrzeitenExportieren =>
            lbWiederkehrzeiten.CheckedItems.Cast<ListBoxItem>().Select(lbi => lbi.Value).ToList();
        // ReSharper disable once IdentifierTypo
        private readonly int[] _wiederkehrzeitenNachKostra = new[] { 1, 2, 3, 5, 10, 20, 30, 50, 100 };

        public FrmExportWiederkehrzeit(string dbBasePath)
        {
            _dbBasePath = dbBasePath;
            // Must run before `FillListWiederkehrzeiten`, because it creates the list box that
            // method fills.
            InitializeComponent();
            FillListWiederkehrzeiten();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FillListWiederkehrzeiten()
        {
            // Adds the periods largest first, each labelled with its number and " a". The list
            // therefore runs from "100 a" down to "1 a".
            foreach (var wkz in _wiederkehrzeitenNachKostra.OrderByDescending(wkz => wkz))
            {
                lbWiederkehrzeiten.Items.Add(new ListBoxItem($"{wkz} a", wkz));
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // An empty selection or a folder that does not exist gives `Cancel`, the same result
            // as the cancel button.
            if (lbWiederkehrzeiten.CheckedItems.Count > 0 && Directory.Exists(ExportDirectoryPath))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
        }

        private void btnPickFilePath_Click(object sender, EventArgs e)
        {
            VistaFolderBrowserDialog fileDialog = new VistaFolderBrowserDialog();
            fileDialog.ShowNewFolderButton = true;
            // Starts the folder browser at the database base path passed to the constructor.
            fileDialog.SelectedPath = _dbBasePath;
            var fileDialogResult = fileDialog.ShowDialog();
            // `ShowDialog` returns `bool?`, so both `false` and `null` leave the current path
            // unchanged.
            if (fileDialogResult != true)
                return;

            // The text box is read-only, so this handler is the only way a path gets into it.
            tbFilePath.Text = string.Empty;
            tbFilePath.AppendText(fileDialog.SelectedPath);
        }

        private void btnAlle_Click(object sender, EventArgs e)
        {
            // Ticks every entry. `btnKein_Click` below clears them all the same way.
            for (var idx = 0; idx < lbWiederkehrzeiten.Items.Count; idx++)
                lbWiederkehrzeiten.SetItemChecked(idx, true);
        }

        private void btnKein_Click(object sender, EventArgs e)
        {
            for (var idx = 0; idx < lbWiederkehrzeiten.Items.Count; idx++)
                lbWiederkehrzeiten.SetItemChecked(idx, false);
        }

        #region Vom Windows Form-Designer generierter Code

        private IContainer components;
        private Button btnExport;
        private Button btnCancel;
        private Button btnHelp;
        private CheckedListBox lbWiederkehrzeiten;
        private Label label1;
        private Button btnPickFilePath;
        private TextBox tbFilePath;
        private Label label2;
        private Button btnAlle;
        private Button btnKein;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmExportWiederkehrzeit));
            this.btnExport = new Button();
            this.btnCancel = new Button();
            this.btnHelp = new Button();
            this.lbWiederkehrzeiten = new CheckedListBox();
            this.label1 = new Label();
            this.btnPickFilePath = new Button();
            this.tbFilePath = new TextBox();
            this.label2 = new Label();
            this.btnAlle = new Button();
            this.btnKein = new Button();
            this.SuspendLayout();
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // lbWiederkehrzeiten
            // 
            this.lbWiederkehrzeiten.FormattingEnabled = true;
            resources.ApplyResources(this.lbWiederkehrzeiten, "lbWiederkehrzeiten");
            this.lbWiederkehrzeiten.Name = "lbWiederkehrzeiten";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnPickFilePath
            // 
            resources.ApplyResources(this.btnPickFilePath, "btnPickFilePath");
            this.btnPickFilePath.Name = "btnPickFilePath";
            this.btnPickFilePath.UseVisualStyleBackColor = true;
            this.btnPickFilePath.Click += new EventHandler(this.btnPickFilePath_Click);
            // 
            // tbFilePath
            // 
            resources.ApplyResources(this.tbFilePath, "tbFilePath");
            this.tbFilePath.Name = "tbFilePath";
            this.tbFilePath.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnAlle
            // 
            resources.ApplyResources(this.btnAlle, "btnAlle");
            this.btnAlle.Name = "btnAlle";
            this.btnAlle.UseVisualStyleBackColor = true;
            this.btnAlle.Click += new EventHandler(this.btnAlle_Click);
            // 
            // btnKein
            // 
            resources.ApplyResources(this.btnKein, "btnKein");
            this.btnKein.Name = "btnKein";
            this.btnKein.UseVisualStyleBackColor = true;
            this.btnKein.Click += new EventHandler(this.btnKein_Click);
            // 
            // FrmExportWiederkehrzeit
            // 
            this.AcceptButton = this.btnExport;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnKein);
            this.Controls.Add(this.btnAlle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbFilePath);
            this.Controls.Add(this.btnPickFilePath);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbWiederkehrzeiten);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExport);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExportWiederkehrzeit";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
