/*
 * Backs the network-tracing page of the coloring dialog and keeps its controls in sync with the
 * first condition of the first coloring entry of this category. Init reads that entry and SetName
 * copies its condition into the controls; every control handler then writes its change back into
 * the same condition through GetBedingung and clears the result box. Einfaerben and Aufheben check
 * the typed element name against the network, then pass the entry to the coloring service. The
 * abstract Netzverfolgung class supplies network access: selecting, checking and describing a
 * link.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Evdania.Basestructures;
using Evdania.Extran.Database.Coloring;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;

namespace Evdania.Coloring
{
    public partial class UCNetzverfolgung : UserControl, IEinfaerbenPage
    {
        /// <summary>
        /// Holds either the picker passed to Init or the designer's own picker, so every colour
        /// read goes through this field.
        /// </summary>
        private CtrlColorPicker _colorPicker;
        private IEinfaerbungReadWrite _einfaerbungReadWrite;
        private IEinfaerbungenSetzen _einfaerbungenSetzen;
        private Netzverfolgung _netzverfolgung;
        private string _PageName = EKategorie.Netzverfolgung.ToString();
        private string _DisplayName = Evdania.Coloring.Kategorie.DisplayName(EKategorie.Netzverfolgung);

        public UCNetzverfolgung()
        {
            InitializeComponent();
        }

        #region IEinfaerbenPage

        public EKategorie Kategorie
        {
            get { return EKategorie.Netzverfolgung; }
        }

        public string PageName
        {
            get { return _PageName; }
            set { _PageName = value; }
        }

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        public void Init(IEinfaerbungReadWrite einfaerbungReadWrite, IEinfaerbungenSetzen einfaerbungenSetzen,
                         Netzverfolgung netzverfolgung, CtrlColorPicker colorPicker)
        {
            InstanceColorPicker(colorPicker);
            _einfaerbungenSetzen = einfaerbungenSetzen;
            _einfaerbungReadWrite = einfaerbungReadWrite;
            _netzverfolgung = netzverfolgung;

            // The stored entry is read only after the color picker is set up, so colour events
            // raised while wiring the picker on first Init find Einfaerbungen null and change
            // nothing.
            Einfaerbungen = _einfaerbungReadWrite.Read(Kategorie, ESubKategorie.TRANSPORT_ELEMENT);
            // Setting the controls here raises their change handlers, which write the same values
            // back into the condition.
            SetName();
        }

        private void InstanceColorPicker(CtrlColorPicker colorPicker)
        {
            if (colorPicker != null)
            {
                // The shared picker takes the designer picker's place, bounds and tab position
                // inside the panel.
                panelColorPicker.Controls.Remove(colpickerOberhalb);
                panelColorPicker.Controls.Add(colorPicker);
                colorPicker.Bounds = colpickerOberhalb.Bounds;
                colorPicker.Location = colpickerOberhalb.Location;
                colorPicker.TabIndex = colpickerOberhalb.TabIndex;

                colpickerOberhalb.Enabled = false;

                _colorPicker = colorPicker;
                // The handler is attached before the colour is set, so assigning Teal already
                // raises ColorChanged; ColorIndex 6 is set only for a shared picker.
                _colorPicker.ColorChanged += _colorPicker_ColorChanged;
                _colorPicker.Color = Color.Teal;
                _colorPicker.ColorIndex = 6;
            }
            else
            {
                _colorPicker = colpickerOberhalb;
                _colorPicker.ColorChanged += new PropertyChangedEventHandler(_colorPicker_ColorChanged);
                _colorPicker.Color = Color.Teal;
            }
        }

        public IEinfaerbungen Einfaerbungen { get; set; }

        IEinfaerbungUI IEinfaerbenPage.EinfaerbungUI { get; set; }

        IStatistikUI IEinfaerbenPage.StatistikUI { get; set; }

        IUnterkategorieUI IEinfaerbenPage.UnterkategorieUI { get; set; }

        public void Save()
        {
            // Only entry 0 is saved; with an empty list or before Init nothing happens.
            if (Einfaerbungen.ListEinfaerbungen.Count > 0 && _einfaerbungReadWrite != null)
            {
                _einfaerbungReadWrite.Save(Einfaerbungen.ListEinfaerbungen[0]);
            }
        }

        public void CreateGroup()
        {
            if (Einfaerbungen.ListEinfaerbungen.Count > 0 && _einfaerbungReadWrite != null)
            {
                // Grouping runs only when the coloring service also implements the create-group
                // interface; otherwise the call does nothing.
                if (_einfaerbungenSetzen is IEinfaerbungenSetzenCreateGroup einfGr)
                {
                    einfGr.CreateGroup(Einfaerbungen.ListEinfaerbungen[0]);
                }
            }
        }

        IEinfaerbungReadWrite IEinfaerbenPage.EinfaerbungReadWrite
        {
            get { return _einfaerbungReadWrite; }
            set { _einfaerbungReadWrite = value; }
        }

        public IEinfaerbungenSetzen EinfaerbungenSetzen
        {
            get { return _einfaerbungenSetzen; }
            set { _einfaerbungenSetzen = value; }
        }

        void IEinfaerbenPage.Loeschen()
        {
            // Clearing the text raises TextChanged, which also empties String60 in the condition.
            txtTransportelement.Text = "";
        }

        void IEinfaerbenPage.Import()
        {
            // nichts
        }

        #endregion

        #region Event-Handler für Steuerelemente

        #region cmdSelect

        /// <summary>
        /// As an async void handler its exceptions cannot reach the caller, so they are logged
        /// here; the returned name goes through TextChanged into the condition.
        /// </summary>
        private async void cmdSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (_netzverfolgung == null)
                {
                    return;
                }

                txtTransportelement.Text = await _netzverfolgung.GetSelectedLink();
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }

        #endregion

        #region txtTransportelement

        private void txtTransportelement_TextChanged(object sender, EventArgs e)
        {
            IEinfaerbeBedingung bed = GetBedingung();
            if (bed != null)
            {
                bed.String60 = txtTransportelement.Text;
            }

            txtResultat.Text = "";
        }

        #endregion

        #region chkOberhalb

        private void chkOberhalb_CheckedChanged(object sender, EventArgs e)
        {
            IEinfaerbeBedingung bed = GetBedingung();
            if (bed != null)
            {
                bed.Bool = chkOberhalb.Checked;
            }

            txtResultat.Text = "";
        }

        #endregion

        #region chkStopAtSobauwerk

        private void chkStopAtSobauwerk_CheckedChanged(object sender, EventArgs e)
        {
            SetEnumBedingung();
        }

        #endregion

        #endregion

        #region allgemein

        /// <summary>
        /// Subnet takes precedence over the stop option: (true, true) gives SUBNETZ, (true, false)
        /// SONDERBAUWERK, (false, false) KEINE.
        /// </summary>
        private int GetEnumTypNetzverfolgungExtra(
            bool atSonderbauwerk,
            bool subnetz)
        {
            if (subnetz)
                return (int)ETypNetzverfolgungExtra.SUBNETZ;
            if (atSonderbauwerk)
                return (int)ETypNetzverfolgungExtra.SONDERBAUWERK;
            return (int)ETypNetzverfolgungExtra.KEINE;
        }

        #endregion

        #region Farbeinformationen

        private void GetColorFromPicker()
        {
            IEinfaerbeBedingung bed = GetBedingung();
            if (bed != null)
            {
                // An index of 0 or less, such as the designer default of -1, is stored as null, so
                // only the RGB colour is kept.
                bed.EvdaniaColor = new EvdaniaColor(_colorPicker.ColorIndex > 0 ? _colorPicker.ColorIndex : null, _colorPicker.Color);
            }
        }

        private void _colorPicker_ColorChanged(object sender, PropertyChangedEventArgs e)
        {
            GetColorFromPicker();
        }

        #endregion

        #region IEinfaerbeBedingung

        /// <summary>
        /// Returns the first condition of entry 0 and creates it on first use with defaults: stop
        /// at special structure, upstream and teal. Returns null when the list holds no entry.
        /// </summary>
        private IEinfaerbeBedingung GetBedingung()
        {
            IEinfaerbeBedingung erg = null;
            if (Einfaerbungen == null || Einfaerbungen.ListEinfaerbungen.Count == 0)
            {
                return null;
            }

            if (Einfaerbungen.ListEinfaerbungen[0].EinfaerbeBedingungen == null ||
                Einfaerbungen.ListEinfaerbungen[0].EinfaerbeBedingungen.Count == 0)
            {
                erg = Einfaerbungen.ListEinfaerbungen[0].AddNewBedingung();
                erg.Enum = (int)ETypNetzverfolgungExtra.SONDERBAUWERK;
                erg.Bool = true;
                erg.EvdaniaColor = new EvdaniaColor(Color.Teal);
            }
            else
            {
                erg = Einfaerbungen.ListEinfaerbungen[0].EinfaerbeBedingungen[0];
            }

            return erg;
        }

        private void SetEnumBedingung()
        {
            IEinfaerbeBedingung bed = GetBedingung();
            if (bed != null)
            {
                bed.Enum = GetEnumTypNetzverfolgungExtra(
                    chkStopAtSobauwerk.Checked,
                    chkSubnetz.Checked
                );
            }

            txtResultat.Text = string.Empty;
        }

        /// <summary>
        /// Copies the whole control state into the condition at once; an empty name leaves the
        /// condition unchanged.
        /// </summary>
        internal void SetBedingung()
        {
            if (string.IsNullOrEmpty(txtTransportelement.Text))
            {
                return;
            }

            IEinfaerbeBedingung bed = GetBedingung();
            if (bed != null)
            {
                // Unlike TextChanged, this stores the name trimmed.
                bed.String60 = txtTransportelement.Text.Trim();
                bed.Bool = chkOberhalb.Checked;
                bed.Enum = GetEnumTypNetzverfolgungExtra(chkStopAtSobauwerk.Checked, chkSubnetz.Checked);
                bed.EvdaniaColor = new EvdaniaColor(_colorPicker.ColorIndex, _colorPicker.Color);
            }
        }

        internal void SetName()
        {
            // With an empty list, GetBedingung returns null and so cannot fill an empty list here.
            if (Einfaerbungen.ListEinfaerbungen.Count == 0)
            {
                GetBedingung();
            }

            if (Einfaerbungen.ListEinfaerbungen.Count > 0 &&
                Einfaerbungen.ListEinfaerbungen[0].EinfaerbeBedingungen != null &&
                Einfaerbungen.ListEinfaerbungen[0].EinfaerbeBedingungen.Count > 0)
            {
                IEinfaerbeBedingung bed = Einfaerbungen.ListEinfaerbungen[0].EinfaerbeBedingungen[0];

                chkOberhalb.Checked = bed.Bool;
                // Both radio buttons are set explicitly so either stored direction is shown,
                // whatever the designer's default.
                chkUnterhalb.Checked = !bed.Bool;
                // The mode is read into a local first because setting chkStopAtSobauwerk raises
                // SetEnumBedingung, which rewrites bed.Enum from the still-old subnet box; the
                // next line uses the saved value and its handler writes the right mode back.
                int modus = bed.Enum;
                chkStopAtSobauwerk.Checked = modus == (int)ETypNetzverfolgungExtra.SONDERBAUWERK;
                chkSubnetz.Checked = modus == (int)ETypNetzverfolgungExtra.SUBNETZ;

                if (bed.EvdaniaColor != null)
                {
                    // A positive colour index wins over the RGB colour, matching how
                    // GetColorFromPicker stores them.
                    if (bed.EvdaniaColor.ColorIndex.HasValue && bed.EvdaniaColor.ColorIndex.Value > 0)
                    {
                        _colorPicker.ColorIndex = bed.EvdaniaColor.ColorIndex.Value;
                    }
                    else if (bed.EvdaniaColor.Color.HasValue)
                    {
                        _colorPicker.Color = bed.EvdaniaColor.Color.Value;
                    }
                }

                txtTransportelement.Text = bed.String60;
            }
        }

        #endregion

        #region Einfaerben

        public void Einfaerben()
        {
            // An empty name returns silently, while an unknown name shows a message from
            // CheckTransportelementName.
            if (!CheckTransportelementName())
            {
                return;
            }

            if (Einfaerbungen.ListEinfaerbungen != null && Einfaerbungen.ListEinfaerbungen.Count > 0)
            {
                // Assumes entry 0 already has a condition, which GetBedingung creates when any
                // control handler runs.
                IEinfaerbeBedingung bed = Einfaerbungen.ListEinfaerbungen[0].EinfaerbeBedingungen[0];
                if (string.IsNullOrEmpty(bed.String60) || !bed.EvdaniaColor.Color.HasValue)
                {
                    MessageBox.Show(this, Properties.Resources.EinfaerbenAngabenVervollstaendigen,
                                    "", MessageBoxButtons.OK);
                    return;
                }

                EinfaerbungenSetzen.Einfaerben(Einfaerbungen.ListEinfaerbungen[0]);
                // The result text is built from the assignment the coloring service holds after
                // coloring.
                txtResultat.Text = _netzverfolgung.GetText(EinfaerbungenSetzen.Zuordnung);
            }
        }

        #endregion

        #region Aufheben

        /// <summary>
        /// Runs the same checks as Einfaerben but removes the coloring and leaves the result box
        /// unchanged.
        /// </summary>
        public void Aufheben()
        {
            if (!CheckTransportelementName())
            {
                return;
            }

            if (Einfaerbungen.ListEinfaerbungen != null && Einfaerbungen.ListEinfaerbungen.Count > 0)
            {
                IEinfaerbeBedingung bed = Einfaerbungen.ListEinfaerbungen[0].EinfaerbeBedingungen[0];
                if (string.IsNullOrEmpty(bed.String60) || !bed.EvdaniaColor.Color.HasValue)
                {
                    MessageBox.Show(this, Properties.Resources.EinfaerbenAngabenVervollstaendigen,
                                    "", MessageBoxButtons.OK);
                    return;
                }

                EinfaerbungenSetzen.Aufheben(Einfaerbungen.ListEinfaerbungen[0]);
            }
        }
        #endregion

        #region Netzverfolgung

        /// <summary>
        /// Write-only, so the network access can be replaced after Init without calling Init again.
        /// </summary>
        public Netzverfolgung Netzverfolgung
        {
            set
            {
                _netzverfolgung = value;
            }
        }

        private bool CheckTransportelementName()
        {
            if (string.IsNullOrEmpty(txtTransportelement.Text))
            {
                return false;
            }
            // Requires _netzverfolgung to be set, either by Init or by the Netzverfolgung
            // property.
            if (!_netzverfolgung.IsLink(txtTransportelement.Text))
            {
                MessageBox.Show(string.Format(Properties.Resources.TransportElementExistiertNicht, txtTransportelement.Text));
                return false;
            }
            return true;
        }

        #endregion

        private void chkSubnetz_CheckedChanged(object sender, EventArgs e)
        {
            // The stop option is ignored while subnet is checked, so it is disabled to match
            // GetEnumTypNetzverfolgungExtra.
            chkStopAtSobauwerk.Enabled = !chkSubnetz.Checked;
            SetEnumBedingung();
        }
    }

    /// <summary>
    /// abstrakte Klasse, um direkt vom UserControl eine Netzfunktion zu starten.
    /// </summary>
    public abstract class Netzverfolgung
    {
        public const string Oberhalb = "Oberhalb";
        public const string Unterhalb = "Unterhalb";
        public const string InternerName = "Transportelement";

        /// <summary>
        /// Returns the name of the link currently selected in the network, which the select button
        /// writes into the name box.
        /// </summary>
        public abstract System.Threading.Tasks.Task<string> GetSelectedLink();
        public abstract bool IsLink(string name);

        /// <summary>
        /// Turns the assignment object from the coloring service into the text shown in the result
        /// box.
        /// </summary>
        public abstract string GetText(object zuordnung);

    }

}
