using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.Viewer
{
    partial class FrmMessdatenFormat
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evdania.Viewer.FrmMessdatenFormat));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cbMessdatenFormat = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnEntfernen = new System.Windows.Forms.Button();
            this.tbKommentar = new System.Windows.Forms.TextBox();
            this.btnNeu = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkbFTZzusammen = new System.Windows.Forms.CheckBox();
            this.btnSpalteHinzu = new System.Windows.Forms.Button();
            this.btnSpaltenEntfernen = new System.Windows.Forms.Button();
            this.btnSpalteHoch = new System.Windows.Forms.Button();
            this.btnSpalteRunter = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbFeldtrennzeichen = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbDezTrennzeichen = new System.Windows.Forms.ComboBox();
            this.lbDatumZeitGetr = new System.Windows.Forms.Label();
            this.checkbDatumZeitGetr = new System.Windows.Forms.CheckBox();
            this.lbZieltabelle = new System.Windows.Forms.Label();
            this.cbZieltabelle = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.cIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cSpaltenDisplayname = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cEinheit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cAusfallKenn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ucMessdatenImportPreview1 = new Evdania.Gui.Controls.UcMessdatenImportPreview();
            this.cbIgnorFirstRow = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.errorProviderFehler = new System.Windows.Forms.ErrorProvider(this.components);
            this.imageListFehler = new System.Windows.Forms.ImageList(this.components);
            this.errorProviderWarnung = new System.Windows.Forms.ErrorProvider(this.components);
            this.lbStatus = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFehler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderWarnung)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHelp.Location = new System.Drawing.Point(529, 600);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 8;
            this.btnHelp.Text = "&Hilfe";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAbort
            // 
            this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAbort.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAbort.Location = new System.Drawing.Point(448, 600);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 7;
            this.btnAbort.Text = "&Abbrechen";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(367, 600);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // cbMessdatenFormat
            // 
            this.cbMessdatenFormat.FormattingEnabled = true;
            this.cbMessdatenFormat.Location = new System.Drawing.Point(77, 13);
            this.cbMessdatenFormat.Name = "cbMessdatenFormat";
            this.cbMessdatenFormat.Size = new System.Drawing.Size(323, 21);
            this.cbMessdatenFormat.TabIndex = 1;
            this.cbMessdatenFormat.SelectedIndexChanged += new System.EventHandler(this.cbMessdatenFormat_SelectedIndexChanged);
            this.cbMessdatenFormat.Validated += new System.EventHandler(this.cbMessdatenFormat_Validated);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 43);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(60, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Kommentar";
            // 
            // btnEntfernen
            // 
            this.btnEntfernen.Location = new System.Drawing.Point(412, 11);
            this.btnEntfernen.Name = "btnEntfernen";
            this.btnEntfernen.Size = new System.Drawing.Size(75, 23);
            this.btnEntfernen.TabIndex = 2;
            this.btnEntfernen.Text = "Löschen";
            this.toolTip1.SetToolTip(this.btnEntfernen, "Formatbeschreibung löschen");
            this.btnEntfernen.UseVisualStyleBackColor = true;
            this.btnEntfernen.Click += new System.EventHandler(this.btnEntfernen_Click);
            // 
            // tbKommentar
            // 
            this.tbKommentar.Location = new System.Drawing.Point(77, 41);
            this.tbKommentar.Multiline = true;
            this.tbKommentar.Name = "tbKommentar";
            this.tbKommentar.Size = new System.Drawing.Size(323, 54);
            this.tbKommentar.TabIndex = 5;
            // 
            // btnNeu
            // 
            this.btnNeu.Location = new System.Drawing.Point(493, 11);
            this.btnNeu.Name = "btnNeu";
            this.btnNeu.Size = new System.Drawing.Size(75, 23);
            this.btnNeu.TabIndex = 3;
            this.btnNeu.Text = "Neu";
            this.toolTip1.SetToolTip(this.btnNeu, "Neue CSV-Formatbeschreibung");
            this.btnNeu.UseVisualStyleBackColor = true;
            this.btnNeu.Click += new System.EventHandler(this.btnNeu_Click);
            // 
            // checkbFTZzusammen
            // 
            this.checkbFTZzusammen.AutoSize = true;
            this.checkbFTZzusammen.Location = new System.Drawing.Point(219, 5);
            this.checkbFTZzusammen.Name = "checkbFTZzusammen";
            this.checkbFTZzusammen.Size = new System.Drawing.Size(211, 17);
            this.checkbFTZzusammen.TabIndex = 2;
            this.checkbFTZzusammen.Text = "Aufeinander folgende zusammenfassen";
            this.toolTip1.SetToolTip(this.checkbFTZzusammen, "aufeinander folgende wie eines behandeln");
            this.checkbFTZzusammen.UseVisualStyleBackColor = true;
            // 
            // btnSpalteHinzu
            // 
            this.btnSpalteHinzu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpalteHinzu.Image = ((System.Drawing.Image)(resources.GetObject("btnSpalteHinzu.Image")));
            this.btnSpalteHinzu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSpalteHinzu.Location = new System.Drawing.Point(498, 113);
            this.btnSpalteHinzu.Name = "btnSpalteHinzu";
            this.btnSpalteHinzu.Size = new System.Drawing.Size(40, 23);
            this.btnSpalteHinzu.TabIndex = 12;
            this.toolTip1.SetToolTip(this.btnSpalteHinzu, "Spalte anfügen");
            this.btnSpalteHinzu.UseVisualStyleBackColor = true;
            this.btnSpalteHinzu.Click += new System.EventHandler(this.btnSpalteHinzu_Click);
            // 
            // btnSpaltenEntfernen
            // 
            this.btnSpaltenEntfernen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpaltenEntfernen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSpaltenEntfernen.BackgroundImage")));
            this.btnSpaltenEntfernen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSpaltenEntfernen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSpaltenEntfernen.Location = new System.Drawing.Point(498, 142);
            this.btnSpaltenEntfernen.Name = "btnSpaltenEntfernen";
            this.btnSpaltenEntfernen.Size = new System.Drawing.Size(40, 23);
            this.btnSpaltenEntfernen.TabIndex = 13;
            this.toolTip1.SetToolTip(this.btnSpaltenEntfernen, "Selektierte Spalte entfernen");
            this.btnSpaltenEntfernen.UseVisualStyleBackColor = true;
            this.btnSpaltenEntfernen.Click += new System.EventHandler(this.btnSpaltenEntfernen_Click);
            // 
            // btnSpalteHoch
            // 
            this.btnSpalteHoch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpalteHoch.Font = new System.Drawing.Font("Showcard Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSpalteHoch.Location = new System.Drawing.Point(498, 172);
            this.btnSpalteHoch.Name = "btnSpalteHoch";
            this.btnSpalteHoch.Size = new System.Drawing.Size(40, 23);
            this.btnSpalteHoch.TabIndex = 14;
            this.btnSpalteHoch.Text = "/\\";
            this.toolTip1.SetToolTip(this.btnSpalteHoch, "Selektierte Spalte nach oben verschieben");
            this.btnSpalteHoch.UseVisualStyleBackColor = true;
            this.btnSpalteHoch.Click += new System.EventHandler(this.btnSpalteHoch_Click);
            // 
            // btnSpalteRunter
            // 
            this.btnSpalteRunter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSpalteRunter.Font = new System.Drawing.Font("Showcard Gothic", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSpalteRunter.Location = new System.Drawing.Point(498, 201);
            this.btnSpalteRunter.Name = "btnSpalteRunter";
            this.btnSpalteRunter.Size = new System.Drawing.Size(40, 23);
            this.btnSpalteRunter.TabIndex = 15;
            this.btnSpalteRunter.Text = "\\/";
            this.toolTip1.SetToolTip(this.btnSpalteRunter, "Selektierte Spalte nach unten verschieben");
            this.btnSpalteRunter.UseVisualStyleBackColor = true;
            this.btnSpalteRunter.Click += new System.EventHandler(this.btnSpalteRunter_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 9);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Feldtrennzeichen:";
            // 
            // cbFeldtrennzeichen
            // 
            this.cbFeldtrennzeichen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFeldtrennzeichen.FormattingEnabled = true;
            this.cbFeldtrennzeichen.Location = new System.Drawing.Point(126, 3);
            this.cbFeldtrennzeichen.Name = "cbFeldtrennzeichen";
            this.cbFeldtrennzeichen.Size = new System.Drawing.Size(74, 21);
            this.cbFeldtrennzeichen.TabIndex = 1;
            this.cbFeldtrennzeichen.Validated += new System.EventHandler(this.cbFeldtrennzeichen_Validated);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(3, 33);
            this.label3.Margin = new System.Windows.Forms.Padding(3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Dezimaltrennzeichen:";
            // 
            // cbDezTrennzeichen
            // 
            this.cbDezTrennzeichen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDezTrennzeichen.FormattingEnabled = true;
            this.cbDezTrennzeichen.Location = new System.Drawing.Point(126, 30);
            this.cbDezTrennzeichen.Name = "cbDezTrennzeichen";
            this.cbDezTrennzeichen.Size = new System.Drawing.Size(74, 21);
            this.cbDezTrennzeichen.TabIndex = 4;
            this.cbDezTrennzeichen.Validated += new System.EventHandler(this.cbDezTrennzeichen_Validated);
            // 
            // lbDatumZeitGetr
            // 
            this.lbDatumZeitGetr.AutoSize = true;
            this.lbDatumZeitGetr.ForeColor = System.Drawing.Color.Black;
            this.lbDatumZeitGetr.Location = new System.Drawing.Point(3, 59);
            this.lbDatumZeitGetr.Margin = new System.Windows.Forms.Padding(3);
            this.lbDatumZeitGetr.Name = "lbDatumZeitGetr";
            this.lbDatumZeitGetr.Size = new System.Drawing.Size(112, 13);
            this.lbDatumZeitGetr.TabIndex = 5;
            this.lbDatumZeitGetr.Text = "Datum / Zeit getrennt:";
            this.lbDatumZeitGetr.Visible = false;
            // 
            // checkbDatumZeitGetr
            // 
            this.checkbDatumZeitGetr.AutoSize = true;
            this.checkbDatumZeitGetr.Location = new System.Drawing.Point(132, 59);
            this.checkbDatumZeitGetr.Name = "checkbDatumZeitGetr";
            this.checkbDatumZeitGetr.Size = new System.Drawing.Size(15, 14);
            this.checkbDatumZeitGetr.TabIndex = 6;
            this.checkbDatumZeitGetr.UseVisualStyleBackColor = true;
            this.checkbDatumZeitGetr.Visible = false;
            // 
            // lbZieltabelle
            // 
            this.lbZieltabelle.AutoSize = true;
            this.lbZieltabelle.Location = new System.Drawing.Point(3, 82);
            this.lbZieltabelle.Name = "lbZieltabelle";
            this.lbZieltabelle.Size = new System.Drawing.Size(58, 13);
            this.lbZieltabelle.TabIndex = 7;
            this.lbZieltabelle.Text = "Zieltabelle:";
            // 
            // cbZieltabelle
            // 
            this.cbZieltabelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbZieltabelle.FormattingEnabled = true;
            this.cbZieltabelle.Location = new System.Drawing.Point(126, 79);
            this.cbZieltabelle.Name = "cbZieltabelle";
            this.cbZieltabelle.Size = new System.Drawing.Size(178, 21);
            this.cbZieltabelle.TabIndex = 8;
            this.cbZieltabelle.Validated += new System.EventHandler(this.cbZieltabelle_Validated);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnSpalteRunter);
            this.panel1.Controls.Add(this.btnSpalteHoch);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.btnSpalteHinzu);
            this.panel1.Controls.Add(this.btnSpaltenEntfernen);
            this.panel1.Controls.Add(this.ucMessdatenImportPreview1);
            this.panel1.Controls.Add(this.cbIgnorFirstRow);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.cbZieltabelle);
            this.panel1.Controls.Add(this.lbZieltabelle);
            this.panel1.Controls.Add(this.checkbFTZzusammen);
            this.panel1.Controls.Add(this.checkbDatumZeitGetr);
            this.panel1.Controls.Add(this.lbDatumZeitGetr);
            this.panel1.Controls.Add(this.cbDezTrennzeichen);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.cbFeldtrennzeichen);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(3, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(601, 493);
            this.panel1.TabIndex = 6;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cIndex,
            this.cSpaltenDisplayname,
            this.cEinheit,
            this.cAusfallKenn});
            this.dataGridView1.Location = new System.Drawing.Point(126, 106);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(357, 124);
            this.dataGridView1.TabIndex = 11;
            this.dataGridView1.Validated += new System.EventHandler(this.dataGridView1_Validated);
            this.dataGridView1.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValidated);
            this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // cIndex
            // 
            this.cIndex.HeaderText = "Index";
            this.cIndex.Name = "cIndex";
            this.cIndex.Visible = false;
            this.cIndex.Width = 39;
            // 
            // cSpaltenDisplayname
            // 
            this.cSpaltenDisplayname.DisplayStyleForCurrentCellOnly = true;
            this.cSpaltenDisplayname.HeaderText = "Spalte";
            this.cSpaltenDisplayname.MinimumWidth = 15;
            this.cSpaltenDisplayname.Name = "cSpaltenDisplayname";
            this.cSpaltenDisplayname.Width = 43;
            // 
            // cEinheit
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.cEinheit.DefaultCellStyle = dataGridViewCellStyle1;
            this.cEinheit.HeaderText = "Einheit";
            this.cEinheit.Name = "cEinheit";
            this.cEinheit.ReadOnly = true;
            this.cEinheit.Width = 64;
            // 
            // cAusfallKenn
            // 
            this.cAusfallKenn.HeaderText = "Ausfallkennung";
            this.cAusfallKenn.Name = "cAusfallKenn";
            this.cAusfallKenn.Width = 105;
            // 
            // ucMessdatenImportPreview1
            // 
            this.ucMessdatenImportPreview1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucMessdatenImportPreview1.Location = new System.Drawing.Point(3, 279);
            this.ucMessdatenImportPreview1.Name = "ucMessdatenImportPreview1";
            this.ucMessdatenImportPreview1.Size = new System.Drawing.Size(593, 209);
            this.ucMessdatenImportPreview1.TabIndex = 1;
            // 
            // cbIgnorFirstRow
            // 
            this.cbIgnorFirstRow.AutoSize = true;
            this.cbIgnorFirstRow.Location = new System.Drawing.Point(132, 244);
            this.cbIgnorFirstRow.Name = "cbIgnorFirstRow";
            this.cbIgnorFirstRow.Size = new System.Drawing.Size(15, 14);
            this.cbIgnorFirstRow.TabIndex = 17;
            this.cbIgnorFirstRow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.cbIgnorFirstRow.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoEllipsis = true;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 244);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(124, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Erste Zeile überspringen:";
            // 
            // label12
            // 
            this.label12.AutoEllipsis = true;
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 109);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(46, 13);
            this.label12.TabIndex = 9;
            this.label12.Text = "Spalten:";
            // 
            // errorProviderFehler
            // 
            this.errorProviderFehler.ContainerControl = this;
            // 
            // imageListFehler
            // 
            this.imageListFehler.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFehler.ImageStream")));
            this.imageListFehler.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFehler.Images.SetKeyName(0, "ErrorProviderWarning.ico");
            this.imageListFehler.Images.SetKeyName(1, "ErrorProviderError.ico");
            // 
            // errorProviderWarnung
            // 
            this.errorProviderWarnung.ContainerControl = this;
            this.errorProviderWarnung.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProviderWarnung.Icon")));
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(3, 602);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(0, 13);
            this.lbStatus.TabIndex = 10;
            // 
            // FrmMessdatenFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 635);
            this.Controls.Add(this.lbStatus);
            this.Controls.Add(this.btnNeu);
            this.Controls.Add(this.tbKommentar);
            this.Controls.Add(this.btnEntfernen);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cbMessdatenFormat);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(632, 673);
            this.Name = "FrmMessdatenFormat";
            this.Text = "Formatbeschreibung von Messdaten";
            this.Load += new System.EventHandler(this.FrmMessdatenFormat_Load);
            this.ResizeBegin += new System.EventHandler(this.FrmMessdatenFormat_ResizeBegin);
            this.Resize += new System.EventHandler(this.FrmMessdatenFormat_Resize);
            this.ResizeEnd += new System.EventHandler(this.FrmMessdatenFormat_ResizeEnd);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFehler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderWarnung)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbMessdatenFormat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnEntfernen;
        private System.Windows.Forms.TextBox tbKommentar;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnNeu;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbFeldtrennzeichen;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbDezTrennzeichen;
        private System.Windows.Forms.Label lbDatumZeitGetr;
        private System.Windows.Forms.CheckBox checkbDatumZeitGetr;
        private System.Windows.Forms.CheckBox checkbFTZzusammen;
        private System.Windows.Forms.Label lbZieltabelle;
        private System.Windows.Forms.ComboBox cbZieltabelle;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox cbIgnorFirstRow;
        private System.Windows.Forms.Label label4;
        private Gui.Controls.UcMessdatenImportPreview ucMessdatenImportPreview1;
        private System.Windows.Forms.Button btnSpalteHinzu;
        private System.Windows.Forms.Button btnSpaltenEntfernen;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnSpalteRunter;
        private System.Windows.Forms.Button btnSpalteHoch;
        private DataGridViewTextBoxColumn cIndex;
        private DataGridViewComboBoxColumn cSpaltenDisplayname;
        private DataGridViewTextBoxColumn cEinheit;
        private DataGridViewTextBoxColumn cAusfallKenn;
        private ErrorProvider errorProviderFehler;
        private ImageList imageListFehler;
        private ErrorProvider errorProviderWarnung;
        private Label lbStatus;
    }
}
