/*
 * Shows result colorings in a grid with combos for criterion and predefined colorings, and hands
 * the work to three helpers: EinfaerbeGridEx for grid editing, StatistikUI for statistics, and
 * Unterauswahl for the subcategory. Init must run before the other members, because it assigns the
 * reader/writer, picks the subcategory, reads the colorings for it and wires the helpers to the
 * controls. A subcategory change, a criterion change or an import first saves the edited coloring
 * through the reader/writer and then reads the list again. In favourite mode, a combo created at
 * runtime lists result configurations, and picking one sets Modus and runs Init again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    public partial class UCErgebnisse : UserControl, IEinfaerbenPage
    {
        /// <summary>
        /// Category passed to every Read call and to the import dialog; Init reassigns it.
        /// </summary>
        private EKategorie _kategorie = EKategorie.Ergebnis;
        public EKategorie Kategorie => _kategorie;
        public string PageName { get; set; } = EKategorie.Ergebnis.ToString();

        /// <summary>
        /// Falls back to the category's display name while _displayName is empty, so setting ""
        /// restores the default.
        /// </summary>
        string IEinfaerbenPage.DisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(_displayName))
                    return Evdania.Coloring.Kategorie.DisplayName(_kategorie);
                else
                    return _displayName;
            }
            set => _displayName = value;
        }

        private string _displayName = "";

        /// <summary>
        /// Null until Init or the interface setter assigns it; Save, Loeschen, Import and the
        /// handlers dereference it.
        /// </summary>
        private IEinfaerbungReadWrite _einfaerbungReadWrite;
        public IEinfaerbungen Einfaerbungen { get; set; }

        EinfaerbeGridEx _einfaerbeGridEx = new EinfaerbeGridEx();
        /// <summary>
        /// The setter throws NotSupportedException, so the helper created with the field is the
        /// only one, and Init wires it to the controls.
        /// </summary>
        public IEinfaerbungUI EinfaerbungUI 
        { 
            get => _einfaerbeGridEx;
            set => throw new NotSupportedException();
        }

        StatistikUI _uiStatistik = new StatistikUI();        
        public IStatistikUI StatistikUI 
        { 
            get => _uiStatistik;
            // Only StatistikUI instances are taken; any other value is ignored and the current
            // instance stays.
            set
            {
                if (value is StatistikUI)
                    _uiStatistik = (StatistikUI)value;
            }
        }

        public IUnterkategorieUI UnterkategorieUI 
        { 
            get => _unterKategorie;
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Its PropertyChanged handler is subscribed in the constructor, before any reader exists.
        /// </summary>
        Unterauswahl _unterKategorie = new Unterauswahl();

        void IEinfaerbenPage.Save()
        {
            // Copies pending grid edits into the active coloring before it is written, so the save
            // does not miss them.
            _einfaerbeGridEx.UpdateEinfaerbung();
            _einfaerbungReadWrite.Save(_einfaerbeGridEx.ActiveEinfaerbung);
        }

        private bool modusFarvoriteColoring=false;
        private ComboBox comboArt;
        /// <summary>
        /// Index of the criterion whose grid edits are still unsaved; -1 means nothing to save, and
        /// every re-read resets it so an old index is not applied to a new list.
        /// </summary>
        private int iIndex = -1;

        public UCErgebnisse(bool favouriteColoring = false)
        {
            InitializeComponent();
            // Favourite mode hides the file, mode and statistics controls and puts a combo of
            // result configurations where the mode label was.
            this.modusFarvoriteColoring = favouriteColoring;

            // show/hide result-label for favourite coloring 
            lblDatei.Visible = lblDateiErgebnis.Visible = lblModeErgebnis.Visible =
                                btnStatistik.Visible = btnAssistent.Visible = 
                                lblStatistik.Visible =  txtStatistik.Visible = !modusFarvoriteColoring;

            if (modusFarvoriteColoring)
            {              

                //es gibt verschiedene Auswertungen(Beispiels TTF), man Kann man sie groupieren und in kombobox anzeigen  
                comboArt = new ComboBox();
                this.Controls.Add(comboArt);
                comboArt.Location = lblModeErgebnis.Location;
                // Makes the combo reach the right edge of comboVordefinierte: left at X=100 and
                // comboVordefinierte at X=200 with width 150 give width 250, ending at 350.
                comboArt.Width = comboVordefinierte.Location.X- comboArt.Location.X+comboVordefinierte.Width;
                comboArt.DropDownStyle = ComboBoxStyle.DropDownList;
                comboArt.SelectedValueChanged += comboArt_SelectedValueChanged;
                lblArt.Location=new Point(lblArt.Location.X, lblArt.Location.Y + 2);
      
            }
            
            // Init assigns the reader only after this subscription, which is why the handler
            // returns early while the reader is null.
            this._unterKategorie.PropertyChanged += _unterKategorie_PropertyChanged;
           
        }

        

        // 4.6.2013 choose Value of AUswertungs Modus(view becalibrate ..)
        private void comboArt_SelectedValueChanged(object sender, EventArgs e)
        {
            // Init sets SelectedItem to the current Modus, which raises this event again; because
            // the values are then equal, Init is not run recursively.
            if (this._einfaerbungReadWrite.Modus != this.comboArt.SelectedItem.ToString())
            {
                this._einfaerbungReadWrite.Modus = this.comboArt.SelectedItem.ToString();


                this.Init(this._einfaerbungReadWrite, this.GridSetter, this._einfaerbungenSetzen,false);
            }
        }



     


        /// <summary>
        /// The order matters: the subcategory is set before Read, which filters by it, and
        /// GridSetter is handed to the grid helper before its Init and before SetKriterien.
        /// </summary>
        public void Init(IEinfaerbungReadWrite einfaerbungReadWrite,GridSetter gridSetter,IEinfaerbungenSetzen einfaerbungenSetzen,bool optionStrassenablaufVisible)
        {
            _kategorie = (einfaerbungReadWrite.IsModelldatenbank() ? EKategorie.Ergebnis : EKategorie.Ergebnis);
            _einfaerbungenSetzen = einfaerbungenSetzen;
            if (_einfaerbungenSetzen != null)
            {
                _einfaerbungenSetzen.AnzahlAktualisiert += AnzahlAktualisiert;
            }

            // Under Emme the Kosim selector takes the place of the standard one and the
            // subcategory is Kosim; otherwise it is Kante.
            if (FrmColoring._ExecutingProgram == EExecutingProgram.Emme)
            {
                ucUnterauswahl.Visible = false;
                ucUnterauswahlKosim.Visible = true;

                ucUnterauswahlKosim.Location = ucUnterauswahl.Location;
                ucUnterauswahlKosim.Init(this._unterKategorie);
                this._unterKategorie.SubKategorie = ESubKategorie.Kosim;
            }
            else
            {
                ucUnterauswahl.Init(this._unterKategorie,optionStrassenablaufVisible);
                this._unterKategorie.SubKategorie = ESubKategorie.Kante;
            }

            _einfaerbungReadWrite = einfaerbungReadWrite;
            Einfaerbungen = _einfaerbungReadWrite.Read(Kategorie, this._unterKategorie.SubKategorie);
            GridSetter = gridSetter;
            _einfaerbeGridEx.GridSetter = GridSetter;
            _einfaerbeGridEx.Init(comboVordefinierte, comboKriterium, grid);

            _einfaerbeGridEx.SetKriterien(this.Einfaerbungen);
            var readVordef = _einfaerbungReadWrite as IEinfaerbungReadVordefinierte;
            _einfaerbeGridEx.SetVordefinierte(readVordef.ReadVordefinierte(this._unterKategorie.SubKategorie));
            // SetVordefinierte may change the combo's visibility, so the label is synced here as
            // well as in the VisibleChanged handler.
            lbVordef.Visible = comboVordefinierte.Visible;

            _unterKategorie.GruppeEnabled = _einfaerbungReadWrite.HasGroups();

            if (!modusFarvoriteColoring)
            {
                _uiStatistik.Init(btnStatistik, btnAssistent, txtStatistik, this);
                _uiStatistik.ShowStatistik();
                // The label shows only the file name; the tooltip shows the full path.
                lblDateiErgebnis.Text = new FileInfo(_einfaerbungReadWrite.FileName()).Name;
                toolTip1.SetToolTip(lblDateiErgebnis, _einfaerbungReadWrite.FileName());

                lblModeErgebnis.Text = einfaerbungReadWrite.Modus;
            }            
            else
            {
                var resultReader = this._einfaerbungReadWrite as IEinfaerbungResultConfigs;
                if (resultReader!=null)
                {
                    // Items are added only once, so repeated Init calls from the mode combo do not
                    // duplicate entries.
                    if (this.comboArt.Items.Count == 0)
                    {
                        this.comboArt.Items.AddRange(resultReader.ResultConfigs.ToArray());
                    }
                    this.comboArt.SelectedItem = einfaerbungReadWrite.Modus;
                }
            }
        }

        void _unterKategorie_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // During the first Init the reader is not assigned yet; Init reads the list itself.
            if (_einfaerbungReadWrite == null)
                return;

            // Saves the coloring of the old subcategory before the list is replaced by the new
            // one.
            _einfaerbeGridEx.UpdateEinfaerbung();
            _einfaerbungReadWrite.Save(_einfaerbeGridEx.ActiveEinfaerbung);

            iIndex = -1;

            Einfaerbungen = _einfaerbungReadWrite.Read(Kategorie, this._unterKategorie.SubKategorie);
            _einfaerbeGridEx.SetKriterien(this.Einfaerbungen);
            // Predefined colorings are reloaded only when the reader also implements
            // IEinfaerbungReadVordefinierte.
            if (_einfaerbungReadWrite is IEinfaerbungReadVordefinierte readVordef)
                _einfaerbeGridEx.SetVordefinierte(readVordef.ReadVordefinierte(this._unterKategorie.SubKategorie));
            _uiStatistik.ShowStatistik();
        }

        public GridSetter GridSetter { get; set; }

        IEinfaerbungReadWrite IEinfaerbenPage.EinfaerbungReadWrite
        {
            get => _einfaerbungReadWrite;
            set => _einfaerbungReadWrite = value;
        }

        private IEinfaerbungenSetzen _einfaerbungenSetzen;
        IEinfaerbungenSetzen IEinfaerbenPage.EinfaerbungenSetzen
        {
            get => _einfaerbungenSetzen;
            // Each assignment subscribes AnzahlAktualisiert on the new value.
            set 
            {
                _einfaerbungenSetzen = value;
                if (_einfaerbungenSetzen != null)
                {
                    _einfaerbungenSetzen.AnzahlAktualisiert += AnzahlAktualisiert;
                }
            }
        }

        void IEinfaerbenPage.Loeschen()
        {
            // Deletes the active coloring and then refreshes the grid helper's display.
            _einfaerbungReadWrite.Delete(_einfaerbeGridEx.ActiveEinfaerbung);
            _einfaerbeGridEx.UpdateDisplay();
        }

        void IEinfaerbenPage.Import()
        {
            // Without an active coloring, no dialog is opened.
            if (_einfaerbeGridEx.ActiveEinfaerbung == null)
                return;

            var frmColorImport = new FrmColoringImport(_einfaerbungReadWrite, Kategorie, ucUnterauswahl.SubKategories);
            var frmMain = this.FindForm();
            if (frmMain != null)
            {
                frmColorImport.Icon = frmMain.Icon;
            }

            frmColorImport.ShowDialog();

            iIndex = -1;

            // The name is taken before the re-read so the same coloring can be selected again in
            // the new list; if it is no longer found, the selection made by SetKriterien stays.
            var name = _einfaerbeGridEx.ActiveEinfaerbung.InternerName;
            Einfaerbungen = _einfaerbungReadWrite.Read(Kategorie, this._unterKategorie.SubKategorie);
            _einfaerbeGridEx.SetKriterien(this.Einfaerbungen);
            _einfaerbeGridEx.UpdateDisplay();
            IEinfaerbung search = Einfaerbungen.ListEinfaerbungen.Find(ent => ent.InternerName == name);
            if (search != null)
                _einfaerbeGridEx.ActiveEinfaerbung = search;

            _uiStatistik.ShowStatistik();
        }

        public void AnzahlAktualisiert(IEinfaerbung einfaerbung)
        {
            // Refreshes only when the updated count belongs to the active coloring, compared by
            // reference.
            if (EinfaerbungUI.ActiveEinfaerbung == einfaerbung)
            {
                EinfaerbungUI.UpdateDisplay();
            }
        }

        private void comboKriterium_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the previously selected criterion before recording the new index: going from
            // item 2 to item 5 saves item 2, then stores 5; after a reset nothing is saved.
            if (iIndex > -1)
            {
                _einfaerbeGridEx.UpdateEinfaerbung(iIndex);
                _einfaerbungReadWrite.Save((IEinfaerbung)comboKriterium.Items[iIndex]);
            }

            iIndex = comboKriterium.SelectedIndex;
            _uiStatistik.ShowStatistik();
        }

        private void cbVordefinierte_VisibleChanged(object sender, EventArgs e)
        {
            lbVordef.Visible = comboVordefinierte.Visible;
        }

        private void cbVordefinierte_EnabledChanged(object sender, EventArgs e)
        {
            lbVordef.Enabled = comboVordefinierte.Enabled;
        }

        /// <summary>
        /// Disables only the grid and the assistant button; the combos stay usable.
        /// </summary>
        public void DisableControls()
        {
            grid.Enabled = false;
            btnAssistent.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Only the container, which holds the tooltip, is disposed here; base.Dispose handles
            // the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();              
            }
            base.Dispose(disposing);
        }
    }
}
