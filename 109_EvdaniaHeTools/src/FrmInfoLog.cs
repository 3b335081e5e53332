/*
 * Window that shows a caller-built log text and closes on its button.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Evdania.HeTools;

public partial class FrmInfoLog : Form
{
    public FrmInfoLog()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Replaces any earlier text with the builder's current contents.
    /// </summary>
    public void Content(StringBuilder sb)
    {
        textBox1.Text = sb.ToString();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
        Close();
    }
}
