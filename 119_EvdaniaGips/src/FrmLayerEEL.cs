using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Gips.Interface;

namespace Evdania.Gips
{
    /// <summary>
    /// The options of the intersection of pipe areas with single-inflow layers (GipsManager.
    /// HfDoHaltungsflaechenVerschneidungLayerEel); no part held it. Written from its caller and its text, as this part's
    /// FrmLayerBefestigungsgrad: the pipe areas from a layer or picked, the inflow layers (the drawing's layers whose
    /// names end in the three digits the caller reads as the inflow; at least one checked) and the sewer systems.
    /// </summary>
    public class FrmLayerEEL : Form
    {
        public enum HaltungsflaechenVerschneidungHerkunft
        {
            Layer,
            Auswahl
        }

        private readonly GipsProject _projekt;
        private readonly ComboBox cmbHFLayer;
        private readonly RadioButton rbLayer, rbSelection;
        private readonly Label lblAuswahl;
        private readonly CheckedListBox clbLayers;
        private readonly CheckBox chkMW, chkSW, chkRW;

        public FrmLayerEEL(GipsProject projekt)
        {
            _projekt = projekt;
            var ok = new Button();
            ok.Click += OnOk;
            var table = FormRows.Init(this, "Haltungsflächen mit Einzeleinleiter-Layern verschneiden", ok, new Button());
            rbLayer = FormRows.Row(table, null, new RadioButton { Text = "Haltungsflächen vom Layer", Checked = true, AutoSize = true });
            cmbHFLayer = FormRows.LayerCombo(table, "Layer", EinzugsflaechenManager.GetStandardLayer(EGipsEinzugsflaechenTyp.HF));
            rbSelection = FormRows.Row(table, null, new RadioButton { Text = "Haltungsflächen auswählen", AutoSize = true });
            var pick = FormRows.Row(table, null, new Button { Text = "Auswählen…", AutoSize = true });
            lblAuswahl = FormRows.Row(table, null, new Label { Text = Resources.KeinePunkt, AutoSize = true });
            clbLayers = FormRows.Row(table, "Einzeleinleiter-Layer", new CheckedListBox { CheckOnClick = true, Height = 160 });
            foreach (var layer in LayerManager.GetLayers(false).Where(l => l.Length >= 3 && l.Substring(l.Length - 3).All(char.IsDigit)))
                clbLayers.Items.Add(layer, true);
            chkMW = FormRows.Row(table, null, new CheckBox { Text = "Mischwasser", Checked = true, AutoSize = true });
            chkSW = FormRows.Row(table, null, new CheckBox { Text = "Schmutzwasser", Checked = true, AutoSize = true });
            chkRW = FormRows.Row(table, null, new CheckBox { Text = "Regenwasser", Checked = true, AutoSize = true });
            pick.Click += (s, e) =>
            {
                rbSelection.Checked = true;
                EinzugsflaechePick = new Selection(_projekt.Netz).GetObjectsByUser<GipsEinzugsflaecheDO>(false, Resources.HaltungsflaecheAuswaehlen, ent => ent.IsHaltungsflaeche);
                lblAuswahl.Text = string.Format("{0} " + Resources.HaltungsflaechenAusgewaehlt, EinzugsflaechePick.Count);
            };
        }

        public HaltungsflaechenVerschneidungHerkunft HFFromLayer => rbSelection.Checked ? HaltungsflaechenVerschneidungHerkunft.Auswahl : HaltungsflaechenVerschneidungHerkunft.Layer;

        public string SelectedHFLayer => cmbHFLayer.SelectedItem as string;

        /// <summary>The picked pipe areas (null until picked).</summary>
        public List<GipsEinzugsflaecheDO> EinzugsflaechePick { get; private set; }

        public List<string> Layers => clbLayers.CheckedItems.Cast<string>().ToList();

        public bool DoMW => chkMW.Checked;

        public bool DoSW => chkSW.Checked;

        public bool DoRW => chkRW.Checked;

        private void OnOk(object sender, System.EventArgs e)
        {
            if (clbLayers.CheckedItems.Count == 0)
            {
                MessageBox.Show(Resources.FrmLayerEEL_MindEinLayerAktiviMeldung);
                return;
            }
            if (HFFromLayer == HaltungsflaechenVerschneidungHerkunft.Auswahl && EinzugsflaechePick == null)
                EinzugsflaechePick = new List<GipsEinzugsflaecheDO>();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
