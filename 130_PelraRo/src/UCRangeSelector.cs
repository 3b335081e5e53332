/*
 * Filters a measurement list by date range and keeps the chart's X axis in step with that range,
 * using a range slider, two date fields, step buttons and a filter checkbox. Slider positions are
 * OLE Automation dates (days as doubles), so one value goes straight to the chart axis and back to
 * a DateTime through FromOADate. Init must run before BindData or any handler, because they all
 * write to the chart's X axis. SetButtons recomputes allowRangeSelect, which decides whether the
 * range controls are enabled and whether the slider bounds come from the data. The settingFilter
 * flag stops the slider's change handler from filtering again while this code moves the slider
 * itself.
 */
using System;
using System.Windows.Forms;
using C1.Win.Chart;
using Evdania.Extran.Data.DataObjects;

// Regen          UCRangeSelector.cs 

namespace PelraRo
{
    public partial class UCRangeSelector : UserControl
    {
        /// <summary>
        /// Step size chosen with the schrittweite track bar; GetSmallChangeRangeSelector turns it
        /// into days.
        /// </summary>
        NZeitraum zeitraum;
        FlexChart chart;
        MessdatenBindingList liste;
        /// <summary>
        /// Extra width in days that SetRangeMinMax adds past the last date.
        /// </summary>
        double intervallbreite;
        /// <summary>
        /// One second in days (1/86400); it widens each upper bound by one second.
        /// </summary>
        readonly double sekunde = 1.1574074074074073e-05;
        /// <summary>
        /// Set only by SetButtons: true when a list is bound, it has more than one unfiltered
        /// entry, and the checkbox is checked.
        /// </summary>
        bool allowRangeSelect;
        /// <summary>
        /// While true, rangeSlider_ValueChanged returns at once.
        /// </summary>
        bool settingFilter;

        public UCRangeSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Until BindData runs, liste is null, so SetButtons disables every range control here.
        /// </summary>
        public void Init(FlexChart chart)
        {
            this.chart = chart;
            SetButtons();
        }

        public void SetIntervallbreite(int intervall)
        {
            // Multiplies by 1/1440 of a day per unit, so 15 gives about 0.0104 days on the slider
            // scale.
            intervallbreite = intervall * 0.00069444444444444447d;
        }

        public void BindData(MessdatenBindingList liste)
        {
            this.liste = liste;
            // Checking the box can raise chkFiltern_CheckedChanged. Because liste is assigned
            // first, that handler runs instead of returning early.
            this.chkFiltern.Checked = liste.IsFiltered;
            if (liste.UnfilterdCount == 0)
            {
                this.chkFiltern.Checked = false;
            }

            // Refreshes allowRangeSelect and the slider bounds before the slider positions below
            // are restored.
            RangeChanged();

            if (allowRangeSelect)
            {
                // DateTime.MinValue means this end of the filter is open, so the slider goes to
                // its edge.
                if (liste.FilterBegin != DateTime.MinValue)
                {
                    rangeSlider.LowerValue = liste.FilterBegin.ToOADate();
                }
                else
                {
                    rangeSlider.LowerValue = rangeSlider.Minimum;
                }

                if (liste.FilterEnd != DateTime.MinValue)
                {
                    rangeSlider.UpperValue = liste.FilterEnd.ToOADate() + sekunde;
                }
                else
                {
                    rangeSlider.UpperValue = rangeSlider.Maximum;
                }
                
            }
            else if (this.liste.UnfilterdCount > 0)
            {
                //Falls nur noch ein Durchgang ueber ist die gesamte Breite anzeigen
                SetRangeMinMax();
                // RangeChanged skipped SetRangeMinMax in this case, so the bounds are set here
                // before the whole width is selected.
                rangeSlider.LowerValue = rangeSlider.Minimum;
                rangeSlider.UpperValue = rangeSlider.Maximum;
            }

            // The axis follows the slider in every branch. With an empty list and no range
            // selection, the slider keeps its earlier values.
            chart.AxisX.Min = rangeSlider.LowerValue;
            chart.AxisX.Max = rangeSlider.UpperValue;

        }

        /// <summary>
        /// True disables the checkbox and clears both dates; false only re-enables the checkbox.
        /// </summary>
        public void DisableAnzeigeFiltern(bool OK)
        {
            if (OK == true)
            {
                this.chkFiltern.Enabled = false;
                this.txtVon.Value = null;
                this.txtBis.Value = null;
            }
            else
            {
                this.chkFiltern.Enabled = true;
            }
        }

        void SetButtons()
        {
            // A list with one entry gives false even when the box is checked.
            allowRangeSelect = (liste != null) && liste.UnfilterdCount > 1 && this.chkFiltern.Checked;
            this.txtVon.Enabled = this.txtBis.Enabled = this.schrittweite.Enabled =
                this.cmdSetFilter.Enabled = this.btnLeft.Enabled = this.btnRight.Enabled =
                rangeSlider.Enabled = allowRangeSelect;
        }

        /// <summary>
        /// Both bounds are first opened to the full double range, so neither new bound clashes with
        /// the old one; settingFilter hides any value changes this causes.
        /// </summary>
        void SetRangeMinMax()
        {
            settingFilter = true;
            rangeSlider.Minimum = double.MinValue;
            rangeSlider.Maximum = double.MaxValue;
            if (liste.UnfilterdCount > 0)
            {
                rangeSlider.Minimum = liste.GetMinDate().ToOADate();
                // The maximum is the last date plus one second plus intervallbreite. For example,
                // 45000.5 with an intervall of 15 gives about 45000.5104.
                rangeSlider.Maximum = liste.GetMaxDate().ToOADate() + sekunde + intervallbreite;
            }
            else
            {
                // An empty list gets a 0 to 1 placeholder range.
                rangeSlider.Minimum = 0;
                rangeSlider.Maximum = 1;
            }
            settingFilter = false;
        }

        public void RangeChanged()
        {
            SetButtons();

            if (allowRangeSelect)
            {
                // When range selection is off, the date fields show the full data extent, or are
                // cleared when there is no data.
                SetRangeMinMax();
            }
            else if (liste != null && liste.UnfilterdCount > 0)
            {
                this.txtVon.Value = liste.GetMinDate();
                this.txtBis.Value = liste.GetMaxDate();
            }
            else
            {
                this.txtVon.Value = null;
                this.txtBis.Value = null;
            }
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            // Picks the enum member whose integer equals the track bar value (0 to 4). If none
            // matches, zeitraum stays unchanged.
            foreach (int wert in Enum.GetValues(typeof(NZeitraum)))
            {
                if (wert == schrittweite.Value)
                {
                    zeitraum = (NZeitraum)Enum.ToObject(typeof(NZeitraum), wert);
                }
            }

            this.rangeSlider.SmallChange = GetSmallChangeRangeSelector();
        }

        /// <summary>
        /// Returns the step in days, with fixed lengths of 30 days for a month and 365 for a year.
        /// Woche gives 7.0, and any other value gives 0.
        /// </summary>
        double GetSmallChangeRangeSelector()
        {
            TimeSpan ts;
            switch (zeitraum)
            {
                case NZeitraum.Stund:
                    ts = new TimeSpan(1, 0, 0);
                    break;
                case NZeitraum.Tag:
                    ts = new TimeSpan(1, 0, 0, 0);
                    break;
                case NZeitraum.Woche:
                    ts = new TimeSpan(7, 0, 0, 0);
                    break;
                case NZeitraum.Monat:
                    ts = new TimeSpan(30, 0, 0, 0);
                    break;
                case NZeitraum.Jahr:
                    ts = new TimeSpan(365, 0, 0, 0);
                    break;
                default:
                    ts = new TimeSpan(0, 0, 0);
                    break;
            }

            return ts.TotalDays;
        }

        private void rangeSlider_ValueChanged(object sender, EventArgs e)
        {
            // Runs only for changes made outside this code.
            if (settingFilter)
                return;

            // The slider, the axis, the list filter and the date fields all receive the same
            // range.
            DateTime fromFilter = DateTime.FromOADate(rangeSlider.LowerValue);
            DateTime toFilter = DateTime.FromOADate(rangeSlider.UpperValue);

            chart.AxisX.Min = rangeSlider.LowerValue;
            chart.AxisX.Max = rangeSlider.UpperValue;

            liste.SetFilter(fromFilter, toFilter);

            txtVon.Value = fromFilter;
            txtBis.Value = toFilter;
        }

        private void cmdSetFilter_Click(object sender, EventArgs e)
        {
            if (txtVon.Value == null || txtBis.Value == null)
                return;

            // Stops the slider handler from filtering here as well. The slider's upper value gets
            // one more second, but SetFilter receives the date exactly as typed.
            settingFilter = true;
            rangeSlider.LowerValue = ((DateTime)txtVon.Value).ToOADate();
            rangeSlider.UpperValue = ((DateTime)txtBis.Value).ToOADate() + sekunde;

            chart.AxisX.Min = rangeSlider.LowerValue;
            chart.AxisX.Max = rangeSlider.UpperValue;

            liste.SetFilter((DateTime)txtVon.Value, (DateTime)txtBis.Value);
            settingFilter = false;
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            // Moves the whole window left by one step, clamped at Minimum. Lower 10.5, Minimum 10
            // and a step of 1 give a shift of 0.5.
            double smallchange = GetSmallChangeRangeSelector();
            if (rangeSlider.LowerValue - smallchange < rangeSlider.Minimum)
                smallchange = (rangeSlider.LowerValue - rangeSlider.Minimum);

            // Lower is moved first, so it never passes the upper value while shifting left.
            rangeSlider.LowerValue = rangeSlider.LowerValue - smallchange;
            rangeSlider.UpperValue = rangeSlider.UpperValue - smallchange;
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            double smallchange = GetSmallChangeRangeSelector();
            if (rangeSlider.UpperValue + smallchange > rangeSlider.Maximum)
                smallchange = rangeSlider.Maximum - rangeSlider.UpperValue;

            // When shifting right, upper goes first for the same reason.
            rangeSlider.UpperValue = rangeSlider.UpperValue + smallchange;
            rangeSlider.LowerValue = rangeSlider.LowerValue + smallchange;
        }

        private void chkFiltern_CheckedChanged(object sender, EventArgs e)
        {
            if (liste == null)
            {
                return;
            }
            if (this.chkFiltern.Checked)
            {
                //Range-Filter Löschen
                SetRangeMinMax();
                // A lower value below the new Minimum is left from an earlier range, so the whole
                // range is selected.
                if (rangeSlider.LowerValue < rangeSlider.Minimum)
                {
                    //Start bzw Ende setzten (beim setzten des min und max wurde start und Ende auf die jeweiligen Minimum-und MaximumDatum gesetzt)
                    rangeSlider.LowerValue = rangeSlider.Minimum;
                    rangeSlider.UpperValue = rangeSlider.Maximum;
                }
                else if (rangeSlider.LowerValue == rangeSlider.UpperValue)
                {
                    //Ende Setzen auf den Schritt
                    if (rangeSlider.LowerValue == rangeSlider.Minimum)
                    {
                        // An empty range at Minimum grows to the full range; anywhere else it
                        // grows by one step, clamped at Maximum.
                        rangeSlider.UpperValue = rangeSlider.Maximum;
                    }
                    else
                    {
                        double smallchange = GetSmallChangeRangeSelector();
                        if (rangeSlider.UpperValue + smallchange > rangeSlider.Maximum)
                            smallchange = rangeSlider.Maximum - rangeSlider.UpperValue;
                        rangeSlider.UpperValue = rangeSlider.UpperValue + smallchange;
                    }
                }

                DateTime fromFilter = DateTime.FromOADate(rangeSlider.LowerValue);
                DateTime toFilter = DateTime.FromOADate(rangeSlider.UpperValue);
                liste.SetFilter(fromFilter, toFilter);

                txtVon.Value = fromFilter;
                txtBis.Value = toFilter;

                //Range setzen
                chart.AxisX.Min = rangeSlider.LowerValue;
                chart.AxisX.Max = rangeSlider.UpperValue;
            }
            else
            {
                // Passing MinValue for both ends clears the filter, the same open-bound value
                // BindData checks.
                liste.SetFilter(DateTime.MinValue, DateTime.MinValue);

                txtVon.Value = liste.GetMinDate();
                txtBis.Value = liste.GetMaxDate();

                chart.AxisX.Min = rangeSlider.Minimum;
                chart.AxisX.Max = rangeSlider.Maximum;
            }

            // Comes last because allowRangeSelect depends on the new checkbox state.
            SetButtons();
        }
    }
}
