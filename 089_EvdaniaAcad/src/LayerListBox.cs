using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;

namespace Evdania.Acad
{
   /// <summary>
   /// List of the same usable layers as LayerComboBox. This list is not sorted, and FillListBox
   /// does not clear it, so every call appends the names again.
   /// </summary>
   public class LayerListBox : ListBox
  {
    private System.ComponentModel.IContainer components;

    public LayerListBox()
    {
      InitializeComponent();
    }

    public LayerListBox(System.ComponentModel.IContainer container)
    {
      // Windows Form Designer support
      container.Add(this);
      InitializeComponent();

      // The list is filled from the active document when constructed, so a drawing must be open at
      // that point.
      this.FillListBox(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument);
    }

    public void FillListBox(Autodesk.AutoCAD.ApplicationServices.Document doc)
    {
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
              // wird er in die Listbox hinzugefügt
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

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Only the components container is created. No sorting is set, so names stay in layer table
    /// order.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }

}
