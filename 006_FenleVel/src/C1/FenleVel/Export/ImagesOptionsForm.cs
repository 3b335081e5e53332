/*
 * Sets up the image-export options dialog: it moves the inherited OK, Cancel, preview and
 * output-range controls into a compact layout, hides the document-info button, then localizes the
 * form.
 */
using C1.Win.Localization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.FenleVel.Export
{
	/// <summary>
	/// Summary description for ImagesOptionsForm.
	/// </summary>
	[EndUserLocalizeOptions]
	public class ImagesOptionsForm : ExportOptionsFormBase
	{
        private System.ComponentModel.IContainer components;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ImagesOptionsForm() : base()
        {
            InitializeComponent();
            // Runs after InitializeComponent so every control already has its designer layout when
            // it is localized.
            StringsManager.LocalizeControl(typeof(Localization.Strings), this, typeof(ImagesOptionsForm));
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this null check keeps disposal from
            // throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            SuspendLayout();
			// 
			// m_btnOk
			// 
			m_btnOk.Location = new System.Drawing.Point(240, 16);
			// 
			// m_btnCancel
			// 
			m_btnCancel.Location = new System.Drawing.Point(240, 48);
			// 
			// m_btnDocumentInfo
			// 
			m_btnDocumentInfo.Location = new System.Drawing.Point(114, 48);
			m_btnDocumentInfo.Visible = false;
			// 
			// m_chkPreview
			// 
			m_chkPreview.Location = new System.Drawing.Point(12, 19);
			// 
			// m_btnOutputRange
			// 
            m_btnOutputRange.Location = new System.Drawing.Point(12, 48);
			// 
			// ImagesOptionsForm
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(330, 79);
			Name = "ImagesOptionsForm";
			Text = "Save as";
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
    }
}
