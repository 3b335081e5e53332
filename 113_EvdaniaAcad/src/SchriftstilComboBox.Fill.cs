using Teigha.DatabaseServices;

namespace Evdania.Acad
{
  public partial class SchriftstilComboBox
  {
    /// <summary>
    /// Fills the list with the names of the drawing's text styles that are not erased.
    /// </summary>
    public void FillComboBox(Bricscad.ApplicationServices.Document doc)
    {
      Items.Clear();
      using (Transaction tr = doc.TransactionManager.StartTransaction())
      {
        TextStyleTable tst = tr.GetObject(doc.Database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable;
        if (tst != null)
        {
          foreach (ObjectId id in tst)
          {
            TextStyleTableRecord tsr = tr.GetObject(id, OpenMode.ForRead, true) as TextStyleTableRecord;
            if (tsr != null && !tsr.IsErased)
              Items.Add(tsr.Name);
          }
        }
        tr.Commit();
      }
    }
  }
}
