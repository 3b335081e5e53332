using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    /// <summary>
    /// Settings for a 3D export; Elementauswahl decides how far Objects is widened before export.
    /// </summary>
    interface IExport3dOptions
    {
        /// <summary>
        ///  ausgewählte Elemente
        /// </summary>
        List<EvdaniaObjektDO> Objects { get; }

        /// <summary>
        /// gibt an, ob nur die Selektion oder die ganze Gruppe exportiert werden soll
        /// </summary>
        EExport3dElementauswahl Elementauswahl { get; }

        /// <summary>
        /// Name der Export-Datei
        /// </summary>
        string ExportFile { get; }

        /// <summary>
        /// gibt an, ob die Datei nach dem Export geöffnet werden soll
        /// </summary>
        bool OpenDrawing { get; }

        /// <summary>
        /// gibt an, ob die Elementfarben auch exportiert werden sollen
        /// </summary>
        bool ElementColors { get; }
    }

}
