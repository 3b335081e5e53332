using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Evdania.Extran.Data.DataObjects;
using System.ComponentModel;


namespace Evdania.Acad
{
  /// <summary>
  /// Drop-down list of the group names in a data set; sorted, with no free text entry.
  /// </summary>
  public class GruppenComboBox : ComboBox
  {
    #region Constructor
    public GruppenComboBox(System.ComponentModel.IContainer container)
      : base()
    {
      container.Add(this);
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }
    #endregion Constructor

    /// <summary>
    ///  Combobox mit Gruppen füllen
    /// </summary>
    /// <param name="daten"></param>
    public void FillComboBox(ExtranSystem daten)
    {
      // Only entries whose value is a group are listed; items already in the list are kept, so a
      // second call adds duplicates.
      foreach (var i in daten.EntityList.Where(item => item.Value is GruppeDO))
      {
        this.Items.Add(i.Value.Name);
      }
      
      DropDownWidthAnpassen();
    }

    /// <summary>
    /// Breite der Auswahlliste anpassen!
    /// </summary>
    private void DropDownWidthAnpassen()
    {
      // The list is widened to its longest entry plus 10 pixels of margin, so a longest name 143.6
      // wide gives 153.
      Graphics g = CreateGraphics();
      float b;
      float c = 0;
      foreach (var textWert in this.Items)
      {
        b = g.MeasureString((String)textWert, this.Font).Width;
        if (b > c)
          c = b;
      }
      this.DropDownWidth = (int)c + 10;
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // GruppenComboBox
      // 
      this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.Sorted = true;
      this.ResumeLayout(false);

    }
    #endregion
  }
}
