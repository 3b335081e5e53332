/*
 * Lets the user pick one surface type from the EFlaechentyp enum in a drop-down list that shows
 * display names. The constructor fills the list and applies an optional preselection. OK and
 * Cancel set DialogResult and close the form, so callers read Flaechentyp after ShowDialog has
 * returned OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Gips.Interface;
using Evdania.Gui.Controls;

namespace Evdania.Gips
{
    public partial class FrmFlaecheTypWaehlen : FrmBasis
    {
        /// <summary>
        /// Keeps the same items that go into the combo box, so the preselection can search them as
        /// typed ComboBoxItem objects.
        /// </summary>
        private List<ComboBoxItem> _comboboxItems = new List<ComboBoxItem>();

        public FrmFlaecheTypWaehlen(EFlaechentyp? defaultType = null)
        {
            InitializeComponent();
            InitComboboxEnumValues(defaultType);
        }

        private void InitComboboxEnumValues(EFlaechentyp? defaultType)
        {
            // The items are WPF ComboBoxItem objects, so the WinForms combo box is told to show
            // their Content property instead of their ToString text.
            comboboxFlaechentyp.DisplayMember = "Content";
            foreach (EFlaechentyp typ in Enum.GetValues(typeof(EFlaechentyp)))
            {
                // Unbekannt is never offered as a choice.
                if (typ == EFlaechentyp.Unbekannt)
                    continue;

                ComboBoxItem item = new ComboBoxItem
                {
                    Content = EinzelFlaechenManager.DisplayName(typ),
                    Tag = typ
                };
                _comboboxItems.Add(item);
                comboboxFlaechentyp.Items.Add(item);
            }

            if (defaultType.HasValue && defaultType.Value != EFlaechentyp.Unbekannt)
            {
                string defaultName = EinzelFlaechenManager.DisplayName(defaultType.Value);
                // The match is by display name, not by enum value. If no item carries that name,
                // FirstOrDefault yields null and nothing is selected.
                comboboxFlaechentyp.SelectedItem = _comboboxItems.FirstOrDefault(i => (string)i.Content == defaultName);
                return;
            }

            // With no default, or with Unbekannt as default, the first listed type is selected.
            // This is the first enum value left after skipping Unbekannt.
            comboboxFlaechentyp.SelectedIndex = 0;
        }

        public EFlaechentyp Flaechentyp
        {
            // Reads back the enum value stored in Tag of the selected item.
            get { return (EFlaechentyp)((ComboBoxItem)comboboxFlaechentyp.SelectedItem).Tag; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsFlaechentypAuswahl);
        }
    }
}
