/*
 * Edits a time-pattern entity through four factor controls (hourly, weekend hourly, monthly,
 * weekday) and previews the combined pattern in a chart over a chosen span from a chosen start
 * date. Init gives each factor control the current entity and the shared ValueChanged delegate, so
 * any factor edit redraws the chart through UpdateChart. The trackbar sets zeitraum and the date
 * picker sets tStart. Both feed Dauer and AxisAnnoFormat into
 * HelperClassDialog.UpdateZeitmusterDiagramm, together with dtFaktorZeitpunkt, which is built in
 * InitZeitmusterTabelle. Moving to another record or undoing refreshes the factor controls and the
 * chart, and the chart group is disabled while no entity is current.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1Chart;
using C1.Win.Calendar;
using C1.Win.Input;
using Label = System.Windows.Forms.Label;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
    /// <summary>
    ///   Interface to a time schedule
    /// </summary>
    public class FrmZeitmuster : ObjectZeitmusterDO
    {
        /// <summary>
        ///   Time schedule table containing time schedule factors
        /// </summary>
        private DataTable dtFaktorZeitpunkt;

        /// <summary>
        /// Start date and time of the time schedule
        /// </summary>
        private DateTime tStart;

        /// <summary>
        ///   EventHandler when a time schedule was changed
        /// </summary>
        private EventHandler ValueChanged;

        /// <summary>
        ///   Time span shown in the diagram
        /// </summary>
        private EZeitraum zeitraum;

        private IContainer components;
        private UCNameKommentar ucNameKommentar1;
        /// <summary>
        /// Each of the four factor controls is bound in InitializeComponent to its own data member:
        /// FaktorStunde, FaktorMonat, FaktorStundeWochenende or FaktorWochentag.
        /// </summary>
        private UCZeitmusterTyp ucZeitmusterFaktorStunde;
        private UCZeitmusterTyp ucZeitmusterFaktorMonat;
        private UCZeitmusterTyp ucZeitmusterFaktorStundeWe;
        private UCZeitmusterTyp ucZeitmusterFaktorWochentag;
        private GroupBox groupBox1;
        private Label label1;
        private TrackBar trackBar1;
        private C1Chart c1Chart1;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label6;
        private Label label7;
        private C1DateEdit c1dtPicker;

        /// <summary>
        ///   Format of time axis
        /// </summary>
        private C1.Win.C1Chart.FormatEnum AxisAnnoFormat
        {
            get
            {
                // DateWeekDay is kept for any zeitraum value outside the four cases.
                C1.Win.C1Chart.FormatEnum enumTemp = C1.Win.C1Chart.FormatEnum.DateWeekDay;

                switch (zeitraum)
                {
                    case EZeitraum.Tag:

                        enumTemp = C1.Win.C1Chart.FormatEnum.HourMinute;
                        break;

                    case EZeitraum.Woche:

                        enumTemp = C1.Win.C1Chart.FormatEnum.DateWeekDay;
                        break;

                    case EZeitraum.Monat:

                        enumTemp = C1.Win.C1Chart.FormatEnum.ShortDateMonth;
                        break;

                    case EZeitraum.Jahr:

                        enumTemp = C1.Win.C1Chart.FormatEnum.MonthYear;
                        break;
                }
                return enumTemp;
            }
        }

        /// <summary>
        ///   Generate time span between the start and end of the time schedule
        /// </summary>
        private TimeSpan Dauer
        {
            get
            {
                // Month and year are fixed lengths of 30 and 365 days, not calendar units; for
                // example, 1 Feb in a non-leap year plus Monat ends on 3 Mar.
                TimeSpan TimeSpanTemp = TimeSpan.FromDays(7);

                switch (zeitraum)
                {
                    case EZeitraum.Tag:

                        TimeSpanTemp = TimeSpan.FromDays(1);
                        break;

                    case EZeitraum.Woche:

                        TimeSpanTemp = TimeSpan.FromDays(7);
                        break;

                    case EZeitraum.Monat:

                        TimeSpanTemp = TimeSpan.FromDays(30);
                        break;

                    case EZeitraum.Jahr:

                        TimeSpanTemp = TimeSpan.FromDays(365);
                        break;
                }

                return TimeSpanTemp;
            }
        }

        /// <summary>
        ///   Generate time of the end of the time schedule
        /// </summary>
        private DateTime ZeitraumEnd
        {
            // With Tag and a start of 1 Jan 00:00, this gives 2 Jan 00:00.
            get { return tStart + Dauer; }
        }

        /// <summary>
        ///   Generate the time schedule name
        /// </summary>
        private string Zeitraum
        {
            get
            {
                // Weekly text is the fallback for any unlisted zeitraum value.
                string sConstTemp = Resources.ZeitraumWoche;

                switch (zeitraum)
                {
                    case EZeitraum.Tag:

                        sConstTemp = Resources.ZeitraumTag;
                        break;

                    case EZeitraum.Woche:

                        sConstTemp = Resources.ZeitraumWoche;
                        break;

                    case EZeitraum.Monat:

                        sConstTemp = Resources.ZeitraumMonat;
                        break;

                    case EZeitraum.Jahr:

                        sConstTemp = Resources.ZeitraumJahr;
                        break;
                }
                return sConstTemp;
            }
        }

        public FrmZeitmuster()
        {
            InitializeComponent();

            // One delegate instance is stored so that the same handler is handed to all four
            // factor controls in Init.
            ValueChanged = ZeitmusterChanged;

            // The chart starts on a one-day span; Init later moves the trackbar to (int)zeitraum
            // to match.
            zeitraum = EZeitraum.Tag;
        }

        #region Form methods

        protected override void Init()
        {
            base.Init();

            // The as-cast yields null when there is no entity or it is not a ZeitmusterDO, and the
            // control receives that null.
            ucZeitmusterFaktorStunde.Init(currentEntity as ZeitmusterDO, ValueChanged);
            ucZeitmusterFaktorStundeWe.Init(currentEntity as ZeitmusterDO, ValueChanged);
            ucZeitmusterFaktorMonat.Init(currentEntity as ZeitmusterDO, ValueChanged);
            ucZeitmusterFaktorWochentag.Init(currentEntity as ZeitmusterDO, ValueChanged);
            
            // Runs before the picker handlers are attached below, so setting c1dtPicker.Value
            // inside it does not trigger a second redraw through dtPicker_ValueChanged.
            InitZeitmusterTabelle();

            groupBox1.Enabled = (currentEntity != null); 

            c1dtPicker.ValueChanged += dtPicker_ValueChanged;
            c1dtPicker.TextChanged += dtPicker_TextChanged;

            // Trackbar-Funktion
            trackBar1.Minimum = 0;
            // The maximum follows the enum's member count, so with four members it is 3, matching
            // the designer value. Each position maps to the EZeitraum with that integer value.
            trackBar1.Maximum = Enum.GetNames(typeof (EZeitraum)).Length - 1;
            trackBar1.LargeChange = 1;
            trackBar1.SmallChange = 1;
            trackBar1.Value = (int) zeitraum;
        }

        /// <summary>
        ///   Triggers when a different data source position was chosen
        /// </summary>
        /// <param name="bSetLastPosition">True to set the last position of the data source</param>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // Only direct children of the form are searched; the factor controls are added
            // straight to Controls in InitializeComponent, so each of them is reached.
            foreach (Control control in Controls)
            {
                if (control is UCZeitmusterTyp)
                {
                    (control as UCZeitmusterTyp).SetCurrentZeitmusterObj(currentEntity as ZeitmusterDO);
                }
            }

            groupBox1.Enabled = (currentEntity != null);

            // Redraws with the new entity, keeping the current span and start date.
            UpdateChart();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Form methods

        #region Diagramm des Zeitmusters

        /// <summary>
        /// Initialises the time schedule table and the diagram
        /// </summary>
        private void InitZeitmusterTabelle()
        {
            dtFaktorZeitpunkt = HelperClassDialog.GetInitZeitmusterTabelle();
            
            // Start is today at midnight, so a Tag span covers exactly the current calendar day.
            tStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            c1dtPicker.Value = tStart;

            UpdateChart();
        }

        /// <summary>
        /// Updates the diagram of the time schedule
        /// </summary>
        private void UpdateChart()
        {
            Cursor = Cursors.WaitCursor;
            // The entity may be null here; the span and axis format come from zeitraum at the
            // moment of the call.
            HelperClassDialog.UpdateZeitmusterDiagramm(currentEntity as ZeitmusterDO, c1Chart1, dtFaktorZeitpunkt, Dauer, tStart, AxisAnnoFormat);
            Cursor = Cursors.Default;
        }

        #region EventHandler

        /// <summary>
        /// Triggers when the time schedule was changed 
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">An object containing the event data</param>
		private void ZeitmusterChanged(object sender, EventArgs e)
        {
            UpdateChart();
        }

        /// <summary>
        /// Triggers when the time span shown in the diagram was changed
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">An object containing the event data</param>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // If no enum value equals the trackbar position, zeitraum stays unchanged but the
            // chart is still redrawn.
            foreach (EZeitraum zeitraumEnum in Enum.GetValues(typeof (EZeitraum)))
            {
                if ((int) zeitraumEnum == trackBar1.Value)
                {
                    zeitraum = (EZeitraum) Enum.ToObject(typeof (EZeitraum), zeitraumEnum);
                }
            }

            UpdateChart();
        }

        /// <summary>
        /// Triggers when the start date and time of the time schedule was changed
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">An object containing the event data</param>
        private void dtPicker_ValueChanged(object sender, EventArgs e)
        {
            // A cleared picker or a non-DateTime value leaves tStart as it was and skips the
            // redraw.
            if (c1dtPicker.Value != null && c1dtPicker.Value is DateTime)
            {
                tStart = (DateTime)c1dtPicker.Value;   
                UpdateChart();
            }
        }

        /// <summary>
        /// Triggers when the start date and time of the time schedule was changed
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">An object containing the event data</param>
        private void dtPicker_TextChanged(object sender, EventArgs e)
        {
            if (sender is C1DateEdit && (sender as C1DateEdit).Name.Equals(c1dtPicker.Name))
            {
                DateTime temptStart;

                // Typed text is parsed with the current culture; incomplete or invalid input is
                // ignored until it parses.
                if (DateTime.TryParse((sender as C1DateEdit).Text, out temptStart))
                {
                    tStart = temptStart;

                    UpdateChart();
                }
            }
        }

        #endregion EventHandler

        #endregion Diagramm des Zeitmusters

        #region BUTTON & TOOLBAR EVENTS
        
        /// <summary>
        /// Triggers when the undo action was chosen (TOOL STRIP DROP DOWN BUTTON FUNCTIONS)
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">An object containing the event data</param>
        protected override void btnUndo_Click(object sender, EventArgs e)
        {
            // The base undo restores the entity first; only then can the factor controls reload
            // their lists from it.
            base.btnUndo_Click(sender, e);

            foreach (Control control in Controls)
            {
                if (control is UCZeitmusterTyp)
                {
                    (control as UCZeitmusterTyp).ResetListValues();
                }
            }

            groupBox1.Enabled = (currentEntity != null);
            UpdateChart();
        }

        /// <summary>
        /// Show help
        /// </summary>
        public override void ShowHelp()
        {
            // Opens the time-pattern topic of the help file, using the help parent window from
            // EvdaniaHelp.
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.ZeitmusterDefinieren);
        }

        #endregion BUTTON & TOOLBAR EVENTS

        #region Designer

        /// <summary>
        /// The trackbar's Scroll handler is wired here, while the date picker's handlers are
        /// attached later in Init. SetChildIndex(…, 0) on each control in turn puts groupBox1 at
        /// index 0 and ucNameKommentar1 last.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FrmZeitmuster));
            ucNameKommentar1 = new UCNameKommentar();
            ucZeitmusterFaktorStunde = new UCZeitmusterTyp();
            ucZeitmusterFaktorMonat = new UCZeitmusterTyp();
            ucZeitmusterFaktorStundeWe = new UCZeitmusterTyp();
            ucZeitmusterFaktorWochentag = new UCZeitmusterTyp();
            groupBox1 = new GroupBox();
            c1dtPicker = new C1DateEdit();
            label7 = new Label();
            label6 = new Label();
            label5 = new Label();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            trackBar1 = new TrackBar();
            c1Chart1 = new C1Chart();
            ((ISupportInitialize) bindingSource1).BeginInit();
            ((ISupportInitialize) errorProvider1).BeginInit();
            ((ISupportInitialize) warningProvider).BeginInit();
            groupBox1.SuspendLayout();
            ((ISupportInitialize) c1dtPicker).BeginInit();
            ((ISupportInitialize) trackBar1).BeginInit();
            ((ISupportInitialize) c1Chart1).BeginInit();
            SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(ucNameKommentar1, "ucNameKommentar1");
            ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // ucZeitmusterFaktorStunde
            // 
            ucZeitmusterFaktorStunde.ColCaptionValue = "Faktor";
            ucZeitmusterFaktorStunde.ColCaptionZeitbezug = "Uhrzeit";
            ucZeitmusterFaktorStunde.EvdaniaDataMember = "FaktorStunde";
            resources.ApplyResources(ucZeitmusterFaktorStunde, "ucZeitmusterFaktorStunde");
            ucZeitmusterFaktorStunde.Name = "ucZeitmusterFaktorStunde";
            // 
            // ucZeitmusterFaktorMonat
            // 
            ucZeitmusterFaktorMonat.ColCaptionValue = "Faktor";
            ucZeitmusterFaktorMonat.ColCaptionZeitbezug = "Monat";
            ucZeitmusterFaktorMonat.EvdaniaDataMember = "FaktorMonat";
            resources.ApplyResources(ucZeitmusterFaktorMonat, "ucZeitmusterFaktorMonat");
            ucZeitmusterFaktorMonat.Name = "ucZeitmusterFaktorMonat";
            // 
            // ucZeitmusterFaktorStundeWe
            // 
            ucZeitmusterFaktorStundeWe.ColCaptionValue = "Faktor";
            ucZeitmusterFaktorStundeWe.ColCaptionZeitbezug = "Uhrzeit";
            ucZeitmusterFaktorStundeWe.EvdaniaDataMember = "FaktorStundeWochenende";
            resources.ApplyResources(ucZeitmusterFaktorStundeWe, "ucZeitmusterFaktorStundeWe");
            ucZeitmusterFaktorStundeWe.Name = "ucZeitmusterFaktorStundeWe";
            // 
            // ucZeitmusterFaktorWochentag
            // 
            ucZeitmusterFaktorWochentag.ColCaptionValue = "Faktor";
            ucZeitmusterFaktorWochentag.ColCaptionZeitbezug = "Wochentag";
            ucZeitmusterFaktorWochentag.EvdaniaDataMember = "FaktorWochentag";
            resources.ApplyResources(ucZeitmusterFaktorWochentag, "ucZeitmusterFaktorWochentag");
            ucZeitmusterFaktorWochentag.Name = "ucZeitmusterFaktorWochentag";
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(c1dtPicker);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(trackBar1);
            groupBox1.Controls.Add(c1Chart1);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // c1dtPicker
            // 
            c1dtPicker.Calendar.ClearText = "&Löschen";
            c1dtPicker.Calendar.DayNameLength = 1;
            c1dtPicker.Calendar.TodayText = "&Heute";
            resources.ApplyResources(c1dtPicker, "c1dtPicker");
            c1dtPicker.Name = "c1dtPicker";
            c1dtPicker.Tag = null;
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // trackBar1
            // 
            resources.ApplyResources(trackBar1, "trackBar1");
            trackBar1.Maximum = 3;
            trackBar1.Name = "trackBar1";
            trackBar1.TickStyle = TickStyle.None;
            trackBar1.Scroll += trackBar1_Scroll;
            // 
            // c1Chart1
            // 
            resources.ApplyResources(c1Chart1, "c1Chart1");
            c1Chart1.Name = "c1Chart1";
            c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
            // 
            // FrmZeitmuster
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Controls.Add(ucZeitmusterFaktorWochentag);
            Controls.Add(ucZeitmusterFaktorStundeWe);
            Controls.Add(ucZeitmusterFaktorMonat);
            Controls.Add(ucZeitmusterFaktorStunde);
            Controls.Add(ucNameKommentar1);
            Name = "FrmZeitmuster";
            Controls.SetChildIndex(ucNameKommentar1, 0);
            Controls.SetChildIndex(ucZeitmusterFaktorStunde, 0);
            Controls.SetChildIndex(ucZeitmusterFaktorMonat, 0);
            Controls.SetChildIndex(ucZeitmusterFaktorStundeWe, 0);
            Controls.SetChildIndex(ucZeitmusterFaktorWochentag, 0);
            Controls.SetChildIndex(groupBox1, 0);
            ((ISupportInitialize) bindingSource1).EndInit();
            ((ISupportInitialize) errorProvider1).EndInit();
            ((ISupportInitialize) warningProvider).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize) c1dtPicker).EndInit();
            ((ISupportInitialize) trackBar1).EndInit();
            ((ISupportInitialize) c1Chart1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Designer
    }
}
