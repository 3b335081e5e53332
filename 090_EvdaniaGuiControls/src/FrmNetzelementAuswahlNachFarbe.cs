using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Selection by colour in a net view (editor and viewer); no part held the window. It lists the colours the view's
    /// nodes, links and areas carry (INetzelementAuswahlNachFarbe); "Auswählen" selects the elements of the checked
    /// colours of the checked kinds.
    /// </summary>
    public class FrmNetzelementAuswahlNachFarbe : Form
    {
        private readonly INetzelementAuswahlNachFarbe netzansicht;
        private readonly CheckBox cbKnoten = new CheckBox { Text = "Knoten", Checked = true, AutoSize = true };
        private readonly CheckBox cbKanten = new CheckBox { Text = "Kanten", Checked = true, AutoSize = true };
        private readonly CheckBox cbFlaechen = new CheckBox { Text = "Flächen", Checked = true, AutoSize = true };
        private readonly CheckedListBox lbFarben = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DrawMode = DrawMode.Normal };

        public FrmNetzelementAuswahlNachFarbe(INetzelementAuswahlNachFarbe netzansicht)
        {
            this.netzansicht = netzansicht;
            Text = "Auswahl nach Farbe";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ClientSize = new Size(260, 300);

            var oben = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            oben.Controls.AddRange(new Control[] { cbKnoten, cbKanten, cbFlaechen });
            var unten = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var btnSchliessen = new Button { Text = "Schließen", AutoSize = true };
            var btnAuswaehlen = new Button { Text = "Auswählen", AutoSize = true };
            btnSchliessen.Click += (s, e) => Close();
            btnAuswaehlen.Click += (s, e) => Auswaehlen();
            unten.Controls.AddRange(new Control[] { btnSchliessen, btnAuswaehlen });
            Controls.Add(lbFarben);
            Controls.Add(oben);
            Controls.Add(unten);

            foreach (CheckBox cb in new[] { cbKnoten, cbKanten, cbFlaechen })
                cb.CheckedChanged += (s, e) => FarbenLesen();
            Activated += (s, e) => FarbenLesen();
            netzansicht.CurrentForm = this;
            FarbenLesen();
        }

        /// <summary>The colours of the checked kinds of elements, each once.</summary>
        private void FarbenLesen()
        {
            var farben = new List<Color>();
            if (cbKnoten.Checked) farben.AddRange(netzansicht.ListeFarbenKnoten ?? new List<Color>());
            if (cbKanten.Checked) farben.AddRange(netzansicht.ListeFarbenKanten ?? new List<Color>());
            if (cbFlaechen.Checked) farben.AddRange(netzansicht.ListeFarbenFlaechen ?? new List<Color>());
            var markiert = lbFarben.CheckedItems.Cast<FarbEintrag>().Select(f => f.Farbe.ToArgb()).ToList();
            lbFarben.Items.Clear();
            foreach (Color farbe in farben.GroupBy(c => c.ToArgb()).Select(g => g.First()))
                lbFarben.Items.Add(new FarbEintrag(farbe), markiert.Contains(farbe.ToArgb()));
        }

        private void Auswaehlen()
        {
            var typ = new NetzelementAuswahlNachFarbeTyp { Knoten = cbKnoten.Checked, Kante = cbKanten.Checked, Flaechen = cbFlaechen.Checked };
            netzansicht.SetElementauswahlNachFarbe(typ, lbFarben.CheckedItems.Cast<FarbEintrag>().Select(f => f.Farbe).ToList());
        }

        private class FarbEintrag
        {
            public FarbEintrag(Color farbe) { Farbe = farbe; }
            public Color Farbe { get; }
            public override string ToString() => Farbe.IsNamedColor ? Farbe.Name : "#" + (Farbe.ToArgb() & 0xFFFFFF).ToString("X6");
        }
    }
}
