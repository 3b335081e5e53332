using System;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Settings for text rendering
    /// </summary>
    internal interface ITextSetting : IDisposable
    {
        /// <summary> Gets font for text rendering </summary>
        Font Font { get; }
        /// <summary> Gets and sets color for text rendering </summary>
        Color Color { get; set; }
    };
}
