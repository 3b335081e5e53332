using System.Reflection;
using System.Windows.Forms;

namespace Evdania.VerteiltesRechnen.AdminClient
{
    /// <summary>
    /// Info dialog of the Help menu: the program's name and version.
    /// </summary>
    public class FrmAbout : Form
    {
        public FrmAbout()
        {
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            Text = "Info";
            var label = new Label { Dock = DockStyle.Fill, Text = name.Name + "\nVersion " + name.Version };
            var ok = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
