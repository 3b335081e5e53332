/*
 * Provides a sorted, read-only drop-down list. The container constructor registers it with the
 * container, fills it from the active document via FillComboBox, selects the first entry and sizes
 * the drop-down to the widest item.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;

namespace Evdania.Acad
{
   public partial class SchriftstilComboBox : ComboBox
  {
    private System.ComponentModel.IContainer components;

    public SchriftstilComboBox()
    {
      InitializeComponent();
    }

    public SchriftstilComboBox(System.ComponentModel.IContainer container)
    {
      container.Add(this);
      InitializeComponent();
      FillComboBox(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);

      this.SelectedItem = this.Items[0];
      this.DropDownWidthAnpassen();
    }

    /// <summary>
    /// Measures every item in the control's font and sets the drop-down width to the widest,
    /// truncated, plus 10 pixels.
    /// </summary>
    private void DropDownWidthAnpassen()
    {
      System.Drawing.Graphics graphics = this.CreateGraphics();
      float mesSize;
      float max = 0;
      foreach (object item in this.Items)
      {
        mesSize = graphics.MeasureString((string)item, this.Font).Width;
        if (mesSize > max)
        {
          max = mesSize;
        }
      }
      this.DropDownWidth = (int)max + 10;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();

      this.DropDownStyle = ComboBoxStyle.DropDownList;
      this.Sorted = true;

      this.ResumeLayout(false);
    }
  }
}
