using System.ComponentModel;
using System.Windows.Forms;

using Bricscad.ApplicationServices;

using Teigha.DatabaseServices;

namespace Evdania.Acad
{
    /// <summary>
    /// ListBox with list of layers
    /// </summary>
    public class LayerListBox : ListBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        #region constructors

        /// <summary>
        /// Initializes a new instance of the LayerListBox
        /// </summary>
        public LayerListBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }


        /// <summary>
        /// Initializes a new instance of the LayerListBox
        /// </summary>
        /// <param name="container">windows form container</param>
        public LayerListBox(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            // Unlike LayerComboBox there is no DesignMode check, so this constructor always reads
            // the active document.
            FillListBox(Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument);
        }

        #endregion

        #region public functions

        /// <summary>
        /// fill combobox with available layers
        /// </summary>
        public void FillListBox(Document doc)
        {
            // Items are appended without clearing, so a second call lists every layer twice. The
            // order follows the layer table, because the list box is not sorted.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
