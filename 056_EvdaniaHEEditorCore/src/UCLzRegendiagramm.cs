using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;

namespace Evdania.HE_Editor.Core
{
    public partial class UCLzRegendiagramm : UserControl
    {
        private double m_YMax;
        List<EvdaniaKeyValuePair<DateTime, double?>> listChart = new List<EvdaniaKeyValuePair<DateTime, double?>>();
        private RegenreiheDO m_Regen;

        public UCLzRegendiagramm()
        {
            InitializeComponent();

            chrtRegendaten.SetEvdaniaStandardChartOptions(true, true);

            chrtRegendaten.Series[0].Style.StrokeWidth = 1;
        }

        /// <summary>
        /// weist eine Regenreihe dem Diagram zu und stellt diese dar
        /// </summary>
        public void SetRegen(RegenreiheDO regenreihe, DateTime von, DateTime bis)
        {
            m_Regen = regenreihe;
            listChart.Clear();

            foreach (var item in regenreihe.GetNiederschlagLueckenlos(von, bis))
            {
                listChart.Add(new EvdaniaKeyValuePair<DateTime, double?>(item.Key, item.Value));
                if (item.Value.HasValue)
                {
                    m_YMax = Math.Max(m_YMax, item.Value.Value);
                }
            }
            try
            {
                using (new WaitCursorHelper())
                {
                    chrtRegendaten.SuspendLayout();
                    // weil im Regengebiet die Zeitpunkte am Intervallende beschriftet sind! 
                    //Bug 7698: Chart:Fehler in Darstellung des zeitlichen Verlaufs des Niederschlags
                    //Fehler in dem vorherigen Fix: 
                    //- exakt von und bis wird nicht dargestellt. weil die Start und Endzeitpunkte in der list listChart in der Mitte des Regenintervals wie: uizroteLzAnzeigeRegenLayer14
                    //abgelegt sind, werden sie in der Farstellung nicht berücksichtigt. Das ausgeschnittene Zeitintervall wird nur bis Außengrenze dargestellt. 
                    //Dies wird im Layouttool ganz klar dargestellt. Deswegen muss Start- und Endzeitpunkt statt in der Mitte hier in als Außengrenzen adaptiert werden.
                    List<EvdaniaKeyValuePair<DateTime, double?>> listChart1 = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                    for (int i = 0; i < listChart.Count; i++)
                    {
                        // Each time stamp is moved forward by half the interval width so its bar
                        // is centred on the interval. For example, with a width of 10, a value
                        // stamped 10:00 is drawn at 10:05.
                        DateTime zeit = listChart[i].Key.AddMinutes(m_Regen.Intervallbreite / 2);
                        // Gaps are drawn as zero rain, but the raw list keeps them as null so the
                        // table copy can still skip them.
                        double? wert = (!listChart[i].Value.HasValue) ? 0 : listChart[i].Value;
                        listChart1.Add(new EvdaniaKeyValuePair<DateTime, double?>(zeit, wert));
                    }
                    chrtRegendaten.AxisX.Format = "dd.MM.yyyy HH:mm";
                    chrtRegendaten.BindingX = "Key";
                    chrtRegendaten.Binding = "Value";
                    chrtRegendaten.DataSource = listChart1;
                    var marjor = chrtRegendaten.AxisX;
                    // The axis limits are OLE date numbers, so they must be set in the same scale
                    // as the bound DateTime keys.
                    marjor.Min = von.ToOADate();
                    marjor.Max = bis.ToOADate();
                    // The Y axis is reversed in the designer, so 0 sits at the top and this
                    // maximum at the bottom.
                    chrtRegendaten.AxisY.Max = m_YMax;
                    chrtRegendaten.AxisY.Min = 0;
                    chrtRegendaten.Header.Content = m_Regen.Name;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(this, exp.Message);

            }
            finally
            {
                // This runs even after an error, so it always pairs with SuspendLayout.
                chrtRegendaten.ResumeLayout();
            }
        }

        /// <summary>
        /// Setting this overrides the data maximum. A later SetRegen can only raise it, because it
        /// takes the larger of this value and the data.
        /// </summary>
        public double YMax {
            get => m_YMax;
            set
            {
                chrtRegendaten.AxisY.Max = value;
                m_YMax = value;
            }
        }

        private void cmdCopyDiagramTs_Click(object sender, EventArgs e)
        {
            chrtRegendaten.SaveImage(chrtRegendaten.Width, chrtRegendaten.Height);
        }

        private void cmCopyTableTS_Click(object sender, EventArgs e)
        {
            StringBuilder output = new StringBuilder();

            // This reads the raw list, not the shifted chart list, so the copied times are the
            // original stamps. Intervals without a value are left out.
            foreach (EvdaniaKeyValuePair<DateTime, double?> wert in listChart)
            {
                if (wert.Value != null)
                {
                    output.AppendLine(string.Format("{0}\t{1}", wert.Key, wert.Value.Value));
                }
            }

            // When every value is null, the clipboard is left unchanged rather than cleared.
            if (output.Length > 0)
            {
                Clipboard.SetText(output.ToString());
            }
        }
    }
}
