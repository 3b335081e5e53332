/*
 * Lets the user pick a point on a rain raster by clicking its background image. On load, the
 * parameter sets that reference this raster fill a combo box; choosing one shows its simulation
 * start and end and a bitmap built for that period, cached per parameter set. Mouse movement
 * stores the cursor position as fractions of the picture box, with y counted from the bottom, and
 * shows cell and coordinates in the status bar. A click turns the last stored fractions into
 * offsets, shifts the raster by them and closes the dialog with OK.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmRegenrasterPosition : FrmBasis
    {
        #region Properties

        /// <summary>
        /// Offset chosen by the click, in raster units rounded to whole numbers; stays 0 until a
        /// click happens.
        /// </summary>
        public double X { get; private set; }
        public double Y { get; private set; }

        #endregion

        #region Private Fields

        private RegenrasterDO RegenRaster;
        /// <summary>
        /// Cursor position as a fraction of picture width (0 at left edge) and height (0 at bottom
        /// edge), updated on every mouse move.
        /// </summary>
        private double xPos;
        private double yPos;
        /// <summary>
        /// Each parameter set's bitmap is built once and reused when the user switches back to it.
        /// </summary>
        private Dictionary<HystemParametersatzDO, System.Drawing.Bitmap> bitmaps = new Dictionary<HystemParametersatzDO, System.Drawing.Bitmap>();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Public Methods

        public FrmRegenrasterPosition(RegenrasterDO regenRaster)
        {
            // Required designer methods
            InitializeComponent();

            // user defined code
            RegenRaster = regenRaster;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null)
            {
                components.Dispose();
            }

            // Required designer method
            base.Dispose( disposing );
        }

        #endregion

        #region Private Methods

        private void FrmRegenrasterPosition_Load(object sender, EventArgs e)
        {
            // Bindingsource füllen
            var hysParList = RegenRaster.EvdaniaSystem.GetList<HystemParametersatzDO>(h => h.RegenrasterRef == RegenRaster);

            // With no matching parameter sets the combo box stays empty and no image is shown.
            if (hysParList.Any())
            {
                bindingSource1.DataSource = hysParList;
                comboBoxHysPar.DataSource = bindingSource1.DataSource;
                comboBoxHysPar.DisplayMember = "Name";
                comboBoxHysPar.ValueMember = "Name";
                // Subscribed only after the data source is set, so binding the list does not run
                // the handler; the first raster is drawn by the explicit call below.
                comboBoxHysPar.SelectedValueChanged += comboBoxHysPar_SelectedValueChanged;

                SetActiveRaster(comboBoxHysPar.SelectedItem as HystemParametersatzDO);
            }
        }

        void comboBoxHysPar_SelectedValueChanged(object sender, EventArgs e)
        {
            SetActiveRaster(comboBoxHysPar.SelectedItem as HystemParametersatzDO);
        }

        private void SetActiveRaster(HystemParametersatzDO hysPar)
        {
            if (hysPar != null)
            {
                txtStart.Text = hysPar.SimulationAnfang.ToString();
                txtEnd.Text = hysPar.SimulationEnde.ToString();

                // The previous cursor is kept so the finally block can restore it whether or not
                // building the bitmap throws.
                var cs = this.Cursor;

                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (!bitmaps.ContainsKey(hysPar))
                    {
                        bitmaps.Add(hysPar, RegenRaster.ErzeugeHintergrundRasterBitmap(hysPar.SimulationAnfang, hysPar.SimulationEnde));
                    }

                    pictureBoxRaster.Image = bitmaps[hysPar];
                }
                catch
                {
                }
                finally
                {
                    this.Cursor = cs;
                }
            }
        }

        private int ImageWidth => pictureBoxRaster.Width;

        private int ImageHeight => pictureBoxRaster.Height;

        private void pictureBoxRaster_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the offset within the raster is used, not the raster's origin; e.g. cell size
            // 1000, 50 columns and xPos 0.25 give X = 12500.
            X = Math.Round(RegenRaster.Zellengroesse * RegenRaster.Spalten * xPos, 0);
            Y = Math.Round(RegenRaster.Zellengroesse * RegenRaster.Reihen * yPos, 0);
            RegenRaster.Verschiebe(X, Y);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Truncates to a zero-based column; e.g. 50 columns and xPos 0.25 give column 12.
        /// </summary>
        private int Col => (int) (RegenRaster.Spalten * xPos);

        private int Row => (int) (RegenRaster.Reihen * yPos);

        private void pictureBoxRaster_MouseMove(object sender, MouseEventArgs e)
        {
            xPos = e.X / (double) ImageWidth;
            // Screen y grows downward, so it is flipped; e.g. height 200 and e.Y 50 give yPos
            // 0.75.
            yPos = (ImageHeight - e.Y) / (double) ImageHeight;

            // Unlike the click handler, the shown coordinates add the raster origin to the offset
            // and are rounded to one decimal.
            statusCell.Text = RegenrasterDO.GetLabelText(Row, Col) + 
                          $"  X = {Math.Round(RegenRaster.X_Koordinate + (xPos * (RegenRaster.Spalten * RegenRaster.Zellengroesse)), 1)}" +
                              $"  Y = {Math.Round(RegenRaster.Y_Koordinate + (yPos * (RegenRaster.Reihen * RegenRaster.Zellengroesse)), 1)}";
        }
        private void FrmRegenrasterPosition_Resize(object sender, EventArgs e)
        {
        }
        #endregion

    }
}
