/*
 * A dialog that lets the user pick a line style (solid, dashed or dotted) for each of six planning
 * statuses. The caller passes in a list of status-to-style definitions. On load, each ComboBox is
 * filled with the three styles and preselected from that list. Each selection change updates a
 * text label and a picture label. OK writes every selection back into the same list object the
 * caller passed, while Cancel closes without touching it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    public partial class FrmEinstellungNetzansichtStrichtyp : FrmBasis
    {
        /// <summary>
        /// Caller-owned list that is edited in place by SetDefinedStrichtyp, so the caller sees the
        /// changes after OK. Nothing is copied or restored.
        /// </summary>
        private List<TypPlanungsstatusStrichtyp> m_listdefinierteStrichtypen;
        /// <summary>
        /// Lookup table for TryGetDefinedStrichtyp. Its order must match the order of the lists
        /// bound in Load, because an index found here is used as a ComboBox SelectedIndex.
        /// </summary>
        private List<Strichtyp> m_lstStrichTyp = new List<Strichtyp>()
        {
            new Strichtyp(){Value=EStrichtyp.Durchgezogen,DisplayName=Properties.Resources.StrichtypDurchgezogen},
            new Strichtyp(){Value=EStrichtyp.Gestrichelt,DisplayName= Properties.Resources.StrichtypGestrichelt},
            new Strichtyp(){Value=EStrichtyp.Gepunktet,DisplayName=Properties.Resources.StrichtypGepunktet}
        };

        public FrmEinstellungNetzansichtStrichtyp(List< TypPlanungsstatusStrichtyp> listStrichtypDef, System.Drawing.Icon icon)
        {
            InitializeComponent();
            m_listdefinierteStrichtypen = listStrichtypDef;
            // With no icon, ShowIcon stays false as set in InitializeComponent.
            if (icon != null)
            {
                Icon = icon;
                ShowIcon = true;
            }
        }

        private void FrmEinstellungNetzansichtStrichtyp_Load(object sender, EventArgs e)
        {
            // Combobox 
            foreach (var c in Controls)
            {
                // Only direct children of the form are visited.
                if (c is ComboBox cb)
                {
                    // Each ComboBox gets its own new list. A single shared instance under the
                    // form's BindingContext would keep all six selections in sync.
                    cb.DataSource = new List<Strichtyp>() {
                        new Strichtyp(){Value=EStrichtyp.Durchgezogen,DisplayName=Properties.Resources.StrichtypDurchgezogen},
                        new Strichtyp(){Value=EStrichtyp.Gestrichelt,DisplayName= Properties.Resources.StrichtypGestrichelt},
                        new Strichtyp(){Value=EStrichtyp.Gepunktet,DisplayName=Properties.Resources.StrichtypGepunktet}
                    };
                    // These strings must match the property names of Strichtyp. Renaming a
                    // property breaks the binding without a compile error.
                    cb.ValueMember = "Value";
                    cb.DisplayMember = "DisplayName";
                }
            }

            // Example: if Geplant is defined as Gepunktet, TryGetDefinedStrichtyp returns 2, and
            // the third entry is selected. That raises SelectedIndexChanged and updates the
            // labels.
            cbKeineAngabe.SelectedIndex = TryGetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.KeineAngabe);
            cbVorhanden.SelectedIndex = TryGetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.Vorhanden);
            cbGeplant.SelectedIndex = TryGetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.Geplant);
            cbFiktiv.SelectedIndex = TryGetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.Fiktiv);
            cbAusserBetrieb.SelectedIndex = TryGetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.AusserBetrieb);
            cbVerfuellt.SelectedIndex = TryGetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.Verfuellt);
        }

        /// <summary>
        /// Returns the position in m_lstStrichTyp of the style defined for the status. If a status
        /// occurs more than once, the first entry wins. It returns 0 (solid) when the status has no
        /// entry or its style is not among the three.
        /// </summary>
        private int TryGetDefinedStrichtyp(EPlanungsstatusProdukteinstellung planungsstatus)
        {
            var def = m_listdefinierteStrichtypen.FirstOrDefault(o => o.Planungsstatus.Equals(planungsstatus));
            if (def == null) return 0;

            for (var i = 0; i < m_lstStrichTyp.Count; i++)
            {
                if(m_lstStrichTyp[i].Value == def.Strichtyp)
                {
                    return i;
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Updates the first entry for the status. If there is none, it appends a new entry, so
        /// after OK every one of the six statuses is present in the list.
        /// </summary>
        private void SetDefinedStrichtyp(EPlanungsstatusProdukteinstellung planungsstatus, EStrichtyp strichtyp)
        {
            TypPlanungsstatusStrichtyp def = null;
            foreach (var d in m_listdefinierteStrichtypen.Where(o => o.Planungsstatus.Equals(planungsstatus)))
            {
                def = d;
                break;
            }
            if (def == null)
            {
                def = new TypPlanungsstatusStrichtyp();
                def.Planungsstatus = planungsstatus;
                m_listdefinierteStrichtypen.Add(def);
            }

            // Runs for both the found and the new entry. Later duplicates for the same status are
            // left unchanged.
            def.Strichtyp = strichtyp;
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the code that called ShowDialog can read it.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            
            // SelectedItem is the bound Strichtyp object, and its Value is the selected enum.
            SetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.KeineAngabe, ((Strichtyp)cbKeineAngabe.SelectedItem).Value);
            SetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.Vorhanden, ((Strichtyp)cbVorhanden.SelectedItem).Value);
            SetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.Geplant, ((Strichtyp)cbGeplant.SelectedItem).Value);
            SetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.Fiktiv, ((Strichtyp)cbFiktiv.SelectedItem).Value);
            SetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.AusserBetrieb, ((Strichtyp)cbAusserBetrieb.SelectedItem).Value);
            SetDefinedStrichtyp(EPlanungsstatusProdukteinstellung.Verfuellt, ((Strichtyp)cbVerfuellt.SelectedItem).Value);

            // Reports OK only after all six entries have been written.
            DialogResult = DialogResult.OK;
            Close();

        }

        /// <summary>
        /// Item type bound to each ComboBox: Value is read back on OK, and DisplayName is shown in
        /// the list and the text label.
        /// </summary>
        private class Strichtyp
        {
            public EStrichtyp Value { get; set; }
            public String DisplayName { get; set; }
        }

        private void cbKeineAngabe_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDisplayControl(cbKeineAngabe,lbKeineAngabe, lbPicKeineAngabe);

        }

        private void cbVorhanden_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDisplayControl(cbVorhanden, lbVorhanden, lbPicVorhanden);

        }

        private void cbGeplant_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDisplayControl(cbGeplant, lbGeplant, lbPicGeplant);

        }

        private void cbFiktiv_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDisplayControl(cbFiktiv, lbFiktiv, lbPicFiktiv);

        }

        private void cbAusserBetrieb_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDisplayControl(cbAusserBetrieb, lbAusserBetrieb, lbPicAusserBetrieb);

        }

        private void cbVerfuellt_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDisplayControl(cbVerfuellt, lbVerfuellt, lbPicVerfuellt);
        }

        /// <summary>
        /// Shows the display name and chooses the image by position in imageList1, for example
        /// Gestrichelt maps to index 1. Any other value hits default and leaves the previous image
        /// in place.
        /// </summary>
        private void UpdateDisplayControl(ComboBox cb, Label lbText, Label lbPicture)
        {
            var sts = (Strichtyp)cb.SelectedItem;

            lbText.Text = sts.DisplayName;

            switch (sts.Value)
            {
                case EStrichtyp.Durchgezogen:
                    lbPicture.ImageIndex = 0;
                    break;
                case EStrichtyp.Gestrichelt:
                    lbPicture.ImageIndex = 1;
                    break;
                case EStrichtyp.Gepunktet:
                    lbPicture.ImageIndex = 2;
                    break;
                default:
                    break;
            }
        }

    }
}
