using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;

namespace Evdania.Acad
{
   /// <summary>
   /// Selection-only drop-down of the document's usable layers: not locked, hidden, frozen or
   /// erased. The control keeps the names sorted.
   /// </summary>
   public class LayerComboBox : ComboBox
  {
    private System.ComponentModel.IContainer components;

    public LayerComboBox()
    {
      InitializeComponent();
    }

    public LayerComboBox(System.ComponentModel.IContainer container)
    {
      container.Add(this);
      InitializeComponent();
      // Filling and selecting are done only outside design mode.
      if (!this.DesignMode)
      {
        FillComboBox(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);

        // Selects only when at least one layer passes the filter.
        if (this.Items.Count > 0)
          this.SelectedItem = this.Items[0];
        this.DropDownWidthAnpassen();
      }
    }

    public void FillComboBox(Autodesk.AutoCAD.ApplicationServices.Document doc)
    {
      // Clearing first lets FillComboBox be called again, for example for another document,
      // without adding duplicate names.
      if (Items.Count > 0)
      {
        Items.Clear();
      }

      // Dokument und Datenbank referenzieren
      Database db = doc.Database;

      // Transaktion starten
      Transaction tr = doc.TransactionManager.StartTransaction();

      using (tr)
      {
        // Layer Tabelle im ReadMode öffnen
        LayerTable lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
        if (lt != null)
        {
          // SymbolTableEnumerator zur Bestimmung der einzelnen Elemente einer Aufzählung
          SymbolTableEnumerator ste = lt.GetEnumerator();
          if (ste != null)
          {
            // Solange ein weiteres Element vorhanden ist
            while (ste.MoveNext())
            {
              // Öffnen des LayerTableRecords im ReadMode
              LayerTableRecord ltr = tr.GetObject(ste.Current, OpenMode.ForRead) as LayerTableRecord;

              // Solange die Option gültig ist und der Layer nicht gesperrt, versteckt, gefrohren oder gelöscht ist
              // wird er in die ComboBox hinzugefügt
              if ((ltr != null) && (!ltr.IsLocked) && (!ltr.IsHidden) && (!ltr.IsFrozen) && (!ltr.IsErased))
              {
                this.Items.Add(ltr.Name);
              }
            }
          }
        }

        // Beenden der Transaktion
        tr.Commit();
      }

    }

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
      // The drop-down is as wide as the widest layer name in the control font, plus a 10 pixel
      // margin.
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
