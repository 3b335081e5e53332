/*
 * Shows the areas that belong to one parcel together with their paved and unpaved size totals, in
 * read-only fields. The areas are filtered from the system by name suffix, summed by surface type,
 * and then handed with a column layout to the table control.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gips.DalsanexFlurstuecke
{
    internal partial class FlurstueckTabellendialog : Form
    {
        public FlurstueckTabellendialog(ExtranSystem system, string haltung, string flurstueckNr)
        {
            InitializeComponent();
            // Maps column names to display positions; the order of entries is not the column order
            // ("Kommentar" is 5 but listed before "Groesse" at 2).
            Dictionary<string, int> spalten = new Dictionary<string, int>
            {
                {"Name", 0},
                {"Haltung", 1},
                {"Kommentar", 5},
                {"Groesse", 2},
                {"Typ", 3},
                {"Parametersatz", 4},
                {"Regenschreiber", 6}
            };
            // Matches by suffix, so parcel "12" also picks up an area named "X112". A null or
            // empty parcel number matches nothing.
            EvdaniaBindingList<FlaecheDO> flaechen = system.GetBindingList<FlaecheDO>(ent => 
                !string.IsNullOrEmpty(flurstueckNr) && ent?.Name != null && ent.Name.EndsWith(flurstueckNr));

            this.Text = string.Format("Flächen auf {0}", flurstueckNr);

            // Areas without a parameter set have a null Typ and fall into neither total.
            var befAreasOnFlurstueck = flaechen.Where(fl=>fl.ParametersatzRef?.Typ == ETypFlaechenArt.Befestigt);
            if (befAreasOnFlurstueck.Any()) 
            {
                // Rounds to three decimals and formats with group separators, e.g. 12.3456 + 0.5
                // gives 12.846 in an en-US culture.
                tbBef.Text = Math.Round(befAreasOnFlurstueck.Sum(fl => fl.Groesse), 3).ToString("n3");
            } else
            {
                // An empty set shows zero in the same three-decimal format.
                tbBef.Text = 0.ToString("n3");
            }
            var unbefAreasOnFlurstueck = flaechen.Where(fl => fl.ParametersatzRef?.Typ == ETypFlaechenArt.Unbefestigt);
            if (unbefAreasOnFlurstueck.Any())
            {
                tbUnbef.Text = Math.Round(unbefAreasOnFlurstueck.Sum(fl => fl.Groesse), 3).ToString("n3");
            }
            else
            {
                tbUnbef.Text = 0.ToString("n3");
            }
            tbFlurstueckNr.Text = flurstueckNr;
            tbHaltung.Text = haltung;
            // Passes the filtered list already used for the totals, so table and totals show the
            // same areas.
            gipsUcFlurstueckTabelle1.Init(system, flaechen, spalten, null, null);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
