/*
 * Base control for the pages of the FrmImportMessdatenAssistent wizard. It lets a page reach a
 * sibling page through the hosting form's DialogPages, and it can move focus to the page's first
 * tab stop.
 */
using System.Linq;
using System.Windows.Forms;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    public class MessdatenPageBasis : UserControl
    {
        private System.ComponentModel.IContainer components;

        public MessdatenPageBasis()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Returns null unless the control has a parent and its form's type is exactly
        /// FrmImportMessdatenAssistent, so a form derived from it also gives null.
        /// </summary>
        internal MessdatenPageBasis GetMessdatenPageFromParent(FrmImportMessdatenAssistent.PageIndex pageIndex)
        {
            if (Parent != null && ParentForm.GetType() == typeof(FrmImportMessdatenAssistent))
            {
                return (ParentForm as FrmImportMessdatenAssistent).DialogPages[pageIndex];
            }

            return null;
        }
        
        /// <summary>
        /// Only direct child controls are searched, and if none has TabStop set with TabIndex 0,
        /// focus stays where it was.
        /// </summary>
        public void FocusFirstControl()
        {
            if (Controls.Cast<Control>().Where(c => c.TabStop && c.TabIndex == 0).ToList().Count > 0)
            {
                ActiveControl = Controls.Cast<Control>().Where(c => c.TabStop && c.TabIndex == 0).First();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessdatenPageBasis));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MessdatenPageBasis";
            this.ResumeLayout(false);
        }
    }
}
