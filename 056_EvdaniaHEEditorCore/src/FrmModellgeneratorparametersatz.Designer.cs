using System;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core;

public partial class FrmModellgeneratorparametersatz
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            this.ucNameKommentar1 = new Evdania.HE_Editor.Core.UCNameKommentar();
            this.ucHoehendatenVerzeichnis = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucNameModell = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbflussbildung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStandardBodenklasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2DObjekte = new System.Windows.Forms.TabPage();
            this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRandbedingungen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKontrollquerschnitte = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDetailgebiete = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMassnahmen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStrassenablaeufe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBruchkanten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGebaeude = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabPageVorbearbeitung = new System.Windows.Forms.TabPage();
            this.ucAufloesung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAbstandInterpolierteStuezpunkte = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFangdistanzKnotenKante = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFangdistanzKnotenKnoten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeneralisierungslaengeBruchkanten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGeneralisierungslaenge = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabPageTriangulierung = new System.Windows.Forms.TabPage();
            this.ucGewuenschteZellgroesse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.tabPageHoehenmodell = new System.Windows.Forms.TabPage();
            this.ucGlaettungsmassSenken = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucToleranzfaktorHoehnanomalien = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucUngenauigkeitBruchkanten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.evdaniaUserControl2 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGlaettungslaenge = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnCreateModel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage2DObjekte.SuspendLayout();
            this.tabPageVorbearbeitung.SuspendLayout();
            this.tabPageTriangulierung.SuspendLayout();
            this.tabPageHoehenmodell.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            this.ucNameKommentar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ucNameKommentar1.Location = new System.Drawing.Point(12, 28);
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            this.ucNameKommentar1.Size = new System.Drawing.Size(544, 108);
            this.ucNameKommentar1.TabIndex = 40;
            // 
            // ucHoehendatenVerzeichnis
            // 
            this.ucHoehendatenVerzeichnis.ControlPosition = 200;
            this.ucHoehendatenVerzeichnis.DataMember = "HoehendatenVerzeichnis";
            this.ucHoehendatenVerzeichnis.DisplayName = "Verzeichnis mit Höhendaten";
            this.ucHoehendatenVerzeichnis.DisplayNameLabel = "Verzeichnis mit Höhendaten";
            this.ucHoehendatenVerzeichnis.FillComboWithChild = false;
            this.ucHoehendatenVerzeichnis.GesamteBreite = false;
            this.ucHoehendatenVerzeichnis.IndexDataControl = 1;
            this.ucHoehendatenVerzeichnis.IstDateinameExport = false;
            this.ucHoehendatenVerzeichnis.IstDateinameImport = false;
            this.ucHoehendatenVerzeichnis.IstVerzeichnis = true;
            this.ucHoehendatenVerzeichnis.Isy_DisplayMember = "WertBedeutung";
            this.ucHoehendatenVerzeichnis.Isy_Nullable = true;
            this.ucHoehendatenVerzeichnis.Isy_TypeName = null;
            this.ucHoehendatenVerzeichnis.Isy_ValueMember = null;
            this.ucHoehendatenVerzeichnis.KeineEinheit = true;
            this.ucHoehendatenVerzeichnis.Location = new System.Drawing.Point(13, 143);
            this.ucHoehendatenVerzeichnis.Margin = new System.Windows.Forms.Padding(4);
            this.ucHoehendatenVerzeichnis.Multiline = false;
            this.ucHoehendatenVerzeichnis.Name = "ucHoehendatenVerzeichnis";
            this.ucHoehendatenVerzeichnis.RefCombo_EntityInListCondition = null;
            this.ucHoehendatenVerzeichnis.ReferenzAlsCombobox = false;
            this.ucHoehendatenVerzeichnis.ReferenzAlsComboboxNullable = false;
            this.ucHoehendatenVerzeichnis.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucHoehendatenVerzeichnis.Size = new System.Drawing.Size(624, 22);
            this.ucHoehendatenVerzeichnis.StringAlsCombobox = false;
            this.ucHoehendatenVerzeichnis.TabIndex = 41;
            this.ucHoehendatenVerzeichnis.UseCompatibleTextRendering = false;
            // 
            // ucNameModell
            // 
            this.ucNameModell.ControlPosition = 200;
            this.ucNameModell.DataMember = "NameModellVerzeichnis";
            this.ucNameModell.DisplayName = "Name des zu erstellenden Modells";
            this.ucNameModell.DisplayNameLabel = "Name des zu erstellenden Modells";
            this.ucNameModell.FillComboWithChild = false;
            this.ucNameModell.GesamteBreite = false;
            this.ucNameModell.IndexDataControl = 1;
            this.ucNameModell.IstDateinameExport = false;
            this.ucNameModell.IstDateinameImport = false;
            this.ucNameModell.IstVerzeichnis = false;
            this.ucNameModell.Isy_DisplayMember = "";
            this.ucNameModell.Isy_Nullable = true;
            this.ucNameModell.Isy_TypeName = null;
            this.ucNameModell.Isy_ValueMember = null;
            this.ucNameModell.KeineEinheit = false;
            this.ucNameModell.Location = new System.Drawing.Point(13, 172);
            this.ucNameModell.Multiline = false;
            this.ucNameModell.Name = "ucNameModell";
            this.ucNameModell.RefCombo_EntityInListCondition = null;
            this.ucNameModell.ReferenzAlsCombobox = false;
            this.ucNameModell.ReferenzAlsComboboxNullable = false;
            this.ucNameModell.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucNameModell.Size = new System.Drawing.Size(624, 22);
            this.ucNameModell.StringAlsCombobox = false;
            this.ucNameModell.TabIndex = 42;
            this.ucNameModell.UseCompatibleTextRendering = false;
            // 
            // ucAbflussbildung
            // 
            this.ucAbflussbildung.ControlPosition = 200;
            this.ucAbflussbildung.DataMember = "Abflussbildung_2D";
            this.ucAbflussbildung.DisplayName = "2D-Abflussbildung berücksichtigen";
            this.ucAbflussbildung.DisplayNameLabel = "2D-Abflussbildung berücksichtigen";
            this.ucAbflussbildung.FillComboWithChild = false;
            this.ucAbflussbildung.GesamteBreite = false;
            this.ucAbflussbildung.IndexDataControl = 1;
            this.ucAbflussbildung.IstDateinameExport = false;
            this.ucAbflussbildung.IstDateinameImport = false;
            this.ucAbflussbildung.IstVerzeichnis = false;
            this.ucAbflussbildung.Isy_DisplayMember = "WertBedeutung";
            this.ucAbflussbildung.Isy_Nullable = true;
            this.ucAbflussbildung.Isy_TypeName = null;
            this.ucAbflussbildung.Isy_ValueMember = null;
            this.ucAbflussbildung.KeineEinheit = false;
            this.ucAbflussbildung.Location = new System.Drawing.Point(13, 201);
            this.ucAbflussbildung.Margin = new System.Windows.Forms.Padding(4);
            this.ucAbflussbildung.Multiline = false;
            this.ucAbflussbildung.Name = "ucAbflussbildung";
            this.ucAbflussbildung.RefCombo_EntityInListCondition = null;
            this.ucAbflussbildung.ReferenzAlsCombobox = false;
            this.ucAbflussbildung.ReferenzAlsComboboxNullable = false;
            this.ucAbflussbildung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbflussbildung.Size = new System.Drawing.Size(371, 22);
            this.ucAbflussbildung.StringAlsCombobox = false;
            this.ucAbflussbildung.TabIndex = 43;
            this.ucAbflussbildung.UseCompatibleTextRendering = false;
            // 
            // ucStandardBodenklasse
            // 
            this.ucStandardBodenklasse.ControlPosition = 200;
            this.ucStandardBodenklasse.DataClass = "Bodenklasse2DDO";
            this.ucStandardBodenklasse.DataMember = "StandardBodenklasse2D";
            this.ucStandardBodenklasse.DisplayName = "Standard 2D-Bodenklasse";
            this.ucStandardBodenklasse.DisplayNameLabel = "Standard 2D-Bodenklasse";
            this.ucStandardBodenklasse.FillComboWithChild = true;
            this.ucStandardBodenklasse.GesamteBreite = false;
            this.ucStandardBodenklasse.IndexDataControl = 1;
            this.ucStandardBodenklasse.IstDateinameExport = false;
            this.ucStandardBodenklasse.IstDateinameImport = false;
            this.ucStandardBodenklasse.IstVerzeichnis = false;
            this.ucStandardBodenklasse.Isy_DisplayMember = "WertBedeutung";
            this.ucStandardBodenklasse.Isy_Nullable = true;
            this.ucStandardBodenklasse.Isy_TypeName = null;
            this.ucStandardBodenklasse.Isy_ValueMember = null;
            this.ucStandardBodenklasse.KeineEinheit = false;
            this.ucStandardBodenklasse.Location = new System.Drawing.Point(12, 230);
            this.ucStandardBodenklasse.Multiline = false;
            this.ucStandardBodenklasse.Name = "ucStandardBodenklasse";
            this.ucStandardBodenklasse.RefCombo_EntityInListCondition = null;
            this.ucStandardBodenklasse.ReferenzAlsCombobox = true;
            this.ucStandardBodenklasse.ReferenzAlsComboboxNullable = false;
            this.ucStandardBodenklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStandardBodenklasse.Size = new System.Drawing.Size(470, 22);
            this.ucStandardBodenklasse.StringAlsCombobox = false;
            this.ucStandardBodenklasse.TabIndex = 44;
            this.ucStandardBodenklasse.UseCompatibleTextRendering = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2DObjekte);
            this.tabControl1.Controls.Add(this.tabPageVorbearbeitung);
            this.tabControl1.Controls.Add(this.tabPageTriangulierung);
            this.tabControl1.Controls.Add(this.tabPageHoehenmodell);
            this.tabControl1.Location = new System.Drawing.Point(12, 259);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(776, 258);
            this.tabControl1.TabIndex = 45;
            // 
            // tabPage2DObjekte
            // 
            this.tabPage2DObjekte.Controls.Add(this.evdaniaUserControl1);
            this.tabPage2DObjekte.Controls.Add(this.ucRandbedingungen);
            this.tabPage2DObjekte.Controls.Add(this.ucKontrollquerschnitte);
            this.tabPage2DObjekte.Controls.Add(this.ucDetailgebiete);
            this.tabPage2DObjekte.Controls.Add(this.ucMassnahmen);
            this.tabPage2DObjekte.Controls.Add(this.ucStrassenablaeufe);
            this.tabPage2DObjekte.Controls.Add(this.ucBruchkanten);
            this.tabPage2DObjekte.Controls.Add(this.ucGebaeude);
            this.tabPage2DObjekte.Location = new System.Drawing.Point(4, 22);
            this.tabPage2DObjekte.Name = "tabPage2DObjekte";
            this.tabPage2DObjekte.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2DObjekte.Size = new System.Drawing.Size(768, 232);
            this.tabPage2DObjekte.TabIndex = 0;
            this.tabPage2DObjekte.Text = "2D-Objekte";
            this.tabPage2DObjekte.UseVisualStyleBackColor = true;
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.ControlPosition = 240;
            this.evdaniaUserControl1.DataMember = "GebaeudeAlsErhoehung";
            this.evdaniaUserControl1.DisplayName = "Abflusshindernisse als Geländeerhöhung";
            this.evdaniaUserControl1.DisplayNameLabel = "Abflusshindernisse als Geländeerhöhung";
            this.evdaniaUserControl1.FillComboWithChild = true;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 1;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.IstVerzeichnis = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = false;
            this.evdaniaUserControl1.Location = new System.Drawing.Point(330, 6);
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl1.Size = new System.Drawing.Size(392, 22);
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.TabIndex = 53;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // ucRandbedingungen
            // 
            this.ucRandbedingungen.ControlPosition = 130;
            this.ucRandbedingungen.DataMember = "Randbedingungen";
            this.ucRandbedingungen.DisplayName = null;
            this.ucRandbedingungen.DisplayNameLabel = "Randbedingungen";
            this.ucRandbedingungen.FillComboWithChild = true;
            this.ucRandbedingungen.GesamteBreite = false;
            this.ucRandbedingungen.IndexDataControl = 1;
            this.ucRandbedingungen.IstDateinameExport = false;
            this.ucRandbedingungen.IstDateinameImport = false;
            this.ucRandbedingungen.IstVerzeichnis = false;
            this.ucRandbedingungen.Isy_DisplayMember = "WertBedeutung";
            this.ucRandbedingungen.Isy_Nullable = true;
            this.ucRandbedingungen.Isy_TypeName = null;
            this.ucRandbedingungen.Isy_ValueMember = null;
            this.ucRandbedingungen.KeineEinheit = false;
            this.ucRandbedingungen.Location = new System.Drawing.Point(6, 174);
            this.ucRandbedingungen.Multiline = false;
            this.ucRandbedingungen.Name = "ucRandbedingungen";
            this.ucRandbedingungen.RefCombo_EntityInListCondition = null;
            this.ucRandbedingungen.ReferenzAlsCombobox = false;
            this.ucRandbedingungen.ReferenzAlsComboboxNullable = false;
            this.ucRandbedingungen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRandbedingungen.Size = new System.Drawing.Size(293, 22);
            this.ucRandbedingungen.StringAlsCombobox = false;
            this.ucRandbedingungen.TabIndex = 52;
            this.ucRandbedingungen.UseCompatibleTextRendering = false;
            // 
            // ucKontrollquerschnitte
            // 
            this.ucKontrollquerschnitte.ControlPosition = 130;
            this.ucKontrollquerschnitte.DataMember = "Kontrollquerschnitte";
            this.ucKontrollquerschnitte.DisplayName = null;
            this.ucKontrollquerschnitte.DisplayNameLabel = "Kontrollquerschnitte";
            this.ucKontrollquerschnitte.FillComboWithChild = true;
            this.ucKontrollquerschnitte.GesamteBreite = false;
            this.ucKontrollquerschnitte.IndexDataControl = 1;
            this.ucKontrollquerschnitte.IstDateinameExport = false;
            this.ucKontrollquerschnitte.IstDateinameImport = false;
            this.ucKontrollquerschnitte.IstVerzeichnis = false;
            this.ucKontrollquerschnitte.Isy_DisplayMember = "WertBedeutung";
            this.ucKontrollquerschnitte.Isy_Nullable = true;
            this.ucKontrollquerschnitte.Isy_TypeName = null;
            this.ucKontrollquerschnitte.Isy_ValueMember = null;
            this.ucKontrollquerschnitte.KeineEinheit = false;
            this.ucKontrollquerschnitte.Location = new System.Drawing.Point(6, 146);
            this.ucKontrollquerschnitte.Multiline = false;
            this.ucKontrollquerschnitte.Name = "ucKontrollquerschnitte";
            this.ucKontrollquerschnitte.RefCombo_EntityInListCondition = null;
            this.ucKontrollquerschnitte.ReferenzAlsCombobox = false;
            this.ucKontrollquerschnitte.ReferenzAlsComboboxNullable = false;
            this.ucKontrollquerschnitte.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKontrollquerschnitte.Size = new System.Drawing.Size(293, 22);
            this.ucKontrollquerschnitte.StringAlsCombobox = false;
            this.ucKontrollquerschnitte.TabIndex = 51;
            this.ucKontrollquerschnitte.UseCompatibleTextRendering = false;
            // 
            // ucDetailgebiete
            // 
            this.ucDetailgebiete.ControlPosition = 130;
            this.ucDetailgebiete.DataMember = "Detailgebiete";
            this.ucDetailgebiete.DisplayName = null;
            this.ucDetailgebiete.DisplayNameLabel = "Detailgebiete";
            this.ucDetailgebiete.FillComboWithChild = true;
            this.ucDetailgebiete.GesamteBreite = false;
            this.ucDetailgebiete.IndexDataControl = 1;
            this.ucDetailgebiete.IstDateinameExport = false;
            this.ucDetailgebiete.IstDateinameImport = false;
            this.ucDetailgebiete.IstVerzeichnis = false;
            this.ucDetailgebiete.Isy_DisplayMember = "WertBedeutung";
            this.ucDetailgebiete.Isy_Nullable = true;
            this.ucDetailgebiete.Isy_TypeName = null;
            this.ucDetailgebiete.Isy_ValueMember = null;
            this.ucDetailgebiete.KeineEinheit = false;
            this.ucDetailgebiete.Location = new System.Drawing.Point(6, 118);
            this.ucDetailgebiete.Multiline = false;
            this.ucDetailgebiete.Name = "ucDetailgebiete";
            this.ucDetailgebiete.RefCombo_EntityInListCondition = null;
            this.ucDetailgebiete.ReferenzAlsCombobox = false;
            this.ucDetailgebiete.ReferenzAlsComboboxNullable = false;
            this.ucDetailgebiete.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDetailgebiete.Size = new System.Drawing.Size(293, 22);
            this.ucDetailgebiete.StringAlsCombobox = false;
            this.ucDetailgebiete.TabIndex = 50;
            this.ucDetailgebiete.UseCompatibleTextRendering = false;
            // 
            // ucMassnahmen
            // 
            this.ucMassnahmen.ControlPosition = 130;
            this.ucMassnahmen.DataMember = "Massnahmen";
            this.ucMassnahmen.DisplayName = "Geländeänderung";
            this.ucMassnahmen.DisplayNameLabel = "Geländeänderung";
            this.ucMassnahmen.FillComboWithChild = true;
            this.ucMassnahmen.GesamteBreite = false;
            this.ucMassnahmen.IndexDataControl = 1;
            this.ucMassnahmen.IstDateinameExport = false;
            this.ucMassnahmen.IstDateinameImport = false;
            this.ucMassnahmen.IstVerzeichnis = false;
            this.ucMassnahmen.Isy_DisplayMember = "WertBedeutung";
            this.ucMassnahmen.Isy_Nullable = true;
            this.ucMassnahmen.Isy_TypeName = null;
            this.ucMassnahmen.Isy_ValueMember = null;
            this.ucMassnahmen.KeineEinheit = false;
            this.ucMassnahmen.Location = new System.Drawing.Point(6, 90);
            this.ucMassnahmen.Multiline = false;
            this.ucMassnahmen.Name = "ucMassnahmen";
            this.ucMassnahmen.RefCombo_EntityInListCondition = null;
            this.ucMassnahmen.ReferenzAlsCombobox = false;
            this.ucMassnahmen.ReferenzAlsComboboxNullable = false;
            this.ucMassnahmen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMassnahmen.Size = new System.Drawing.Size(293, 22);
            this.ucMassnahmen.StringAlsCombobox = false;
            this.ucMassnahmen.TabIndex = 49;
            this.ucMassnahmen.UseCompatibleTextRendering = false;
            // 
            // ucStrassenablaeufe
            // 
            this.ucStrassenablaeufe.ControlPosition = 130;
            this.ucStrassenablaeufe.DataMember = "Strasseneinlaeufe";
            this.ucStrassenablaeufe.DisplayName = "Straßenabläufe";
            this.ucStrassenablaeufe.DisplayNameLabel = "Straßenabläufe";
            this.ucStrassenablaeufe.FillComboWithChild = true;
            this.ucStrassenablaeufe.GesamteBreite = false;
            this.ucStrassenablaeufe.IndexDataControl = 1;
            this.ucStrassenablaeufe.IstDateinameExport = false;
            this.ucStrassenablaeufe.IstDateinameImport = false;
            this.ucStrassenablaeufe.IstVerzeichnis = false;
            this.ucStrassenablaeufe.Isy_DisplayMember = "WertBedeutung";
            this.ucStrassenablaeufe.Isy_Nullable = true;
            this.ucStrassenablaeufe.Isy_TypeName = null;
            this.ucStrassenablaeufe.Isy_ValueMember = null;
            this.ucStrassenablaeufe.KeineEinheit = false;
            this.ucStrassenablaeufe.Location = new System.Drawing.Point(6, 62);
            this.ucStrassenablaeufe.Multiline = false;
            this.ucStrassenablaeufe.Name = "ucStrassenablaeufe";
            this.ucStrassenablaeufe.RefCombo_EntityInListCondition = null;
            this.ucStrassenablaeufe.ReferenzAlsCombobox = false;
            this.ucStrassenablaeufe.ReferenzAlsComboboxNullable = false;
            this.ucStrassenablaeufe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStrassenablaeufe.Size = new System.Drawing.Size(293, 22);
            this.ucStrassenablaeufe.StringAlsCombobox = false;
            this.ucStrassenablaeufe.TabIndex = 48;
            this.ucStrassenablaeufe.UseCompatibleTextRendering = false;
            // 
            // ucBruchkanten
            // 
            this.ucBruchkanten.ControlPosition = 130;
            this.ucBruchkanten.DataMember = "Bruchkanten";
            this.ucBruchkanten.DisplayName = "Bruchkanten";
            this.ucBruchkanten.DisplayNameLabel = "Bruchkanten";
            this.ucBruchkanten.FillComboWithChild = true;
            this.ucBruchkanten.GesamteBreite = false;
            this.ucBruchkanten.IndexDataControl = 1;
            this.ucBruchkanten.IstDateinameExport = false;
            this.ucBruchkanten.IstDateinameImport = false;
            this.ucBruchkanten.IstVerzeichnis = false;
            this.ucBruchkanten.Isy_DisplayMember = "WertBedeutung";
            this.ucBruchkanten.Isy_Nullable = true;
            this.ucBruchkanten.Isy_TypeName = null;
            this.ucBruchkanten.Isy_ValueMember = null;
            this.ucBruchkanten.KeineEinheit = false;
            this.ucBruchkanten.Location = new System.Drawing.Point(6, 34);
            this.ucBruchkanten.Multiline = false;
            this.ucBruchkanten.Name = "ucBruchkanten";
            this.ucBruchkanten.RefCombo_EntityInListCondition = null;
            this.ucBruchkanten.ReferenzAlsCombobox = false;
            this.ucBruchkanten.ReferenzAlsComboboxNullable = false;
            this.ucBruchkanten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBruchkanten.Size = new System.Drawing.Size(293, 22);
            this.ucBruchkanten.StringAlsCombobox = false;
            this.ucBruchkanten.TabIndex = 47;
            this.ucBruchkanten.UseCompatibleTextRendering = false;
            // 
            // ucGebaeude
            // 
            this.ucGebaeude.ControlPosition = 130;
            this.ucGebaeude.DataMember = "Gebaeude";
            this.ucGebaeude.DisplayName = "Abflusshindernisse";
            this.ucGebaeude.DisplayNameLabel = "Abflusshindernisse";
            this.ucGebaeude.FillComboWithChild = true;
            this.ucGebaeude.GesamteBreite = false;
            this.ucGebaeude.IndexDataControl = 1;
            this.ucGebaeude.IstDateinameExport = false;
            this.ucGebaeude.IstDateinameImport = false;
            this.ucGebaeude.IstVerzeichnis = false;
            this.ucGebaeude.Isy_DisplayMember = "WertBedeutung";
            this.ucGebaeude.Isy_Nullable = true;
            this.ucGebaeude.Isy_TypeName = null;
            this.ucGebaeude.Isy_ValueMember = null;
            this.ucGebaeude.KeineEinheit = false;
            this.ucGebaeude.Location = new System.Drawing.Point(6, 6);
            this.ucGebaeude.Multiline = false;
            this.ucGebaeude.Name = "ucGebaeude";
            this.ucGebaeude.RefCombo_EntityInListCondition = null;
            this.ucGebaeude.ReferenzAlsCombobox = false;
            this.ucGebaeude.ReferenzAlsComboboxNullable = false;
            this.ucGebaeude.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGebaeude.Size = new System.Drawing.Size(293, 22);
            this.ucGebaeude.StringAlsCombobox = false;
            this.ucGebaeude.TabIndex = 46;
            this.ucGebaeude.UseCompatibleTextRendering = false;
            // 
            // tabPageVorbearbeitung
            // 
            this.tabPageVorbearbeitung.Controls.Add(this.ucAufloesung);
            this.tabPageVorbearbeitung.Controls.Add(this.ucAbstandInterpolierteStuezpunkte);
            this.tabPageVorbearbeitung.Controls.Add(this.ucFangdistanzKnotenKante);
            this.tabPageVorbearbeitung.Controls.Add(this.ucFangdistanzKnotenKnoten);
            this.tabPageVorbearbeitung.Controls.Add(this.ucGeneralisierungslaengeBruchkanten);
            this.tabPageVorbearbeitung.Controls.Add(this.ucGeneralisierungslaenge);
            this.tabPageVorbearbeitung.Location = new System.Drawing.Point(4, 22);
            this.tabPageVorbearbeitung.Name = "tabPageVorbearbeitung";
            this.tabPageVorbearbeitung.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVorbearbeitung.Size = new System.Drawing.Size(768, 232);
            this.tabPageVorbearbeitung.TabIndex = 1;
            this.tabPageVorbearbeitung.Text = "Vorbearbeitung";
            this.tabPageVorbearbeitung.UseVisualStyleBackColor = true;
            // 
            // ucAufloesung
            // 
            this.ucAufloesung.ControlPosition = 330;
            this.ucAufloesung.DataMember = "Aufloesung";
            this.ucAufloesung.DisplayName = "Auflösung Hilfsgitter für die Geländeneigung";
            this.ucAufloesung.DisplayNameLabel = "Auflösung Hilfsgitter für die Geländeneigung";
            this.ucAufloesung.FillComboWithChild = true;
            this.ucAufloesung.GesamteBreite = false;
            this.ucAufloesung.IndexDataControl = 1;
            this.ucAufloesung.IstDateinameExport = false;
            this.ucAufloesung.IstDateinameImport = false;
            this.ucAufloesung.IstVerzeichnis = false;
            this.ucAufloesung.Isy_DisplayMember = "WertBedeutung";
            this.ucAufloesung.Isy_Nullable = true;
            this.ucAufloesung.Isy_TypeName = null;
            this.ucAufloesung.Isy_ValueMember = null;
            this.ucAufloesung.KeineEinheit = false;
            this.ucAufloesung.Location = new System.Drawing.Point(6, 166);
            this.ucAufloesung.Multiline = false;
            this.ucAufloesung.Name = "ucAufloesung";
            this.ucAufloesung.RefCombo_EntityInListCondition = null;
            this.ucAufloesung.ReferenzAlsCombobox = false;
            this.ucAufloesung.ReferenzAlsComboboxNullable = false;
            this.ucAufloesung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAufloesung.Size = new System.Drawing.Size(540, 22);
            this.ucAufloesung.StringAlsCombobox = false;
            this.ucAufloesung.TabIndex = 64;
            this.ucAufloesung.UseCompatibleTextRendering = false;
            // 
            // ucAbstandInterpolierteStuezpunkte
            // 
            this.ucAbstandInterpolierteStuezpunkte.ControlPosition = 330;
            this.ucAbstandInterpolierteStuezpunkte.DataMember = "AbstandStuetzpunkte";
            this.ucAbstandInterpolierteStuezpunkte.DisplayName = "Abstand interpolierte Stützpunkte";
            this.ucAbstandInterpolierteStuezpunkte.DisplayNameLabel = "Abstand interpolierte Stützpunkte";
            this.ucAbstandInterpolierteStuezpunkte.FillComboWithChild = true;
            this.ucAbstandInterpolierteStuezpunkte.GesamteBreite = false;
            this.ucAbstandInterpolierteStuezpunkte.IndexDataControl = 1;
            this.ucAbstandInterpolierteStuezpunkte.IstDateinameExport = false;
            this.ucAbstandInterpolierteStuezpunkte.IstDateinameImport = false;
            this.ucAbstandInterpolierteStuezpunkte.IstVerzeichnis = false;
            this.ucAbstandInterpolierteStuezpunkte.Isy_DisplayMember = "WertBedeutung";
            this.ucAbstandInterpolierteStuezpunkte.Isy_Nullable = true;
            this.ucAbstandInterpolierteStuezpunkte.Isy_TypeName = null;
            this.ucAbstandInterpolierteStuezpunkte.Isy_ValueMember = null;
            this.ucAbstandInterpolierteStuezpunkte.KeineEinheit = false;
            this.ucAbstandInterpolierteStuezpunkte.Location = new System.Drawing.Point(6, 138);
            this.ucAbstandInterpolierteStuezpunkte.Multiline = false;
            this.ucAbstandInterpolierteStuezpunkte.Name = "ucAbstandInterpolierteStuezpunkte";
            this.ucAbstandInterpolierteStuezpunkte.RefCombo_EntityInListCondition = null;
            this.ucAbstandInterpolierteStuezpunkte.ReferenzAlsCombobox = false;
            this.ucAbstandInterpolierteStuezpunkte.ReferenzAlsComboboxNullable = false;
            this.ucAbstandInterpolierteStuezpunkte.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAbstandInterpolierteStuezpunkte.Size = new System.Drawing.Size(540, 22);
            this.ucAbstandInterpolierteStuezpunkte.StringAlsCombobox = false;
            this.ucAbstandInterpolierteStuezpunkte.TabIndex = 63;
            this.ucAbstandInterpolierteStuezpunkte.UseCompatibleTextRendering = false;
            // 
            // ucFangdistanzKnotenKante
            // 
            this.ucFangdistanzKnotenKante.ControlPosition = 330;
            this.ucFangdistanzKnotenKante.DataMember = "FangDistanzKnotenKante";
            this.ucFangdistanzKnotenKante.DisplayName = "Fangdistanz Knoten-Kante";
            this.ucFangdistanzKnotenKante.DisplayNameLabel = "Fangdistanz Knoten-Kante";
            this.ucFangdistanzKnotenKante.FillComboWithChild = true;
            this.ucFangdistanzKnotenKante.GesamteBreite = false;
            this.ucFangdistanzKnotenKante.IndexDataControl = 1;
            this.ucFangdistanzKnotenKante.IstDateinameExport = false;
            this.ucFangdistanzKnotenKante.IstDateinameImport = false;
            this.ucFangdistanzKnotenKante.IstVerzeichnis = false;
            this.ucFangdistanzKnotenKante.Isy_DisplayMember = "WertBedeutung";
            this.ucFangdistanzKnotenKante.Isy_Nullable = true;
            this.ucFangdistanzKnotenKante.Isy_TypeName = null;
            this.ucFangdistanzKnotenKante.Isy_ValueMember = null;
            this.ucFangdistanzKnotenKante.KeineEinheit = false;
            this.ucFangdistanzKnotenKante.Location = new System.Drawing.Point(6, 110);
            this.ucFangdistanzKnotenKante.Multiline = false;
            this.ucFangdistanzKnotenKante.Name = "ucFangdistanzKnotenKante";
            this.ucFangdistanzKnotenKante.RefCombo_EntityInListCondition = null;
            this.ucFangdistanzKnotenKante.ReferenzAlsCombobox = false;
            this.ucFangdistanzKnotenKante.ReferenzAlsComboboxNullable = false;
            this.ucFangdistanzKnotenKante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFangdistanzKnotenKante.Size = new System.Drawing.Size(540, 22);
            this.ucFangdistanzKnotenKante.StringAlsCombobox = false;
            this.ucFangdistanzKnotenKante.TabIndex = 62;
            this.ucFangdistanzKnotenKante.UseCompatibleTextRendering = false;
            // 
            // ucFangdistanzKnotenKnoten
            // 
            this.ucFangdistanzKnotenKnoten.ControlPosition = 330;
            this.ucFangdistanzKnotenKnoten.DataMember = "FangDistanzKnotenKnoten";
            this.ucFangdistanzKnotenKnoten.DisplayName = "Fangdistanz Knoten-Knoten";
            this.ucFangdistanzKnotenKnoten.DisplayNameLabel = "Fangdistanz Knoten-Knoten";
            this.ucFangdistanzKnotenKnoten.FillComboWithChild = true;
            this.ucFangdistanzKnotenKnoten.GesamteBreite = false;
            this.ucFangdistanzKnotenKnoten.IndexDataControl = 1;
            this.ucFangdistanzKnotenKnoten.IstDateinameExport = false;
            this.ucFangdistanzKnotenKnoten.IstDateinameImport = false;
            this.ucFangdistanzKnotenKnoten.IstVerzeichnis = false;
            this.ucFangdistanzKnotenKnoten.Isy_DisplayMember = "WertBedeutung";
            this.ucFangdistanzKnotenKnoten.Isy_Nullable = true;
            this.ucFangdistanzKnotenKnoten.Isy_TypeName = null;
            this.ucFangdistanzKnotenKnoten.Isy_ValueMember = null;
            this.ucFangdistanzKnotenKnoten.KeineEinheit = false;
            this.ucFangdistanzKnotenKnoten.Location = new System.Drawing.Point(6, 82);
            this.ucFangdistanzKnotenKnoten.Multiline = false;
            this.ucFangdistanzKnotenKnoten.Name = "ucFangdistanzKnotenKnoten";
            this.ucFangdistanzKnotenKnoten.RefCombo_EntityInListCondition = null;
            this.ucFangdistanzKnotenKnoten.ReferenzAlsCombobox = false;
            this.ucFangdistanzKnotenKnoten.ReferenzAlsComboboxNullable = false;
            this.ucFangdistanzKnotenKnoten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucFangdistanzKnotenKnoten.Size = new System.Drawing.Size(540, 22);
            this.ucFangdistanzKnotenKnoten.StringAlsCombobox = false;
            this.ucFangdistanzKnotenKnoten.TabIndex = 61;
            this.ucFangdistanzKnotenKnoten.UseCompatibleTextRendering = false;
            // 
            // ucGeneralisierungslaengeBruchkanten
            // 
            this.ucGeneralisierungslaengeBruchkanten.ControlPosition = 330;
            this.ucGeneralisierungslaengeBruchkanten.DataMember = "GeneralisierungslaengeBk";
            this.ucGeneralisierungslaengeBruchkanten.DisplayName = "Generalisierungslänge für Bruchkanten";
            this.ucGeneralisierungslaengeBruchkanten.DisplayNameLabel = "Generalisierungslänge für Bruchkanten";
            this.ucGeneralisierungslaengeBruchkanten.FillComboWithChild = true;
            this.ucGeneralisierungslaengeBruchkanten.GesamteBreite = false;
            this.ucGeneralisierungslaengeBruchkanten.IndexDataControl = 1;
            this.ucGeneralisierungslaengeBruchkanten.IstDateinameExport = false;
            this.ucGeneralisierungslaengeBruchkanten.IstDateinameImport = false;
            this.ucGeneralisierungslaengeBruchkanten.IstVerzeichnis = false;
            this.ucGeneralisierungslaengeBruchkanten.Isy_DisplayMember = "WertBedeutung";
            this.ucGeneralisierungslaengeBruchkanten.Isy_Nullable = true;
            this.ucGeneralisierungslaengeBruchkanten.Isy_TypeName = null;
            this.ucGeneralisierungslaengeBruchkanten.Isy_ValueMember = null;
            this.ucGeneralisierungslaengeBruchkanten.KeineEinheit = false;
            this.ucGeneralisierungslaengeBruchkanten.Location = new System.Drawing.Point(6, 54);
            this.ucGeneralisierungslaengeBruchkanten.Multiline = false;
            this.ucGeneralisierungslaengeBruchkanten.Name = "ucGeneralisierungslaengeBruchkanten";
            this.ucGeneralisierungslaengeBruchkanten.RefCombo_EntityInListCondition = null;
            this.ucGeneralisierungslaengeBruchkanten.ReferenzAlsCombobox = false;
            this.ucGeneralisierungslaengeBruchkanten.ReferenzAlsComboboxNullable = false;
            this.ucGeneralisierungslaengeBruchkanten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGeneralisierungslaengeBruchkanten.Size = new System.Drawing.Size(540, 22);
            this.ucGeneralisierungslaengeBruchkanten.StringAlsCombobox = false;
            this.ucGeneralisierungslaengeBruchkanten.TabIndex = 60;
            this.ucGeneralisierungslaengeBruchkanten.UseCompatibleTextRendering = false;
            // 
            // ucGeneralisierungslaenge
            // 
            this.ucGeneralisierungslaenge.ControlPosition = 330;
            this.ucGeneralisierungslaenge.DataMember = "Generalisierungslaenge";
            this.ucGeneralisierungslaenge.DisplayName = "Generalisierungslänge";
            this.ucGeneralisierungslaenge.DisplayNameLabel = "Generalisierungslänge";
            this.ucGeneralisierungslaenge.FillComboWithChild = true;
            this.ucGeneralisierungslaenge.GesamteBreite = false;
            this.ucGeneralisierungslaenge.IndexDataControl = 1;
            this.ucGeneralisierungslaenge.IstDateinameExport = false;
            this.ucGeneralisierungslaenge.IstDateinameImport = false;
            this.ucGeneralisierungslaenge.IstVerzeichnis = false;
            this.ucGeneralisierungslaenge.Isy_DisplayMember = "WertBedeutung";
            this.ucGeneralisierungslaenge.Isy_Nullable = true;
            this.ucGeneralisierungslaenge.Isy_TypeName = null;
            this.ucGeneralisierungslaenge.Isy_ValueMember = null;
            this.ucGeneralisierungslaenge.KeineEinheit = false;
            this.ucGeneralisierungslaenge.Location = new System.Drawing.Point(6, 26);
            this.ucGeneralisierungslaenge.Multiline = false;
            this.ucGeneralisierungslaenge.Name = "ucGeneralisierungslaenge";
            this.ucGeneralisierungslaenge.RefCombo_EntityInListCondition = null;
            this.ucGeneralisierungslaenge.ReferenzAlsCombobox = false;
            this.ucGeneralisierungslaenge.ReferenzAlsComboboxNullable = false;
            this.ucGeneralisierungslaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGeneralisierungslaenge.Size = new System.Drawing.Size(540, 22);
            this.ucGeneralisierungslaenge.StringAlsCombobox = false;
            this.ucGeneralisierungslaenge.TabIndex = 59;
            this.ucGeneralisierungslaenge.UseCompatibleTextRendering = false;
            // 
            // tabPageTriangulierung
            // 
            this.tabPageTriangulierung.Controls.Add(this.ucGewuenschteZellgroesse);
            this.tabPageTriangulierung.Location = new System.Drawing.Point(4, 22);
            this.tabPageTriangulierung.Name = "tabPageTriangulierung";
            this.tabPageTriangulierung.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTriangulierung.Size = new System.Drawing.Size(768, 232);
            this.tabPageTriangulierung.TabIndex = 2;
            this.tabPageTriangulierung.Text = "Triangulierung";
            this.tabPageTriangulierung.UseVisualStyleBackColor = true;
            // 
            // ucGewuenschteZellgroesse
            // 
            this.ucGewuenschteZellgroesse.ControlPosition = 330;
            this.ucGewuenschteZellgroesse.DataMember = "GewuenschteZellgroesse";
            this.ucGewuenschteZellgroesse.DisplayName = "Gewünschte Zellgröße";
            this.ucGewuenschteZellgroesse.DisplayNameLabel = "Gewünschte Zellgröße";
            this.ucGewuenschteZellgroesse.FillComboWithChild = true;
            this.ucGewuenschteZellgroesse.GesamteBreite = false;
            this.ucGewuenschteZellgroesse.IndexDataControl = 1;
            this.ucGewuenschteZellgroesse.IstDateinameExport = false;
            this.ucGewuenschteZellgroesse.IstDateinameImport = false;
            this.ucGewuenschteZellgroesse.IstVerzeichnis = false;
            this.ucGewuenschteZellgroesse.Isy_DisplayMember = "WertBedeutung";
            this.ucGewuenschteZellgroesse.Isy_Nullable = true;
            this.ucGewuenschteZellgroesse.Isy_TypeName = null;
            this.ucGewuenschteZellgroesse.Isy_ValueMember = null;
            this.ucGewuenschteZellgroesse.KeineEinheit = false;
            this.ucGewuenschteZellgroesse.Location = new System.Drawing.Point(6, 44);
            this.ucGewuenschteZellgroesse.Multiline = false;
            this.ucGewuenschteZellgroesse.Name = "ucGewuenschteZellgroesse";
            this.ucGewuenschteZellgroesse.RefCombo_EntityInListCondition = null;
            this.ucGewuenschteZellgroesse.ReferenzAlsCombobox = false;
            this.ucGewuenschteZellgroesse.ReferenzAlsComboboxNullable = false;
            this.ucGewuenschteZellgroesse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGewuenschteZellgroesse.Size = new System.Drawing.Size(540, 22);
            this.ucGewuenschteZellgroesse.StringAlsCombobox = false;
            this.ucGewuenschteZellgroesse.TabIndex = 59;
            this.ucGewuenschteZellgroesse.UseCompatibleTextRendering = false;
            // 
            // tabPageHoehenmodell
            // 
            this.tabPageHoehenmodell.Controls.Add(this.ucGlaettungsmassSenken);
            this.tabPageHoehenmodell.Controls.Add(this.ucToleranzfaktorHoehnanomalien);
            this.tabPageHoehenmodell.Controls.Add(this.ucUngenauigkeitBruchkanten);
            this.tabPageHoehenmodell.Controls.Add(this.evdaniaUserControl2);
            this.tabPageHoehenmodell.Controls.Add(this.ucGlaettungslaenge);
            this.tabPageHoehenmodell.Location = new System.Drawing.Point(4, 22);
            this.tabPageHoehenmodell.Name = "tabPageHoehenmodell";
            this.tabPageHoehenmodell.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageHoehenmodell.Size = new System.Drawing.Size(768, 232);
            this.tabPageHoehenmodell.TabIndex = 3;
            this.tabPageHoehenmodell.Text = "Höhenmodell";
            this.tabPageHoehenmodell.UseVisualStyleBackColor = true;
            // 
            // ucGlaettungsmassSenken
            // 
            this.ucGlaettungsmassSenken.ControlPosition = 330;
            this.ucGlaettungsmassSenken.DataMember = "GlaettungsmassSenken";
            this.ucGlaettungsmassSenken.DisplayName = "ObereSchranke für das Glätten kleiner Senken";
            this.ucGlaettungsmassSenken.DisplayNameLabel = "ObereSchranke für das Glätten kleiner Senken";
            this.ucGlaettungsmassSenken.FillComboWithChild = true;
            this.ucGlaettungsmassSenken.GesamteBreite = false;
            this.ucGlaettungsmassSenken.IndexDataControl = 1;
            this.ucGlaettungsmassSenken.IstDateinameExport = false;
            this.ucGlaettungsmassSenken.IstDateinameImport = false;
            this.ucGlaettungsmassSenken.IstVerzeichnis = false;
            this.ucGlaettungsmassSenken.Isy_DisplayMember = "WertBedeutung";
            this.ucGlaettungsmassSenken.Isy_Nullable = true;
            this.ucGlaettungsmassSenken.Isy_TypeName = null;
            this.ucGlaettungsmassSenken.Isy_ValueMember = null;
            this.ucGlaettungsmassSenken.KeineEinheit = false;
            this.ucGlaettungsmassSenken.Location = new System.Drawing.Point(6, 142);
            this.ucGlaettungsmassSenken.Multiline = false;
            this.ucGlaettungsmassSenken.Name = "ucGlaettungsmassSenken";
            this.ucGlaettungsmassSenken.RefCombo_EntityInListCondition = null;
            this.ucGlaettungsmassSenken.ReferenzAlsCombobox = false;
            this.ucGlaettungsmassSenken.ReferenzAlsComboboxNullable = false;
            this.ucGlaettungsmassSenken.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGlaettungsmassSenken.Size = new System.Drawing.Size(540, 22);
            this.ucGlaettungsmassSenken.StringAlsCombobox = false;
            this.ucGlaettungsmassSenken.TabIndex = 61;
            this.ucGlaettungsmassSenken.UseCompatibleTextRendering = false;
            // 
            // ucToleranzfaktorHoehnanomalien
            // 
            this.ucToleranzfaktorHoehnanomalien.ControlPosition = 330;
            this.ucToleranzfaktorHoehnanomalien.DataMember = "AnomalieToleranzHoehenpunkte";
            this.ucToleranzfaktorHoehnanomalien.DisplayName = "Toleranzfaktor für die Eliminierung von Höhenanomalien";
            this.ucToleranzfaktorHoehnanomalien.DisplayNameLabel = "Toleranzfaktor für die Eliminierung von Höhenanomalien";
            this.ucToleranzfaktorHoehnanomalien.FillComboWithChild = true;
            this.ucToleranzfaktorHoehnanomalien.GesamteBreite = false;
            this.ucToleranzfaktorHoehnanomalien.IndexDataControl = 1;
            this.ucToleranzfaktorHoehnanomalien.IstDateinameExport = false;
            this.ucToleranzfaktorHoehnanomalien.IstDateinameImport = false;
            this.ucToleranzfaktorHoehnanomalien.IstVerzeichnis = false;
            this.ucToleranzfaktorHoehnanomalien.Isy_DisplayMember = "WertBedeutung";
            this.ucToleranzfaktorHoehnanomalien.Isy_Nullable = true;
            this.ucToleranzfaktorHoehnanomalien.Isy_TypeName = null;
            this.ucToleranzfaktorHoehnanomalien.Isy_ValueMember = null;
            this.ucToleranzfaktorHoehnanomalien.KeineEinheit = false;
            this.ucToleranzfaktorHoehnanomalien.Location = new System.Drawing.Point(6, 114);
            this.ucToleranzfaktorHoehnanomalien.Multiline = false;
            this.ucToleranzfaktorHoehnanomalien.Name = "ucToleranzfaktorHoehnanomalien";
            this.ucToleranzfaktorHoehnanomalien.RefCombo_EntityInListCondition = null;
            this.ucToleranzfaktorHoehnanomalien.ReferenzAlsCombobox = false;
            this.ucToleranzfaktorHoehnanomalien.ReferenzAlsComboboxNullable = false;
            this.ucToleranzfaktorHoehnanomalien.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucToleranzfaktorHoehnanomalien.Size = new System.Drawing.Size(540, 22);
            this.ucToleranzfaktorHoehnanomalien.StringAlsCombobox = false;
            this.ucToleranzfaktorHoehnanomalien.TabIndex = 60;
            this.ucToleranzfaktorHoehnanomalien.UseCompatibleTextRendering = false;
            // 
            // ucUngenauigkeitBruchkanten
            // 
            this.ucUngenauigkeitBruchkanten.ControlPosition = 330;
            this.ucUngenauigkeitBruchkanten.DataMember = "UngenauigkeitBordsteinkanten";
            this.ucUngenauigkeitBruchkanten.DisplayName = "Lageungenauigkeit der Bruchkanten";
            this.ucUngenauigkeitBruchkanten.DisplayNameLabel = "Lageungenauigkeit der Bruchkanten";
            this.ucUngenauigkeitBruchkanten.FillComboWithChild = true;
            this.ucUngenauigkeitBruchkanten.GesamteBreite = false;
            this.ucUngenauigkeitBruchkanten.IndexDataControl = 1;
            this.ucUngenauigkeitBruchkanten.IstDateinameExport = false;
            this.ucUngenauigkeitBruchkanten.IstDateinameImport = false;
            this.ucUngenauigkeitBruchkanten.IstVerzeichnis = false;
            this.ucUngenauigkeitBruchkanten.Isy_DisplayMember = "WertBedeutung";
            this.ucUngenauigkeitBruchkanten.Isy_Nullable = true;
            this.ucUngenauigkeitBruchkanten.Isy_TypeName = null;
            this.ucUngenauigkeitBruchkanten.Isy_ValueMember = null;
            this.ucUngenauigkeitBruchkanten.KeineEinheit = false;
            this.ucUngenauigkeitBruchkanten.Location = new System.Drawing.Point(6, 86);
            this.ucUngenauigkeitBruchkanten.Multiline = false;
            this.ucUngenauigkeitBruchkanten.Name = "ucUngenauigkeitBruchkanten";
            this.ucUngenauigkeitBruchkanten.RefCombo_EntityInListCondition = null;
            this.ucUngenauigkeitBruchkanten.ReferenzAlsCombobox = false;
            this.ucUngenauigkeitBruchkanten.ReferenzAlsComboboxNullable = false;
            this.ucUngenauigkeitBruchkanten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucUngenauigkeitBruchkanten.Size = new System.Drawing.Size(540, 22);
            this.ucUngenauigkeitBruchkanten.StringAlsCombobox = false;
            this.ucUngenauigkeitBruchkanten.TabIndex = 59;
            this.ucUngenauigkeitBruchkanten.UseCompatibleTextRendering = false;
            // 
            // evdaniaUserControl2
            // 
            this.evdaniaUserControl2.ControlPosition = 330;
            this.evdaniaUserControl2.DataMember = "Glaettungsweite";
            this.evdaniaUserControl2.DisplayName = "Streckungsverhältnis bei anisotroper Glättung";
            this.evdaniaUserControl2.DisplayNameLabel = "Streckungsverhältnis bei anisotroper Glättung";
            this.evdaniaUserControl2.FillComboWithChild = true;
            this.evdaniaUserControl2.GesamteBreite = false;
            this.evdaniaUserControl2.IndexDataControl = 1;
            this.evdaniaUserControl2.IstDateinameExport = false;
            this.evdaniaUserControl2.IstDateinameImport = false;
            this.evdaniaUserControl2.IstVerzeichnis = false;
            this.evdaniaUserControl2.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl2.Isy_Nullable = true;
            this.evdaniaUserControl2.Isy_TypeName = null;
            this.evdaniaUserControl2.Isy_ValueMember = null;
            this.evdaniaUserControl2.KeineEinheit = false;
            this.evdaniaUserControl2.Location = new System.Drawing.Point(6, 58);
            this.evdaniaUserControl2.Multiline = false;
            this.evdaniaUserControl2.Name = "evdaniaUserControl2";
            this.evdaniaUserControl2.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl2.ReferenzAlsCombobox = false;
            this.evdaniaUserControl2.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl2.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl2.Size = new System.Drawing.Size(540, 22);
            this.evdaniaUserControl2.StringAlsCombobox = false;
            this.evdaniaUserControl2.TabIndex = 58;
            this.evdaniaUserControl2.UseCompatibleTextRendering = false;
            // 
            // ucGlaettungslaenge
            // 
            this.ucGlaettungslaenge.ControlPosition = 330;
            this.ucGlaettungslaenge.DataMember = "Glaettungslaenge";
            this.ucGlaettungslaenge.DisplayName = "Glättungslänge";
            this.ucGlaettungslaenge.DisplayNameLabel = "Glättungslänge";
            this.ucGlaettungslaenge.FillComboWithChild = true;
            this.ucGlaettungslaenge.GesamteBreite = false;
            this.ucGlaettungslaenge.IndexDataControl = 1;
            this.ucGlaettungslaenge.IstDateinameExport = false;
            this.ucGlaettungslaenge.IstDateinameImport = false;
            this.ucGlaettungslaenge.IstVerzeichnis = false;
            this.ucGlaettungslaenge.Isy_DisplayMember = "WertBedeutung";
            this.ucGlaettungslaenge.Isy_Nullable = true;
            this.ucGlaettungslaenge.Isy_TypeName = null;
            this.ucGlaettungslaenge.Isy_ValueMember = null;
            this.ucGlaettungslaenge.KeineEinheit = false;
            this.ucGlaettungslaenge.Location = new System.Drawing.Point(6, 30);
            this.ucGlaettungslaenge.Multiline = false;
            this.ucGlaettungslaenge.Name = "ucGlaettungslaenge";
            this.ucGlaettungslaenge.RefCombo_EntityInListCondition = null;
            this.ucGlaettungslaenge.ReferenzAlsCombobox = false;
            this.ucGlaettungslaenge.ReferenzAlsComboboxNullable = false;
            this.ucGlaettungslaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucGlaettungslaenge.Size = new System.Drawing.Size(540, 22);
            this.ucGlaettungslaenge.StringAlsCombobox = false;
            this.ucGlaettungslaenge.TabIndex = 57;
            this.ucGlaettungslaenge.UseCompatibleTextRendering = false;
            // 
            // btnCreateModel
            // 
            this.btnCreateModel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateModel.Location = new System.Drawing.Point(666, 58);
            this.btnCreateModel.Name = "btnCreateModel";
            this.btnCreateModel.Size = new System.Drawing.Size(118, 29);
            this.btnCreateModel.TabIndex = 46;
            this.btnCreateModel.Text = "Modell erzeugen";
            this.btnCreateModel.UseVisualStyleBackColor = true;
            this.btnCreateModel.Click += new System.EventHandler(btnCreateModel_Click);
            // 
            // FrmModellgeneratorparametersatz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 569);
            this.Controls.Add(this.btnCreateModel);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.ucStandardBodenklasse);
            this.Controls.Add(this.ucAbflussbildung);
            this.Controls.Add(this.ucNameModell);
            this.Controls.Add(this.ucHoehendatenVerzeichnis);
            this.Controls.Add(this.ucNameKommentar1);
            this.Name = "FrmModellgeneratorparametersatz";
            this.Text = "Modellgenerator Parametersatz";
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.ucHoehendatenVerzeichnis, 0);
            this.Controls.SetChildIndex(this.ucNameModell, 0);
            this.Controls.SetChildIndex(this.ucAbflussbildung, 0);
            this.Controls.SetChildIndex(this.ucStandardBodenklasse, 0);
            this.Controls.SetChildIndex(this.tabControl1, 0);
            this.Controls.SetChildIndex(this.btnCreateModel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2DObjekte.ResumeLayout(false);
            this.tabPageVorbearbeitung.ResumeLayout(false);
            this.tabPageTriangulierung.ResumeLayout(false);
            this.tabPageHoehenmodell.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private UCNameKommentar ucNameKommentar1;
    private Evdania.Gui.Forms.EvdaniaUserControl ucHoehendatenVerzeichnis;
    private Evdania.Gui.Forms.EvdaniaUserControl ucNameModell;
    private Evdania.Gui.Forms.EvdaniaUserControl ucAbflussbildung;
    private Evdania.Gui.Forms.EvdaniaUserControl ucStandardBodenklasse;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage2DObjekte;
    private System.Windows.Forms.TabPage tabPageVorbearbeitung;
    private System.Windows.Forms.TabPage tabPageTriangulierung;
    private System.Windows.Forms.TabPage tabPageHoehenmodell;
    private Evdania.Gui.Forms.EvdaniaUserControl ucGebaeude;
    private Evdania.Gui.Forms.EvdaniaUserControl ucBruchkanten;
    private Evdania.Gui.Forms.EvdaniaUserControl ucStrassenablaeufe;
    private Evdania.Gui.Forms.EvdaniaUserControl ucMassnahmen;
    private Evdania.Gui.Forms.EvdaniaUserControl ucDetailgebiete;
    private Evdania.Gui.Forms.EvdaniaUserControl ucKontrollquerschnitte;
    private Evdania.Gui.Forms.EvdaniaUserControl ucRandbedingungen;
    private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl1;
    private Evdania.Gui.Forms.EvdaniaUserControl ucGlaettungsmassSenken;
    private Evdania.Gui.Forms.EvdaniaUserControl ucToleranzfaktorHoehnanomalien;
    private Evdania.Gui.Forms.EvdaniaUserControl ucUngenauigkeitBruchkanten;
    private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl2;
    private Evdania.Gui.Forms.EvdaniaUserControl ucGlaettungslaenge;
    private Evdania.Gui.Forms.EvdaniaUserControl ucGewuenschteZellgroesse;
    private Evdania.Gui.Forms.EvdaniaUserControl ucGeneralisierungslaenge;
    private Evdania.Gui.Forms.EvdaniaUserControl ucGeneralisierungslaengeBruchkanten;
    private Evdania.Gui.Forms.EvdaniaUserControl ucFangdistanzKnotenKnoten;
    private Evdania.Gui.Forms.EvdaniaUserControl ucFangdistanzKnotenKante;
    private Evdania.Gui.Forms.EvdaniaUserControl ucAbstandInterpolierteStuezpunkte;
    private Evdania.Gui.Forms.EvdaniaUserControl ucAufloesung;
    private System.Windows.Forms.Button btnCreateModel;
}
