/*
 * Shows the areas whose names end with a given parcel number, together with the summed sizes of
 * the paved and unpaved ones and the parcel's Haltung, in a read-only dialog.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gips.DalsanexFlurstuecke
{
    internal partial class FlurstueckTabellendialog : Form
    {
        public FlurstueckTabellendialog(Extran.Data.DataObjects.ExtranSystem system, string haltung, string flurstueckNr)
        {
            InitializeComponent();

            // Maps property names to table column indexes; the entry order differs from the column
            // order, e.g. Kommentar goes to column 5.
            Dictionary<string, int> colMapping = new Dictionary<string, int>()
            {
                { "Name", 0 },
                { "Haltung", 1 },
                { "Kommentar", 5 },
                { "Groesse", 2 },
                { "Typ", 3 },
                { "Parametersatz", 4 },
                { "Regenschreiber", 6 }
            };

            // An empty or null parcel number matches no area, and areas without a name are left
            // out.
            var flaechenBindingList = system.GetBindingList<FlaecheDO>(ent => !string.IsNullOrEmpty(flurstueckNr) && ent?.Name != null && ent.Name.EndsWith(flurstueckNr));

            this.Text = string.Format("Flächen auf {0}", flurstueckNr);

            // Areas without a Parametersatz fall into neither sum. Each sum is rounded to three
            // decimals and formatted in the current culture, e.g. 1.2344 + 2.0005 = 3.2349 shows
            // 3.235; with no matching area the box shows zero in the same format.
            var flaechen = flaechenBindingList.Where(fl => fl.ParametersatzRef?.Typ == Extran.Data.DataObjects.ETypFlaechenArt.Befestigt);

            if (flaechen.Any())
            {
                this.tbBef.Text = Math.Round(flaechen.Sum(fl => fl.Groesse), 3).ToString("n3");
            }
            else
            {
                this.tbBef.Text = 0.ToString("n3");
            }


            var unbefFlaechen = flaechenBindingList.Where(fl => fl.ParametersatzRef?.Typ == Extran.Data.DataObjects.ETypFlaechenArt.Unbefestigt);

            if (unbefFlaechen.Any())
            {
                this.tbUnbef.Text = Math.Round(unbefFlaechen.Sum(fl => fl.Groesse), 3).ToString("n3");
            }
            else
            {
                this.tbUnbef.Text = 0.ToString("n3");
            }

            tbFlurstueckNr.Text = flurstueckNr;
            tbHaltung.Text = haltung;

            this.gipsUcFlurstueckTabelle1.Init(system, flaechenBindingList, colMapping);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            return;
        }
    }
}
