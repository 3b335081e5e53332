using System.Windows.Forms;

namespace LittleQuery
{
    /// <summary>
    /// Shows all rows of one table or view in its own window.
    /// </summary>
    class FrmShowTable : Form
    {
        public FrmShowTable(CDatenbank datenbank, string tabelle)
        {
            Text = tabelle;
            ClientSize = new System.Drawing.Size(800, 500);
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                DataSource = datenbank.GetTable(tabelle)
            };
            Controls.Add(grid);
        }
    }
}
