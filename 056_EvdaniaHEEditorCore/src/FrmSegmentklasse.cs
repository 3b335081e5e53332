/*
 * Edits a segment class entity and adapts the form to its type. The Load handler, moves of the
 * data source position and changes of the Typ property all lead to TypChanged. TypChanged shows
 * the value field or the time-series grid and sets the grid captions and the value label to match
 * the type. InitializeComponent creates the controls and binds them by member name to Typ, Wert
 * and Zeitreihe. It must run before any handler touches ucWert or gridGanglinie.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Closes the generic object dialog over SegmentklasseDO, so FrmSegmentklasse derives from a
    /// non-generic type.
    /// </summary>
    public class ObjectSegmentklasseDO : FrmObjektdialog<SegmentklasseDO>
    {
        public ObjectSegmentklasseDO()
        {
        }
    }
}

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Formular eines Segmentklasse-Objektes
    /// </summary>
    public class FrmSegmentklasse : ObjectSegmentklasseDO
    {
        private IContainer components;
        private UCNameKommentar ucNameKommentar1;
        private EvdaniaUserControl ucTyp;
        private EvdaniaUserControl ucWert;
        private SegmentklasseZuflussganglinieGrid gridGanglinie;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FrmSegmentklasse"/>-Klasse.
        /// 
        /// </summary>
        public FrmSegmentklasse()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load-Ereignis
        /// </summary>
        /// <param name="sender">Absender des Ereignisses</param>
        /// <param name="e">Ereignisargumente.</param>
        protected override void FrmObjektdialog_Load(object sender, EventArgs e)
        {
            base.FrmObjektdialog_Load(sender, e);
            if (currentEntity != null)
            {
                TypChanged();
            }
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            // After moving to another record, visibility and labels must follow the new record's
            // type rather than the previous one's.
            TypChanged();
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Only a Typ change rebuilds the layout, so edits to Wert or the time series leave the
            // controls as they are.
            if (e.PropertyName == nameof(SegmentklasseDO.Typ))
            {
                TypChanged();
            }
        }

        private void TypChanged()
        {
            // The pattern also fails on null, so with no current entity the controls keep their
            // previous state.
            if (currentEntity is not SegmentklasseDO segmentklasse)
            {
                return;
            }

            // For example, Wasserstand shows ucWert and hides the grid, and
            // WasserstaendeMitZeitreihe does the reverse. A type in neither list hides both.
            ucWert.Visible = segmentklasse.Typ == ESegmentklasse.Hoehe_LinksUndRechts ||
                             segmentklasse.Typ == ESegmentklasse.Wasserstand ||
                             segmentklasse.Typ == ESegmentklasse.Gefaelle;

            gridGanglinie.Visible = segmentklasse.Typ == ESegmentklasse.ZufluessMitZeitreihe ||
                                    segmentklasse.Typ == ESegmentklasse.WasserstaendeMitZeitreihe;

            if (segmentklasse.Typ == ESegmentklasse.WasserstaendeMitZeitreihe)
            {
                gridGanglinie.EvdaniaCaptions = [Properties.Resources.Nr, Properties.Resources.Zeitpunkt_TimeSpanFormat, Properties.Resources.Wasserstand_Meter];
            }
            else if (segmentklasse.Typ == ESegmentklasse.ZufluessMitZeitreihe)
            {
                gridGanglinie.EvdaniaCaptions = [Properties.Resources.Nr, Properties.Resources.Zeitpunkt_TimeSpanFormat, Properties.Resources.Zufluss_KubikmeterJeSekunde];
            }

            // Runs for every type, so for the other types the grid keeps the captions last
            // assigned, which start as the designer defaults.
            gridGanglinie.SetCaptions();

            // There is no default branch, so other types keep the previous DisplayName. ucWert is
            // hidden for them anyway.
            switch (segmentklasse.Typ)
            {
                case ESegmentklasse.Hoehe_LinksUndRechts:
                    {
                        ucWert.DisplayName = Properties.Resources.Ueberstroemungshoehe_Meter;
                        break;
                    }
                case ESegmentklasse.Wasserstand:
                    {
                        ucWert.DisplayName = Properties.Resources.Wasserstand_Meter;
                        break;
                    }
                case ESegmentklasse.Gefaelle:
                    {
                        ucWert.DisplayName = Properties.Resources.Zufluss_KubikmeterJeSekunde;
                        break;
                    }
            }
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_FogPro.SegmentklasseDefinieren);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components also owns gridGanglinie, because the grid was constructed with it.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSegmentklasse));
            ucNameKommentar1 = new UCNameKommentar();
            ucTyp = new EvdaniaUserControl();
            ucWert = new EvdaniaUserControl();
            gridGanglinie = new SegmentklasseZuflussganglinieGrid(components);
            ((ISupportInitialize)bindingSource1).BeginInit();
            ((ISupportInitialize)errorProvider1).BeginInit();
            ((ISupportInitialize)warningProvider).BeginInit();
            ((ISupportInitialize)gridGanglinie).BeginInit();
            SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(ucNameKommentar1, "ucNameKommentar1");
            ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucTyp
            // 
            ucTyp.DataMember = "Typ";
            resources.ApplyResources(ucTyp, "ucTyp");
            ucTyp.DisplayNameLabel = "Typ";
            ucTyp.FillComboWithChild = false;
            ucTyp.GesamteBreite = false;
            ucTyp.IndexDataControl = 4;
            ucTyp.IstDateinameExport = false;
            ucTyp.IstDateinameImport = false;
            ucTyp.Isy_DisplayMember = "WertBedeutung";
            ucTyp.Isy_Nullable = true;
            ucTyp.Isy_TypeName = null;
            ucTyp.Isy_ValueMember = null;
            ucTyp.KeineEinheit = false;
            ucTyp.Multiline = false;
            ucTyp.Name = "ucTyp";
            ucTyp.RefCombo_EntityInListCondition = null;
            ucTyp.ReferenzAlsCombobox = false;
            ucTyp.ReferenzAlsComboboxNullable = false;
            ucTyp.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucTyp.StringAlsCombobox = false;
            ucTyp.UseCompatibleTextRendering = false;
            // 
            // ucWert
            // 
            ucWert.DataMember = "Wert";
            resources.ApplyResources(ucWert, "ucWert");
            ucWert.DisplayNameLabel = "Wert";
            ucWert.FillComboWithChild = false;
            ucWert.GesamteBreite = false;
            ucWert.IndexDataControl = 4;
            ucWert.IstDateinameExport = false;
            ucWert.IstDateinameImport = false;
            ucWert.Isy_DisplayMember = "WertBedeutung";
            ucWert.Isy_Nullable = true;
            ucWert.Isy_TypeName = null;
            ucWert.Isy_ValueMember = null;
            ucWert.KeineEinheit = false;
            ucWert.Multiline = false;
            ucWert.Name = "ucWert";
            ucWert.RefCombo_EntityInListCondition = null;
            ucWert.ReferenzAlsCombobox = false;
            ucWert.ReferenzAlsComboboxNullable = false;
            ucWert.ScrollbarsBeiTextfeld = ScrollBars.None;
            ucWert.StringAlsCombobox = false;
            ucWert.UseCompatibleTextRendering = false;
            // 
            // gridGanglinie
            // 
            resources.ApplyResources(gridGanglinie, "gridGanglinie");
            gridGanglinie.CellTips = CellTipEnum.Anchored;
            gridGanglinie.Images.Add((Image)resources.GetObject("gridZuflussganglinie.Images"));
            gridGanglinie.EvdaniaCaptions = new string[] { "Nr.", "Zeitpunkt [D.hh:mm:ss]", "Zufluss [m³/s]" };
            gridGanglinie.EvdaniaDataMember = "Zeitreihe";
            gridGanglinie.Name = "gridGanglinie";
            gridGanglinie.PreviewInfo.Location = new Point(0, 0);
            gridGanglinie.PreviewInfo.Size = new Size(0, 0);
            gridGanglinie.PreviewInfo.ZoomFactor = 75d;
            gridGanglinie.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            gridGanglinie.PrintInfo.MeasurementPrinterName = null;
            gridGanglinie.PropBag = resources.GetString("gridZuflussganglinie.PropBag");
            // 
            // FrmSegmentklasse
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(gridGanglinie);
            Controls.Add(ucWert);
            Controls.Add(ucTyp);
            Controls.Add(ucNameKommentar1);
            Name = "FrmSegmentklasse";
            Controls.SetChildIndex(ucNameKommentar1, 0);
            Controls.SetChildIndex(ucTyp, 0);
            Controls.SetChildIndex(ucWert, 0);
            Controls.SetChildIndex(gridGanglinie, 0);
            ((ISupportInitialize)bindingSource1).EndInit();
            ((ISupportInitialize)errorProvider1).EndInit();
            ((ISupportInitialize)warningProvider).EndInit();
            ((ISupportInitialize)gridGanglinie).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
