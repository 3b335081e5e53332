/*
 * Shows statistics that the manager computes for one criterion and, on OK, fills the given table
 * with colored value bands. Loading the form runs StatistikBerechnen, which hands the label
 * captions to the manager, has it compute the statistics and copies the results into the read-only
 * boxes and an external text display. On OK, the selected tab decides the banding: three
 * traffic-light bands from two thresholds, or a chosen number of equal-width classes colored from
 * the palette. Each band becomes a table row through AddRow, which passes its color through the
 * ChangeColor delegate first.
 */
using Evdania.Basestructures;

namespace Evdania.Coloring
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using Evdania.Coloring.Properties;
    using Evdania.Gui.Controls;

    #endregion

    /// <summary>
    /// Assistent zur Festlegung der Einfaerbekriterien.
    /// </summary>
    public partial class FrmEinfaerbenAssistent : FrmBasis
    {
        /// <summary>
        /// Turns a band color into the object stored in column 0 of the result table.
        /// </summary>
        public delegate object ChangeColorDelegate(Color col);

        public ChangeColorDelegate ChangeColor { get; set; }

        /// <summary>
        /// Default converter, used when no delegate is passed; rows then hold the plain Color.
        /// </summary>
        private object ChangeColorNormal(Color col)
        {
            return col;
        }

        /// <summary>
        /// This matches ChangeColorDelegate, so it can be passed in to store EvdaniaColor values.
        /// </summary>
        public object SetColor(Color col)
        {
            // Can be passed as the ChangeColor delegate so that rows hold EvdaniaColor wrappers
            // instead of Color values.
            return new EvdaniaColor(col);
        }
        
        #region Member Variables

        /// <summary>
        /// Einfaerbenmanager fuer die Abwicklung der Assistentenfunktionalitaet.
        /// </summary>
        private IEinfaerbenAssistentManager einfaerbenManager;

        /// <summary>
        /// Ergebnistabelle der Einfaerbeparameter.
        /// </summary>
        private DataTable table;

        /// <summary>
        /// TextBox fuer die Statistik im Einfaerben-Dialog.
        /// </summary>
        private TextBox txtStatistik;
        
        /// <summary>
        /// Only the IStatistikUI constructor sets this; when it is set, StatistikBerechnenAnzeigen
        /// writes here and ignores txtStatistik.
        /// </summary>
        private IStatistikUI uiStatistik;

        #endregion Member Variables

        /// <summary>
        /// Initializes a new instance of the <see cref="FrmEinfaerbenAssistent"/> class.
        /// </summary>
        /// <param name="manager">
        /// Einfaerbungsmanager, der von aussen uebergeben wird.
        /// </param>
        /// <param name="textBoxStatistikErgebnis">
        /// TextBox, Anzeige des Statistikergebnisses.
        /// </param>
        /// <param name="dataTable">
        /// Aktuelle Einfaerbetabelle.
        /// </param>
        public FrmEinfaerbenAssistent(
            IEinfaerbenAssistentManager manager,
            TextBox textBoxStatistikErgebnis,
            DataTable dataTable) 
            :this(
            manager,
            textBoxStatistikErgebnis,
            dataTable,
            null)
        {            
        }

        /// <summary>
        /// Sixteen-entry palette for class banding; class i takes index i times colorinterval, and
        /// any index past the end falls back to LightGray.
        /// </summary>
        private Color[] colors = new Color[] {
            Color.FromArgb(255, 169, 199, 245),
            Color.FromArgb(255, 90, 149, 237),
            Color.FromArgb(255, 16, 101, 230),
            Color.FromArgb(255, 55, 128, 230),
            Color.FromArgb(255, 84, 175, 227),
            Color.FromArgb(255, 107, 232, 224),
            Color.FromArgb(255, 94, 255, 185),
            Color.FromArgb(255, 59, 255, 101),
            Color.FromArgb(255, 54, 255, 23),
            Color.FromArgb(255, 106, 255, 0),
            Color.FromArgb(255, 162, 255, 0),
            Color.FromArgb(255, 212, 255, 0),
            Color.FromArgb(255, 255, 242, 0),
            Color.FromArgb(255, 255, 179, 0),
            Color.FromArgb(255, 255, 106, 0),
            Color.FromArgb(255, 255, 0, 0),
        };

        public FrmEinfaerbenAssistent(
            IEinfaerbenAssistentManager manager,
            TextBox textBoxStatistikErgebnis,
            DataTable dataTable, ChangeColorDelegate changeColor)
        {
            this.InitializeComponent();
            this.einfaerbenManager = manager;
            this.txtStatistik = textBoxStatistikErgebnis;
            this.table = dataTable;
            // A null delegate falls back to ChangeColorNormal, so AddRow can always call
            // ChangeColor without a null check.
            ChangeColor = changeColor != null ? changeColor : new ChangeColorDelegate(ChangeColorNormal);
        }

        /// <summary>
        /// Same setup as the other constructor, but txtStatistik stays null, so statistics text
        /// goes to the IStatistikUI.
        /// </summary>
        public FrmEinfaerbenAssistent(
            IEinfaerbenAssistentManager manager,
            IStatistikUI statistikUi,
            DataTable dataTable, ChangeColorDelegate changeColor)
        {
            this.InitializeComponent();
            this.einfaerbenManager = manager;
            this.uiStatistik = statistikUi;
            this.table = dataTable;
            ChangeColor = changeColor != null ? changeColor : new ChangeColorDelegate(ChangeColorNormal);
        }
        
        /* Load */
        private void FrmEinfaerbenAssistent_Load(object sender, EventArgs e)
        {
            // The form stays hidden while the statistics are computed and only appears once the
            // boxes are filled.
            Visible = false;
            this.StatistikBerechnen();
            Visible = true;
        }

        /// <summary>
        /// Set to true at the start of every statistics run, and to false only when the
        /// IStatistikUI path receives an empty statistics text.
        /// </summary>
        public bool ShowAssistentOk { get; set; }

        /* Die Statistik wird erzeugt und die entsprechenden Texte
         * an den EinfaerbenManager uebergeben
         */
        public void StatistikBerechnen()
        {
            this.Cursor = Cursors.WaitCursor;
            TextResources textResources;
            // The localized label captions go to the manager, which presumably uses them when it
            // builds the statistics text; they must be set before StatistikBerechnenAnzeigen runs
            // the computation.
            textResources.Anzahl = this.lblAnzahl.Text;
            textResources.Miminum = this.lblMinimum.Text;
            textResources.Maximum = this.lblMaximum.Text;
            textResources.Mittelwert = this.lblMittelwert.Text;
            textResources.Wahr = "True";
            textResources.Falsch = "False";
            this.einfaerbenManager.TextResources = textResources;
            this.txtKriterium.Text = this.einfaerbenManager.DisplayNameKriterium;
            this.StatistikBerechnenAnzeigen();
            this.Cursor = Cursors.Default;            
        }

        /* Abbrechen */
        private void btnAbort_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /* Zeile fuer die Eintraege der Ergebnistabelle erzeugen */
        private void AddRow(Color color, double von, double bis)
        {
            // Columns are addressed by position: 0 holds the converted color, 1 the lower bound
            // and 2 the upper bound, so the table needs at least three columns in that order.
            DataRow row = this.table.NewRow();
            row[0] = this.ChangeColor(color);
            row[1] = von;
            row[2] = bis;
            this.table.Rows.Add(row);
        }

        /* Ok */
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set before validation; a parse failure resets it to None, which keeps the modal
            // dialog open with no message.
            this.DialogResult = DialogResult.OK;
            
            if (tabControl1.SelectedTab == this.pageAmpel)
            {
                double val;
                // Both thresholds are parsed with the current culture, so the decimal separator
                // has to match the user's locale.
                if (!double.TryParse(this.txtAmpelGelb.Text, out val))
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }

                if (!double.TryParse(this.txtAmpelRot.Text, out val))
                {
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // The table is cleared before the no-data check, so a cancelled run leaves it empty.
            this.table.Clear();

            // A MinValue still equal to double.MaxValue is treated as no data.
            if (einfaerbenManager.MinValue == double.MaxValue)
            {
                MessageBox.Show(Resources.KeineDatenVorhanden);
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
           
            // The first band starts epsilon below MinValue, so the smallest value lies strictly
            // inside it; integer data gets the wider margin of 0.5.
            double epsilon = 0.1d;
            if (einfaerbenManager.IsInteger)
            {
                epsilon = 0.5d;
            }
           
            if (tabControl1.SelectedTab == this.pageAmpel)
            {
                // farben zuweisen
                double ampelgelb = double.Parse(this.txtAmpelGelb.Text);
                double ampelrot = double.Parse(this.txtAmpelRot.Text);
                // With yellow 10, red 20, min 0, max 50 and epsilon 0.1 this gives Green -0.1..10,
                // Yellow 10..20 and Red 20..50; if yellow is not below red, the order flips and
                // red covers the low values.
                if (ampelgelb < ampelrot)
                {
                    AddRow(Color.Green, einfaerbenManager.MinValue - epsilon, ampelgelb);
                    AddRow(Color.Yellow, ampelgelb, ampelrot);
                    AddRow(Color.Red, ampelrot, einfaerbenManager.MaxValue);
                }
                else
                {
                    // berichtigen falscher Auswahl von Rot und Gelb.
                    AddRow(Color.Red, einfaerbenManager.MinValue - epsilon, ampelrot);
                    AddRow(Color.Yellow, ampelrot, ampelgelb);
                    AddRow(Color.Green, ampelgelb, einfaerbenManager.MaxValue);
                }
            }

            if (tabControl1.SelectedTab == this.pageKlasseneinteilung)
            {
                // The spin box minimum is 1, so the division below never divides by zero.
                int nKlassen = (int)txtAnzahlKlassen.Value;
                double minValue = einfaerbenManager.MinValue - epsilon;
                // The width comes from the unshifted range; with min 0, max 100 and 4 classes it
                // is 25, giving bands -0.1..25, 25..50, 50..75 and 75..100.
                double intervall = (einfaerbenManager.MaxValue - einfaerbenManager.MinValue) / nKlassen;
                double threshold = einfaerbenManager.MinValue + intervall;
                int colorinterval = 1;
                int firstcolor = 0;
                if (nKlassen > 1)
                {
                    // Spreads the classes across the palette: 4 classes give a step of 5 (indices
                    // 0, 5, 10, 15); 20 classes give 0, which is raised to 1, so classes 16 to 19
                    // run past the palette and get LightGray.
                    colorinterval = (this.colors.Length - 1) / (nKlassen - 1);
                    if (colorinterval == 0) colorinterval = 1;
                }
                else
                {
                    // A single class takes the middle palette entry, index 8.
                    firstcolor = this.colors.Length / 2;
                }
                for (int i = 0; i < nKlassen; i++)
                {
                    Color c;
                    if (firstcolor < this.colors.Length)
                    {
                        c = this.colors[firstcolor];
                    }
                    else
                    {
                        c = Color.LightGray;
                    }
                    if (i == nKlassen - 1)
                    {
                        // The last class ends exactly at MaxValue, so repeated additions of the
                        // width cannot leave the maximum outside the last band.
                        threshold = einfaerbenManager.MaxValue;
                    }
                    // Only the stored bounds are rounded to four places; the next lower bound is
                    // the same unrounded threshold, so neighboring rows round to equal values.
                    AddRow(c, Math.Round(minValue, 4), Math.Round(threshold, 4));
                    minValue = threshold;
                    threshold = threshold + intervall;

                    firstcolor += colorinterval;
                }
            }

            this.Close();
        }

        /* Statistik */
        private void StatistikBerechnenAnzeigen()
        {
            ShowAssistentOk = true;
            this.Cursor = Cursors.WaitCursor;

            // Statistiksummen berechnen lassen.
            this.einfaerbenManager.StatistikBerechnen();

            // Anzahl der Null-Elemente ermitteln.
            txtAnzahlNull.Text = einfaerbenManager.AnzahlNull.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Anzahl der Elemente anzeigen.
            txtAnzahl.Text = einfaerbenManager.Anzahl.ToString(System.Globalization.CultureInfo.InvariantCulture);

            // With no elements, the minimum, maximum and mean boxes keep their previous text; the
            // interval box starts at the full range, which matches the default of one class.
            if (einfaerbenManager.Anzahl > 0)
            {
                // Minimum fuer Attribut
                this.txtMinimum.Text = einfaerbenManager.MinValue.ToString("#,0.0000");

                // Maximum fuer Attribut
                this.txtMaximum.Text = einfaerbenManager.MaxValue.ToString("#,0.0000");

                // Mittelwert fuer Attribut
                this.txtMittelwert.Text = einfaerbenManager.Mittelwert.ToString("#,0.0000");

                // Klassenintervall
                this.txtKlassenIntervall.Text = (einfaerbenManager.MaxValue - einfaerbenManager.MinValue).ToString("#,0.0000");
            }
            

            // Statistikergebnis in Statistik TextBox im Einfaerben-Dialog reinschreiben
            if (uiStatistik != null)
            {
                uiStatistik.ShowText(einfaerbenManager.StatistikTextStringBuilder.ToString());

                // An empty statistics text here is the only case that clears ShowAssistentOk.
                if (einfaerbenManager.StatistikTextStringBuilder.ToString().Length == 0)
                {
                    ShowAssistentOk = false;
                }

            }
           
            else if (this.txtStatistik != null)
            {
                // The TextBox path never changes ShowAssistentOk.
                this.txtStatistik.Clear();
                this.txtStatistik.Text = this.einfaerbenManager.StatistikTextStringBuilder.ToString();
            }

            this.Cursor = Cursors.Default;
        }

        private void txtAnzahlKlassen_ValueChanged(object sender, EventArgs e)
        {
            int nKlassen = (int) this.txtAnzahlKlassen.Value;
            // Uses the same width formula as the class branch of OK, so the preview matches the
            // bands that will be created.
            double intervall = (einfaerbenManager.MaxValue - einfaerbenManager.MinValue) / nKlassen;
            this.txtKlassenIntervall.Text = intervall.ToString("#,0.0000");
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.einfaerbenManager.BtnHelpClick();
        }
        
    }
    
    /// <summary>
    /// Caption texts given to the manager; the field name Miminum is used as it stands.
    /// </summary>
    public struct TextResources
    {
        public string Anzahl;
        public string Miminum;
        public string Maximum;
        public string Mittelwert;
        public string Wahr;
        public string Falsch;

        public TextResources(string anzahl, string miminum, string maximum, string mittelwert, string wahr, string falsch)
        {
            // Assigning a fresh default value first sets every field before the individual
            // assignments.
            this = new TextResources();
            this.Anzahl = anzahl;
            this.Miminum = miminum;
            this.Maximum = maximum;
            this.Mittelwert = mittelwert;
            this.Wahr = wahr;
            this.Falsch = falsch;
        }
    }
}
