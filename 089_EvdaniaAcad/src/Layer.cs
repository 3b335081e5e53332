using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Internal;
using System.Collections.Generic;
using Gips.Interface;

namespace Evdania.Acad
{
   /// <summary>
   /// Delete, CreateIfNotExists and GetPropertiesFromLayer act on the passed db. GetLayerList
   /// acts on doc.Database.
   /// </summary>
   public class Layer
  {
    /// <summary>
    /// Returns false for a blank name or if erasing throws. A layer that does not exist counts as
    /// success.
    /// </summary>
    public static bool Delete(Database db, string name)
    {
      bool ret = true;
      Transaction tr = null;

      // Wenn der Name des Layers nicht angegeben wurde ist eine Subroutine beendet
      if (string.IsNullOrWhiteSpace(name))
      {
        return false;
      }

      // Start der Transaction
      tr = db.TransactionManager.StartTransaction();

      using (tr)
      {
        LayerTable lt;

        try
        {
          // Zugriff auf die LayerTable der Datenbank
          // Zugriff im ReadMode
          lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);

          // Prüft ob Layer in der Datenbank vorhanden ist
          if (lt.Has(name))
          {
            // Zugriff auf LayerTableRecord im Write Mode
            // Record wird gelöscht
            tr.GetObject(lt[name], OpenMode.ForWrite).Erase();
          }
        }
        catch (Exception ex)
        {
          ret = false;
        }

        // Beenden der Transaktion
        tr.Commit();
      }
      return ret;
    }

    /// <summary>
    /// Adds a layer with default properties only when the name is absent. An existing layer is left
    /// untouched and true is returned.
    /// </summary>
    public static bool CreateIfNotExists(Database db, string name)
    {
      bool ret = true;
      Transaction tr = null;

      // Wenn der Layer nicht angegeben wurde ist eine Subroutine beendet
      if (string.IsNullOrWhiteSpace(name))
      {
        return false;
      }

      // Start der Transaction
      tr = db.TransactionManager.StartTransaction();

      using (tr)
      {
        LayerTable lt;

        try
        {
          // Zugriff auf die LayerTable der Datenbank
          // Zugriff im ReadMode
          lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);

          // Prüft ob der Layer vorhanden ist im LayerTable
          // Wenn nicht vorhanden, wird er erstellt
          if (!lt.Has(name))
          {
            // Öffnet die LayerTable im Schreibmodus
            lt.UpgradeOpen();

            // Neue Instanz von LayerTableRecord
            LayerTableRecord ltr = new LayerTableRecord();

            // Namen des Layer setzen
            ltr.Name = name;

            // Hinzufügen des Layers in der LayerTable
            lt.Add(ltr);

            // Hinzufügen des Layers in der Transaction
            tr.AddNewlyCreatedDBObject(ltr, true);

            // Dispose von LayerTableRecord
            ltr.Dispose();
          }
        }
        catch (Exception ex)
        {
          ret = false;
        }
        // Beenden der Transaction
        tr.Commit();
      }

      return ret;
    }

    public static bool CreateIfNotExists(Database db, IGipsLayer layer, bool update)
    {
      return Evdania.Acad.Layer.CreateIfNotExists(db, layer, update, "");
    }

    /// <summary>
    /// If layer.Name does not exist but nameOld does, the nameOld record is used, and with update
    /// SetProperties renames it to layer.Name. Without update, a missing layer is created and an
    /// existing one is only unlocked.
    /// </summary>
    public static bool CreateIfNotExists(Database db, IGipsLayer layer, bool update, string nameOld)
    {
      bool ret = true;
      Transaction tr = null;

      // Start der Transaktion
      tr = db.TransactionManager.StartTransaction();

      using (tr)
      {
        LayerTable lt;

        try
        {
          // Zugriff auf die LayerTable der Datenbank
          // Zugriff im ReadMode
          lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
          LinetypeTable lintbl = (LinetypeTable)tr.GetObject(db.LinetypeTableId, OpenMode.ForRead);

          ObjectId lintypeId = ObjectId.Null;
          // A linetype that is not in the drawing's linetype table is ignored, and the layer keeps
          // its current linetype.
          if (!string.IsNullOrWhiteSpace(layer.LineType) && lintbl.Has(layer.LineType))
          {
            lintypeId = lintbl[layer.LineType];
          }

          string name = layer.Name;
          if (!lt.Has(layer.Name) && !string.IsNullOrWhiteSpace(nameOld) && lt.Has(nameOld))
          {
            name = nameOld;
          }
          // Prüft ob der Layer vorhanden ist im LayerTable
          // Wenn nicht vorhanden, wird er erstellt
          if (!lt.Has(name))
          {
            // Öffnet die LayerTable im Schreibmodus
            lt.UpgradeOpen();

            // Neue Instanz von LayerTableRecord
            LayerTableRecord ltr = new LayerTableRecord();

            // Namen des Layer setzen
            ltr.Name = layer.Name;

            // Hinzufügen des Layers in der LayerTable
            lt.Add(ltr);

            // Hinzufügen des Layers in der Transaction
            tr.AddNewlyCreatedDBObject(ltr, true);

            // Properties are set after the record is added to the table and the transaction.
            SetProperties(ltr, layer);
            if (lintypeId.IsValid)
            {
              ltr.LinetypeObjectId = lintypeId;
            }

            // Dispose von LayerTableRecord
            ltr.Dispose();
          }
          else
          {
            bool locked = false;
            LayerTableRecord ltr = tr.GetObject(lt[name], OpenMode.ForRead) as LayerTableRecord;
            if (ltr != null)
            {
              // A locked layer is unlocked even when update is false, and it stays unlocked after
              // the commit. With update, SetProperties then sets IsLocked from layer.Locked.
              if (ltr.IsLocked)
              {
                ltr.UpgradeOpen();
                ltr.IsLocked = false;
                locked = true;
              }
              if (update)
              {
                // The record is already open for write if it was unlocked above, so it is upgraded
                // only in the other case.
                if (!locked)
                {
                  ltr.UpgradeOpen();
                }
                if (ltr != null)
                {
                  SetProperties(ltr, layer);
                  if (lintypeId.IsValid)
                  {
                    ltr.LinetypeObjectId = lintypeId;
                  }
                }
              }
            }
          }
        }
        catch (Exception ex)
        {
          // The transaction is still committed, so any changes made before the exception are kept.
          ret = false;
        }

        // Beenden der Transaction
        tr.Commit();
      }

      return ret;
    }

    public static bool GetPropertiesFromLayer(Database db, IGipsLayer layer)
    {
      bool ret = true;
      Transaction tr = null;

      if (layer == null) { return false; }

      // Start der Transaktion
      tr = db.TransactionManager.StartTransaction();

      using (tr)
      {
        LayerTable lt;

        try
        {
          // Zugriff auf die LayerTable der Datenbank
          // Zugriff im ReadMode
          lt = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);

          // Prüft ob Layer vorhanden ist in der Layertable
          if (lt.Has(layer.Name))
          {
            // Zugriff auf LayerTableRecord im Read Mode
            LayerTableRecord ltr = tr.GetObject(lt[layer.Name], OpenMode.ForRead) as LayerTableRecord;
            if (ltr != null)
            {
              // Methode die alle Eigenschaftswerte holt
              GetProperties(tr, ltr, layer);
            }
          }
        }
        catch (Exception ex)
        {
          ret = false;
        }

        // Beenden der Transaktion
        tr.Commit();
      }

      return ret;
    }

    /// <summary>
    /// Converts percent to an alpha byte with alpha = 2.55 * (100 - percent). For example 0 gives
    /// 255 (opaque), 40 gives 153, and 90 gives 25.5, cast to 25. Percent values outside 0 to 100
    /// give alpha 0.
    /// </summary>
    public static Transparency GetAcadTransparency(Int16 gipsTransparency)
    {
      Transparency trans = new Transparency();

      try
      {
        //AutoCAD Tranparenz: 0= 100% sichtbar, 90 = 10% sichtbar
        //GIPS Transparenz:  100% = transparent: 0% Sichtbar
        double autocadTransparenz = 2.55 * (100 - gipsTransparency);
        byte transp = 0;
        if (autocadTransparenz >= 0 && autocadTransparenz <= 255) //Byte
        {
          transp = (byte)autocadTransparenz;
        }
        trans = new Transparency(transp);
      }
      catch (Exception ex)
      {
      }
      return trans;
    }

    private static void SetProperties(LayerTableRecord ltr, IGipsLayer konf)
    {
      Transparency trans = new Transparency();

      ltr.Name = konf.Name;
      // Outside 0 to 90 percent, the layer keeps its current transparency.
      if (konf.Transparency >= 0 && konf.Transparency <= 90)
      {
        //AutoCAD Tranparenz: 0= 100% sichtbar, 90 = 10% sichtbar
        //GIPS Transparenz:  100% = transparent: 0% Sichtbar
        trans = GetAcadTransparency(konf.Transparency);
        ltr.Transparency = trans;
      }
      ltr.Color = Color.FromColorIndex(ColorMethod.ByAci, konf.ColorIndex);
      ltr.IsOff = !konf.OnOff;
      // An empty Kommentar leaves the existing layer description in place.
      if (!string.IsNullOrEmpty(konf.Kommentar))
      {
        ltr.Description = konf.Kommentar;
      }
      ltr.IsLocked = (bool)konf.Locked;
    }
    /// <summary>
    /// Fills konf from the layer. A Kommentar or LineType with no source value keeps its previous
    /// value.
    /// </summary>
    private static void GetProperties(Transaction trans, LayerTableRecord ltr, IGipsLayer konf)
    {
      konf.Name = ltr.Name;
      if (ltr.Transparency.IsByAlpha)
      {
        // zurück rechnen auf Prozent
        konf.Transparency = (Int16)Math.Round(100 - (ltr.Transparency.Alpha / 2.55));
      }
      else
      {
        // Transparency that is not set by alpha (for example ByLayer) is read as 0 percent.
        konf.Transparency = 0;
      }
      konf.ColorIndex = ltr.Color.ColorIndex;
      konf.Freeze = ltr.IsFrozen;
      konf.Locked = ltr.IsLocked;
      konf.OnOff = !ltr.IsOff;
      if (!string.IsNullOrEmpty(ltr.Description))
      {
        konf.Kommentar = ltr.Description;
      }
      LinetypeTableRecord lintypeRecord = trans.GetObject(ltr.LinetypeObjectId, OpenMode.ForRead) as LinetypeTableRecord;
      if (lintypeRecord != null)
      {
        konf.LineType = lintypeRecord.Name;
      }
    }
    /// <summary>
    /// Returns the names of layers that are not locked, hidden, frozen or erased, sorted with the
    /// current culture's string comparison.
    /// </summary>
    public static List<string> GetLayerList(Document doc)
    {
      List<string> layerNames = new List<string>();

      // Dokument und Datenbank referenzieren
      Database db = doc.Database;

      // Transaktion starten
      Transaction tr = doc.TransactionManager.StartTransaction();

      using (tr)
      {
        // Layer Tabelle im ReadMode öffnen
        var lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
        if (lt != null)
        {
          // SymbolTableEnumerator zur Bestimmung der einzelnen Elemente einer Aufzählung
          var ste = lt.GetEnumerator();
          if (ste != null)
          {
            // Solange ein weiteres Element vorhanden ist
            while (ste.MoveNext())
            {
              // Öffnen des LayerTableRecords im ReadMode
              var ltr = tr.GetObject(ste.Current, OpenMode.ForRead) as LayerTableRecord;

              // Solange die Option gültig ist und der Layer nicht gesperrt, versteckt, gefrohren oder gelöscht ist
              // wird er in die Liste hinzugefügt
              if ((ltr != null) && (!ltr.IsLocked) && (!ltr.IsHidden) && (!ltr.IsFrozen) && (!ltr.IsErased))
              {
                layerNames.Add(ltr.Name);
              }
            }
          }
        }

        // Beenden der Transaktion
        tr.Commit();
      }

      layerNames.Sort();
      return layerNames;
    }

  }

}
