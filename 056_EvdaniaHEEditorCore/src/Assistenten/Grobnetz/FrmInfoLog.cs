/*
 * Window that shows text handed to Content in a multiline, scrollable text box filling the form;
 * Content replaces the whole text, and the button closes the window.
 */
using System;
using Evdania.HE_Editor.Core.Properties;
using System.Text;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    public partial class FrmInfoLog : Form
    {
        public FrmInfoLog()
        {
            InitializeComponent();
        }

        public void Content(StringBuilder sb)
        {
            this.textBox1.Text = sb.ToString();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
