using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Gips.Interface;

namespace Evdania.Gips
{
    /// <summary>
    /// The options of the automatic assignment of catchment areas (or, for EGipsEinzugsflaechenTyp.All, pipe areas) to
    /// pipes (GipsManager.EFAutomZuordnen/HFAutomZuordnen, for CmdEFAutomZuordnung); no part held it. Written from its
    /// callers: the layer of the areas (the type's standard layer first), the search distance (10 m as 081's area
    /// assignment dialog), the sewer systems, the group, only unassigned areas, transport pipes ignored, and for pipe
    /// areas several areas per pipe.
    /// </summary>
    public class FrmEFAutomZuweisen : Form
    {
        private readonly ComboBox cmbLayer;
        private readonly NumericUpDown numDistance;
        private readonly CheckBox chkMW, chkSW, chkRW, chkNurUnzugeordnete, chkTransport, chkMehrere;
        private readonly ComboBox cmbGruppen;

        public FrmEFAutomZuweisen(GipsProject projekt, EGipsEinzugsflaechenTyp typ)
        {
            var ok = new Button();
            ok.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            bool haltungsflaechen = typ == EGipsEinzugsflaechenTyp.All;
            var table = FormRows.Init(this, haltungsflaechen ? Resources.Haltungsflaechen : EinzugsflaechenManager.GetDisplayText(typ), ok, new Button());
            cmbLayer = FormRows.LayerCombo(table, "Layer", haltungsflaechen ? EinzugsflaechenManager.GetStandardLayer(EGipsEinzugsflaechenTyp.HF) : EinzugsflaechenManager.GetStandardLayer(typ));
            numDistance = FormRows.Row(table, "Suchabstand [m]", new NumericUpDown { Minimum = 0, Maximum = 100000, DecimalPlaces = 1, Value = 10 });
            chkMW = FormRows.Row(table, null, new CheckBox { Text = "Mischwasser", Checked = true, AutoSize = true });
            chkSW = FormRows.Row(table, null, new CheckBox { Text = "Schmutzwasser", Checked = true, AutoSize = true });
            chkRW = FormRows.Row(table, null, new CheckBox { Text = "Regenwasser", Checked = true, AutoSize = true });
            chkTransport = FormRows.Row(table, null, new CheckBox { Text = "Transporthaltungen ignorieren", AutoSize = true });
            chkNurUnzugeordnete = FormRows.Row(table, null, new CheckBox { Text = "Nur nicht zugeordnete Flächen", AutoSize = true });
            chkMehrere = FormRows.Row(table, null, new CheckBox { Text = "Mehrere Flächen je Haltung", AutoSize = true, Visible = haltungsflaechen });
            cmbGruppen = FormRows.Row(table, "Gruppe", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" });
            cmbGruppen.Items.Add(string.Empty);
            foreach (var gruppe in projekt.Daten.GetList<GruppeDO>())
                cmbGruppen.Items.Add(gruppe);
            cmbGruppen.SelectedIndex = 0;
        }

        public string EinzugsflaechenLayer => cmbLayer.SelectedItem as string;

        public double AssignmentDistance => (double)numDistance.Value;

        public bool MischwasserZuweisen => chkMW.Checked;

        public bool SchmutzwasserZuweisen => chkSW.Checked;

        public bool RegenwasserZuweisen => chkRW.Checked;

        public bool TransportHaltungenIgnorieren => chkTransport.Checked;

        public bool NurUnzugeordnete => chkNurUnzugeordnete.Checked;

        public bool MehrereProHaltung => chkMehrere.Checked;

        /// <summary>The chosen group, null for the blank first entry.</summary>
        public GruppeDO Gruppenzugehoerigkeit => cmbGruppen.SelectedItem as GruppeDO;
    }
}
