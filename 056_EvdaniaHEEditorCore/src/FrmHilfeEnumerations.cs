// Missing from the first commit: the help on an enumeration (the editor manager's ShowHelpOnEnumerations),
// written from its caller: the values of the enum type with their numbers, in a table.
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public class FrmHilfeEnumerations : Form
    {
        public FrmHilfeEnumerations(Type type)
        {
            if (type == null || !type.IsEnum)
            {
                throw new ArgumentException(type?.FullName, nameof(type));
            }
            Text = type.Name;
            Width = 360;
            Height = 400;
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersVisible = false
            };
            grid.Columns.Add("Wert", Properties.Resources.Wert);
            grid.Columns.Add("Name", Properties.Resources.Name);
            foreach (object value in Enum.GetValues(type))
            {
                grid.Rows.Add(Convert.ToInt64(value), value.ToString());
            }
            Controls.Add(grid);
        }
    }
}
