using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// How the calculation flag of all listed elements is changed.
    /// </summary>
    internal enum ETypBerechnungaenderung
    {
        AlleAn,
        AlleAus,
        Invertiere
    }
}
