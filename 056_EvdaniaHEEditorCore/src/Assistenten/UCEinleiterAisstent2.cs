using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.Assistenten
{
    /// <summary>
    /// Zweite Seite des Einzeleinleiter-Assistenten: die Haltungen (alle oder die einer Gruppe) und die Verteilung der
    /// Einleitung auf sie (gleich je Haltung oder nach Länge). Fertigstellen erzeugt die Einzeleinleiter.
    /// </summary>
    public class UCEinleiterAisstent2 : ucPageBase
    {
        private readonly EvdaniaSystem m_extranSystem;
        private readonly ComboBox cmbGruppe = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly RadioButton rbArithmetisch = new RadioButton { Text = "Gleich je Haltung", Checked = true, AutoSize = true };
        private readonly RadioButton rbLaengenproportional = new RadioButton { Text = "Nach Haltungslänge", AutoSize = true, Top = 24 };
        private string m_nextText;

        /// <summary>Die Wahl der Verteilung; die erste Seite schaltet sie aus, wenn Einwohner aus der Dichte kommen.</summary>
        public Panel PanelVerteilung1 { get; } = new Panel { Size = new Size(300, 50) };

        public UCEinleiterAisstent2(EvdaniaSystem extranSystem)
        {
            m_extranSystem = extranSystem;
            Size = new Size(480, 330);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            Controls.Add(panel);
            panel.Controls.Add(new Label { Text = "Haltungen der Gruppe (leer: alle Haltungen)", AutoSize = true });
            panel.Controls.Add(cmbGruppe);
            panel.Controls.Add(new Label { Text = "Verteilung", AutoSize = true });
            PanelVerteilung1.Controls.Add(rbArithmetisch);
            PanelVerteilung1.Controls.Add(rbLaengenproportional);
            panel.Controls.Add(PanelVerteilung1);

            cmbGruppe.Items.Add(string.Empty);
            cmbGruppe.Items.AddRange(extranSystem.GetList<GruppeDO>().Select(g => (object)g.Name).ToArray());
            cmbGruppe.SelectedIndex = 0;
        }

        /// <summary>Die Haltungen der gewählten Gruppe, ohne Gruppe alle Haltungen des Modells.</summary>
        public List<RohrDO> RohrListe =>
            string.IsNullOrEmpty((string)cmbGruppe.SelectedItem)
                ? m_extranSystem.GetList<RohrDO>()
                : m_extranSystem.GetByName<GruppeDO>((string)cmbGruppe.SelectedItem).GetRohrListe().ToList();

        public long AnzahlHaltungen => RohrListe.Count;

        public double GesamtLaenge => RohrListe.Sum(r => r.Laenge);

        public EVerteilung Verteilung => rbLaengenproportional.Checked ? EVerteilung.Laengenproportional : EVerteilung.Arithmetisch;

        public override void Init()
        {
            base.Init();
            m_nextText = s_form.NextButton.Text;
            s_form.PrevButton.Enabled = true;
            s_form.NextButton.Text = "Fertigstellen";
        }

        protected override bool Check() => AnzahlHaltungen > 0;

        /// <summary>Erzeugt die Einzeleinleiter, nennt ihre Zahl und schließt den Assistenten.</summary>
        public override bool Next()
        {
            if (!Check())
            {
                MessageBox.Show(s_form, "Die Auswahl enthält keine Haltung.");
                return false;
            }
            if (s_form.ErstelleEinzeinleiter(out int erzeugt, out int nichtErzeugt, out bool _))
            {
                MessageBox.Show(s_form, string.Format("{0} Einzeleinleiter erzeugt, {1} Haltungen ohne Einzeleinleiter.", erzeugt, nichtErzeugt));
                s_form.CloseAssistant();
            }
            return true;
        }

        public override bool Previous()
        {
            s_form.NextButton.Text = m_nextText;
            ShowPage(s_form.Page1);
            return true;
        }
    }
}
