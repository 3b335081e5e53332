/*
 * Drop-down field that edits a file path through the standard file name editor.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using C1.Design;

namespace C1.Util.Design
{
  internal class FileNamePicker : UITypeEditorControl
  {
    public FileNamePicker() :
      base(new System.Windows.Forms.Design.FileNameEditor(), true)
    {
    }
  }
}
