// Missing from the first commit: the dialog in which UCProfil loads the background image of a special profile's
// cross-section chart, written from its caller (UCProfil.btnLoadBackgroundImage_Click) in the form of its neighbour
// CrossSectionScalingDialog: the image file, the image's lower left corner (X, Y) and its size (SizeX, SizeY) in the
// chart's units. OK loads the chosen file; an unchanged path keeps the image the chart had.
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core.CrossSectionChart
{
    /// <summary>
    /// Dialog for choosing the background image of the cross-section chart and its place.
    /// </summary>
    public class CrossSectionImageDialog : FrmBasis
    {
        private TextBox m_tbImagePath;
        private Button m_btnBrowse;
        private TextBox m_tbX;
        private TextBox m_tbY;
        private TextBox m_tbSizeX;
        private TextBox m_tbSizeY;
        private Button m_btnOK;
        private Button m_btnCancel;
        private Button btnHelp;

        public CrossSectionImageDialog()
        {
            InitializeComponent();
        }

        /// <summary>The image's left edge in chart units.</summary>
        public double X { get => Read(m_tbX); set => Write(m_tbX, value); }

        /// <summary>The image's lower edge in chart units.</summary>
        public double Y { get => Read(m_tbY); set => Write(m_tbY, value); }

        /// <summary>The image's width in chart units.</summary>
        public double SizeX { get => Read(m_tbSizeX); set => Write(m_tbSizeX, value); }

        /// <summary>The image's height in chart units.</summary>
        public double SizeY { get => Read(m_tbSizeY); set => Write(m_tbSizeY, value); }

        /// <summary>The image shown behind the profile.</summary>
        public Image CrossingSectionImage { get; set; }

        /// <summary>The file the image was loaded from.</summary>
        public string ImagePath
        {
            get => m_tbImagePath.Text;
            set
            {
                m_tbImagePath.Text = value ?? string.Empty;
                m_loadedPath = m_tbImagePath.Text;
            }
        }

        private string m_loadedPath = string.Empty;

        private static double Read(TextBox textBox)
        {
            return double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out double value) ? value : 0;
        }

        private static void Write(TextBox textBox, double value)
        {
            textBox.Text = value.ToString(CultureInfo.CurrentCulture);
        }

        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Bilder (*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif)|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif|Alle Dateien (*.*)|*.*";
                if (File.Exists(m_tbImagePath.Text))
                {
                    dialog.FileName = m_tbImagePath.Text;
                }
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    m_tbImagePath.Text = dialog.FileName;
                }
            }
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            if (m_tbImagePath.Text != m_loadedPath || CrossingSectionImage == null)
            {
                if (!File.Exists(m_tbImagePath.Text))
                {
                    MessageBox.Show(this, "Die Bilddatei wurde nicht gefunden.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // A copy, so that the file is not kept open by the image.
                using (Image image = Image.FromFile(m_tbImagePath.Text))
                {
                    CrossingSectionImage = new Bitmap(image);
                    // An image without a place yet gets its own pixel size.
                    if (SizeX <= 0 || SizeY <= 0)
                    {
                        SizeX = image.Width;
                        SizeY = image.Height;
                    }
                }
                m_loadedPath = m_tbImagePath.Text;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.SonderprofilHintergrundbildLaden);
        }

        private static Label AddLabel(Control parent, string text, int x, int y)
        {
            Label label = new Label { Text = text, Location = new Point(x, y + 3), AutoSize = true };
            parent.Controls.Add(label);
            return label;
        }

        private static TextBox AddTextBox(Control parent, string name, int x, int y, int width)
        {
            TextBox textBox = new TextBox { Name = name, Location = new Point(x, y), Width = width };
            parent.Controls.Add(textBox);
            return textBox;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AddLabel(this, "Bilddatei:", 12, 12);
            m_tbImagePath = AddTextBox(this, "m_tbImagePath", 110, 12, 250);
            m_btnBrowse = new Button { Name = "m_btnBrowse", Text = "...", Location = new Point(366, 11), Size = new Size(30, 22) };
            m_btnBrowse.Click += m_btnBrowse_Click;
            Controls.Add(m_btnBrowse);

            AddLabel(this, "Links (X):", 12, 44);
            m_tbX = AddTextBox(this, "m_tbX", 110, 44, 90);
            AddLabel(this, "Unten (Y):", 210, 44);
            m_tbY = AddTextBox(this, "m_tbY", 306, 44, 90);
            AddLabel(this, "Breite:", 12, 76);
            m_tbSizeX = AddTextBox(this, "m_tbSizeX", 110, 76, 90);
            AddLabel(this, "Höhe:", 210, 76);
            m_tbSizeY = AddTextBox(this, "m_tbSizeY", 306, 76, 90);

            m_btnOK = new Button { Name = "m_btnOK", Text = "OK", Location = new Point(160, 116), Size = new Size(75, 23) };
            m_btnOK.Click += m_btnOK_Click;
            m_btnCancel = new Button { Name = "m_btnCancel", Text = "Abbrechen", Location = new Point(241, 116), Size = new Size(75, 23) };
            m_btnCancel.Click += m_btnCancel_Click;
            btnHelp = new Button { Name = "btnHelp", Text = "Hilfe", Location = new Point(322, 116), Size = new Size(75, 23) };
            btnHelp.Click += btnHelp_Click;
            Controls.Add(m_btnOK);
            Controls.Add(m_btnCancel);
            Controls.Add(btnHelp);

            AcceptButton = m_btnOK;
            CancelButton = m_btnCancel;
            ClientSize = new Size(410, 152);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CrossSectionImageDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Hintergrundbild laden";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
