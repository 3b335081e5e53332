using System;
using System.Xml;

namespace Evdania.HE_Viewer.Controls
{
    public interface IViewModus
    {
        /// <summary>
        /// Gets the configuration XmlDocument
        /// </summary>
        XmlDocument Config { get; }

        /// <summary>
        /// Takes a class name; the view mode decides whether it is hidden.
        /// </summary>
        bool IsInVisible(string klasse);

        /// <summary>
        /// Gets the program version
        /// </summary>
        String Programmversion
        {
            get;
        }
    }
}
