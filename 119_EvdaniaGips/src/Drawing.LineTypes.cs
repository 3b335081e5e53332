using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace Evdania.Gips
{
    public abstract partial class Drawing
    {
        /// <summary>
        /// The line types of a drawing by name (GetLinienTypen and the GIPS manager read them for the layer and
        /// object dialogs), as GetTextStyles gives its text styles; null when they cannot be read.
        /// </summary>
        public static List<string> GetLineTypes(Database db)
        {
            try
            {
                List<string> names = new List<string>();
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    LinetypeTable table = (LinetypeTable)trans.GetObject(db.LinetypeTableId, OpenMode.ForRead);
                    foreach (ObjectId id in table)
                    {
                        if (trans.GetObject(id, OpenMode.ForRead) is LinetypeTableRecord record && !string.IsNullOrEmpty(record.Name))
                            names.Add(record.Name);
                    }
                }
                return names;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
