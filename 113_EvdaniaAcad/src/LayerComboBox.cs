using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Bricscad.ApplicationServices;

using Teigha.DatabaseServices;

namespace Evdania.Acad
{
    /// <summary>
    /// LayerComboBox - combobox wich lists all available layers in drawing
    /// </summary>
    public class LayerComboBox : ComboBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;


        #region constructors

        /// <summary>
        /// Initializes a new instance of the LayerComboBox
        /// </summary>
        public LayerComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }


        /// <summary>
        /// Initializes a new instance of the LayerComboBox
        /// </summary>
        /// <param name="container">windows form container</param>
        public LayerComboBox(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            // container.Add assigns the Site that DesignMode reads, so it must come before the
            // DesignMode check below.
            InitializeComponent();

            // runtime design time operation is different
            if (!DesignMode) // Run-Time
            {
                FillComboBox(Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument);
                // Selects only when at least one layer is listed. Sorted is true, so
                // this selects the alphabetically first name.
                if (this.Items.Count > 0)
                {
                    this.SelectedItem = this.Items[0];
                }

                // Runs after filling so the width fits the longest loaded name.
                DropDownWidthAnpassen();
            }
        }

        #endregion constructors

        #region public functions

        /// <summary>
        /// fill combobox with available layer for the current document
        /// </summary>
        public void FillComboBox(Document doc)
        {
            // Clearing first means a refill, also for another document, does not duplicate
            // entries.
            if (this.Items.Count > 0)
            {
                this.Items.Clear();
            }

            Database db = doc.Database;
            Transaction trans = doc.TransactionManager.StartTransaction();
            using (trans)
            {
                LayerTable layerTable = trans.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
                if (layerTable != null)
                {
                    SymbolTableEnumerator iter = layerTable.GetEnumerator();
                    if (iter != null)
                    {
                        while (iter.MoveNext())
                        {
                            LayerTableRecord ltr = trans.GetObject(iter.Current, OpenMode.ForRead) as LayerTableRecord;
                            // Same filter as Layer.GetLayerList: locked, hidden, frozen and erased
                            // layers are left out.
                            if (ltr != null && (!ltr.IsLocked && !ltr.IsHidden && !ltr.IsFrozen && !ltr.IsErased))
                            {
                                this.Items.Add(ltr.Name);
                            }
                        }
                    }
                }
                trans.Commit();
            }
        }

        #endregion

        #region private functions

        /// <summary>
        /// Function to optimiza the drownpwidth of the comboBox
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
            // The fraction is cut off before the 10-pixel margin is added. Example: a widest
            // string of 87.6 pixels gives 87 + 10 = 97.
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
            // LayerComboBox
            // 
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Sorted = true;
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
