/*
 * Shows what a file read by ImportHotStart contains. The caller sets Dateiname and ExtranSystem
 * before the form loads. On Load, the importer reads into ExtranSystem, and its counts are copied
 * into the properties and appended to the labels. If the read succeeded, four read-only grids are
 * bound to named nodes, edges, paved areas and unpaved areas taken back out of ExtranSystem. If it
 * failed, the error message is shown and the grids are hidden.
 */
using System;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Extran.Data.Net;
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmTrockenwetter : FrmBasis
    {
        public int Dateiversion { get; set; }

        public int AnzahlKnoten { get; set; }

        public int AnzahlKanten { get; set; }

        public int AnzahlStoffe { get; set; }

        public int AnzahlBefFlaechen { get; set; }

        public int AnzahlUnbefFlaechen { get; set; }

        public string Dateiname { get; set; }

        /// <summary>
        /// The importer is given this system and the grids query it afterwards, so it must be set
        /// before the form is shown.
        /// </summary>
        public Evdania.Business.Framework.EvdaniaSystem ExtranSystem { get; set; }

        public FrmTrockenwetter()
        {
            InitializeComponent();
        }

        private void FrmTrockenwetter_Load(object sender, EventArgs e)
        {
            // Information zur Datei holen.

            var importer = new ImportHotStart(Dateiname, ExtranSystem);
            Boolean success;
            try
            {
                // Set before Read so the option applies to this read.
                importer.StoffeOptional = true;
                importer.Read();
                success = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                success = false;
            }

            // These are read even when Read threw, so the labels show whatever the importer
            // reports after a partial read.
            Dateiversion = importer.FileVersion;
            AnzahlKanten = importer.AnzahlKanten;
            AnzahlKnoten = importer.AnzahlKnoten;
            AnzahlStoffe = importer.AnzahlStoffe;
            AnzahlBefFlaechen = importer.AnzahlBefFlaechen;
            AnzahlUnbefFlaechen = importer.AnzahlUnbefFlaechen;

            txtDateiname.Text = Dateiname;
            txtDateiversion.Text = Dateiversion.ToString();
            // Appends to the designer text, e.g. 12 edges turns "Kanten:" into "Kanten: 12".
            lblKanten.Text += " " + AnzahlKanten.ToString();
            lblKnoten.Text += " " + AnzahlKnoten.ToString();
            lblStoffe.Text += " " + AnzahlStoffe.ToString();
            lblBefFlaechen.Text += " " + AnzahlBefFlaechen.ToString();
            lblUnbefFlaechen.Text += " " + AnzahlUnbefFlaechen.ToString();

            if (success)
            {
                // Objects with a null or empty Name are left out of every grid.
                var knoten = ExtranSystem.GetList<KnotenDO>(k => !string.IsNullOrEmpty(k.Name));
                var kanten = ExtranSystem.GetList<KanteDO>(k => !string.IsNullOrEmpty(k.Name));

                // Paved and unpaved areas come from the same FlaecheDO list, split by Typ, and are
                // wrapped for display.
                List<FlaecheWrapper> befFlaechen = new List<FlaecheWrapper>();
                foreach( FlaecheDO flaeche in ExtranSystem.GetList<FlaecheDO>(k => !string.IsNullOrEmpty(k.Name) && k.Typ == ETypFlaechenArt2.Befestigt))
                {
                    befFlaechen.Add(new FlaecheWrapper(flaeche));
                }

                List<FlaecheWrapper> unbefFlaechen = new List<FlaecheWrapper>();
                foreach (FlaecheDO flaeche in ExtranSystem.GetList<FlaecheDO>(k => !string.IsNullOrEmpty(k.Name) && k.Typ == ETypFlaechenArt2.Unbefestigt))
                {
                    unbefFlaechen.Add(new FlaecheWrapper(flaeche));
                }

                // Nodes and edges bind through EvdaniaBindingList with the system, while the areas
                // bind to plain wrapper lists.
                gridKnoten.SetDataBinding(new BindingSource(new EvdaniaBindingList<KnotenDO>(knoten, ExtranSystem), string.Empty), null, true);
                gridKanten.SetDataBinding(new BindingSource(new EvdaniaBindingList<KanteDO>(kanten, ExtranSystem), string.Empty), null, true);
                gridBefFlaechen.SetDataBinding(new BindingSource(befFlaechen, string.Empty), null, true);
                gridUnbefFlaechen.SetDataBinding(new BindingSource(unbefFlaechen, string.Empty), null, true);
            }
            else
            {
                // Counts stay visible but no grid content is shown after a failed read.
                gridKnoten.Visible = false;
                gridKanten.Visible = false;
                gridBefFlaechen.Visible = false;
                gridUnbefFlaechen.Visible = false;
            }
        }

        /// <summary>
        /// Fills the unbound "Pumpenstufe" column per edge row. Only rows that are PumpeDO get
        /// their Anfangsstufe, and every other edge gets an empty string.
        /// </summary>
        private void gridKanten_UnboundColumnFetch(object sender, C1.Win.TrueDBGrid.UnboundColumnFetchEventArgs e)
        {
            if (e.Column.Caption == "Pumpenstufe")
            {
                var o = gridKanten[e.Row];

                if (o is PumpeDO pumpe)
                {
                    e.Value = pumpe.Anfangsstufe.ToString();
                }
                else
                {
                    e.Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// Exposes Id, Name and selected Systemzustand values as flat properties so the grid can
        /// bind them as columns. When Systemzustand is null, each nullable property returns null
        /// instead of throwing.
        /// </summary>
        private class FlaecheWrapper
        {
            private FlaecheDO _flaeche;
            public FlaecheWrapper(FlaecheDO flaeche)
            {
                _flaeche = flaeche;
            }

            public int Id { get { return _flaeche.Id; } }

            public string Name { get { return _flaeche.Name; } }

            public double? VBi { get { return _flaeche.Systemzustand?.VBi; } }

            public double? EpsMi { get { return _flaeche.Systemzustand?.EpsMi; } }

            public double? Alpha { get { return _flaeche.Systemzustand?.Alpha; } }

            public bool? IsDirektBTm1 { get { return _flaeche.Systemzustand?.IsDirektBTm1; } }

            public int? ArrSize { get { return _flaeche.Systemzustand?.ArrSize; } }

            public double? AktInfiltr { get { return _flaeche.Systemzustand?.AktInfiltr; } }

            public double? AktTimestep { get { return _flaeche.Systemzustand?.AktTimestep; } }
        }
    }
}
