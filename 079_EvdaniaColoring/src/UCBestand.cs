/*
 * Provides the coloring page for the Bestand category, letting the user pick a sub-category (node,
 * edge or group), edit coloring criteria in a grid and assign colors to groups. Init wires in the
 * read/write store, the grid helper and the statistics UI, and must run before any member that
 * uses them. Changing the sub-category, importing or switching criteria first writes the grid back
 * into a coloring and saves it, then reloads colorings and refreshes the statistics. The field
 * iIndex tracks the previously selected criterion; it is reset to -1 whenever the list is
 * reloaded.
 */
using Evdania.Basestructures;
using Evdania.Extran.Database.Coloring;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.ProgramManagement;

namespace Evdania.Coloring
{
    public class UCBestand : UserControl, IEinfaerbenPage
    {
        private IContainer components;
        private C1.Win.TrueDBGrid.C1TrueDBGrid grid;
        private Label label1;
        private Label lbVordef;
        private ComboBox comboVordefinierte;
        private ComboBox comboKriterium;
        private TextBox txtStatistik;
        private Button btnStatistik;
        private Button btnAssistent;
        private Label lblStatistik;
        private GroupBox gpUnterauswahl;
        private RadioButton rbGruppe;
        private RadioButton rbKante;
        private RadioButton rbKnoten;
        private C1.Win.TrueDBGrid.C1TrueDBDropdown dropDownGruppe;

        private string _PageName = Evdania.Extran.Database.Coloring.EKategorie.Bestand.ToString();
        private string _DisplayName = Evdania.Coloring.Kategorie.DisplayName(Evdania.Extran.Database.Coloring.EKategorie.Bestand);
        private EinfaerbeGridEx _einfaerbeGridEx = new EinfaerbeGridEx();
        private StatistikUI _uiStatistik = new StatistikUI();
        private Unterauswahl _unterKategorie = new Unterauswahl();
        private IEinfaerbungReadWrite _einfaerbungReadWrite;
        private IEinfaerbungenSetzen _einfaerbungenSetzen;

        public UCBestand()
        {
            InitializeComponent();
            // Each radio button's Tag holds the ESubKategorie value it represents.
            rbGruppe.Tag = Evdania.Extran.Database.Coloring.ESubKategorie.Gruppe;
            rbKante.Tag = Evdania.Extran.Database.Coloring.ESubKategorie.Kante;
            rbKnoten.Tag = Evdania.Extran.Database.Coloring.ESubKategorie.Knoten;
        }

        /// <summary>
        /// Call once per control: every call subscribes AnzahlAktualisiert again, and the setter,
        /// store and grid helper must be present before the reads below.
        /// </summary>
        public void Init(IEinfaerbungReadWrite einfaerbungReadWrite, GridSetter gridSetter, IEinfaerbungenSetzen einfaerbungenSetzen)
        {
            _einfaerbungenSetzen = einfaerbungenSetzen;
            _einfaerbungenSetzen.AnzahlAktualisiert += AnzahlAktualisiert;

            _unterKategorie.Init(rbKnoten, rbKante, rbGruppe, null, null, null);
            // Edge is the starting sub-category, and it is set before PropertyChanged is
            // subscribed, so this assignment does not reach _unterKategorie_PropertyChanged and
            // nothing is saved.
            _unterKategorie.SubKategorie = ESubKategorie.Kante;
            _unterKategorie.PropertyChanged += _unterKategorie_PropertyChanged;

            _einfaerbungReadWrite = einfaerbungReadWrite;
            Einfaerbungen = _einfaerbungReadWrite.Read(Kategorie, _unterKategorie.SubKategorie);
            GridSetter = gridSetter;
            _einfaerbeGridEx.GridSetter = GridSetter;
            _einfaerbeGridEx.Init(comboVordefinierte, comboKriterium, grid);
            _einfaerbeGridEx.SetKriterien(Einfaerbungen);
            // Predefined colorings are not offered on this page, so the combo and its label are
            // hidden together.
            lbVordef.Visible = comboVordefinierte.Visible = false;
            // The group choice is only enabled when the store reports that groups exist.
            rbGruppe.Enabled = _einfaerbungReadWrite.HasGroups();

            _uiStatistik.Init(btnStatistik, btnAssistent, txtStatistik, this);
            _uiStatistik.ShowStatistik();
        }

        /// <summary>
        /// The grid is written back and the active coloring saved before reloading; otherwise edits
        /// made under the old sub-category would be lost. Setting iIndex to -1 stops the next
        /// criterion change from saving an index into the old list.
        /// </summary>
        private void _unterKategorie_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            _einfaerbeGridEx.UpdateEinfaerbung();
            _einfaerbungReadWrite.Save(_einfaerbeGridEx.ActiveEinfaerbung);
            iIndex = -1;
            Einfaerbungen = _einfaerbungReadWrite.Read(Kategorie, _unterKategorie.SubKategorie);
            _einfaerbeGridEx.SetKriterien(Einfaerbungen);
            _uiStatistik.ShowStatistik();
        }

        public EKategorie Kategorie => Extran.Database.Coloring.EKategorie.Bestand;

        public string PageName
        {
            get => _PageName;
            set { _PageName = value; }
        }

        public string DisplayName
        {
            get => _DisplayName;
            set { _DisplayName = value; }
        }

        public IEinfaerbungen Einfaerbungen { get; set; }

        public IEinfaerbungUI EinfaerbungUI
        {
            get => _einfaerbeGridEx;
            set { }
        }

        public IStatistikUI StatistikUI
        {
            get => _uiStatistik;
            set
            {
                if (value is StatistikUI uiStatistik)
                {
                    _uiStatistik = uiStatistik;
                }
            }
        }

        public IUnterkategorieUI UnterkategorieUI
        {
            get => _unterKategorie;
            set { }
        }

        /// <summary>
        /// Follows the same write-back-then-save order as a sub-category switch.
        /// </summary>
        void IEinfaerbenPage.Save()
        {
            _einfaerbeGridEx.UpdateEinfaerbung();
            _einfaerbungReadWrite.Save(_einfaerbeGridEx.ActiveEinfaerbung);
        }

        public GridSetter GridSetter { get; set; }

        IEinfaerbungReadWrite IEinfaerbenPage.EinfaerbungReadWrite
        {
            get => _einfaerbungReadWrite;
            set => _einfaerbungReadWrite = value;
        }

        /// <summary>
        /// Assigning a new setter also subscribes to its count updates, so the display refreshes
        /// for it.
        /// </summary>
        IEinfaerbungenSetzen IEinfaerbenPage.EinfaerbungenSetzen 
        {
            get => _einfaerbungenSetzen; 
            set
            {
                _einfaerbungenSetzen = value;
                _einfaerbungenSetzen.AnzahlAktualisiert += AnzahlAktualisiert;
            }
        }

        void IEinfaerbenPage.Loeschen()
        {
            _einfaerbungReadWrite.Delete(_einfaerbeGridEx.ActiveEinfaerbung);
            _einfaerbeGridEx.UpdateDisplay();
        }

        /// <summary>
        /// The dialog is modal. The active coloring's InternerName is captured before the list is
        /// replaced, so the same coloring can be reselected by name. If it is no longer present,
        /// the selection left by SetKriterien stays.
        /// </summary>
        void IEinfaerbenPage.Import()
        {
            FrmColoringImport frm = new FrmColoringImport(_einfaerbungReadWrite, Kategorie, _unterKategorie.SubKategorie);
            Form? parentForm = FindForm();
            if (parentForm != null)
            {
                frm.Icon = parentForm.Icon;
            }
            frm.ShowDialog();
            iIndex = -1;
            string name = _einfaerbeGridEx.ActiveEinfaerbung.InternerName;
            Einfaerbungen = _einfaerbungReadWrite.Read(Kategorie, _unterKategorie.SubKategorie);
            _einfaerbeGridEx.SetKriterien(Einfaerbungen);
            _einfaerbeGridEx.UpdateDisplay();

            IEinfaerbung? ent = Einfaerbungen.ListEinfaerbungen.Find(ent => ent.InternerName == name);
            if (ent != null)
            {
                _einfaerbeGridEx.ActiveEinfaerbung = ent;
            }

            _uiStatistik.ShowStatistik();
        }

        /// <summary>
        /// Redraws only when the updated coloring is the same object as the active one.
        /// </summary>
        public void AnzahlAktualisiert(IEinfaerbung einfaerbung)
        {
            if (EinfaerbungUI.ActiveEinfaerbung == einfaerbung)
            {
                EinfaerbungUI.UpdateDisplay();
            }
        }

        /// <summary>
        /// Index of the previously selected criterion; -1 means there is nothing to save.
        /// </summary>
        int iIndex = -1;
        /// <summary>
        /// The entry at the old index is saved before the new index is recorded. For example,
        /// moving from item 0 to item 2 writes the grid into item 0 and saves it.
        /// </summary>
        private void comboKriterium_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (iIndex > -1)
            {
                _einfaerbeGridEx.UpdateEinfaerbung(iIndex);
                _einfaerbungReadWrite.Save((IEinfaerbung)comboKriterium.Items[iIndex]);
            }
            iIndex = comboKriterium.SelectedIndex;
            _uiStatistik.ShowStatistik();
        }

        /// <summary>
        /// With noClear false, existing conditions are removed first. The new condition takes the
        /// coloring's TypBedingung and stores the group name in String60.
        /// </summary>
        private void SetGruppe(IEinfaerbung einf, string gruppe, bool noClear, Color color)
        {
            if (!noClear)
            {
                einf.ClearBedingungen();
            }
            IEinfaerbeBedingung neu = einf.AddNewBedingung();
            neu.EvdaniaColor = new EvdaniaColor(color);
            neu.TypBedingung = einf.TypBedingung;
            neu.String60 = gruppe;
        }

        /// <summary>
        /// Switches to the group sub-category, then decides whether to rebuild the active
        /// coloring's conditions from gruppen. If bClear ends as true, the existing conditions are
        /// kept. With no existing conditions, or fewer than there are groups, the conditions are
        /// rebuilt. With more, the user is asked and Yes rebuilds. With equal counts and every
        /// group already present, they are kept. If only one group differs, they are rebuilt
        /// without asking; otherwise the user is asked. Example: existing {A,B} and groups {A,C}
        /// leads to a question, and No keeps {A,B}.
        /// </summary>
        public void SetGruppen(List<string> gruppen)
        {
            bool ersetzen = false;
            bool nichtLoeschen = false;
            bool? bClear = default(bool?);
            UnterkategorieUI.SubKategorie = ESubKategorie.Gruppe;
            // Calling the handler directly saves the current coloring and loads the group
            // colorings before ActiveEinfaerbung is read below; the handler ignores its arguments,
            // so null is passed.
            _unterKategorie_PropertyChanged(null, null);

            // A null or empty list stops here after the switch, and no coloring is applied.
            if (!(gruppen?.Count > 0))
            {
                return;
            }

            IEinfaerbung einf = EinfaerbungUI.ActiveEinfaerbung;

            if (einf.EinfaerbeBedingungen.Count > 0)
            {
                bClear = true;

                if (einf.EinfaerbeBedingungen.Count < gruppen.Count)
                {
                    ersetzen = false;
                    bClear = false;
                }

                if (einf.EinfaerbeBedingungen.Count > gruppen.Count)
                {
                    ersetzen = true;
                    bClear = true;
                }

                if (einf.EinfaerbeBedingungen.Count == gruppen.Count) // genauerer vergleich 
                {
                    List<string> list = einf.EinfaerbeBedingungen.Select(ent => ent.String60).ToList();

                    foreach (string key in gruppen)
                    {
                        if (!list.Contains(key))
                        {
                            ersetzen = true;
                        }
                    }

                    if (!ersetzen)
                    {
                        bClear = true;
                    }
                    else if (gruppen.Count == 1)
                    {
                        ersetzen = false;
                        bClear = false;
                    }
                }

                if (ersetzen
                    && MessageBox.Show(
                        Evdania.Coloring.Properties.Resources.VorhandeneEinfaerbungenAusGruppenErsetzen,
                        "",
                        MessageBoxButtons.YesNo)
                    == DialogResult.Yes)
                {
                    bClear = false;
                }
            }

            // nichtLoeschen is false only for the first group, so the first SetGruppe clears the
            // old conditions and later groups append to the new ones.
            if (!bClear.GetValueOrDefault())
            {
                var colorIndex = 0;

                for (int idx = 0; idx < gruppen.Count; idx++)
                {
                    string grp = gruppen[idx];
                    Color clr;

                    // Groups take palette colors in order (colorIndex equals idx here). Once idx
                    // reaches the palette size, the color is derived from a hash of the group
                    // name.
                    if (idx < EvdaniaColor.DistinguishableColors.Count)
                    {
                        clr = EvdaniaColor.DistinguishableColors[colorIndex++];
                    }
                    else
                    {
                        clr = EvdaniaColor.GetHashColor(grp).GetColor();
                    }

                    SetGruppe(einf, grp, nichtLoeschen, clr);
                    nichtLoeschen = true;
                }
                EinfaerbungUI.UpdateDisplay();
            }

            // Reached whenever groups were given, including when the existing conditions were
            // kept.
            _einfaerbungenSetzen.Einfaerben(einf);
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
        /// Designer layout; comboKriterium's SelectedIndexChanged handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCBestand));
            C1.Win.TrueDBGrid.Style style1 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style2 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style3 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style4 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style5 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style6 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style7 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style8 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style9 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style10 = new C1.Win.TrueDBGrid.Style();
            C1.Win.TrueDBGrid.Style style11 = new C1.Win.TrueDBGrid.Style();
            grid = new C1.Win.TrueDBGrid.C1TrueDBGrid();
            label1 = new Label();
            lbVordef = new Label();
            comboVordefinierte = new ComboBox();
            comboKriterium = new ComboBox();
            txtStatistik = new TextBox();
            btnStatistik = new Button();
            btnAssistent = new Button();
            lblStatistik = new Label();
            gpUnterauswahl = new GroupBox();
            rbGruppe = new RadioButton();
            rbKante = new RadioButton();
            rbKnoten = new RadioButton();
            dropDownGruppe = new C1.Win.TrueDBGrid.C1TrueDBDropdown();
            ((ISupportInitialize)grid).BeginInit();
            gpUnterauswahl.SuspendLayout();
            ((ISupportInitialize)dropDownGruppe).BeginInit();
            SuspendLayout();
            // 
            // grid
            // 
            resources.ApplyResources(grid, "grid");
            grid.Images.Add((Image)resources.GetObject("grid.Images"));
            grid.Name = "grid";
            grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            grid.PreviewInfo.ZoomFactor = 75D;
            grid.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            grid.PrintInfo.MeasurementPrinterName = null;
            grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lbVordef
            // 
            resources.ApplyResources(lbVordef, "lbVordef");
            lbVordef.Name = "lbVordef";
            // 
            // comboVordefinierte
            // 
            comboVordefinierte.DropDownStyle = ComboBoxStyle.DropDownList;
            comboVordefinierte.FormattingEnabled = true;
            resources.ApplyResources(comboVordefinierte, "comboVordefinierte");
            comboVordefinierte.Name = "comboVordefinierte";
            // 
            // comboKriterium
            // 
            comboKriterium.DropDownStyle = ComboBoxStyle.DropDownList;
            comboKriterium.FormattingEnabled = true;
            resources.ApplyResources(comboKriterium, "comboKriterium");
            comboKriterium.Name = "comboKriterium";
            comboKriterium.SelectedIndexChanged += comboKriterium_SelectedIndexChanged;
            // 
            // txtStatistik
            // 
            resources.ApplyResources(txtStatistik, "txtStatistik");
            txtStatistik.Name = "txtStatistik";
            txtStatistik.ReadOnly = true;
            // 
            // btnStatistik
            // 
            resources.ApplyResources(btnStatistik, "btnStatistik");
            btnStatistik.Name = "btnStatistik";
            btnStatistik.UseVisualStyleBackColor = true;
            // 
            // btnAssistent
            // 
            resources.ApplyResources(btnAssistent, "btnAssistent");
            btnAssistent.Name = "btnAssistent";
            btnAssistent.UseVisualStyleBackColor = true;
            // 
            // lblStatistik
            // 
            resources.ApplyResources(lblStatistik, "lblStatistik");
            lblStatistik.Name = "lblStatistik";
            // 
            // gpUnterauswahl
            // 
            gpUnterauswahl.Controls.Add(rbGruppe);
            gpUnterauswahl.Controls.Add(rbKante);
            gpUnterauswahl.Controls.Add(rbKnoten);
            resources.ApplyResources(gpUnterauswahl, "gpUnterauswahl");
            gpUnterauswahl.Name = "gpUnterauswahl";
            gpUnterauswahl.TabStop = false;
            // 
            // rbGruppe
            // 
            resources.ApplyResources(rbGruppe, "rbGruppe");
            rbGruppe.Name = "rbGruppe";
            rbGruppe.TabStop = true;
            rbGruppe.UseVisualStyleBackColor = true;
            // 
            // rbKante
            // 
            resources.ApplyResources(rbKante, "rbKante");
            rbKante.Name = "rbKante";
            rbKante.TabStop = true;
            rbKante.UseVisualStyleBackColor = true;
            // 
            // rbKnoten
            // 
            resources.ApplyResources(rbKnoten, "rbKnoten");
            rbKnoten.Name = "rbKnoten";
            rbKnoten.TabStop = true;
            rbKnoten.UseVisualStyleBackColor = true;
            // 
            // dropDownGruppe
            // 
            dropDownGruppe.AllowColMove = false;
            dropDownGruppe.AllowColSelect = false;
            resources.ApplyResources(dropDownGruppe, "dropDownGruppe");
            dropDownGruppe.AllowRowSizing = C1.Win.TrueDBGrid.RowSizingEnum.AllRows;
            dropDownGruppe.AlternatingRows = false;
            dropDownGruppe.CaptionStyle = style1;
            dropDownGruppe.ColumnCaptionHeight = 17;
            dropDownGruppe.ColumnFooterHeight = 17;
            dropDownGruppe.ColumnHeaders = false;
            dropDownGruppe.ColumnSelectorStyle = style2;
            dropDownGruppe.DropdownWidth = C1.Win.TrueDBGrid.DropdownWidthEnum.Column;
            dropDownGruppe.EvenRowStyle = style3;
            dropDownGruppe.FetchRowStyles = false;
            dropDownGruppe.FooterStyle = style4;
            dropDownGruppe.HeadingHotStyle = style5;
            dropDownGruppe.HeadingStyle = style6;
            dropDownGruppe.HighLightRowStyle = style7;
            dropDownGruppe.Images.Add((Image)resources.GetObject("dropDownGruppe.Images"));
            dropDownGruppe.Name = "dropDownGruppe";
            dropDownGruppe.OddRowStyle = style8;
            dropDownGruppe.PropBag = resources.GetString("dropDownGruppe.PropBag");
            dropDownGruppe.RecordSelectorStyle = style9;
            dropDownGruppe.RowDivider.Color = (Color)resources.GetObject("resource.Color");
            dropDownGruppe.RowDivider.Style = (C1.Win.TrueDBGrid.LineStyleEnum)resources.GetObject("resource.Style");
            dropDownGruppe.RowSelectorStyle = style10;
            dropDownGruppe.RowSubDividerColor = Color.DarkGray;
            dropDownGruppe.ScrollTips = false;
            dropDownGruppe.Style = style11;
            // 
            // UCBestand
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(dropDownGruppe);
            Controls.Add(gpUnterauswahl);
            Controls.Add(txtStatistik);
            Controls.Add(btnStatistik);
            Controls.Add(btnAssistent);
            Controls.Add(lblStatistik);
            Controls.Add(grid);
            Controls.Add(label1);
            Controls.Add(lbVordef);
            Controls.Add(comboVordefinierte);
            Controls.Add(comboKriterium);
            resources.ApplyResources(this, "$this");
            Name = "UCBestand";
            ((ISupportInitialize)grid).EndInit();
            gpUnterauswahl.ResumeLayout(false);
            gpUnterauswahl.PerformLayout();
            ((ISupportInitialize)dropDownGruppe).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private static List<Color> Colors = new();
    }
}
