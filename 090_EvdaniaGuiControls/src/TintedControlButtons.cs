using System;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Handler für die Benachrichtigung über eine geänderte Systemfarbe.
    /// </summary>
    public delegate void MyColorChangedEventHandler(object sender, EventArgs e);
}
