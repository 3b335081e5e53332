using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Bricscad.ApplicationServices;

using Teigha.DatabaseServices;

namespace Evdania.Acad
{
    /// <summary>
    /// ComboBox with list of fonts (schriftstile) in drawing
    /// </summary>
    public partial class SchriftstilComboBox : ComboBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region constructors

        /// <summary>
        /// Initializes a new instance of the SchriftstilComboBox
        /// </summary>
        public SchriftstilComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }


        /// <summary>
        /// Initializes a new instance of the SchriftstilComboBox
        /// </summary>
        /// <param name="container">windows form container</param>
        public SchriftstilComboBox(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            {
                // There is no DesignMode check, so filling runs whenever this constructor is used.
                // Needs at least one entry; with none, Items[0] throws. Sorted is true, so the
                // alphabetically first name is selected.
                FillComboBox(Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument);
                this.SelectedItem = this.Items[0];

                // Runs after filling so the width fits the longest loaded name.
                DropDownWidthAnpassen();
            }
        }

        #endregion

        #region private functions

        /// <summary>
        /// optimize dropdownwidth of combobox
        /// </summary>
        private void DropDownWidthAnpassen()
        {
            Graphics g = CreateGraphics();
            float width;
            float longestWidth = 0;

            foreach (string s in this.Items)
            {
                width = g.MeasureString(s, this.Font).Width;

                if (width > longestWidth) longestWidth = width;
            }
            // Example: a widest string of 120.4 pixels gives 120 + 10 = 130.
            this.DropDownWidth = (int)longestWidth + 10;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for combobox setup
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SchriftstilComboBox
            // 
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Sorted = true;
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
