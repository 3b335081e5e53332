// Stand-in for the ComponentOne TrueDBGrid control (C1.Win.TrueDBGrid, not served): a working
// replacement on the Windows Forms DataGridView with the members the program calls.
using System.Windows.Forms;
using System.Xml.Linq;

namespace C1.Win.TrueDBGrid
{
    public class C1TrueDBGrid : DataGridView
    {
        /// <summary>
        /// Writes the column layout (order, width, visibility) to an XML file.
        /// </summary>
        public void SaveLayout(string filename)
        {
            XElement root = new XElement("Layout");
            foreach (DataGridViewColumn column in Columns)
                root.Add(new XElement("Column",
                    new XAttribute("Name", column.Name),
                    new XAttribute("DisplayIndex", column.DisplayIndex),
                    new XAttribute("Width", column.Width),
                    new XAttribute("Visible", column.Visible)));
            root.Save(filename);
        }

        /// <summary>
        /// Applies a layout written by SaveLayout to the columns of the same name.
        /// </summary>
        public void LoadLayout(string filename)
        {
            foreach (XElement element in XElement.Load(filename).Elements("Column"))
            {
                DataGridViewColumn column = Columns[(string)element.Attribute("Name")];
                if (column == null)
                    continue;
                column.Width = (int)element.Attribute("Width");
                column.Visible = (bool)element.Attribute("Visible");
                column.DisplayIndex = System.Math.Min((int)element.Attribute("DisplayIndex"), Columns.Count - 1);
            }
        }
    }
}
