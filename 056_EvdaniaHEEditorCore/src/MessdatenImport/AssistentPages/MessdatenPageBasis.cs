/*
 * Base UserControl for the import assistant's pages. A page can fetch another page from its
 * hosting FrmImportMessdatenAssistent and focus its first tab stop.
 */
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.MessdatenImport.AssistentPages
{
    public partial class MessdatenPageBasis : UserControl
    {
        public MessdatenPageBasis()
        {
            InitializeComponent();
        }

        internal MessdatenPageBasis GetMessdatenPageFromParent(FrmImportMessdatenAssistent.PageIndex pageIndex)
        {
            // Only a parent form of exactly FrmImportMessdatenAssistent counts, not a subclass;
            // otherwise, or without a parent, the result is null.
            if (Parent != null && ParentForm.GetType() == typeof(FrmImportMessdatenAssistent))
            {
                return ((FrmImportMessdatenAssistent)ParentForm).DialogPages[pageIndex];
            }

            return null;
        }

        /// <summary>
        /// Setzt den Fokus auf das erste Control im Dialog
        /// </summary>
        public void FocusFirstControl()
        {
            // Only direct child controls with TabStop set and TabIndex 0 are considered. The first
            // match becomes active; with none, focus stays unchanged.
            if (Controls.Cast<Control>().Where(c => c.TabStop && c.TabIndex == 0).ToList().Count > 0)
            {
                ActiveControl = Controls.Cast<Control>().Where(c => c.TabStop && c.TabIndex == 0).First();
            }
        }
    }
}
