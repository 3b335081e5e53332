using System.Windows.Forms;
using System;
using System.Drawing;
using Evdania.Extran.Data.DataObjects;
using System.ComponentModel;


namespace Evdania.Acad
{
  /// <summary>
  /// Drop-down list of the channel type names; sorted, with no free text entry.
  /// </summary>
  public class KanalartComboBox : ComboBox
  {
    #region Constructor
    public KanalartComboBox(System.ComponentModel.IContainer container)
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
    ///  Combobox mit Kanalarten füllen
    /// </summary>
    public void FillComboBox()
    {

      // Lists the enum names, not their values, so the selected text must be parsed back into the
      // enum; a second call adds duplicates.
      foreach (EKanalart i in Enum.GetValues(typeof(EKanalart)))
      {
        this.Items.Add(Enum.GetName(typeof(EKanalart), i));
      }
      
      DropDownWidthAnpassen();
    }

    /// <summary>
    /// Breite der Auswahlliste anpassen!
    /// </summary>
    private void DropDownWidthAnpassen()
    {
      // The list is widened to its longest name plus 10 pixels of margin; with no items it stays
      // at 10.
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
      // KanalartComboBox
      // 
      this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.Sorted = true;
      this.ResumeLayout(false);

    }
    #endregion
  }
}
