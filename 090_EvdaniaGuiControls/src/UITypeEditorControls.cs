/*
 * Five picker controls that differ only in which standard .NET design-time editor their
 * constructor creates and hands to the UITypeEditorControl base, along with a flag that the image
 * picker alone sets to false; none keeps state of its own.
 */
using System.Windows.Forms;
using System.Drawing.Design;

namespace Evdania.Gui.Controls
{
    public class FileNamePicker : UITypeEditorControl
    {
        /// <summary>
        /// Each constructor call creates its own FileNameEditor instance for the base.
        /// </summary>
        public FileNamePicker()
            : base(new System.Windows.Forms.Design.FileNameEditor(), true)
        {
        }
    }

    public class ImagePicker : UITypeEditorControl
    {
        public ImagePicker()
            : base(new System.Drawing.Design.ImageEditor(), false)
        {
        }
    }
  

    public class FontPicker : UITypeEditorControl
    {
        public FontPicker()
            : base(new System.Drawing.Design.FontEditor(), true)
        {
        }
    }

    public class DockPicker : UITypeEditorControl
    {
        public DockPicker()
            : base(new System.Windows.Forms.Design.DockEditor(), true)
        {
        }
    }

    public class AnchorPicker : UITypeEditorControl
    {
        public AnchorPicker()
            : base(new System.Windows.Forms.Design.AnchorEditor(), true)
        {
        }
    }
}
