/*
 * Lets the user edit one background image entity, the form's current entity: choose an image file,
 * set its transparency, and move or resize it in the network view. A file chosen in the dialog or
 * typed into the text box goes through ExecuteFileNameChanged, which stores a path relative to the
 * model database directory and resets location and transparency; ShowBildDetails then syncs the
 * controls and repaints the preview. panelPreview_Paint loads the image through GetImage, fits it
 * to the panel, applies the opacity and draws it against the panel's bottom edge. Editing in the
 * network view runs through two delegates the host sets; the isEditInNetzansichtOn flag then
 * drives which buttons EnableUserControls enables. The default location and extent should be set
 * before a file is chosen, because they are applied only when a new image is loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO.Logger;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
    public class FrmHintergrundbild : ObjectHintergrundbildDO
    {
        #region Members
        /// <summary>
        /// Dialog filter: the first entry groups every listed image extension so the dialog opens
        /// showing all images, then one entry per format, then all files; FrmHintergrund_Load
        /// assigns it to openFileDialog1.
        /// </summary>
        private static string DateiFilter = Resources.Bilddateien + " |*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.wmf|" +
            "BMP |*.bmp|" +
            "GIF |*.gif|" +
            "JPG |*.jpg;*.jpeg|" +
            "PNG |*.png|" +
            "TIF |*.tif;*.tiff|" +
            "WMF |*.wmf|" +
            Resources.AlleDateien + " |*.*";
        /// <summary>
        /// Container for designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region UI-Elemente
        /// <summary>
        /// Preview surface drawn by panelPreview_Paint; its client size is the box the image is
        /// scaled to fit in.
        /// </summary>
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.Label pktRU;
        private System.Windows.Forms.Label pktLO;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Button btnStopEditInView;
        private System.Windows.Forms.Button btnStartEditInView;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbTransparenz;
        private System.Windows.Forms.Label lbTransp2;
        private System.Windows.Forms.TrackBar trackBarTransparenz;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSelect;
        /// <summary>
        /// Holds the path as typed or picked; ExecuteFileNameChanged and GetImage compare it with
        /// the entity's Speicherort to decide whether anything must be reloaded.
        /// </summary>
        internal System.Windows.Forms.TextBox txtDateiname;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button btnVerwerfen;
        private EvdaniaUserControl ucKoordX_LU;
        private EvdaniaUserControl ucKoordY_LU;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private EvdaniaUserControl ucAusdX;
        private EvdaniaUserControl ucAusdY;
        private Label lbDateipfadInhalt;
        private Label label6;
        private TextBox txtKoordRoX;
        private Label label7;
        private Label label9;
        private TextBox txtKoordRoY;
        private Label label10;
        private Label lbAbmessg;
        private Label lbInfoBildAbmessg;
        #endregion
        //wird gegeben über SetDefaultLocationUpperLeft(location), ansonsten (0,0)
        private PointF defaultLocUpperLeft;
        //wird gegeben über SetDefaultAusdehnung(size), ansonsten (0,0)
        private SizeF defaultAusdehnung;
        #endregion
        #region Properties und Events
        //Delegate für Event zum Starten der Objektbearbeitung in der Netzansicht
        private HintergrundbildStartEditEventHandler startEdit;
        //Delegate für Event zum Stoppen der Objektbearbeitung in der Netzansicht
        private HintergrundbildStopEditEventHandler stopEdit;
        //Der Wert ob das Bearbeiten in der Netzansicht aktiv ist
        private Boolean isEditInNetzansichtOn = false;

        /// <summary>
        /// Setzt die Standadposition des Hintegrundbildes.
        /// </summary>
        /// <param name="pt"></param>
        public void SetDefaultLocationUpperLeft(PointF pt)
        {
            // Used as the image's upper-left location whenever a new file is accepted in
            // ExecuteFileNameChanged and whenever GetImage recomputes the image.
            this.defaultLocUpperLeft = pt;
        }
        /// <summary>
        /// Setzt die Standardausdehnung des Hintergrundbildes.
        /// </summary>
        /// <param name="size"></param>
        public void SetDefaultAusdehnung(SizeF size)
        {
            // If both width and height stay below 10 (including the unset 0,0), GetImage uses the
            // image's pixel size as the extent instead of scaling to this size.
            this.defaultAusdehnung = size;
        }

        /// <summary>
        /// Setzt die Methode, die aufgerufen wird, wenn die Bearbeitung eines Hintergrundes in der Netzansicht gestartet wird.
        /// </summary>
        /// <param name="methode"></param>
        public void SetStartEditHintergrundbildMethode(HintergrundbildStartEditEventHandler methode)
        {
            // Called with the current entity by btnStartEditInView_Click; while it is null that
            // button changes nothing, and the edit flag stays false.
            this.startEdit = methode;
        }
        /// <summary>
        /// Setzt die Methode, die aufgerufen wird, wenn die Bearbeitung eines Hintergrundes in der Netzansicht gestoppt wird.
        /// </summary>
        /// <param name="methode"></param>
        public void SetStopEditHintergrundbildMethode(HintergrundbildStopEditEventHandler methode)
        {
            // Called by StopEditHintergrundbild; while it is null, stopping does nothing and
            // isEditInNetzansichtOn keeps its value.
            this.stopEdit = methode;
        }
        #endregion

        #region private voids
        public FrmHintergrundbild()
        {
            InitializeComponent();
        }

       
        /// <summary>
        /// Aufgerufen beim Laden des Formulars
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHintergrund_Load(object sender, EventArgs e)
        {
            // RestoreDirectory makes the dialog put the process's current directory back after it
            // closes.
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.Filter = FrmHintergrundbild.DateiFilter;
            // Starting folder is the model database directory; btnSelect_Click may replace it with
            // the folder of the current file.
            this.openFileDialog1.InitialDirectory = this.ExtranSystem.ModelDatabase.DatabaseDirectory;
            // Cleared here; UpdateInfotexte fills it only when the resolved absolute path differs
            // from the text box.
            this.lbDateipfadInhalt.Text = "";
            ShowBildDetails();
        }

        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            // Discarding is offered only while editing in the network view and only once the
            // entity holds unaccepted changes.
            this.btnVerwerfen.Enabled = !this.currentEntity.IsAccepted && this.isEditInNetzansichtOn;
            UpdateInfotexte();
        }

        /// <summary>
        /// Überschriebene Funktion, damit die Änderungen auch in der Netzansicht berücksichtigt werden können.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void btnUndo_Click(object sender, EventArgs e)
        {
            base.btnUndo_Click(sender, e);
            //der Undo setzt die Werte des Hintergundbildes schon zurück, somit muss nur noch die Anzeige aktualisiert werden.
            ShowBildDetails();
        }

        /// <summary>
        /// Zeigt die Details des Bildes an (Dateiname und Transparenz) und das eigentliche Bild.
        /// </summary>
        private void ShowBildDetails()
        {
            // Syncs file name, trackbar and info labels from the entity, then repaints the
            // preview.
            this.Cursor = Cursors.WaitCursor;
            bool bAnzeigeDesBildesErlaubt = false;
            if (currentEntity != null)
            {
                HintergrundbildDO objToShow = currentEntity;
                txtDateiname.Text = objToShow.Speicherort;
                // Images over the pixel limit get no transparency control: the trackbar is forced
                // to 0 and disabled below.
                bAnzeigeDesBildesErlaubt = !objToShow.IsPixelLimitExceeded;
                if (bAnzeigeDesBildesErlaubt)
                {
                    // Maps Transparenz 0–100 onto the trackbar's 0–10 steps, e.g. 47 → 4.7 → 5. If
                    // the value really changes, trackBarTransparenz_ValueChanged runs and writes
                    // Value*10 back, so 47 may end up stored as 50.
                    trackBarTransparenz.Value = (int)Math.Round(objToShow.Transparenz / 10d, 0);
                }
                else
                {
                    // Setting 0 can also trigger ValueChanged, which then writes Transparenz = 0
                    // into the entity.
                    trackBarTransparenz.Value = 0;
                }
            }
            else
            {
                txtDateiname.Text = "";
                // Without an entity the trackbar sits at the middle step (5).
                trackBarTransparenz.Value = 5;
            }

            //Die Sonstigen Steuerelemente
            this.trackBarTransparenz.Enabled = bAnzeigeDesBildesErlaubt;
            this.lbTransparenz.Enabled = bAnzeigeDesBildesErlaubt;
            this.lbTransp2.Enabled = bAnzeigeDesBildesErlaubt;

            // Info texts are updated before the repaint, so the labels match the image being
            // drawn.
            this.UpdateInfotexte();

            //Bild anzeigen
            ShowImage();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fills three info areas from the entity: the resolved absolute path, the computed
        /// upper-right corner and the pixel dimensions with any pixel-limit warning.
        /// </summary>
        private void UpdateInfotexte()
        {
            if (this.currentEntity != null)
            {
                string aktFilePath = Evdania.Extran.Data.DataObjects.DataOutsideOfDb.GetFilePathAbsolut(currentEntity.Speicherort, this.currentEntity.EvdaniaSystem);
                // The absolute path appears under the text box only when it differs from what the
                // box shows, for example when Speicherort is relative.
                if (!aktFilePath.Equals(this.txtDateiname.Text))
                {
                    this.lbDateipfadInhalt.Text = aktFilePath;
                }
                else
                {
                    this.lbDateipfadInhalt.Text = "";
                }
            }
            else
            {
                this.lbDateipfadInhalt.Text = "";
            }

            if (this.currentEntity != null)
            {
                HintergrundbildDO objToShow = currentEntity;
                // Upper-right corner as computed by the entity, formatted with two decimals in the
                // current culture; both boxes are read-only.
                this.txtKoordRoX.Text = objToShow.CalcXKoordinateRO().ToString("N02");
                this.txtKoordRoY.Text = objToShow.CalcYKoordinateRO().ToString("N02");
            }
            else
            {
                this.txtKoordRoX.Text = "";
                this.txtKoordRoY.Text = "";
            }
            // Dimensions are shown only once a display bitmap exists; otherwise both labels are
            // hidden.
            if (this.currentEntity != null && currentEntity.BildObjToShow != null)
            {
                HintergrundbildDO bildObj = currentEntity;
                int pixX = (bildObj.BildObjToShow).Width;
                int pixY = (bildObj.BildObjToShow).Height;
                this.lbInfoBildAbmessg.Text = String.Format(Resources.HintergrundbildAbmessungPixel, pixX.ToString("N00"), pixY.ToString("N00"));
                this.lbInfoBildAbmessg.Visible = true;
                this.lbAbmessg.Visible = true;
                // The entity supplies the warning text for its IsPixelLimitExceeded column, and
                // warningProvider attaches it to the dimensions label.
                string warning = bildObj.GetColumnWarning("IsPixelLimitExceeded");
                this.warningProvider.SetError(this.lbInfoBildAbmessg, warning);
            }
            else
            {
                this.lbInfoBildAbmessg.Text = "";
                this.lbInfoBildAbmessg.Visible = false;
                this.lbAbmessg.Visible = false;
            }
        }

        /// <summary>
        /// Extends the base enabling with rules that depend on the network-view edit state; it
        /// reads currentEntity without a null check.
        /// </summary>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            List<HintergrundbildDO> listHgb = this.ExtranSystem.GetList<HintergrundbildDO>();
            bool bImageOk = !(currentEntity.BildObj == null);
            // Starting needs enabled controls, a loaded image, no edit already running and at
            // least one background image in the system list.
            this.btnStartEditInView.Enabled = bEnable && bImageOk && !isEditInNetzansichtOn && listHgb.Count > 0;
            this.btnStopEditInView.Enabled = bEnable && isEditInNetzansichtOn;
            this.btnVerwerfen.Visible = isEditInNetzansichtOn;
            this.btnVerwerfen.Enabled = !this.currentEntity.IsAccepted && isEditInNetzansichtOn;
            // While the network view edits the image, the file cannot be swapped.
            this.txtDateiname.Enabled = bEnable && !isEditInNetzansichtOn;
            this.btnSelect.Enabled = bEnable && !isEditInNetzansichtOn;
        }

        /// <summary>
        /// Öffnet den Dateiauswahldialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            //Das InitialDirectory setzen
            if (String.IsNullOrEmpty(this.txtDateiname.Text))
            {
                // An empty text box starts the dialog in the database directory.
                this.openFileDialog1.InitialDirectory = this.ExtranSystem.ModelDatabase.DatabaseDirectory;
            }
            else if (this.currentEntity != null && !String.IsNullOrEmpty(currentEntity.Speicherort))
            {
                // Otherwise it starts in the folder of the stored file, but only if that file
                // exists; if not, the previous InitialDirectory is kept.
                String abs = Evdania.Extran.Data.DataObjects.DataOutsideOfDb.GetFilePathAbsolut(currentEntity.Speicherort, this.currentEntity.EvdaniaSystem);
                if (File.Exists(abs))
                {
                    String dir = new FileInfo(abs).DirectoryName;
                    if (Directory.Exists(dir))
                    {
                        this.openFileDialog1.InitialDirectory = dir;
                    }
                }
            }
            //Und jetzt den OpenFiledialog anzeigen...
            this.openFileDialog1.FileName = "";
            // A confirmed choice is processed at once instead of waiting for the text box's
            // Validated event.
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtDateiname.Text = this.openFileDialog1.FileName;
                ExecuteFileNameChanged();
            }
        }

        /// <summary>
        /// Applies a new file path to the entity; the same path returns at once, so repeated
        /// validations cause no reload.
        /// </summary>
        private void ExecuteFileNameChanged()
        {
            //nichts tun, wenn das alte Bild und das neue gleich sind
            if (this.currentEntity != null && currentEntity.Speicherort == this.txtDateiname.Text)
            {
                return;
            }

            // Shows an error box for an unusable file; the result selects the branch below.
            bool fileExists = HelperClassHintergrundbild.ValidateImageFile(null, this.txtDateiname.Text, MessageBoxIcon.Error);
            HintergrundbildDO currentHgbDO = currentEntity;
            this.Cursor = Cursors.WaitCursor;
            if (fileExists)
            {
                // Captured before any property is changed, so it records whether the entity had no
                // image before this call.
                bool neu = (currentHgbDO.BildObj == null);
                // A new file always restarts at the default location and becomes visible.
                currentHgbDO.ImageLocationLO = this.defaultLocUpperLeft;
                currentHgbDO.Anzeigen = true;
                //Nicht den Komplettpfad  als Speicherort  in der DB ablegen, sondern den reltiven Pfad zur DB
                System.IO.FileInfo fiSource = new System.IO.FileInfo(this.txtDateiname.Text);
                // Speicherort becomes the relative folder joined with the bare file name, while
                // the text box keeps the full path; GetImage's cached path therefore no longer
                // matches.
                string relativUnterverz = Evdania.Extran.Database.HelperClass.GetRelativpfad(this.ExtranSystem.ModelDatabase.DatabaseDirectory, this.txtDateiname.Text);
                currentHgbDO.Speicherort = Path.Combine(relativUnterverz,fiSource.Name);

                if (neu)
                {
                    //accept of the new HintergrundbildDO to avoid it's deletion, when netzansicht reloaded
                    currentHgbDO.Accept();
                }
                //to avoid the image shown with limitexceeded on showing image
                if(!currentHgbDO.IsPixelLimitExceeded)
                {
                    // Images within the limit start at 50 %; oversized ones are stored with 0 so
                    // they are not shown with an opacity effect.
                    currentHgbDO.Transparenz = 50;
                }
                else
                {
                    currentHgbDO.Transparenz = 0;
                }
            }
            else
            {
                // A rejected file clears the image, which also disables the start button through
                // EnableUserControls.
                currentHgbDO.BildObj = null;
            }
            this.ShowBildDetails();
            this.EnableUserControls(currentHgbDO != null);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Gibt "das" Image zurück
        /// </summary>
        private Image GetImage()
        {
            // Returns the image to preview. An empty text box yields null, and the cached BildObj
            // is reused only when the path text equals Speicherort and an extent is set.
            if (String.IsNullOrEmpty(this.txtDateiname.Text)) return null;
            HintergrundbildDO hbgObj = currentEntity;
            if (hbgObj.BildObj != null && hbgObj.Speicherort.Equals(this.txtDateiname.Text) && hbgObj.AusdehnungX > 0 && hbgObj.AusdehnungX != null)
            {
                return hbgObj.BildObj;
            }
            //sonst ein neues Bild laden
            try
            {
                // Otherwise the display bitmap is recomputed, and its extent and location are
                // reset from the form defaults.
                hbgObj.CalcBildObjToShow();
                if (hbgObj.BildObjToShow != null)
                {
                    if (this.defaultAusdehnung.Width < 10 && this.defaultAusdehnung.Height < 10)
                    {
                        hbgObj.AusdehnungX = hbgObj.BildObjToShow.Width;
                        hbgObj.AusdehnungY = hbgObj.BildObjToShow.Height;
                    }
                    else
                    {
                        // A default extent of at least 10 in either dimension makes the entity
                        // scale the image into that size while keeping its aspect ratio.
                        hbgObj.ScaleImageToMaxAusdehnungRatio(this.defaultAusdehnung);
                    }
                    hbgObj.ImageLocationLO = this.defaultLocUpperLeft;
                }
            }
            catch (Exception ex)
            {
                // Load failures are shown and logged; the method then returns whatever
                // BildObjToShow currently holds, possibly null.
                MessageBox.Show(ex.Message);
                Evdania.IO.Logger.Log.Message(ex);
            }
            return hbgObj == null ? null : hbgObj.BildObjToShow;
        }

        /// <summary>
        /// Gibt die Größe des Bildes mit dem angegebenen Faktor skaliert zurück.
        /// </summary>
        /// <param name="image"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        private SizeF GetImageSize(Image image, float scale)
        {
            // Multiplies both pixel dimensions by the factor, e.g. 200×100 at 0.5 → 100×50.
            SizeF size = new SizeF(image.Width, image.Height);
            size.Width = size.Width * scale;
            size.Height = size.Height * scale;
            return size;
        }

        private SizeF GetImageSizeFullExtend(Image image)
        {
            SizeF size = new SizeF(image.Width, image.Height);
            float scaleX = 1;
            float scaleY = 1;
            float scale;
            // Uses the smaller axis factor so the whole image fits: a 532×242 image in a 266×242
            // panel gives 0.5 and 1, so the result is 266×121.
            scaleX = panelPreview.Size.Width / size.Width;
            scaleY = panelPreview.Size.Height / size.Height;
            scale = scaleX < scaleY ? scaleX : scaleY;
            size.Width = size.Width * scale;
            size.Height = size.Height * scale;
            return size;
        }

        private void ShowImage()
        {
            this.Cursor = Cursors.WaitCursor;
            // Refresh repaints at once, so panelPreview_Paint runs before the cursor is reset.
            this.panelPreview.Refresh();
            this.Cursor = Cursors.Default;
        }

        #endregion

        /// <summary>
        /// Zeigt den Text der Hilfedatei im entsprechenden Abschnitt an.
        /// </summary>
        public override void ShowHelp()
        {
            // Opens the help file at this form's topic.
            System.Windows.Forms.Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.Hintergrundbild);
        }

        private void btnVerwerfen_Click(object sender, EventArgs e)
        {
            // The network-view edit ends before the undo, so the view releases the image before
            // its values are reset and the form is refreshed.
            this.StopEditHintergrundbild();
            if (this.currentEntity != null)
            {
                this.currentEntity.Undo();
                this.ShowBildDetails();
            }
        }

        /// <summary>
        /// Guards panelPreview_Paint against running again while a pass is still loading or
        /// drawing; a nested call draws nothing.
        /// </summary>
        private Boolean isPainting = false;

        /// <summary>
        /// Bild auf einem Panel darstellen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panelPreview_Paint(object sender, PaintEventArgs e)
        {
            if (this.currentEntity != null && !this.isPainting)
            {
                this.isPainting = true;
                Image image = this.GetImage();
                if (image != null)
                {
                    //Skalieren/Transparenz
                    SizeF imageSize = this.GetImageSize(image);
                    Image editiertes=null;
                    // Opacity is applied only within the pixel limit; if building the translucent
                    // copy runs out of memory, the unchanged image is drawn and the error logged.
                    if(!HintergrundbildDO.GetIsPixelLimitExceeded(image))
                    {
                        try
                        {
                        editiertes = Evdania.Gui.Controls.HelperClassHintergrundbild.GetImageWithOpacity(image, currentEntity.Transparenz);
                        }
                        catch (System.OutOfMemoryException ex)//Downscalling am Rand des als Memory bekannten/voreingestellten zu gross
                        {
                            editiertes = image;
                            Evdania.IO.Logger.Log.Message(ex);
                        }
                    }
                    else
                    {
                        editiertes = image;
                    }

                    //Grafik zeichnen
                    float y = this.panelPreview.Height - imageSize.Height;
                     e.Graphics.DrawImage(editiertes, new RectangleF(0, y, imageSize.Width, imageSize.Height));
                }
                this.isPainting = false;
            }
        }


        #region Functions
        /// <summary>
        /// Wrapper-Funktion für GetImageSizeFullExtend(Image image)
        /// </summary>
        /// <returns></returns>
        private SizeF GetImageSize(Image image)
        {
            // Null yields a fixed 99×99; otherwise the result is the fit-to-panel size from
            // GetImageSizeFullExtend.
            if (image == null)
            {
                return new SizeF(99, 99);
            }
            SizeF imageSize = new SizeF(image.Size.Width, image.Size.Height);

            imageSize = GetImageSizeFullExtend(image);
            return imageSize;
        }

     


        #endregion

        /// <summary>
        /// Writes the trackbar step back as a percentage, e.g. step 7 → 70 %, and updates the label
        /// and preview; without an entity the label shows 50 %.
        /// </summary>
        private void trackBarTransparenz_ValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            int opacity = 50;
            if (this.currentEntity != null)
            {
                HintergrundbildDO hbg = currentEntity;
                if (this.trackBarTransparenz.Value >= 0 && this.trackBarTransparenz.Value <= 10)
                {
                    opacity = this.trackBarTransparenz.Value * 10;
                }
                // Assigns only on a real change, so syncing the trackbar in ShowBildDetails does
                // not mark an unchanged entity as modified.
                if (hbg.Transparenz != opacity)
                {
                    hbg.Transparenz = opacity;
                }
            }
            this.lbTransparenz.Text = opacity.ToString() + " %";
            ShowImage();

            this.Cursor = Cursors.Default;
        }

        private void FrmHintergrundbild_ResizeBegin(object sender, EventArgs e)
        {
            // Layout stays suspended while the form is being dragged to a new size; ResizeEnd
            // resumes it and repaints once.
            this.panelPreview.SuspendLayout();
        }

        private void FrmHintergrundbild_ResizeEnd(object sender, EventArgs e)
        {
            this.panelPreview.ResumeLayout();
            ShowImage();
        }

      
        private void btnStartEditInView_Click(object sender, EventArgs e)
        {
            // The current values are accepted first, so any later unaccepted change comes from the
            // network-view edit, which is what enables btnVerwerfen.
            this.currentEntity.Accept();
            if (this.startEdit != null)
            {
                this.isEditInNetzansichtOn = true;
                this.startEdit(currentEntity);
                this.EnableUserControls(true);
            }
        }


        private void btnStopEditInView_Click(object sender, EventArgs e)
        {
            StopEditHintergrundbild();
        }

        /// <summary>
        /// Clears the flag, lets the host end the view edit, then resyncs the controls and button
        /// states; nothing happens while stopEdit is unset.
        /// </summary>
        private void StopEditHintergrundbild()
        {
            if (this.stopEdit != null)
            {
                this.isEditInNetzansichtOn = false;
                this.stopEdit();
                this.ShowBildDetails();
                this.EnableUserControls(true);
            }
        }

        private void txtDateiname_Validated(object sender, EventArgs e)
        {
            // An emptied text box is ignored, so clearing the text does not remove the image.
            if (!string.IsNullOrEmpty(this.txtDateiname.Text))
            {
                this.ExecuteFileNameChanged();
            }
        }

        /// <summary>
        /// Eventmethode bevor der FrmHintergrundbild geschlossen wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmHintergrundbild_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A running view edit is ended before the form closes.
            if (isEditInNetzansichtOn)
            {
                this.StopEditHintergrundbild();
            }

            // An entity that still has the default name and was never given a file is deleted from
            // the system on close.
            if (currentEntity.Name.Equals(HintergrundbildDO.DefaultBildname) &&
                string.IsNullOrEmpty(currentEntity.Speicherort))
            {
                this.ExtranSystem.Delete(currentEntity);
            }
        }

        #region FrmHintergrundbild
        #region Dispose

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, then lets the base
            // form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHintergrundbild));
            this.panelPreview = new System.Windows.Forms.Panel();
            this.pktRU = new System.Windows.Forms.Label();
            this.pktLO = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnStartEditInView = new System.Windows.Forms.Button();
            this.btnVerwerfen = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.btnStopEditInView = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbTransparenz = new System.Windows.Forms.Label();
            this.lbTransp2 = new System.Windows.Forms.Label();
            this.trackBarTransparenz = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelect = new System.Windows.Forms.Button();
            this.txtDateiname = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ucKoordX_LU = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKoordY_LU = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ucAusdX = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAusdY = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lbDateipfadInhalt = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtKoordRoX = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtKoordRoY = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lbAbmessg = new System.Windows.Forms.Label();
            this.lbInfoBildAbmessg = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.panelPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparenz)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPreview
            // 
            this.panelPreview.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.panelPreview.BackColor = System.Drawing.SystemColors.Control;
            this.panelPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelPreview.Controls.Add(this.pktRU);
            this.panelPreview.Controls.Add(this.pktLO);
            this.panelPreview.Location = new System.Drawing.Point(170, 151);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(266, 242);
            this.panelPreview.TabIndex = 101;
            this.panelPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPreview_Paint);
            // 
            // pktRU
            // 
            this.pktRU.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.pktRU.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pktRU.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pktRU.Location = new System.Drawing.Point(259, 235);
            this.pktRU.Name = "pktRU";
            this.pktRU.Size = new System.Drawing.Size(5, 5);
            this.pktRU.TabIndex = 0;
            this.pktRU.Text = "label3";
            this.pktRU.Visible = false;
            // 
            // pktLO
            // 
            this.pktLO.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pktLO.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pktLO.Location = new System.Drawing.Point(0, 0);
            this.pktLO.Name = "pktLO";
            this.pktLO.Size = new System.Drawing.Size(5, 5);
            this.pktLO.TabIndex = 0;
            this.pktLO.Text = "label2";
            this.pktLO.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(132, 376);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(33, 30);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 100;
            this.pictureBox1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.panel3.Controls.Add(this.btnStartEditInView);
            this.panel3.Controls.Add(this.btnVerwerfen);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Controls.Add(this.btnStopEditInView);
            this.panel3.Location = new System.Drawing.Point(146, 448);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(321, 60);
            this.panel3.TabIndex = 71;
            // 
            // btnStartEditInView
            // 
            this.btnStartEditInView.Image = ((System.Drawing.Image)(resources.GetObject("btnStartEditInView.Image")));
            this.btnStartEditInView.Location = new System.Drawing.Point(5, 23);
            this.btnStartEditInView.Name = "btnStartEditInView";
            this.btnStartEditInView.Size = new System.Drawing.Size(100, 29);
            this.btnStartEditInView.TabIndex = 1;
            this.btnStartEditInView.Text = "Starten";
            this.btnStartEditInView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnStartEditInView, "Bearbeitung starten");
            this.btnStartEditInView.UseVisualStyleBackColor = true;
            this.btnStartEditInView.Click += new System.EventHandler(this.btnStartEditInView_Click);
            // 
            // btnVerwerfen
            // 
            this.btnVerwerfen.Enabled = false;
            this.btnVerwerfen.Image = ((System.Drawing.Image)(resources.GetObject("btnVerwerfen.Image")));
            this.btnVerwerfen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnVerwerfen.Location = new System.Drawing.Point(217, 23);
            this.btnVerwerfen.Name = "btnVerwerfen";
            this.btnVerwerfen.Size = new System.Drawing.Size(94, 29);
            this.btnVerwerfen.TabIndex = 100;
            this.btnVerwerfen.Text = "Rückgängig";
            this.btnVerwerfen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnVerwerfen.UseVisualStyleBackColor = true;
            this.btnVerwerfen.Click += new System.EventHandler(this.btnVerwerfen_Click);
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Top;
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(0, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(321, 20);
            this.label13.TabIndex = 0;
            this.label13.Text = "Position und Ausdehnung in Netzansicht bearbeiten";
            // 
            // btnStopEditInView
            // 
            this.btnStopEditInView.Image = ((System.Drawing.Image)(resources.GetObject("btnStopEditInView.Image")));
            this.btnStopEditInView.Location = new System.Drawing.Point(111, 23);
            this.btnStopEditInView.Name = "btnStopEditInView";
            this.btnStopEditInView.Size = new System.Drawing.Size(100, 29);
            this.btnStopEditInView.TabIndex = 2;
            this.btnStopEditInView.Text = "Fertig";
            this.btnStopEditInView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btnStopEditInView, "Fertig");
            this.btnStopEditInView.UseVisualStyleBackColor = true;
            this.btnStopEditInView.Click += new System.EventHandler(this.btnStopEditInView_Click);
            // 
            // label8
            // 
            this.label8.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(442, 84);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(123, 29);
            this.label8.TabIndex = 90;
            this.label8.Text = "Position der rechten oberen Bildecke";
            // 
            // label5
            // 
            this.label5.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(12, 341);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 30);
            this.label5.TabIndex = 75;
            this.label5.Text = "Position der linken unteren Bildecke";
            // 
            // lbTransparenz
            // 
            this.lbTransparenz.AutoSize = true;
            this.lbTransparenz.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbTransparenz.Location = new System.Drawing.Point(294, 84);
            this.lbTransparenz.Name = "lbTransparenz";
            this.lbTransparenz.Size = new System.Drawing.Size(24, 13);
            this.lbTransparenz.TabIndex = 88;
            this.lbTransparenz.Text = "0 %";
            // 
            // lbTransp2
            // 
            this.lbTransp2.AutoSize = true;
            this.lbTransp2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbTransp2.Location = new System.Drawing.Point(204, 84);
            this.lbTransp2.Name = "lbTransp2";
            this.lbTransp2.Size = new System.Drawing.Size(66, 13);
            this.lbTransp2.TabIndex = 87;
            this.lbTransp2.Text = "Transparenz";
            // 
            // trackBarTransparenz
            // 
            this.trackBarTransparenz.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.trackBarTransparenz.LargeChange = 2;
            this.trackBarTransparenz.Location = new System.Drawing.Point(203, 100);
            this.trackBarTransparenz.Name = "trackBarTransparenz";
            this.trackBarTransparenz.Size = new System.Drawing.Size(121, 45);
            this.trackBarTransparenz.TabIndex = 79;
            this.trackBarTransparenz.TickFrequency = 2;
            this.trackBarTransparenz.ValueChanged += new System.EventHandler(this.trackBarTransparenz_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(10, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 68;
            this.label1.Text = "Bilddatei:";
            this.toolTip1.SetToolTip(this.label1, "Relativer Dateipfad zur Bilddatei");
            // 
            // btnSelect
            // 
            this.btnSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSelect.Location = new System.Drawing.Point(546, 43);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(40, 23);
            this.btnSelect.TabIndex = 70;
            this.btnSelect.Text = "...";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // txtDateiname
            // 
            this.txtDateiname.Location = new System.Drawing.Point(69, 45);
            this.txtDateiname.Name = "txtDateiname";
            this.txtDateiname.Size = new System.Drawing.Size(471, 20);
            this.txtDateiname.TabIndex = 69;
            this.txtDateiname.Validated += new System.EventHandler(this.txtDateiname_Validated);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ucKoordX_LU
            // 
            this.ucKoordX_LU.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.ucKoordX_LU.DataClass = "HintergrundbildDO";
            this.ucKoordX_LU.DataMember = "XKoordinate";
            this.ucKoordX_LU.DisplayName = null;
            this.ucKoordX_LU.FillComboWithChild = false;
            this.ucKoordX_LU.GesamteBreite = false;
            this.ucKoordX_LU.IndexDataControl = 2;
            this.ucKoordX_LU.IstDateinameExport = false;
            this.ucKoordX_LU.IstDateinameImport = false;
            this.ucKoordX_LU.KeineEinheit = false;
            this.ucKoordX_LU.Location = new System.Drawing.Point(13, 374);
            this.ucKoordX_LU.Multiline = false;
            this.ucKoordX_LU.Name = "ucKoordX_LU";
            this.ucKoordX_LU.RefCombo_EntityInListCondition = null;
            this.ucKoordX_LU.ReferenzAlsCombobox = false;
            this.ucKoordX_LU.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKoordX_LU.Size = new System.Drawing.Size(113, 22);
            this.ucKoordX_LU.TabIndex = 102;
            // 
            // ucKoordY_LU
            // 
            this.ucKoordY_LU.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.ucKoordY_LU.DataClass = "HintergrundbildDO";
            this.ucKoordY_LU.DataMember = "YKoordinate";
            this.ucKoordY_LU.DisplayName = null;
            this.ucKoordY_LU.FillComboWithChild = false;
            this.ucKoordY_LU.GesamteBreite = false;
            this.ucKoordY_LU.IndexDataControl = 2;
            this.ucKoordY_LU.IstDateinameExport = false;
            this.ucKoordY_LU.IstDateinameImport = false;
            this.ucKoordY_LU.KeineEinheit = false;
            this.ucKoordY_LU.Location = new System.Drawing.Point(13, 402);
            this.ucKoordY_LU.Multiline = false;
            this.ucKoordY_LU.Name = "ucKoordY_LU";
            this.ucKoordY_LU.RefCombo_EntityInListCondition = null;
            this.ucKoordY_LU.ReferenzAlsCombobox = false;
            this.ucKoordY_LU.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKoordY_LU.Size = new System.Drawing.Size(113, 22);
            this.ucKoordY_LU.TabIndex = 103;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(12, 178);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 105;
            this.label2.Text = "Ausdehnung in Richtung";
            // 
            // label3
            // 
            this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(200, 402);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(124, 13);
            this.label3.TabIndex = 106;
            this.label3.Text = "Ausdehnung in Richtung";
            // 
            // ucAusdX
            // 
            this.ucAusdX.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
            this.ucAusdX.DataClass = "HintergrundbildDO";
            this.ucAusdX.DataMember = "AusdehnungX";
            this.ucAusdX.DisplayName = null;
            this.ucAusdX.FillComboWithChild = false;
            this.ucAusdX.GesamteBreite = false;
            this.ucAusdX.IndexDataControl = 2;
            this.ucAusdX.IstDateinameExport = false;
            this.ucAusdX.IstDateinameImport = false;
            this.ucAusdX.KeineEinheit = false;
            this.ucAusdX.Location = new System.Drawing.Point(325, 399);
            this.ucAusdX.Multiline = false;
            this.ucAusdX.Name = "ucAusdX";
            this.ucAusdX.RefCombo_EntityInListCondition = null;
            this.ucAusdX.ReferenzAlsCombobox = false;
            this.ucAusdX.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAusdX.Size = new System.Drawing.Size(106, 22);
            this.ucAusdX.TabIndex = 107;
            // 
            // ucAusdY
            // 
            this.ucAusdY.DataClass = "HintergrundbildDO";
            this.ucAusdY.DataMember = "AusdehnungY";
            this.ucAusdY.DisplayName = null;
            this.ucAusdY.FillComboWithChild = false;
            this.ucAusdY.GesamteBreite = false;
            this.ucAusdY.IndexDataControl = 2;
            this.ucAusdY.IstDateinameExport = false;
            this.ucAusdY.IstDateinameImport = false;
            this.ucAusdY.KeineEinheit = false;
            this.ucAusdY.Location = new System.Drawing.Point(15, 194);
            this.ucAusdY.Multiline = false;
            this.ucAusdY.Name = "ucAusdY";
            this.ucAusdY.RefCombo_EntityInListCondition = null;
            this.ucAusdY.ReferenzAlsCombobox = false;
            this.ucAusdY.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAusdY.Size = new System.Drawing.Size(106, 22);
            this.ucAusdY.TabIndex = 108;
            // 
            // lbDateipfadInhalt
            // 
            this.lbDateipfadInhalt.AutoSize = true;
            this.lbDateipfadInhalt.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lbDateipfadInhalt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbDateipfadInhalt.Location = new System.Drawing.Point(66, 29);
            this.lbDateipfadInhalt.Name = "lbDateipfadInhalt";
            this.lbDateipfadInhalt.Size = new System.Drawing.Size(29, 13);
            this.lbDateipfadInhalt.TabIndex = 111;
            this.lbDateipfadInhalt.Text = "Pfad";
            // 
            // label6
            // 
            this.label6.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(443, 117);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(14, 13);
            this.label6.TabIndex = 112;
            this.label6.Text = "X";
            // 
            // txtKoordRoX
            // 
            this.txtKoordRoX.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtKoordRoX.Enabled = false;
            this.txtKoordRoX.Location = new System.Drawing.Point(463, 114);
            this.txtKoordRoX.Name = "txtKoordRoX";
            this.txtKoordRoX.Size = new System.Drawing.Size(77, 20);
            this.txtKoordRoX.TabIndex = 113;
            // 
            // label7
            // 
            this.label7.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(543, 117);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 13);
            this.label7.TabIndex = 114;
            this.label7.Text = "m";
            // 
            // label9
            // 
            this.label9.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(543, 143);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(15, 13);
            this.label9.TabIndex = 117;
            this.label9.Text = "m";
            // 
            // txtKoordRoY
            // 
            this.txtKoordRoY.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.txtKoordRoY.Enabled = false;
            this.txtKoordRoY.Location = new System.Drawing.Point(463, 140);
            this.txtKoordRoY.Name = "txtKoordRoY";
            this.txtKoordRoY.Size = new System.Drawing.Size(77, 20);
            this.txtKoordRoY.TabIndex = 116;
            // 
            // label10
            // 
            this.label10.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(443, 143);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(14, 13);
            this.label10.TabIndex = 115;
            this.label10.Text = "Y";
            // 
            // lbAbmessg
            // 
            this.lbAbmessg.AutoSize = true;
            this.lbAbmessg.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lbAbmessg.Location = new System.Drawing.Point(10, 84);
            this.lbAbmessg.Name = "lbAbmessg";
            this.lbAbmessg.Size = new System.Drawing.Size(77, 13);
            this.lbAbmessg.TabIndex = 118;
            this.lbAbmessg.Text = "Abmessungen:";
            // 
            // lbInfoBildAbmessg
            // 
            this.lbInfoBildAbmessg.AutoSize = true;
            this.lbInfoBildAbmessg.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lbInfoBildAbmessg.Location = new System.Drawing.Point(12, 100);
            this.lbInfoBildAbmessg.Name = "lbInfoBildAbmessg";
            this.lbInfoBildAbmessg.Size = new System.Drawing.Size(0, 13);
            this.lbInfoBildAbmessg.TabIndex = 119;
            // 
            // FrmHintergrundbild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 563);
            this.Controls.Add(this.lbInfoBildAbmessg);
            this.Controls.Add(this.lbAbmessg);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtKoordRoY);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtKoordRoX);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbDateipfadInhalt);
            this.Controls.Add(this.ucAusdY);
            this.Controls.Add(this.ucAusdX);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ucKoordY_LU);
            this.Controls.Add(this.ucKoordX_LU);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbTransparenz);
            this.Controls.Add(this.lbTransp2);
            this.Controls.Add(this.trackBarTransparenz);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtDateiname);
            this.MinimumSize = new System.Drawing.Size(16, 592);
            this.Name = "FrmHintergrundbild";
            this.Text = "Hintergrund";
            this.Load += new System.EventHandler(this.FrmHintergrund_Load);
            this.ResizeBegin += new System.EventHandler(this.FrmHintergrundbild_ResizeBegin);
            this.FormClosing += new FormClosingEventHandler(FrmHintergrundbild_FormClosing);
            this.ResizeEnd += new System.EventHandler(this.FrmHintergrundbild_ResizeEnd);
            this.Controls.SetChildIndex(this.txtDateiname, 0);
            this.Controls.SetChildIndex(this.btnSelect, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.trackBarTransparenz, 0);
            this.Controls.SetChildIndex(this.lbTransp2, 0);
            this.Controls.SetChildIndex(this.lbTransparenz, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.panelPreview, 0);
            this.Controls.SetChildIndex(this.ucKoordX_LU, 0);
            this.Controls.SetChildIndex(this.ucKoordY_LU, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.ucAusdX, 0);
            this.Controls.SetChildIndex(this.ucAusdY, 0);
            this.Controls.SetChildIndex(this.lbDateipfadInhalt, 0);
            this.Controls.SetChildIndex(this.label6, 0);
            this.Controls.SetChildIndex(this.txtKoordRoX, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.txtKoordRoY, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.lbAbmessg, 0);
            this.Controls.SetChildIndex(this.lbInfoBildAbmessg, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.panelPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparenz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
