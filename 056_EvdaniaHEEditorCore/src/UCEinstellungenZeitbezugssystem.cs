/*
 * Lets the user pick a NodaTime Tzdb time zone, or the "keins" entry for none, as the time
 * reference system of ExtranSystem. With rbEuropa checked, the list shows only "Europe/…" ids and
 * "UTC". Both radio buttons rebuild the list through rbAlle_CheckedChanged. Each rebuild and each
 * change of the combo box writes the zone straight to ExtranSystem.Zeitbezugssystem, not only
 * SaveToDB.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using NodaTime;

namespace Evdania.HE_Editor.Core
{
    public partial class ucEinstellungenZeitbezugssystem : UCEinstellungenDatenbank
    {
        ExtranSystem _extransystem;
        DateTimeZone _aktZBS;

        public ucEinstellungenZeitbezugssystem(EvdaniaSystem evdaniaSystem) : base(evdaniaSystem)
        {
            InitializeComponent();
            _extransystem = this.ExtranSystem;
            // Switches to the full list when the stored zone lies outside Europe, because a
            // filtered list would not contain it. Checking rbAlle fires the CheckedChanged
            // handlers, which already rebuild the list before InitComboBox runs again below.
            if (!IsEurope())
            {
                rbAlle.Checked = true;

            }
            InitComboBox();
            _aktZBS = _extransystem?.Zeitbezugssystem;
        }

        /// <summary>
        /// A missing zone counts as Europe, so the filtered list is the default.
        /// </summary>
        private bool IsEurope()
        {
            if (_extransystem.Zeitbezugssystem != null)
            {
                string zbs = _extransystem.Zeitbezugssystem.Id;
                if (zbs.StartsWith("Europe/") || zbs == "UTC") return true;
            }
            else
            { 
                return true;
            }

            return false;
        }

        private void InitComboBox()
        {
            // Unhooked during the rebuild so that Clear and the selection below do not trigger the
            // handler's write.
            cmbZeitbezugssystem.SelectedIndexChanged -= cmbZeitbezugssystem_SelectedIndexChanged;
            cmbZeitbezugssystem.DisplayMember = "Content";
            cmbZeitbezugssystem.Items.Clear();

            string aktZBS = Properties.Resources.keins;
            string asZBS = _extransystem.Zeitbezugssystem != null ? _extransystem.Zeitbezugssystem.Id : Properties.Resources.keins;
            cmbZeitbezugssystem.Items.Add(Properties.Resources.keins);

            foreach (string zbs in DateTimeZoneProviders.Tzdb.Ids)
            {
                // Example: with rbEuropa checked, "America/New_York" is skipped. If that is the
                // stored zone, aktZBS stays "keins", and the SaveToDB call below stores null.
                if (!rbEuropa.Checked || zbs.StartsWith("Europe/") || zbs == "UTC")
                {
                    cmbZeitbezugssystem.Items.Add(zbs);
                    if (zbs == asZBS) aktZBS = zbs;
                }
            }

            if(aktZBS == Properties.Resources.keins)
            {
                cmbZeitbezugssystem.SelectedIndex = 0;
                _aktZBS = null;
            }
            else
            { 
                _aktZBS = DateTimeZoneProviders.Tzdb[aktZBS];
            }

            cmbZeitbezugssystem.SelectedItem = aktZBS;

            cmbZeitbezugssystem.SelectedIndexChanged += cmbZeitbezugssystem_SelectedIndexChanged;

            // Writes the rebuilt selection at once.
            this.SaveToDB();
        }

        protected override bool SaveToDB()
        {
            _extransystem.Zeitbezugssystem = _aktZBS;
            return true;
        }

        protected override string Description => Properties.Resources.EinstZeitbezugssystem;

        protected override bool CheckValues()
        {
            return true;
        }

        /// <summary>
        /// The "keins" text maps to no zone. Any other text is a Tzdb id, which the indexer
        /// resolves.
        /// </summary>
        private void cmbZeitbezugssystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strZBS = cmbZeitbezugssystem.Text;
            if(strZBS == Properties.Resources.keins)
            {
                _aktZBS = null;
            }
            else
            {
                _aktZBS = DateTimeZoneProviders.Tzdb[strZBS];
            }

            _extransystem.Zeitbezugssystem = _aktZBS;
        }

        /// <summary>
        /// Handles both radio buttons, so a single toggle fires it twice and rebuilds the list
        /// twice.
        /// </summary>
        private void rbAlle_CheckedChanged(object sender, EventArgs e)
        {
            InitComboBox();
        }
    }
}
