/*
 * Windows Forms control that shows a SonderprofilDO's picture. It lets the user set the picture by
 * file dialog or by dropping a file, remove it, copy it to the clipboard or open it in the system
 * viewer. SetProfil binds a profile, and the Profil setter moves the PropertyChanged subscription
 * to it. The button handlers only write Profil.Profilbild; redrawing happens when the profile
 * reports a Profilbild change. Temporary viewer files are held by a TempFileHolder that is
 * disposed with the control.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Media.Imaging;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using System.ComponentModel;

namespace Evdania.HE_Editor.Core
{
    public partial class UcProfilbild : UserControl
    {
        private SonderprofilDO _profil;
        private readonly TempFileHolder _tempFileHolder = new TempFileHolder();

        /// <summary>
        /// Unsubscribing the old profile before subscribing the new one means only the current
        /// profile can redraw the picture box.
        /// </summary>
        private SonderprofilDO Profil
        {
            get { return _profil; }
            set
            {
                if (_profil != null)
                {
                    _profil.PropertyChanged -= _profil_PropertyChanged;
                }
                _profil = value;
                if (_profil != null)
                {
                    _profil.PropertyChanged += _profil_PropertyChanged;
                }
            }
        }

        private void _profil_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Profilbild")
            {
                SetProfilbild();
            }
        }

        public UcProfilbild()
        {
            InitializeComponent();

            pictureBox1.AllowDrop = true;
        }
        private void SetProfilbild()
        {
            Bitmap currentPicture = Profil?.Profilbild;
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;

            if (currentPicture != null)
            {
                //über 4096 macht das bild size mode nicht mehr mit und es gibt einen fehler.
                if (currentPicture.Width > 4096 || currentPicture.Height > 4096)
                {
                    // The picture box is cleared instead of showing such a picture.
                    pictureBox1.Image = null;
                    return;
                }
                // Example: a 600 × 400 picture in a 300 × 200 box is zoomed to fit, while a 200 ×
                // 100 one stays centred at natural size.
                if (currentPicture.Width > pictureBox1.Width || currentPicture.Height > pictureBox1.Height)
                {
                    pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                }
                pictureBox1.Image = currentPicture;
            }
            else
            {
                // With no profile or no picture, the drag-and-drop placeholder is shown.
                pictureBox1.Image = Properties.Resources.Drag_and_drop_grey;
            }
        }
        private void btnPickProfilbild_Click(object sender, EventArgs e)
        {
            if (Profil == null) return;

            var osf = new OpenFileDialog { Filter = "Image Files|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff" };
            if (osf.ShowDialog() == DialogResult.OK)
            {
                // The file is loaded only if it still exists after the dialog closes. A decoded
                // image that is not a Bitmap is dropped silently.
                if (System.IO.File.Exists(osf.FileName))
                {
                    var bitmap = Image.FromFile(osf.FileName) as Bitmap;
                    if (bitmap != null) Profil.Profilbild = bitmap;
                }
            }
        }

        public void SetProfil(SonderprofilDO profil)
        {
            Profil = profil;
            SetProfilbild();

            // All four buttons are enabled only while a profile is bound.
            btnPickProfilbild.Enabled = btnCopyImage.Enabled = btnProfilbildEntfernen.Enabled = btnOpenInSystemImageViewer.Enabled = Profil != null;
        }

        private void btnProfilbildEntfernen_Click(object sender, EventArgs e)
        {
            if (Profil != null)
            {
                Profil.Profilbild = null;
            }
        }

        private void pictureBox1_DragDrop(object sender, DragEventArgs e)
        {
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Only the first dropped file is used, and only if its content decodes as an image.
            if (Profil != null && files != null && files.Any() && IsValidImage(files[0]))
            {
                Profil.Profilbild = (Bitmap)Image.FromFile(files[0]);
            }
        }

        private void pictureBox1_DragEnter(object sender, DragEventArgs e)
        {
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            // Only the first file's lower-cased extension is checked here; its content is verified
            // on drop.
            if (files != null && files.Any() && IsAllowedExtension(files[0]))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void btnCopyImage_Click(object sender, EventArgs e)
        {
            Bitmap currentPicture = Profil?.Profilbild;
            if (currentPicture != null)
            {
                Clipboard.SetImage(currentPicture);
            }
        }

        private bool IsValidImage(string filepath)
        {
            // Uses the WPF BitmapDecoder and accepts the file when it has at least one frame. Any
            // exception counts as invalid.
            try
            {
                using (var stream = System.IO.File.OpenRead(filepath))
                {
                    var frames = BitmapDecoder.Create(stream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnDemand).Frames;

                    return frames.Any();
                }
            }
            catch
            {
                return false;
            }
        }

        private bool IsAllowedExtension(string filepath)
        {
            var extension = System.IO.Path.GetExtension(filepath).ToLower();
            return extension == ".jpg" || extension == ".jpeg" || extension == ".png" || extension == ".bmp" || extension == ".gif" || extension == ".tiff";
        }

        private void openInImageViewer_Click(object sender, EventArgs e)
        {
            if (_profil?.Profilbild != null)
            {
                // The picture is saved as PNG to a path from the TempFileHolder and opened through
                // the shell with its default program. A failing start is swallowed.
                string tempFilePath = _tempFileHolder.GetTempFilePath("png");
                _profil?.Profilbild?.Save(tempFilePath, ImageFormat.Png);

                try
                {
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(tempFilePath) { UseShellExecute = true });
                }
                catch
                {
                    // Ignored
                }
            }
        }

        private void UcProfilbild_Load(object sender, EventArgs e)
        {
            // Because the Disposed handler is attached on Load, the TempFileHolder is disposed
            // only for a control that was loaded.
            Disposed += UcProfilbild_Disposed;
        }

        private void UcProfilbild_Disposed(object? sender, EventArgs e)
        {
            _tempFileHolder?.Dispose();
        }
    }
}
