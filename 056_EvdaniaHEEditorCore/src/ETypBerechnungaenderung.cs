using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// How the calculation flag of all listed elements is changed.
    /// </summary>
    internal enum ETypBerechnungaenderung
    {
        AlleAn,
        AlleAus,
        Invertiere,
        /// <summary>Only the elements the filter shows are calculated.</summary>
        FilterAn
    }
}
