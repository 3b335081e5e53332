/*
 * Lists hatch pattern names in a sorted, read-only drop-down. The container constructor fills it
 * from the platform's predefined pattern list, selects the first name and sizes the drop-down to
 * the longest name. The static GetHatchPatternsFromFile reads names from a default.pat file
 * instead and touches no control.
 */
using System;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Evdania.Acad
{
  public class HatchComboBox : ComboBox
  {
    private System.ComponentModel.IContainer components;

    public HatchComboBox()
    {
      InitializeComponent();
    }

    public HatchComboBox(System.ComponentModel.IContainer container)
    {
      container.Add(this);
      InitializeComponent();
      FillComboBox(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);

      // Sorted is set in InitializeComponent, so the first item here is the alphabetically first
      // pattern.
      this.SelectedItem = this.Items[0];
      this.DropDownWidthAnpassen();
    }

    private List<string> GetHatchPatterns()
    {
      List<string> tmp = new List<string>();
      foreach (string str in Autodesk.AutoCAD.Windows.Data.HatchPatterns.Instance.PredefinedPatterns)
      {
        tmp.Add(str);
      }
      return tmp;
    }

    public static List<string> GetHatchPatternsFromFile()
    {
      List<string> liste = new List<string>();

      string menuname = Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("MENUNAME").ToString();
      // Cutting after the last backslash keeps only the folder of the MENUNAME path, so
      // C:\x\y\menu becomes C:\x\y\, and fi.Directory is then C:\x\y.
      FileInfo fi = new FileInfo(menuname.Substring(0, menuname.LastIndexOf(@"\") + 1));

      if (fi.Directory != null)
      {
        FileInfo[] patternfiles = fi.Directory.GetFiles("default.pat");

        foreach (FileInfo pf in patternfiles)
        {
          using (StreamReader sr = File.OpenText(pf.FullName))
          {

          string inputLine;

          inputLine = sr.ReadLine();

          // An exception while reading ends that file's loop quietly, and names already added stay
          // in the list.
          try
          {
            do
            {
              if (!string.IsNullOrEmpty(inputLine))
              {
                if (inputLine.StartsWith("*"))
                {
                  // Pattern headers start with '*'. Splitting '*BRICK,text' on '*' and ',' yields
                  // '', 'BRICK' and 'text', so index 1 is the name.
                  string[] pattern = inputLine.Split(new char[] { '*', ',' });
                  inputLine = pattern[1];
                  liste.Add(inputLine);
                }

              }
              inputLine = sr.ReadLine();
            }
            while (!sr.EndOfStream);
          }
          catch (Exception)
          {
          }
          }
        }
      }
      return liste;
    }

    public void FillComboBox(Autodesk.AutoCAD.ApplicationServices.Document doc)
    {
      foreach (string str in GetHatchPatterns())
        this.Items.Add(str);

    }

    /// <summary>
    /// The drop-down width is the widest item in the control's font, truncated, plus 10 pixels; for
    /// example, widths 42.7 and 88.3 give (int)88.3 + 10 = 98.
    /// </summary>
    private void DropDownWidthAnpassen()
    {
      System.Drawing.Graphics graphics = this.CreateGraphics();
      float mesSize;
      float max = 0;
      foreach (object item in this.Items)
      {
        mesSize = graphics.MeasureString((string)item, this.Font).Width;
        if (mesSize > max) max = mesSize;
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
