using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Delegate zur typsicheren Kommunikation von Funktionen mit der GUI
    /// </summary>
    /// <param name="frm">Aufzurufendes Form</param>
    public delegate void ShowForm(Form frm);
}
